// Stand-in for the game server: the room's user-in-room message (4,94) it sends the player it
// seats, ahead of the answer to the enter-room request, given the packing side the client never
// needs. It names the seated user, his money and head, and the table and chair the stand-in chose.
using System.Net.Sockets;
using Eldeto.Common;

namespace GameServer
{
    class UserComeInRoomAnswer : WP_WPServe_UserComeInRoomEX
    {
        private readonly byte[] mNickName = new byte[49];

        public UserComeInRoomAnswer(HallAccount account, ushort table, byte chair, short logo)
        {
            _userID = account.UserId;
            roomID = table;
            roomStation = chair;
            Money = account.Money;
            iPlayerStatus = (int)EM_PlayerStatus.Normal;
            HeadIndex = logo;
            byte[] name = Utils.Utf8StringToUtf8Bytes(account.NickName);
            System.Array.Copy(name, mNickName, System.Math.Min(name.Length, mNickName.Length - 1));
        }

        protected override void packMsgBody()
        {
            packField(_userID);
            packField(roomID);
            packField(roomStation);
            packField(bSex);
            packField(bRunAway);
            packField(bCut);
            packField(Money);
            packField(iScore);
            packField(dwWinNum);
            packField(dwLoseNum);
            packField(dwTotalNum);
            packField(i64Honour);
            packField(iPlayerStatus);
            packField(iUserData1);
            packField(HeadIndex);
            packField(iUserData3);
            packField(mNickName);
        }
    }

    public partial class HallServer
    {
        /// <summary>
        /// A player seated by the enter-room answer first hears that he came into the room, at the
        /// table and chair the answer gives.
        /// </summary>
        private void sendUserComeInRoom(NetworkStream stream, HallAccount account, WPServer_EnterRoomResp resp)
        {
            if (resp.Success && resp.roomID != 0)
            {
                send(stream, Msg.WPMain, Msg.WP_WPServe_UserComeInRoomEX,
                    new UserComeInRoomAnswer(account, resp.roomID, resp.roomStation, logoOf(account)).ToBytes());
                sendTableMates(stream, account, roomOf(resp.ServerId), resp.roomID, resp.roomStation);
            }
        }

        /// <summary>
        /// The account's head picture, read under the lock of his hall state.
        /// </summary>
        private short logoOf(HallAccount account)
        {
            HallUserState state = HallStateOf(account.UserId);
            lock (state)
            {
                return state.Logo;
            }
        }

        /// <summary>
        /// Fills the enter-room answer (3,97) for the account seated in the room: his money, the
        /// room's least money, his safe box and whether it has a password, and his nick name.
        /// </summary>
        private void fillEnterRoom(WPServer_EnterRoomResp resp, HallAccount account, HallRoom room)
        {
            HallUserState state = HallStateOf(account.UserId);
            resp.userID = account.UserId;
            resp.ServerId = room.ServerId;
            resp.eMoney = account.Money;
            resp.judgeMoney = room.MinMoney;
            lock (state)
            {
                resp.eBankValue = state.Deposit;
                resp.bHasBankPsw = (byte)(state.SafeboxPassword.Length > 0 ? 1 : 0);
            }
            Utils.Utf8StringToUtf8Bytes(account.NickName).CopyTo(resp.strName, 0);
        }
    }
}
