/*
 * Holds inspector-assigned references for the hall screen: layout rects and grids for activities
 * and games, the ScreenGridPrefab and ScrollDotPrefab prefabs, the CenterOnChild component, the
 * user info panel, the hall buttons and activity red point, two UIHallGameItem slots, and the
 * MoreBtns area with its mask and content transforms.
 */
using RenbeRio;
using UnityEngine;
using UnityEngine.UI;


public class UIHallViewRef : MonoBehaviour
{
    public RectTransform PrefabRect;
    public RectTransform ScrollRect;
    public GridLayoutGroup ActivitiesGrid;
    public GridLayoutGroup GamesGrid;
    public RectTransform GamesGridTrans;
    public GameObject ScreenGridPrefab;
    public GameObject ScrollDotPrefab;
    public CenterOnChild CenterOnChild;

    public UIUserSimpleInfo UserSimpleInfo;

    public GameObject ActivityRedPoint;
    public GameObject BtnCoupon;
    public GameObject BtnSignin;
    public GameObject BtnNotice;
    public GameObject BtnMoreActivity;
  
    public GameObject BtnMsg;
    public GameObject BtnMore;
    public GameObject BtnShare;
    public GameObject BtnBack;

    public GameObject DynamicActivityArea;
    public GameObject Main;
    public UIHallGameItem GDSlot;
    public UIHallGameItem NMSlot;

    public GameObject MoreBtns;
    public RectTransform MoreBtnsMaskTrans;
    public RectTransform MoreBtnsTrans;
}
