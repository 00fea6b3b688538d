/*
 * Holds one player's profile fields and can reset them to defaults; a player counts as a visitor
 * when the login name is null or empty or starts with GOLD.
 */
using UnityEngine;
using System.Text.RegularExpressions;


public class CommonUserInfo
{
    public long Uid;
    public string Nickname;
    public bool Sex;
    public string LoginName;
    public bool IsTrust;
    public int AvatarIndex;

    public long Coin;
    public int Golden;

    public string win = "0%";//胜率
    public string escape = "0%";//逃跑率

    public bool IsVisitor()
    {
        if (string.IsNullOrEmpty(LoginName))
            return true;

        // The pattern is anchored only at the start and its lazy group may match nothing, so any
        // login name beginning with the case-sensitive prefix GOLD matches.
        Regex rxp = new Regex(@"^GOLD(.*?)");
        if (rxp.IsMatch(LoginName))
            return true;

        return false;
    }
    public void Init()
    {
        Uid = 0;
        Nickname = string.Empty;
        LoginName = string.Empty;
        Coin = 0;
        Golden = 0;

        win = "0%";							
        escape = "0%";			

	    IsTrust = false;
        AvatarIndex = 0;
		
    }
}
