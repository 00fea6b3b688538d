namespace Eldeto.gd
{
    public enum emConfigType
    {
        WaitingForConfig = 0,  //等待设置房间
        FirstMasterConfig = 1, //房主设置房间
        FirstMasterLeft = 2,   //房主离开了，由其它玩家重新设置房间
        AskForAccept = 3,      //询问匹配者是否接受
        Accept = 4,            //匹配者接受了请求
        ServerTellClient = 5,  //服务器下发桌子ID 给玩法多人匹配的客户端
        CheckMoney = 6,        //检查所有玩家金币

        /// <summary>
        /// Match breaks the sequence at 10, leaving 7 to 9 unused.
        /// </summary>
        Match = 10,
    };
}
