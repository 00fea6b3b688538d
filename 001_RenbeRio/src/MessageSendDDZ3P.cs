/*
 * Turns the local player's game actions (played cards, pass, bid, doubling, showing the hand,
 * auto-play) and chat text into message structs. Each struct goes to the inherited
 * SendMsgUnknownStruct with a pair of numbers, and its result is returned. Card plays need the
 * most work: card ids are first counted into a 15-by-4 table of point row and suit column. That
 * table is then packed, two bits per suit, into the dwCards0, dwCards1, dwCards2 and wCards3
 * fields. Callers reach all of these methods through the shared Singleton instance.
 */
using System.Collections.Generic;
using Eldeto.Common;

public class MessageSendDDZ3P : TemplateGameModule
{
    /// <summary>
    /// Shared instance that callers use to reach the send methods.
    /// </summary>
    public readonly static MessageSendDDZ3P Singleton = new MessageSendDDZ3P();
    /// <summary>
    /// 发送出牌消息
    /// </summary>
    /// <param name="pokerlist"></param>
    /// <returns></returns>
    public bool SendPlayCards(List<int> pokerlist)
    {
        // Rows are point indexes 0 to 14 and columns are suits 0 to 3. Each cell counts how many
        // cards of that point and suit are in the play.
        byte[,] CardNums = new byte[15, 4];
        for (int i = 0; i < 15; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                CardNums[i, j] = 0;
            }
        }
        // Each id is read as suit times 100 plus point, and both are made zero-based. Suits 2 and
        // 3 then trade places.
        foreach (int index in pokerlist)
        {
            int point = index % 100;
            int color = index / 100;
            color--;
            point--;
            if (color == 2)
            {
                color = 3;
            }
            else if (color == 3)
            {
                color = 2;
            }
            // Point 0 (raw point 1) moves to row 12. Rows 13 and 14 keep their index but are
            // forced into suit 0. Rows 1 to 12 shift down by one. For example, id 305 gives point
            // 4 and suit 2, the suit swaps to 3 and the row becomes 3, so CardNums[3,3] goes up.
            if (point == 0)
            {
                point = 12;
            }
            else if (point >= 13 && point <= 14)
            {
                color = 0;
            }
            else if (point >= 1 && point <= 12)
            {
                point--;
            }

            // A suit value of 4 has no column of its own, so such cards are counted in column 0.
            if (color != 4)
            {
                CardNums[point, color]++;
            }
            else
            {
                CardNums[point, 0]++;
            }
        }
        Eldeto.DDZ3P.BITCards send = new Eldeto.DDZ3P.BITCards();

        int num = 0;
        // Each point takes eight bits and each suit two bits within it. A count at row r and suit
        // c is added at bit r*8 + c*2, so row 3, suit 3 fills bits 30 and 31 of dwCards0.
        for (Eldeto.DDZ3P.emCARDPoint cardpoint = Eldeto.DDZ3P.emCARDPoint.cp2; cardpoint < Eldeto.DDZ3P.emCARDPoint.cp6; ++cardpoint)
        {
            for (Eldeto.DDZ3P.emCOLORType colortype = Eldeto.DDZ3P.emCOLORType.clSpade; (int)colortype < 4; ++colortype)
            {
                num = CardNums[(int)cardpoint, (int)colortype];
                send.dwCards0 += num << ((int)cardpoint) * 8 + (int)colortype * 2;
            }
        }


        // Uses the same layout for the next rows, offset by four so that the first of them starts
        // again at bit 0 of dwCards1.
        for (Eldeto.DDZ3P.emCARDPoint cardpoint = Eldeto.DDZ3P.emCARDPoint.cp6; cardpoint < Eldeto.DDZ3P.emCARDPoint.cp10; ++cardpoint)
        {
            for (Eldeto.DDZ3P.emCOLORType colortype = Eldeto.DDZ3P.emCOLORType.clSpade; (int)colortype < 4; ++colortype)
            {
                num = CardNums[(int)cardpoint, (int)colortype];
                send.dwCards1 += num << ((int)cardpoint - 4) * 8 + (int)colortype * 2;
            }
        }

        // Rows from cp10 up to 11 go into dwCards2, again rebased, this time by subtracting eight.
        for (Eldeto.DDZ3P.emCARDPoint cardpoint = Eldeto.DDZ3P.emCARDPoint.cp10; (int)cardpoint < 12; ++cardpoint)
        {
            for (Eldeto.DDZ3P.emCOLORType colortype = Eldeto.DDZ3P.emCOLORType.clSpade; (int)colortype < 4; ++colortype)
            {
                num = CardNums[(int)cardpoint, (int)colortype];
                send.dwCards2 += num << ((int)cardpoint - 8) * 8 + (int)colortype * 2;
            }
        }

        short sort = 0;

        // Row 12, which holds raw point 1, uses the low eight bits of wCards3 at two bits per
        // suit.
        for (Eldeto.DDZ3P.emCOLORType colortype = Eldeto.DDZ3P.emCOLORType.clSpade; (int)colortype < 4; ++colortype)
        {
            sort = (short)CardNums[12, (int)colortype];
            send.wCards3 += (ushort)(sort << (short)((int)colortype * 2));

        }
        // Rows 13 and 14 were forced into suit 0, so only that column is read. They land at bits
        // 8-9 and 10-11 of wCards3.
        for (Eldeto.DDZ3P.emCARDPoint cardpoint = Eldeto.DDZ3P.emCARDPoint.cpJa; (int)cardpoint <= 14; ++cardpoint)
        {
            sort = (short)CardNums[(int)cardpoint, 0];
            send.wCards3 += (ushort)(sort << (short)(8 + ((int)cardpoint - 13) * 2));
        }
        Eldeto.DDZ3P._DDZ3_UserPlayCard _DDZ3_UserPlayCard = new Eldeto.DDZ3P._DDZ3_UserPlayCard();
        _DDZ3_UserPlayCard.PlayCard = send;

        // This is the number of ids passed in, not the packed total. The byte cast wraps above
        // 255.
        _DDZ3_UserPlayCard.PlayCardNums = (byte)pokerlist.Count;
        // Card plays are sent with 18 and 49. The other game messages here also use 18 with a
        // different second number, while chat uses 4 and 86.
        return SendMsgUnknownStruct(_DDZ3_UserPlayCard, 18, 49);
    }

    /// <summary>
    /// 发送PASS消息
    /// </summary>
    /// <returns></returns>
    public bool SendPlayPass()
    {
       Eldeto.DDZ3P._DDZ3_Send_Pass _DDZ3_Send_Pass = new Eldeto.DDZ3P._DDZ3_Send_Pass();
        return SendMsgUnknownStruct(_DDZ3_Send_Pass, 18, 4);
    }

    /// <summary>
    /// 发送叫分消息
    /// </summary>
    /// <param name="score">分数</param>
    /// <returns></returns>
    public bool sendCall(int score)
    {
        Eldeto.DDZ3P._DDZ3_Send_Call _DDZ3_Send_Call = new Eldeto.DDZ3P._DDZ3_Send_Call();
        // The score is cast to byte, so values outside 0 to 255 wrap; for example, 256 becomes 0.
        _DDZ3_Send_Call.Score = (byte)score;
        return SendMsgUnknownStruct(_DDZ3_Send_Call, 18, 1);
    }

    /// <summary>
    /// 发送加倍消息
    /// </summary>
    /// <param name="addScore">加倍分数</param>
    /// <returns></returns>
    public bool sendAddScore(int addScore)
    {
        Eldeto.DDZ3P._DDZ3_Send_ADD _DDZ3_Send_ADD = new Eldeto.DDZ3P._DDZ3_Send_ADD();
        _DDZ3_Send_ADD.Score = (byte)addScore;
        return SendMsgUnknownStruct(_DDZ3_Send_ADD, 18, 5);
    }

    /// <summary>
    /// 发送聊天消息
    /// </summary>
    /// <param name="msg">聊天信息</param>
    /// <returns></returns>
    public bool sendChatMsg(string msg)
    {
        Eldeto.Common.WPServer_HALL_UserChat _WP_UserChat = new Eldeto.Common.WPServer_HALL_UserChat();
        _WP_UserChat.r = 0;
        _WP_UserChat.g = 0;
        _WP_UserChat.b = 0;

        // The sender id is read from HallLogic.m_selfinfo, so that must be set before chatting.
        // The colour channels above are all set to zero.
        _WP_UserChat._srcUser = HallLogic.m_selfinfo.dwUserID;
        _WP_UserChat.ChatString = msg;
        return SendMsgUnknownStruct(_WP_UserChat, 4, 86);
    }

    /// <summary>
    /// 发送明牌消息
    /// </summary>
    /// <returns></returns>
    public bool sendPlayMingPai(byte isLiangPai)
    {
        Eldeto.DDZ3P._DDZ3_Send_LiangPai _DDZ3_Send_LiangPai = new Eldeto.DDZ3P._DDZ3_Send_LiangPai();
        _DDZ3_Send_LiangPai.liangpai = isLiangPai;
        return SendMsgUnknownStruct(_DDZ3_Send_LiangPai, 18, 6);
    }
    /// <summary>
    /// 发送托管
    /// </summary>
    /// <returns></returns>
    public bool sendSetTrust(byte tem,byte station)
    {
        Eldeto.DDZ3P._DDZ3_Send_Trust _DDZ3_Send_Trust = new Eldeto.DDZ3P._DDZ3_Send_Trust();
        // Only station is set on the trust message.
        _DDZ3_Send_Trust.station = station;
        return SendMsgUnknownStruct(_DDZ3_Send_Trust, 18, 7);
    }
}
