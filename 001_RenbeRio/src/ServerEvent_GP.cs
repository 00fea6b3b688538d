/*
 * Static methods with empty bodies, exposed to Lua through SLua; calling any of them has no
 * effect.
 */
using UnityEngine;
using Eldeto.Common;
using SLua;
 
/// <summary>
/// Makes the class available to Lua scripts through SLua's binding generation.
/// </summary>
[CustomLuaClass]
public class ServerEvent_GP : MonoBehaviour {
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
