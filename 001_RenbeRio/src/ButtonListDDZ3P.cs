/*
 * Slides a list of buttons out from this object's local position and back again when ClickBtnList
 * is called, and handles leaving the table through ClickExit. Start records the anchor point and
 * places every button at its extended offset without animation. It then slides them all back at
 * once, so the list starts collapsed and hidden. ShowListOut and ShowListIn share two flags:
 * InOrOut_State decides which way the next click goes, and MoveState blocks input while tweens
 * run. The _Img arrow turns with each toggle. The optional background widens when the list expands
 * to the Left, and returns to its recorded size when a Left or Right list collapses.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using Eldeto.Common;
using Eldeto.DDZ3P;

public class ButtonListDDZ3P : MonoBehaviour {

    public List<GameObject> _Button_List;
    public GameObject _Img;    
    public GameObject _Img_BG;
    /// <summary>
    /// Selects the axis and sign the buttons spread along; every layout and tween below branches on
    /// this field.
    /// </summary>
    public Move_Dirction _dirction;
    /// <summary>
    /// Spacing per button in local units: button i sits (i + 1) * _distance from the anchor, so 80
    /// gives offsets 80, 160, 240.
    /// </summary>
    public float _distance;
    public Ease _MoveWay = Ease.Linear;
    public float _Ani_time = 0.66f;
    /// <summary>
    /// Background sizeDelta captured once in ResetButtonPostion before it is widened; collapsing
    /// restores to this value.
    /// </summary>
    Vector2 oldSize;
    public NeedBg _need = NeedBg.No;
    /// <summary>
    /// Extra width added to the background's sizeDelta.x while the list is expanded.
    /// </summary>
    public float _Img_Change_pix;
    /// <summary>
    /// Set when a slide starts and cleared by a tween's OnComplete; ClickBtnList and both Show
    /// methods return early while it is true.
    /// </summary>
    protected bool MoveState = false;
    /// <summary>
    /// True after ShowListOut (expanded) and false after ShowListIn (collapsed); ClickBtnList
    /// collapses when true and expands when false.
    /// </summary>
    bool InOrOut_State = true;
    /// <summary>
    /// Anchor copied from this object's own localPosition; buttons collapse onto it and extend from
    /// it.
    /// </summary>
    private Vector3 _ForcePoint;

    public enum NeedBg {
        Yes,
        No
    };

    public enum Move_Dirction {
        Up,
        Down,
        Left,
        Right
    };

    void Start () {
        // Must be read before ResetButtonPostion, which computes every button offset from it.
        _ForcePoint = transform.localPosition;
        ResetButtonPostion(_dirction);
        ShowListIn();
	}

    void ResetButtonPostion(Move_Dirction dir)
    {
        // Places each button at its extended position instantly; for Down with _distance 50 the
        // buttons land at anchor y - 50, y - 100, and so on.
        for (int i = 0; i < _Button_List.Count; i++)
        {
            if (_dirction == Move_Dirction.Up)
            {
                _Button_List[i].transform.localPosition = _ForcePoint + new Vector3(0, _distance * (i + 1), 0);
            }
            else if(_dirction == Move_Dirction.Down)
            {
                _Button_List[i].transform.localPosition = _ForcePoint + new Vector3(0, -_distance * (i + 1), 0);
            }
            else if(_dirction == Move_Dirction.Left)
            {
                _Button_List[i].transform.localPosition = _ForcePoint + new Vector3(-_distance * (i + 1), 0, 0);
            }
            else if(_dirction == Move_Dirction.Right)
            {
                _Button_List[i].transform.localPosition = _ForcePoint + new Vector3(_distance * (i + 1), 0, 0);
            }
            
        }
        // Resets the arrow to zero rotation, the collapsed orientation that Start animates into
        // next.
        _Img.transform.DOLocalRotate(new Vector3(0, 0, 0), _Ani_time);
        RectTransform rt = _Img_BG.gameObject.GetComponent<RectTransform>();
        // The unwidened size is recorded first so it can be restored later; the widening below is
        // applied even when the background is then hidden.
        oldSize = rt.sizeDelta;
        rt.sizeDelta = oldSize + new Vector2(_Img_Change_pix, 0);
        if (_need == NeedBg.No)
        {
            _Img_BG.SetActive(false);
        }
    }
    public void ClickBtnList()
    {
        // Clicks during a slide are dropped, so a tap mid-animation cannot reverse it.
        if (MoveState)
            return;
        if (InOrOut_State)
        {
            ShowListIn();
            _Img.transform.DOLocalRotate(new Vector3(0, 0, 0), _Ani_time);
        }
        else
        {
            ShowListOut();
            // A half turn marks the expanded state; the collapse branch turns the arrow back to
            // zero.
            _Img.transform.DOLocalRotate(new Vector3(0, 0, -180), _Ani_time);
        }
        
    }
    
    void ShowListOut()
    {
        // Set before the MoveState check, so the flag flips even when the slide itself is skipped.
        InOrOut_State = true;
        if (MoveState)
            return;

        MoveState = true;
        // Buttons are reactivated first because the previous collapse deactivated them on
        // completion.
        ShowAllButton();
        if (_dirction == Move_Dirction.Up)
        {
            for (int i = 0; i < _Button_List.Count; i++)
            {
                // SetUpdate(true) runs the tween on unscaled time, so it still plays when
                // Time.timeScale is zero. Every button's tween clears MoveState, so the first one
                // to finish re-enables clicks. With an empty _Button_List no tween starts and
                // MoveState stays true.
                Tweener t = _Button_List[i].transform.DOLocalMoveY(_ForcePoint.y + _distance * (i + 1), _Ani_time).SetUpdate(true).SetEase(_MoveWay).OnComplete(delegate()
                {
                    MoveState = false;
                });
            }
        }
        else if (_dirction == Move_Dirction.Down)
        {
            for (int i = 0; i < _Button_List.Count; i++)
            {
                Tweener t = _Button_List[i].transform.DOLocalMoveY(_ForcePoint.y - _distance * (i + 1), _Ani_time).SetUpdate(true).SetEase(_MoveWay).OnComplete(delegate()
                {
                    MoveState = false;
                });
            }
        }
        else if (_dirction == Move_Dirction.Left)
        {
            for (int i = 0; i < _Button_List.Count; i++)
            {
                Tweener t = _Button_List[i].transform.DOLocalMoveX(_ForcePoint.x - _distance * (i + 1), _Ani_time).SetUpdate(true).SetEase(_MoveWay).OnComplete(delegate()
                {
                    MoveState = false;
                });
            }
            // Only the Left branch widens the background on expanding, while collapsing restores
            // it for both Left and Right.
            if(_need == NeedBg.Yes)
            {
                RectTransform rt = _Img_BG.gameObject.GetComponent<RectTransform>();
                rt.sizeDelta = oldSize + new Vector2(_Img_Change_pix, 0);
            }
        }
        else if (_dirction == Move_Dirction.Right)
        {
            for (int i = 0; i < _Button_List.Count; i++)
            {
                Tweener t = _Button_List[i].transform.DOLocalMoveX(_ForcePoint.x + _distance * (i + 1), _Ani_time).SetUpdate(true).SetEase(_MoveWay).OnComplete(delegate()
                {
                    MoveState = false;
                });
            }
        }
    }

    void ShowListIn()
    {
        InOrOut_State = false;
        if (MoveState)
            return;

        MoveState = true;
        // Collapsing needs only the axis, not the sign, because every button returns to the anchor
        // coordinate.
        if(_dirction == Move_Dirction.Up || _dirction == Move_Dirction.Down)
        {
            for (int i = 0; i < _Button_List.Count; i++)
            {
                Tweener t = _Button_List[i].transform.DOLocalMoveY(_ForcePoint.y, _Ani_time).SetUpdate(true).SetEase(_MoveWay).OnComplete(delegate()
                {
                    MoveState = false;
                    // Buttons are hidden only after reaching the anchor, so they visibly slide in
                    // first; each finishing tween repeats the hide over the whole list.
                    HideAllButton();
                });
            }
        }
        else if(_dirction == Move_Dirction.Left || _dirction == Move_Dirction.Right)
        {
            for (int i = 0; i < _Button_List.Count; i++)
            {
                Tweener t = _Button_List[i].transform.DOLocalMoveX(_ForcePoint.x, _Ani_time).SetUpdate(true).SetEase(_MoveWay).SetAutoKill(true).OnComplete(delegate()
                {
                    MoveState = false;
                    HideAllButton();
                });
            }
            if (_need == NeedBg.Yes)
            {
                RectTransform rt = _Img_BG.gameObject.GetComponent<RectTransform>();
                rt.sizeDelta = oldSize;
            }
        }
        
        
    }

    void HideAllButton()
    {
        foreach (GameObject item in _Button_List)
        {
            item.SetActive(false);
        }
    }
    void ShowAllButton()
    {
        foreach (GameObject item in _Button_List)
        {
            item.SetActive(true);
        }
    }

    public void ClickExit()
    {
        // Outside GameStart and GameEnd, a seated player gets a tips panel instead of leaving;
        // watchers bypass this check.
        if (PlayControlDDZ3P.GetInstance()._GAME_STATE_ != GameStateType.GameStart && PlayControlDDZ3P.GetInstance()._GAME_STATE_ != GameStateType.GameEnd && !PlayControlDDZ3P.GetInstance()._IS_WATCHER_)
        {
            PlayControlDDZ3P.GetInstance().CreateTipsPanel();
            return;
        }
        if (HallLogic.CurrentRoom.isJJRoom || HallLogic.CurrentRoom.isMatchRoom)
        {
            // Rooms flagged isJJRoom or isMatchRoom ask for confirmation: the first callback exits
            // with ExitBackToHall(true), and the second does nothing.
            PlayControlDDZ3P.GetInstance()._script_panel.CreateMsgWithTwoBtn("当前正在比赛中或者等待比赛开始,确定退出当前比赛?", delegate()
            {
                PlayControlDDZ3P.GetInstance().ExitBackToHall(true);
                return;
            }, delegate()
            {
                return;
            }, 0, true);
        }
        else
        {
            // Other rooms leave through the scene manager's ExitGameTable unless HallLogicApi
            // reports a match room, which takes the hall exit instead.
            if (!Lunity.HallLogicApi.isMatchRoom())
            {
                RenbeRio.Modules.SceneManageDDZ3P.Instance.ExitGameTable();
            }
            else
            {
                PlayControlDDZ3P.GetInstance().ExitBackToHall(true);
            }
        }
        
    }
}
