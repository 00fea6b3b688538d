/*
 * Builds a playing card's appearance from an integer code by picking sprites from an ImageTitle
 * atlas for the background, the two suit images and the rank. CreateCardByPoint does all the
 * sprite, color and visibility work. CreateCardPlayed and CreateCardBankerShow call it first, then
 * resize or move children for smaller displays. The gray pair only tints the background and tracks
 * isGray.
 */
using UnityEngine;
using UnityEngine.UI;
using RenbeRio.Modules;

public class CardCreateNew : MonoBehaviour {

    public GameObject Card_BG;
    public GameObject Card_Type_big;
    public GameObject Card_Type_sml;
    public GameObject Card_point;
    public ImageTitle CardImage;
    public bool isGray = false;

	void Start () {
	
	}
	
    public void CreateCardByPoint( int cardvalue)
    {
        Vector3 NormalScale = Vector3.one;
        // The atlas and base scale depend on the selected sub-game's package name: the first match
        // takes the 3-player controller's atlas at scale 1.24, and the other two take
        // PlayControl's atlas at scale 1. Any other package keeps the CardImage already assigned.
        if (JYHallModel.Singleton.CurSelectSubGame.PkgName == "com.solravan.ddz")
        {
            CardImage = PlayControlDDZ3P.GetInstance().CardImage.transform.GetComponent<ImageTitle> ();
            NormalScale = new Vector3(1.24f, 1.24f, 1.24f);
        }
        else if (JYHallModel.Singleton.CurSelectSubGame.PkgName == "com.solravan.ddz4p" || JYHallModel.Singleton.CurSelectSubGame.PkgName == "com.solravan.ycddz")
        {
            CardImage = PlayControl.GetInstance().CardImage.transform.GetComponent<ImageTitle>();
        }
        // The hundreds digit is the suit type and the remainder the rank: 312 gives type 3, point
        // 12 in black; 205 gives type 2, point 5 in red.
        int cardType = cardvalue / 100;
        int cardPoint = cardvalue % 100;
        Color cardPointColor;
        // Types 1 and 3 draw the rank in black; every other type uses RGB 193, 32, 37.
        if(cardType == 1 || cardType == 3)
        {
            cardPointColor = Color.black;
        }
        else
        {
            cardPointColor = new Color32(193, 32, 37, 255);
        }


        Card_BG.GetComponent<Image>().sprite = CardImage.Get(string.Format("card_bg_new"));
        Card_BG.GetComponent<Image>().SetNativeSize();

        Card_Type_big.GetComponent<Image>().sprite = CardImage.Get(string.Format("type_{0}_new", cardType));
        Card_Type_big.GetComponent<Image>().SetNativeSize();

        Card_Type_sml.GetComponent<Image>().sprite = CardImage.Get(string.Format("type_{0}_new", cardType));
        Card_Type_sml.GetComponent<Image>().SetNativeSize();

        Card_point.GetComponent<Image>().sprite = CardImage.Get(string.Format("point_{0}_new", cardPoint));
        Card_point.GetComponent<Image>().SetNativeSize();
        Card_point.GetComponent<Image>().color = cardPointColor;

        Card_BG.SetActive(true);
        Card_Type_big.SetActive(true);
        Card_Type_sml.SetActive(true);
        Card_point.SetActive(true);
        // Points 14 and 15 swap the background for the card_small_new or card_big_new sprite and
        // hide the suit and rank images; the background keeps the native size set for card_bg_new.
        if (cardPoint == 14)
        {
            Card_Type_big.SetActive(false);
            Card_Type_sml.SetActive(false);
            Card_point.SetActive(false);
            Card_BG.GetComponent<Image>().sprite = CardImage.Get(string.Format("card_small_new"));
        }
        else if (cardPoint == 15)
        {
            Card_Type_big.SetActive(false);
            Card_Type_sml.SetActive(false);
            Card_point.SetActive(false);
            Card_BG.GetComponent<Image>().sprite = CardImage.Get(string.Format("card_big_new"));
        }
        // Any code below 100 has no suit digit and is drawn face down with card_back_new,
        // overriding everything set above.
        if(cardvalue == 99 || cardvalue < 100)
        {
            Card_Type_big.SetActive(false);
            Card_Type_sml.SetActive(false);
            Card_point.SetActive(false);
            Card_BG.GetComponent<Image>().sprite = CardImage.Get(string.Format("card_back_new"));
            Card_BG.GetComponent<Image>().SetNativeSize();
        }
        // Only the root scale is reset, so child scales and positions changed by the variants
        // below remain if the same object is rebuilt.
        transform.localScale = NormalScale;
    }

    public void CreateCardPlayed(int cardvalue)
    {
        CreateCardByPoint(cardvalue);
        // The whole card shrinks to 0.6 while the big suit grows 1.6 times, leaving it at about
        // 0.96 of its normal on-screen size.
        transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        Card_Type_big.transform.localScale = new Vector3(1.6f, 1.6f,1.6f);
        Card_Type_big.transform.localPosition = new Vector3(13.6f, -40, 0);
    }

    public void CreateCardBankerShow(int cardvalue)
    {
        CreateCardByPoint(cardvalue);
        Card_Type_big.SetActive(false);
        // The background is scaled unevenly with z flattened to 0, then the rank is moved up and
        // the small suit down to fit the compact card.
        Card_BG.transform.localScale = new Vector3(0.21f, 0.31f,0);
        Card_point.transform.localPosition = new Vector3(-0.5f, 11.7f, 0);
        Card_point.transform.localScale = new Vector3(0.52f, 0.6f, 1);
        Card_Type_sml.transform.localPosition = new Vector3(0, -13.8f, 0);
        Card_Type_sml.transform.localScale = new Vector3(0.4f, 0.4f, 1);

    }

    public void ChangeColorGary()
    {
        // Only the background is tinted; the suit and rank images keep their colors.
        Card_BG.GetComponent<Image>().color = Color.gray;
        isGray = true;
    }
    public void ChangeColorNormal()
    {
        Card_BG.GetComponent<Image>().color = Color.white;
        isGray = false;
    }
}
