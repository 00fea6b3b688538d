namespace Eldeto.DDZ4P
{
    /// <summary>
    /// Sub ids of the requests sent under GameServerToClient.DDZ; they equal the DDZ4PMsgs ids.
    /// </summary>
    public enum DDZMsgDefine
    {
        _DDZ_Call_RQ = 1,
        _DDZ_Double_RQ = 2,
        _DDZ_PlayCard_RQ = 3,
        _DDZ_Play_Deal_RQ = 4,
        _DDZ_SetTrust_RQ = 5,
        _DDZ_SelMode_RQ = 46
    }
}
