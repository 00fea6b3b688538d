// Stand-in for the game's proxy/hall server: the project's own reply packets, given the packing
// side the client never needs (the client only unpacks them).
using System.Collections.Generic;
using System.Linq;
using Eldeto.Common;

namespace GameServer
{
    class ProxyRegAnswer : WPServer_ProxyReg_Ret
    {
        public ProxyRegAnswer(int res)
        {
            iRes = res;
        }

        protected override void packMsgBody()
        {
            packField(iRes);
        }
    }

    class ProxyAnswer : WCServer_Client_Request_Proxy_Ret
    {
        public ProxyAnswer(uint ip, ushort port)
        {
            iRes = 0;
            localIP = ip;
            localPort = port;
        }

        protected override void packMsgBody()
        {
            packField(iRes);
            packField(localIP);
            packField(localPort);
        }
    }

    class GameNodeAnswer : GameNode
    {
        public GameNodeAnswer(HallGame game)
        {
            bSize = _SIZE;
            gameID = game.GameId;
            Utils.Utf8StringToUtf8Bytes(game.EName).CopyTo(strClassName, 0);
            byOrderID = game.Order;
            Utils.Utf8StringToUtf8Bytes(game.CName).CopyTo(strName, 0);
        }

        protected override void packMsgBody()
        {
            packField(bSize);
            packField(DirID);
            packField(wParent);
            packField(urlID);
            packField(gameID);
            packField(strClassName);
            packField(byTypeID);
            packField(byOrderID);
            packField(wReserved);
            packField(strName);
        }
    }

    /// <summary>
    /// The games, one 91-byte GameNode after another (the client reads at most 10).
    /// </summary>
    class GameListAnswer : WPServer_GameListRet
    {
        public GameListAnswer(List<HallGame> games)
        {
            int offset = 0;
            foreach (HallGame game in games.Take(10))
            {
                byte[] node = new GameNodeAnswer(game).ToBytes();
                node.CopyTo(listInfo, offset);
                offset += node.Length;
                count++;
            }
        }

        protected override void packMsgBody()
        {
            packField(count);
            packField(listInfo);
        }
    }

    class ServerNodeAnswer : ServerNode
    {
        /// <summary>
        /// A gold room (flag bit 2), or a match room, at the given address.
        /// </summary>
        public ServerNodeAnswer(HallRoom room, uint ip, uint port)
        {
            dwIP = ip;
            dwPort = port;
            wUsers = (ushort)room.Players;
            wMaxUsers = (ushort)(room.Tables * room.Chairs);
            wFlagId = (ushort)(room.MatchRoom ? 2 | HallRoom.MATCH_FLAG : 2);
            wActID = room.ServerId;
            wGameID = room.GameId;
            Utils.Utf8StringToUtf8Bytes(room.Name).CopyTo(strName, 0);
        }

        protected override void packMsgBody()
        {
            packField(dwIP);
            packField(dwPort);
            packField(wUsers);
            packField(wMaxUsers);
            packField(wFlagId);
            packField(wActID);
            packField(wGameID);
            packField(strName);
        }
    }

    /// <summary>
    /// The rooms, one 82-byte ServerNode after another (the client reads at most 12).
    /// </summary>
    class ServerListAnswer : WPServer_ServerListRet
    {
        public ServerListAnswer(List<HallRoom> rooms, uint ip, uint port)
        {
            int offset = 0;
            foreach (HallRoom room in rooms.Take(12))
            {
                byte[] node = new ServerNodeAnswer(room, ip, port).ToBytes();
                node.CopyTo(listInfo, offset);
                offset += node.Length;
                count++;
            }
        }

        protected override void packMsgBody()
        {
            packField(count);
            packField(listInfo);
        }
    }

    class UserDataAnswer : WPServer_Login_UserData
    {
        public UserDataAnswer(HallAccount account)
        {
            _userID = account.UserId;
            NickName = account.NickName;
            eMoney = account.Money;
            iGoldIngots = account.GoldIngots;
        }

        protected override void packMsgBody()
        {
            packField(_userID);
            packField(serverID);
            packField(_userID);
            packField((byte)(bSex | (bType << 1)));
            packField(userLogo);
            packField(wLoginType);
            packField(eMoney);
            packField(wSort);
            packField(bIsBindMac);
            packField(strNickName);
            packField(lTotalTime);
            packField(dwBeginExperience);
            packField(dwThisExperience);
            packField(dwCurrExperience);
            packField(dwDegreeID);
            packField(iCharms);
            packField(bySerialNumberJY);
            packField(byBFSessionID);
            packField(iReliveTime);
            packField(eBankMoney);
            packField(eBankGold);
            packField(IsAutoSaveBank);
            packField(IsAutoSaveWallet);
            packField(bNewVIP);
            packField(bNewVIPActive);
            packField(iNewVIPPoint);
            packField(dbNewVIPExpireTime);
            packField(iGoldIngots);
            packField(iSumDayPlayTime);
            packField(bIsBindMobile);
            packField(bIsProtectPwd);
            packField(bApexEnabled);
            packField(bBeautifulUid);
            packField(iMsgNum);
            packField(dwFlag);
            packField(bRichUser);
            packField(byReserved1);
            packField(wThirdLoginType);
            packField(dwReserved2);
            packField(dwCoupon);
            packField(dwAvatarFrameId);
        }
    }

    /// <summary>
    /// The login request as the client packs it (WPServer_Login and WPServer_Login_MD5 share the layout).
    /// </summary>
    class LoginRequest : WPServer_Login
    {
        public const ushort TYPE_ID = LOGIN_TYPE_ID;
        public const ushort TYPE_MD5 = LOGIN_TYPE_MD5;

        protected override void unpackMsgBody()
        {
            unpackField(ref wLoginType);
            unpackField(psw);
            unpackField(name);
            unpackField(szBindCode);
            unpackField(szMachineNumber);
        }
    }
}
