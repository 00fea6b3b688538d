/*
 * Message base whose constructor assigns main id 18, sub id 250.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 游戏模板消息基类(主消息号18)
    /// </summary>
    public class MsgTemplateGame : MsgUnknownPacker
    {
        public MsgTemplateGame()
        {
            am = new Pub.CMsgIds(18, 250, false, 0u);
        }
    }
}
