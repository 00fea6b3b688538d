// Stand-in for the game server: the room's properties (4,119) it sends the player it seats, ahead of
// the answer to the enter-room request. Where the stand-in picks the table and chair itself, the room
// is a match room (bShowMatchBackGround): the client goes from the answer to the game, or through the
// queue where the room has one; a table room is not, and the client goes to its table list.
using System.Net.Sockets;
using Eldeto.Common;

namespace GameServer
{
    class RoomPropertyAnswer : WPServer_Hall_PropertyEX
    {
        public RoomPropertyAnswer(bool matchRoom)
        {
            bShowMatchBackGround = (byte)(matchRoom ? 1 : 0);
        }

        protected override void packMsgBody()
        {
            // The prepare time-out (0: the client keeps its own), pop-match flag and game fee.
            packField(0);
            packField((byte)0);
            packField(0);
            packField(iLen);
            packField(byLowQueneUsersLimit);
            packField(wDBPort);
            packField(new byte[tagMoneyLimitConfig._SIZE]);
            packField(bCurrencyLimited);
            packField(byTreeFlag);
            packField(bLoadApexCount);
            packField(iMaxAllowApexCount);
            packField(sMaxDayRunawayCount);
            packField(sMaxDayTrustCount);
            packField(bGameRewardEnabled);
            packField(iMaxDayBeanWin);
            packField(bGameMoneyLimited);
            packField(bExchangeGoldIngotsInPlaying);
            packField(bJettonBankUpgraded);
            packField(iMaxRoundLose);
            packField(bShowMatchBackGround);
            packField(sVer);
            packField(bShowRankButton);
            packField(iMatchCoinExchangeUnit);
            packField(fMatchCoinExchangeRate);
            packField(iMinPhoneTicketTableLevel);
            packField(iLimitMobileBind);
            packField(bStaticMobileUserInfo);
            packField(bWirelessQuickPlayFlag);
        }
    }

    public partial class HallServer
    {
        /// <summary>
        /// A player seated by the enter-room answer first gets the room's properties.
        /// </summary>
        private void sendRoomProperty(NetworkStream stream, WPServer_EnterRoomResp resp)
        {
            if (resp.Success)
            {
                send(stream, Msg.WPMain, Msg.WPServer_Hall_PropertyEX, new RoomPropertyAnswer(!isTableRoom(resp.ServerId)).ToBytes());
            }
        }
    }
}
