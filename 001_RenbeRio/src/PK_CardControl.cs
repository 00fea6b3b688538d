/*
 * Holds one card's UI state: whether it is raised or selected, its key value and index, and the
 * resting local position it returns to. ChangeStand toggles between lifting the card 15 units
 * above that position and dropping it back, and ResetState lowers it, restores its white tint and
 * clears every flag. The resting position is captured in Start, so a card moved later needs
 * setNowPosition before it toggles correctly.
 */
using UnityEngine;
using UnityEngine.UI;

public class PK_CardControl : MonoBehaviour {

    public bool _bInsideBox;
    public bool _bIsSelected;

    public Vector3 _vFirstPos;
    public bool _bIsStand;

    private float _fXdis;
    /// <summary>
    /// Key and index stay -1 until a caller assigns them.
    /// </summary>
    public int _iKey = -1;
    public int _iIndex = -1;

    void Awake()
    {
        _bInsideBox = false;
        _bIsSelected = false;
    }
    void Start()
    {
        _vFirstPos = this.transform.localPosition;
    }
    /// <summary>
    /// 重设牌的原来位置
    /// </summary>
    public void setNowPosition()
    {
        _vFirstPos = this.transform.localPosition;
    }
    /// <summary>
    /// 是否放入方框，如果是方框必定落下
    /// </summary>
    public bool IsInsideBox
    {
        get { return this._bInsideBox; }
        set { this._bInsideBox = value; }
    }
    /// <summary>
    /// 卡牌是否选中
    /// </summary>
    public bool IsSelected
    {
        get { return this._bIsSelected; }
        set { this._bIsSelected = value; }
    }
    /// <summary>
    /// 卡牌是否竖立
    /// </summary>
    public bool IsStand
    {
        // Read-only; only ChangeStand and ResetState change it.
        get { return this._bIsStand; }
    }
    /// <summary>
    /// 卡牌类别KEY_VALUE
    /// </summary>
    public int KeyValue
    {
        get { return this._iKey; }
        set { this._iKey = value; }
    }
    /// <summary>
    /// 所有牌INDEX
    /// </summary>
    public int Index
    {
        get { return this._iIndex; }
        set { this._iIndex = value; }
    }

    /// <summary>
    ///庄家牌显示庄家标记
    /// </summary>
    public void SetBankerFlag()
    {
        transform.Find("flag").gameObject.SetActive(true);
        transform.Find("flag").gameObject.GetComponent<Image>().SetNativeSize();
    }
    public void ClickCard()
    {
        // GetComponentInParent checks this object first, so the card's own Image is tinted if it
        // has one.
        Image cardImage = this.GetComponentInParent<Image>();
        cardImage.color = Color.gray;
        // Needs a "flag" child with an Image, or this throws.
        Image flagImage = transform.Find("flag").gameObject.GetComponent<Image>();
        flagImage.color = Color.gray;
    }
    /// <summary>
    /// 点击牌控制
    /// </summary>
    public void ChangeStand()
    {
        Image cardImage = this.GetComponentInParent<Image>();
        if (!_bInsideBox)
        {
            // For example, a resting position of (100, 0, 0) lifts the card to (100, 15, 0).
            transform.localPosition = _vFirstPos + new Vector3(0, 15, 0);
            _bInsideBox = true;
            _bIsStand = true;
        }
        else
        {
            // The stored y is forced to 0 rather than kept, so after lowering, the resting height
            // is 0 whatever it was at capture.
            _vFirstPos.y = 0;
            transform.localPosition = _vFirstPos;
            _bInsideBox = false;
            _bIsStand = false;
        }
        // Set in both branches, so lowering a card still leaves it selected; only ResetState
        // clears it.
        _bIsSelected = true;
    }
    /// <summary>
    /// reset_card
    /// </summary>
    public void ResetState()
    {
        _vFirstPos.y = 0;
        transform.localPosition = _vFirstPos;
        Image cardImage = this.GetComponentInParent<Image>();
        cardImage.color = Color.white;
        Image flagImage = transform.Find("flag").gameObject.GetComponent<Image>();
        flagImage.color = Color.white;
        _bIsSelected = false;
        _bInsideBox = false;
        _bIsStand = false;
    }
}
