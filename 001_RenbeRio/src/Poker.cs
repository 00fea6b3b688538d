/*
 * Plain data holder for one card: a number, a type string, and the GameObject that displays it.
 */
using UnityEngine;

public class Poker {

    private int number;

    private string type;

    private GameObject card;


    /// <summary>
    /// This order starts with spades, unlike CardView.CardSuit, so the integer values of the two
    /// enums do not line up.
    /// </summary>
    public enum PokerColor
    {
        SAPDE,
        HEART,
        CLUB,
        DIAMOND,
        OTHER
    }
    /// <summary>
    /// Candidate values for the type field. The constructor and setter store any string without
    /// checking it.
    /// </summary>
    public static class PokerType{
        public const string SPADE="spade";
        public const string HEART="heart";
        public const string CLUB="club";
        public const string DIAMOND="diamond";
        public const string OTHER="other";
    } 

    public Poker()
    {

    }
    public Poker(int num,string type)
    {
        this.number = num;
        this.type = type;
    }
    public int Number
    {
        get
        {
            return number;
        }
        set
        {
            number = value;
        }
    }

    public string Type
    {
        get
        {
            return type;
        }
        set
        {
            type = value;
        }
    }

    public GameObject Card
    {
        get
        {
            return card;
        }
        set
        {
            card = value;
        }
    }
}
