/*
 * A game controller whose Awake publishes the newest instance in a static property and registers
 * message handlers. The three overrides only pass through to the base controller.
 */
using Eldeto.Common;
using RenbeRio.Helper;
using RenbeRio.Net;
using RenbeRio;
using RenbeRio.Modules;

public class SubGameGameController : BaseGameController
{
    private static SubGameGameController mInstance;
    public static SubGameGameController Instance { get { return mInstance; } }

    void Awake()
    {
        // Each Awake overwrites the instance, so the last one created is returned.
        mInstance = this;
        RegisterGameMsgHandler();
    }

    /// <summary>
    /// 退出游戏的该方法，完全处理
    /// </summary>
    public override void ExitGameTable()
    {
        base.ExitGameTable();
    }

    public override void OnGameMsg(MsgItem item)
    {
        base.OnGameMsg(item);
    }

    public override void BeKickedOut(EM_KickedOutType type,string msg)
    {
        base.BeKickedOut(type, msg);
    }
}
