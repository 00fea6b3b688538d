// Stand-in for the game's hall server: the wealth change pushed after the server pays or takes
// gold or coupons, given the packing side the client never needs.
using Eldeto.Common;

namespace GameServer
{
    class WealthAnswer : WPServer2_Update_Wealth
    {
        public WealthAnswer(uint userId, int difMoney, int difLottery)
        {
            userID = userId;
            iDifMoney = difMoney;
            iDifLottery = difLottery;
        }

        protected override void packMsgBody()
        {
            packField(userID);
            packField(iDifMoney);
            packField(iDifLottery);
            foreach (int reserved in iReserved)
            {
                packField(reserved);
            }
        }
    }
}
