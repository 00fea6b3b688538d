/*
 * Builds and sends the client's game requests: quick seat search, trust mode, playing or passing
 * cards, calling score, doubling, chat and play mode. Each send method fills one message struct
 * and hands it to the inherited SendMsgUnknownStruct with a main channel (HALL or DDZ) and a sub
 * message id, returning its bool result. SendPlayCards is the only involved path: it converts each
 * client card id with ExchangeMyCardToCard and packs the results into count arrays.
 * ExchangeCardToMyCard turns such an array back into client ids.
 */
using System.Collections.Generic;
using Eldeto.Common;
using static Eldeto.DDZ4P.DDZ4PMsgs;
using Eldeto.DDZ4P;
public class MessageSendInterface : TemplateGameModule
{
    /// <summary>
    /// Shared instance, although the public constructor still allows further instances.
    /// </summary>
    public static readonly MessageSendInterface Singleton = new MessageSendInterface();
    public MessageSendInterface()
    {
    }
    //使用快速开始
    public bool SendQuickFindSeatAndPlay()
    {
        // Built with 1 as its only constructor argument; no other field is set before sending.
        GS_HALL_Find_Seat_Req rq = new GS_HALL_Find_Seat_Req(1);
        return SendMsgUnknownStruct(rq, (byte)GameServerToClient.HALL, (byte)HALL.GS_HALL_Find_Seat_RQ);
    }

    //托管
    public bool SendSetTrust(byte trust)
    {
        _DDZ_SetTrust setTrust = new _DDZ_SetTrust();
        setTrust.m_IsTrust = trust;
        return SendMsgUnknownStruct(setTrust, (byte)Eldeto.Common.GameServerToClient.DDZ, (byte)DDZMsgDefine._DDZ_SetTrust_RQ);
    }

    //出牌
    public bool SendPlayCards(List<int> cardList, Eldeto.DDZ4P.CARDType cardType)
    {

        // An empty selection sends nothing and returns false.
        if (cardList.Count == 0) {
            return false;
        }

        // One counter per slot in the card array: four slots per point, so slot = point * 4 +
        // colour.
        byte[] newArray = new byte[dMaxCardVariety * 4];
        for (int i = 0; i < dMaxCardVariety * 4; ++i) {
            newArray[i] = 0;
        }
        byte[] cardSums = new byte[15];//每个点数有多少张
        for (int i = 0; i < 15; ++i) {
            cardSums[i] = 0;
        }

        // Holds the point of the first card in cardList, which is only used for serial plays
        // below.
        CARDPoint keyIdx = CARDPoint.cp3;
        for (int i = 0; i < cardList.Count; ++i) {

            // The converted id packs colour in the hundreds and point below 100; client id 305
            // becomes 202, so colour 2 and point 2 land in slot 10.
            int card = ExchangeMyCardToCard(cardList[i]);
            int colorIdx = card / 100;
            int pointIdx = card % 100;
            Debugger.Log("------------------>>" + pointIdx);
            Debugger.Log(colorIdx);
            Debugger.Log(pointIdx);
            Debugger.Log(pointIdx * 4 + colorIdx);
            Debugger.Log("------------------");
            // A duplicate card increments the same slot again, so counts can exceed one.
            newArray[pointIdx * 4 + colorIdx]++;
            cardSums[pointIdx]++;
            if (i == 0) {
                keyIdx = (CARDPoint)pointIdx;
            }
        }

        _DDZ_PlayCard playCard = new _DDZ_PlayCard();
        playCard.PlayedCards.CardNums = newArray;
        playCard.PlayedCards.CardSums = cardSums;
        playCard.PlayedCards.TotalCardsNum = cardList.Count;
        playCard.PlayedCards.Ct = cardType;
        // Key indices and NodeNums start at cp3/0 and are only overwritten for the two serial
        // types.
        playCard.PlayedCards.KeyIndex.PointIdx = CARDPoint.cp3;
        playCard.PlayedCards.KeyIndex.TypeIdx = 0;
        playCard.PlayedCards.KeyIdx2.PointIdx = CARDPoint.cp3;
        playCard.PlayedCards.KeyIdx2.TypeIdx = 0;
        playCard.PlayedCards.NodeNums = 0;

        if (cardType == CARDType.ctSerial
            || cardType == CARDType.ctDoubleSerial) {
            // The key point comes from cardList[0], so the caller's card order decides it.
            playCard.PlayedCards.KeyIndex.PointIdx = keyIdx;

            if (cardType == CARDType.ctSerial) {
                playCard.PlayedCards.NodeNums = (byte)cardList.Count;
            } else {
                // Paired serials count cards in twos, so 6 cards give NodeNums 3; an odd count is
                // rounded down by integer division.
                playCard.PlayedCards.NodeNums = (byte)(cardList.Count / 2);
            }

        }

        return SendMsgUnknownStruct(playCard, (byte)GameServerToClient.DDZ, (byte)DDZMsgDefine._DDZ_PlayCard_RQ);

    }

    //不出
    public bool SendPlayPass()
    {
        _DDZ_Pass pass = new _DDZ_Pass();
        return SendMsgUnknownStruct(pass, (byte)GameServerToClient.DDZ, (byte)DDZMsgDefine._DDZ_Play_Deal_RQ);
    }

    //叫分
    public bool sendCall(int score)
    {
        _DDZ_Call call = new _DDZ_Call();
        call.Score = (byte)score;
        return SendMsgUnknownStruct(call, (byte)GameServerToClient.DDZ, (byte)DDZMsgDefine._DDZ_Call_RQ);
    }

    //叫加倍
    public bool sendCallDouble(int bdouble)
    {
        _DDZ_Double ddouble = new _DDZ_Double();
        ddouble.bDouble = (byte)bdouble;
        return SendMsgUnknownStruct(ddouble, (byte)GameServerToClient.DDZ, (byte)DDZMsgDefine._DDZ_Double_RQ);
    }

    public bool sendChatMsg(string msg)
    {

        WPServer_HALL_UserChat cmd = new WPServer_HALL_UserChat();
        cmd.r = 0;
        cmd.g = 0;
        cmd.b = 0;
        cmd._srcUser = HallLogic.m_selfinfo.dwUserID;
        cmd.ChatString = msg;
        return SendMsgUnknownStruct(cmd, (byte)GameServerToClient.HALL, (byte)(HALL.GM_HALL_USER_CHAT));


    }

    public bool sendPlayMode(byte mode)
    {
        _DDZ_SelMode selmode = new _DDZ_SelMode();
        selmode.Mode = MODEName.mnPlay;
        selmode.Value = (MODEValue)mode;
        return SendMsgUnknownStruct(selmode, (byte)GameServerToClient.DDZ, (byte)DDZMsgDefine._DDZ_SelMode_RQ);

    }

    //托管
    public bool sendSetTrust(bool trust, byte station)
    {
        _DDZ_SetTrust setTrust = new _DDZ_SetTrust();
        // Unlike SendSetTrust, this overload also sends the seat given by station.
        setTrust.m_IsTrust = (byte)(trust ? 1 : 0);
        setTrust.m_byUser = (byte)station;
        return SendMsgUnknownStruct(setTrust, (byte)GameServerToClient.DDZ, (byte)DDZMsgDefine._DDZ_SetTrust_RQ);
    }


    #region support func
    //把我的ID格式变成服务器的ID格式(可能产生问题了)  
    public int ExchangeMyCardToCard(int MyCardID)
    {
        // Converts a client id (colour * 100 + point) to the server's form. Points 3 to 13 drop by
        // 3, points 1 and 2 rise by 10 and the colour drops by 1; for example 102 gives 12. Points
        // above 13 drop by 1 with colour forced to 0, so 514 gives 13.
        int cardColor = MyCardID / 100 - 1;
        int cardPoint = MyCardID % 100;


        if (cardPoint > 13) {
            cardPoint -= 1;
            cardColor = 0;
        } else if (cardPoint > 2) {
            cardPoint -= 3;
        } else {
            cardPoint += 10;
        }

        return cardColor * 100 + cardPoint;
    }

    //把服务器的ID格式变成我的ID格式(可能产生问题了)  
    public void ExchangeCardToMyCard(CCardPile cardPile, List<int> cardlist)
    {

        // Walks every slot and emits one client id per counted card, inverting
        // ExchangeMyCardToCard: slot 10 gives colour 3 and point 5, so 305.
        for (int i = 0; i < dMaxCardVariety * 4; ++i) {
            for (int j = 0; j < cardPile.CardNums[i]; ++j) {

                int colorIdx = i % 4 + 1;
                int pointIdx = 0;
                // Slot groups 11 and 12 map back to points 1 and 2.
                if (i / 4 == 11 || i / 4 == 12) {
                    pointIdx = i / 4 - 10;
                } else if (i / 4 == 14 || i / 4 == 13) {

                    // Groups 13 and 14 become points 14 and 15 with colour 5, matching the forward
                    // path that sends points above 13 with colour 0.
                    pointIdx = (i / 4) + 1;
                    colorIdx = 5;

                } else {

                    pointIdx = i / 4 + 3;
                }

                cardlist.Add(colorIdx * 100 + pointIdx);
            }
        }

    }
    #endregion


}
