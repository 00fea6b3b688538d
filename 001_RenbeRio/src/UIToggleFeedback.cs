/*
 * A feedback subject toggle whose Subject setter stores the value and writes a matching Chinese
 * caption into Des.
 */
using UnityEngine;
using Eldeto.Common;
using Object = UnityEngine.Object;

public class UIToggleFeedback : MonoBehaviour
{
    public UnityEngine.UI.Text Des;
    public UnityEngine.UI.Toggle Toggle;

    EM_FeedbackSubject mSubject;
    public EM_FeedbackSubject Subject { get { return mSubject; } set { mSubject = value;
    // Des must be assigned first. The account, lobby, game and advice subjects each get a caption,
    // and any other value keeps the old text.
    switch (value)
            {
                case EM_FeedbackSubject.Account:
                    Des.text = "账号问题";
                    break;

                case EM_FeedbackSubject.Lobby:
                    Des.text = "大厅问题";
                    break;

                case EM_FeedbackSubject.Game:
                    Des.text = "游戏问题";
                    break;

                case EM_FeedbackSubject.Advice:
                    Des.text = "建议意见";
                    break;
                    
            }
    } }
}
