/*
 * Tracks one tile's raised and selected state against its resting local position. A first click
 * raises the tile 35 units above _vFirstPos, unless it is already inside the box or its Image is
 * tinted. A click on a raised tile lowers it again through ResetState. KeyValue and Index are
 * plain values that callers use to tag the tile.
 */
using UnityEngine;

public class MJCard_Control : MonoBehaviour {
	public bool _bInsideBox;
	public bool _bIsSelected;
	public int _iKey = -1;
	public int _iIndex = -1;
	public Vector3 _vFirstPos;
	private float _fXdis;
	public bool _bIsStand;


	// Use this for initialization
	void Awake () {
		_bInsideBox = false;
		_bIsSelected = false;
	}

	void Start()
	{
		// This snapshot is the base for the raise offset, so setNowPosition must be called again
		// if layout moves the tile.
		_vFirstPos = this.transform.localPosition; 
	}

	public void setNowPosition()
	{
		_vFirstPos =  this.transform.localPosition;
	} 

	public bool IsInsideBox
	{
		set{_bInsideBox = value;}
		get{return _bInsideBox;}
	}

	public bool IsSelected
	{
		set{_bIsSelected = value;}
		get{return _bIsSelected;}
	}

	public bool IsStand
	{
		get{return _bIsStand;}
	}

	public int KeyValue
	{
		set{_iKey = value;}
		get{return _iKey;}
	}

	public int Index
	{
		set{_iIndex = value;}
		get{return _iIndex;}
	}
	//鼠标按下
	public bool ClickCard()
	{
		if( ChangeStand() == true)
		{
			ResetState();
			return true;
		}
		return false;
	}

	public void ChangeColor(bool IsChange)
	{
		UnityEngine.UI.Image comImage = this.transform.GetComponent<UnityEngine.UI.Image>();
		if(comImage == null)
			return;
		
		if(IsChange)
		{
			comImage.color = new UnityEngine.Color(0.29411766f,0.29411766f,0.29411766f,1f);
		}
		else
		{
			comImage.color = UnityEngine.Color.white;
		}
	}
	//扑克牌切换站立状态方法，返回TRUE 未切换， FALSE 切换
	public bool ChangeStand()
	{
		// GetComponentInParent checks this object first, so the tint from ChangeColor(true) blocks
		// raising. _bIsSelected is still set in that case.
		UnityEngine.UI.Image comImage = GetComponentInParent<UnityEngine.UI.Image>();
		if(_bIsStand == true)
			return true;
		
		if(_bInsideBox == false && comImage.color == UnityEngine.Color.white)
		{
			this.transform.localPosition = _vFirstPos + new Vector3(0,35f,0);	
			_bInsideBox	= true;
			_bIsStand = true;
		}
		
		_bIsSelected = true;
		return false;
		
	}
	public void ResetState()
	{
		// The resting height is forced to y = 0, so a tile raised to (120, 35, 0) returns to (120,
		// 0, 0) whatever y was captured earlier.
		_vFirstPos.y = 0;
		this.transform.localPosition = _vFirstPos;
		
		_bIsSelected = false;
		_bInsideBox = false;
		_bIsStand = false;
	}
}
