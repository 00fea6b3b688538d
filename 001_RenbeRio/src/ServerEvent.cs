/*
 * Static entry points exposed to Lua through SLua's CustomLuaClass attribute. Each one takes no
 * argument except RoomType, which takes an int, and none returns a value.
 */
using UnityEngine;
using RenbeRio;
using System.Timers;
using Eldeto.Common;
using Eldeto.Game.MaJiang.Base;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

[SLua.CustomLuaClass]
public class ServerEvent : MonoBehaviour
{
    public static void Recharge()
    {
    }

    public static void Ticket()
    {
    }

    public static void TelephoneChargeRanking()
    {
    }

    public static void RoomType(int Type)
    {
    }

    public static void LeftRoom()
    {
    }

    public static void MatchInfo()
    {
    }

    public static void RoomInfo()
    {
    }

    public static void FrameVersion()
    {
    }
}
