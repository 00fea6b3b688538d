/*
 * Tracks one hand card's selection and lifts it on click. The first click on a white card raises
 * it 35 units above its stored position and marks it standing. A click on a standing card lowers
 * it and returns true. A grey tint from ChangeColor stops the lift, because ChangeStand raises a
 * card only when its background colour is exactly white.
 */
using UnityEngine;
using UnityEngine.UI;

public class YZHOUMJCard_Control : MonoBehaviour 
{
	public GameObject CardBG;

    public bool _bInsideBox = false;     //是否在选择框内
    public bool _bIsSelected = false;    //是否选中
    public Vector3 _vFirstPos;   		//第一次碰触

    public int _iKey = -1;
    public int _iIndex = -1;
	
    public bool _bIsStand = false;	

	float _fXdis;

	// Use this for initialization
	void Awake () 
    {
        _bInsideBox = false;
        _bIsSelected = false;
	}

	void Start()
	{
		// ChangeStand lifts relative to this stored position, which only Start and setNowPosition
		// capture.
		_vFirstPos = transform.localPosition;
	}

    public void setNowPosition()
    {
        _vFirstPos = transform.localPosition;
    }

    public bool IsInsideBox
    {
        set
        {
            _bInsideBox = value;
        }

        get
        {
            return _bInsideBox;
        }
    }

    public bool IsSelected
    {
        set
        {
            _bIsSelected = value;
        }

        get
        {
            return _bIsSelected;
        }
    }

    public bool IsStand
    {
        get
        {
            return _bIsStand;
        }
    }

    public int KeyValue
    {
        set
        {
            _iKey = value;
        }

        get
        {
            return _iKey;
        }
    }

    public int Index
    {
        set
        {
            _iIndex = value;
        }

        get
        {
            return _iIndex;
        }
    }

    public bool ClickCard()
    {
        // True only when the card was already standing; that click lowers it again.
        if (ChangeStand())
        {
            ResetState();
            return true;
        }
        else
        {
            return false;
        }
    }

    public void ChangeColor(bool IsGray)
    {
        Image image = CardBG.transform.GetComponent<Image>();
        if (image == null)
            return;

        if (IsGray)
        {
            // The grey is about 120 of 255 on each channel, at full alpha.
            image.color = new Color(0.47058824f,0.47058824f,0.47058824f,1);
        }
        else
        {
            image.color = Color.white;
        }
    }
    public bool ChangeStand()
    {
		// Needs CardBG to carry an Image, since its colour is read below without a null check.
		Image image = CardBG.transform.GetComponent<Image>();
        if (_bIsStand)
        {
            return true;
        }

        // A grey card, or one already inside the box, is marked selected but not raised.
        if (_bInsideBox == false && image.color ==  Color.white)
        {
            transform.localPosition = _vFirstPos + new Vector3(0, 35, 0);
            _bInsideBox = true;
            _bIsStand = true;
        }
        _bIsSelected = true;

        return false;
    }

    public void ResetState()
    {
        // Setting the stored y to 0 sends the card to y 0 rather than to where it started, and the
        // next lift goes to y 35.
        _vFirstPos.y = 0;
        transform.localPosition = _vFirstPos;
        _bIsSelected = false;
        _bInsideBox = false;
        _bIsStand = false;
    }
}
