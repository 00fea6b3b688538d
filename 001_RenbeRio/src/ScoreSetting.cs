/*
 * Drives the base score and timeout negotiation between seats. A server request stores the offered
 * options, defaults score and time to the first ones and opens the setting dialog; confirming
 * sends the choice as MsgUserScoreSetting. When another seat's setting arrives, the values are
 * taken over and the accept dialog opens, whose buttons send agree or refuse. The static isShow
 * keeps a second dialog from opening and is cleared by every button handler and OnDestroy.
 */
using Eldeto.Game.MaJiang.Base;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;
using UnityEngine;

public class ScoreSetting : MonoBehaviour {
    public static int score = 0;
    public static int time =10;
    private static uint[] CanSetScores;
    private static byte[] CanSetTimeout;
    private static  bool isShow;
    private static UILabel _Score;
    private static GameObject _DialogWait;
    /// <summary>
    /// Called with an option object; the choice is the number in its child label, and non-integer
    /// text makes int.Parse throw.
    /// </summary>
    private void ScoreChange(GameObject obj)
    {
        score = int.Parse(obj.GetComponentInChildren<UILabel>().text);
    }
    void OnDestroy()
    {
        isShow = false;
    }
    private void TimeChange(GameObject obj)
    {
        time = int.Parse(obj.GetComponentInChildren<UILabel>().text);

    }
    /// <summary>
    /// Declining leaves the game without sending anything to the server.
    /// </summary>
    private void CancelScore()
    {
        Destroy(this.gameObject);
        isShow = false;
        MaJiangGameModule.Instance.ExitGame();
    }

    private void ConfirmScore()
    {
        Destroy(this.gameObject);
        isShow = false;
        // Updates the base_score label locally before sending; score and time are narrowed to uint
        // and byte for the message.
        SetScoreLabel(score);
        MsgUserScoreSetting msgToServer = new MsgUserScoreSetting();
        msgToServer.BaseScore = (uint)score;
        msgToServer.TimeOut = (byte)time;
        msgToServer.UserIdx = GamingData.CurrentIdx;
        MaJiangGameModule.Instance.SendMsg(msgToServer);
    }
    private void Accept()
    {
        Destroy(this.gameObject);
        isShow = false;
        MsgUserAgreeScoreSet msgToServer = new MsgUserAgreeScoreSet();
        MaJiangGameModule.Instance.SendMsg(msgToServer);
        // After agreeing, PrepareUtil.autoStart and then Prepare are called.
        PrepareUtil.autoStart();
        PrepareUtil.Prepare();
    }
    private void UnAccept()
    {
        Destroy(this.gameObject);
        isShow = false;
        MsgUserRefuseScoreSet msgToServer = new MsgUserRefuseScoreSet();
        MaJiangGameModule.Instance.SendMsg(msgToServer);
        MaJiangGameModule.Instance.ExitGame();
    }

    public static void ShowSetting()
    {
        if (isShow)
        {
            return;
        }
        // No dialog opens once the local hand holds tiles.
        if (GamingData.CardPlayers[(int)GamingData.CurrentIdx].pai.shouzhong.MjList.Count > 0)
        {
            return;
        }

        GameObject obj = Instantiate(Resources.Load("Prefabs/Game/ScoreSetting", typeof(GameObject))) as GameObject;
        obj.transform.parent = UICamera.mainCamera.transform;
        UILabel[] scoreLabels = obj.transform.Find("Score").GetComponentsInChildren<UILabel>();
        UILabel[] timeLabels = obj.transform.Find("Time").GetComponentsInChildren<UILabel>();
        // Needs at least three entries in CanSetScores and CanSetTimeout, so
        // HandleMsgRequstBaseScoreSetting must run first. Each of the Score and Time groups also
        // needs at least three labels.
        for(int i = 0; i < 3; i ++)
        {
            scoreLabels[i].text = CanSetScores[i].ToString();
            timeLabels[i].text = CanSetTimeout[i].ToString();
        }

        obj.transform.localScale = new Vector3(1f, 1f, 1f);
        obj.transform.localPosition = new Vector3(0f, 0f, -30f);
        isShow = true;
    }

    public static void ShowAccept()
    {
        if (isShow)
        {
            return;
        }
        if (GamingData.CardPlayers[(int)GamingData.CurrentIdx].pai.shouzhong.MjList.Count > 0)
        {
            return;
        }

        GameObject obj = Instantiate(Resources.Load("Prefabs/Game/ScoreAccept", typeof(GameObject))) as GameObject;
        obj.name = "ScoreAccept";
        obj.transform.parent = UICamera.mainCamera.transform;

        obj.transform.localScale = new Vector3(1f, 1f, 1f);
        obj.transform.localPosition = new Vector3(0f, 0f, -30f);

        // Looked up by path across the whole scene rather than under obj.
        GameObject.Find("Number/Score").GetComponent<UILabel>().text = score.ToString();
        GameObject.Find("Number/Time").GetComponent<UILabel>().text = time.ToString();
        isShow = true;
    }

    public static void SetScoreLabel(int scoreVal)
    {
        score = scoreVal;
        // The label is cached; a destroyed Unity object compares equal to null, so a destroyed
        // label is looked up again.
        if (_Score == null)
        {
            _Score = GameObject.Find("base_score").GetComponent<UILabel>();
        }

        if (_Score != null)
        {
            _Score.text = score.ToString();
        }
    }

    public static void HandleMsgRequstBaseScoreSetting(MsgBase msg)
    {
        MsgRequstBaseScoreSetting msgToClient = msg as MsgRequstBaseScoreSetting;
        ScoreSetting.CanSetScores = msgToClient.CanSetScores;
        ScoreSetting.CanSetTimeout = msgToClient.CanSetTimeout;
        ScoreSetting.score = (int)ScoreSetting.CanSetScores[0];
        ScoreSetting.time = (int)ScoreSetting.CanSetTimeout[0];

        Object.Destroy(_DialogWait);

        ScoreSetting.ShowSetting();
    }

   public  static void HandleMsgWaitBaseScoreSetting(MsgBase msg)
    {

    }

    public static void HandleMsgUserScoreSetting(MsgBase msg)
    {
        MsgUserScoreSetting msgToClient = msg as MsgUserScoreSetting;
        ScoreSetting.score = (int)msgToClient.BaseScore;
        ScoreSetting.SetScoreLabel(ScoreSetting.score);
        ScoreSetting.time = msgToClient.TimeOut;

        Destroy(_DialogWait);

        // Only another seat's setting asks the local player to accept; the local seat's own
        // setting just updates the values.
        if (msgToClient.UserIdx != GamingData.CurrentIdx)
        {
            ScoreSetting.ShowAccept();
        }
    }

    public static void HandleMsgBaseScore(MsgBase msg)
    {
        MsgBaseScore msgToClient = msg as MsgBaseScore;
        ScoreSetting.SetScoreLabel((int)msgToClient.Score);
    }

}
