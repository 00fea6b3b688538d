/*
 * Holds per-card state for a card UI element: a key value, an index, selection and raised flags,
 * and the resting position _vFirstPos captured in Start or setNowPosition. ChangeStand toggles the
 * card between raised and resting, and ClickCard grays it. ResetState returns position, tint and
 * flags to their resting defaults.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardControl : MonoBehaviour {

	public bool _bInsideBox;
	public bool _bIsSelected;
	public int _iKey = -1;
	public int _iIndex = -1;
	public Vector3 _vFirstPos;
	public bool _bIsStand;
	float _fXdis;
	PlayControl.Dirc _Ddir;

	void Awake(){
		_bInsideBox = false;
		_bIsSelected = false;
	}

	// Use this for initialization
	void Start () {
		_vFirstPos = transform.localPosition;
	}
	public void setNowPosition()
	{
		_vFirstPos = transform.localPosition;
	}
	public bool IsInsideBox{
		get{
			return _bInsideBox;
		}
		set{
			_bInsideBox = value;
		}
	}

	public bool IsSelected{
		get{
			return _bIsSelected;
		}
		set{
			_bIsSelected = value;
		}
	}

	public int ResetDir{
		set{
			_Ddir = (PlayControl.Dirc)value;
		}
	}

	public bool IsStand{
		get{
			return _bIsStand;
		}
	}

	public int KeyValue{
		get{
			return _iKey;
		}
		set{
			_iKey = value;
		}
	}

	public int Index{
		get{
			return _iIndex;
		}
		set{
			_iIndex = value;
		}
	}

	// ----庄家标记
	public void SetBankerFlag(){
		transform.Find("flag").gameObject.SetActive(true);
		transform.Find("flag").gameObject.GetComponent<Image>().SetNativeSize();
	}

	public void ClickCard(){
		Image img = GetComponentInParent<Image>();
		img.color = Color.gray;
	}

	//改变状态
	public void ChangeStand(){
		Image img = GetComponentInParent<Image>();
		if(!_bInsideBox){
			// A raised card sits 15 units above _vFirstPos; for example, a card resting at (120,
			// 0) moves to (120, 15).
			transform.localPosition = _vFirstPos + new Vector3(0,15,0);
			_bInsideBox = true;
			_bIsStand = true;
		}else{
			// Lowering sets the resting y to 0 instead of restoring the saved y, so _vFirstPos.y
			// stays 0 afterwards.
			_vFirstPos.y = 0;
			transform.localPosition = _vFirstPos;
			_bInsideBox = false;
			_bIsStand = false;
		}
		// Every toggle, up or down, marks the card as selected.
		_bIsSelected = true;
	}

	public void ResetState(){
		_vFirstPos.y = 0;
		transform.localPosition = _vFirstPos;
		Image img = GetComponentInParent<Image>();
		img.color = Color.white;
		_bIsSelected = false;
		_bInsideBox = false;
		_bIsStand = false;
		_Ddir = 0;
	}
}
