/*
 * Displays one playing card from a single integer index. Init decodes the index into one of four
 * things: a suit with a zero-based rank, a joker, or one of two card-back faces. It then toggles
 * the CardBack, Content and Joker child objects and assigns sprites, looked up by name from
 * AllCardsImages. Sprite names come from the CardsImages enum, and initView reaches them by
 * integer arithmetic on that enum, so the member order of that enum and of CardSuit must stay
 * fixed. Des and GetCardName give a readable label.
 */
using UnityEngine;
using UnityEngine.UI;
using RenbeRio.Modules;

/// <summary>
/// 扑克的表现
/// </summary>
public class CardView : MonoBehaviour
{
    /// <summary>
    /// Indices 0-51 are suited cards; these constants mark the specials, and Init treats 54 through
    /// 55 as the card-back range.
    /// </summary>
    const int SMALL_JOKER = 52;
    const int BIG_JOKER = 53;
    const int CARD_BACK = 54;
    const int CARD_BACK_ROTATE = 55;
    public int Index;
    public string Des;

    public ImageTitle AllCardsImages;
    public GameObject CardBack;
    public GameObject Content;
    public GameObject Joker;
    public Image Value;
    public Image SmallSuit;
    public Image BigSuit;

    bool isCardBack = false;

    /// <summary>
    /// Declared order (DIAMOND 0 to SPADE 3) matches the first eight CardsImages members, which
    /// initView uses to turn a suit into a sprite index.
    /// </summary>
    public enum CardSuit
    {
        DIAMOND,
        CLUB,
        HEART,
        SPADE,
        SmallJoker,
        BigJoker
    }
    [HideInInspector]
    public CardSuit Suit;
    [HideInInspector]
    public int Num;

    /// <summary>
    /// Values 8-20 are black ranks A-K and 21-33 red ranks A-K, laid out so initView can add a
    /// zero-based rank to a start value.
    /// </summary>
    public enum CardsImages
    {
        SuitBigDiamond,
        SuitBigClub,
        SuitBigHeart,
        SuitBigSpade,
        SuitSmallDiamond,
        SuitSmallClub,
        SuitSmallHeart,
        SuitSmallSpade,
        ValueBlackA,
        ValueBlack2,
        ValueBlack3,
        ValueBlack4,
        ValueBlack5,
        ValueBlack6,
        ValueBlack7,
        ValueBlack8,
        ValueBlack9,
        ValueBlack10,
        ValueBlackJ,
        ValueBlackQ,
        ValueBlackK,
        ValueRedA,
        ValueRed2,
        ValueRed3,
        ValueRed4,
        ValueRed5,
        ValueRed6,
        ValueRed7,
        ValueRed8,
        ValueRed9,
        ValueRed10,
        ValueRedJ,
        ValueRedQ,
        ValueRedK,
        CardFront,
        CardBack,
        CardBackRotate,
        SmallJoker,
        BigJoker
    }

    public bool IsCardBack { get { return isCardBack; } }
    /// <summary>
    /// Accepts 0-55. Any other index leaves Content and Joker both visible with no sprite assigned,
    /// and Suit, Num and Des unchanged.
    /// </summary>
    public void Init(int index)
    {
        Index = index;

        isCardBack = isInRange(index, CARD_BACK, CARD_BACK_ROTATE);

        // All three children are set here. The suited branch later hides Joker and the joker
        // branch hides Content, so for 0-53 exactly one face shows.
        CardBack.SetActive(isCardBack);
        Content.SetActive(!isCardBack);
        Joker.SetActive(!isCardBack);


        if (isCardBack)
        {
            if (index == CARD_BACK)
            {
                CardBack.GetComponent<Image>().sprite = AllCardsImages.Get(CardsImages.CardBack.ToString());
            }

            if (index == CARD_BACK_ROTATE)
            {
                CardBack.GetComponent<Image>().sprite = AllCardsImages.Get(CardsImages.CardBackRotate.ToString());
            }
            return;
        }

        // 方块=>0-12; 梅花=>13-25; 红桃=>26-38; 黑桃=>39-51; 小王=>52; 大王=>53
        if (isInRange(index, 0, 12))
        {
            initView(CardSuit.DIAMOND, index);
            return;
        }

        if (isInRange(index, 13, 25))
        {
            initView(CardSuit.CLUB, index - 13);
            return;
        }

        if (isInRange(index, 26, 38))
        {
            initView(CardSuit.HEART, index - 26);
            return;
        }

        if (isInRange(index, 39, 51))
        {
            initView(CardSuit.SPADE, index - 39);
            return;
        }

        if (index == SMALL_JOKER)
        {
            InitJoker(CardSuit.SmallJoker);
            return;
        }

        if (index == BIG_JOKER)
        {
            InitJoker(CardSuit.BigJoker);
            return;
        }
    }

    void InitJoker(CardSuit suit)
    {


        Content.SetActive(false);
        switch (suit)
        {
            case CardSuit.SmallJoker:
                Joker.GetComponent<Image>().sprite = AllCardsImages.Get(CardsImages.SmallJoker.ToString());
                break;
            case CardSuit.BigJoker:
                Joker.GetComponent<Image>().sprite = AllCardsImages.Get(CardsImages.BigJoker.ToString());
                break;
        }


        this.Des = GetCardName();
    }

    /// <summary>
    /// num is the zero-based rank (0 = A, 12 = K). For HEART with num 11, the value sprite is 21 +
    /// 11 = 32 (ValueRedQ), the small suit is 2 + 4 = 6 (SuitSmallHeart) and the big suit is 2
    /// (SuitBigHeart).
    /// </summary>
    private void initView(CardSuit suit, int num)
    {
        Joker.SetActive(false);

        this.Suit = suit;
        this.Num = num;
        this.Des = GetCardName();

        //花色和数字初始化
        int newValue = 8;
        // Clubs and spades start at ValueBlackA (8); diamonds and hearts switch to ValueRedA (21).
        if (Suit == CardSuit.DIAMOND || Suit == CardSuit.HEART)
        {
            newValue = 21;
        }

        string valueName = ((CardsImages)(newValue + Num)).ToString();
        this.Value.sprite = AllCardsImages.Get(valueName);

        string smallName = ((CardsImages)(((int)Suit) + 4)).ToString();
        this.SmallSuit.sprite = AllCardsImages.Get(smallName);

        string bigName = ((CardsImages)(((int)Suit))).ToString();
        this.BigSuit.sprite = AllCardsImages.Get(bigName);
    }


    /// <summary>
    /// Inclusive at both ends.
    /// </summary>
    private bool isInRange(int val, int min, int max)
    {
        return val >= min && val <= max;
    }


    /// <summary>
    /// A suit prefix is added only for the four suits. Rank 0 prints A and 10-12 print J, Q, K; any
    /// other rank prints Num + 1, so Num 9 gives "10".
    /// </summary>
    public string GetCardName()
    {
        string des = string.Empty;
        switch (Suit)
        {
            case CardSuit.DIAMOND:
                des = "方块 ";
                break;
            case CardSuit.CLUB:
                des = "梅花 ";
                break;
            case CardSuit.HEART:
                des = "红心 ";
                break;
            case CardSuit.SPADE:
                des = "黑桃 ";
                break;
            default:
                break;
        }

        switch (Num)
        {
            case 0:
                des += "A";
                break;
            case 10:
                des += "J";
                break;
            case 11:
                des += "Q";
                break;
            case 12:
                des += "K";
                break;
            default:
                des += (Num + 1).ToString();
                break;
        }
        return des;
    }
}
