/*
 * Shows a popup grid of the games in one collection, opened and closed by a scale-and-move tween
 * anchored at a screen position given by the caller. Opening through DoShowTween hides the hall's
 * game list and grows the panel from that position into place. Closing, by a mask click or the
 * escape key, reverses the tween and hides the view once it finishes. Each activation, and each
 * REDRAW_VIEW notification while visible, rebuilds the grid from the server list sorted by order
 * id. The isDoingTween flag blocks close requests while a tween runs, and mTarget keeps the
 * opening position so closing shrinks back to it.
 */
using System.Collections.Generic;
using RenbeRio.Helper;
using Eldeto.Common;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using RenbeRio.Res;
using DG.Tweening;

namespace RenbeRio.Modules
{
    /// <summary>
    /// 游戏集合视图
    /// </summary>
    public class GameCollectionView : ZalnoDex
    {
        private GridLayoutGroup mGrid;
        private RectTransform mBgRectTrans;
        /// <summary>
        /// Duration in seconds shared by every scale and move tween, in both directions.
        /// </summary>
        private float mTweenTime = 0.25f;
        private CollectionGamesInfo mGamesInfo;
        /// <summary>
        /// Position the panel last opened from; both close paths pass it back so the panel shrinks
        /// toward the same point.
        /// </summary>
        private Vector3 mTarget;
        private RectTransform mMainTrans;
        private RectTransform mGridTrans;
        /// <summary>
        /// True from the start of a tween until its completion callback; OnClick and the escape
        /// handler ignore close requests while it is set.
        /// </summary>
        private bool isDoingTween = false;

        public GameCollectionView(string name)
            : base(name)
        {
        }

        public override void OnCreate()
        {
            // Background and main transform both resolve to the child "Main", so the grid padding
            // below is computed from the panel's own width.
            mBgRectTrans = FindChild<RectTransform>("Main");
            mMainTrans = FindChild<RectTransform>("Main");
            mGrid = FindChild<GridLayoutGroup>("Main/Grid");
            mGridTrans = mGrid.GetComponent<RectTransform>();
            // Padding is derived from the panel width once, at creation.
            UtilGrid.ResetPaddingLeft(mGrid, mBgRectTrans.rect.width);
            // Registered here and removed in OnClose; the pair must stay balanced or the handler
            // keeps firing after the view closes.
            AddNotifyHandler<bool>(NotifyType.REDRAW_VIEW, OnReDrawView);
        }

        public override void OnActive(bool v)
        {
            // Only activation repopulates; deactivation leaves the grid as it is.
            if (v)
                InitGames();
        }

        public override void OnClose()
        {
            DelNotifyHandler<bool>(NotifyType.REDRAW_VIEW, OnReDrawView);
        }

        public override void OnClick(GameObject obj, BaseEventData eventData)
        {
            switch (obj.name)
            {
                case "Mask":
                    if (isDoingTween)
                        return;
                    DoShowTween(mTarget, false);
                    break;
            }
        }

        protected override void RegistEscapeKey()
        {
            RegisterEscapeKey(false,()=>
            {
                if (isDoingTween)
                    return;
                DoShowTween(mTarget, false);
            });
        }
        #region Tween

        /// <summary>
        /// pos is a world-space position; it is stored even when closing, so a later close call
        /// shrinks back toward it.
        /// </summary>
        public void DoShowTween(Vector3 pos, bool show = true)
        {
            mTarget = pos;
            if (show)
            {
                JYHallView hallView = Singleton<UIViewManager>.Instance.Get<JYHallView>("Panel_Hall");

                Vector3 vec = Vector3.zero;
                // Hiding the hall's game list returns, through vec, a position whose y becomes the
                // vertical target of the opening move.
                hallView.SetGamesVisable(false, out vec);
                hallView.Show(false, false);

                //游戏集合窗口动画
                isDoingTween = true;
                // The panel starts at zero scale at the caller's position, with z forced to 0 in
                // world and then local space, and tweens to full scale at local x 0 and the hall's
                // y.
                mMainTrans.localScale = Vector3.zero;
                mMainTrans.DOScale(Vector3.one, mTweenTime);
                mMainTrans.position = new Vector3(pos.x, pos.y, 0);
                mMainTrans.localPosition = new Vector3(mMainTrans.localPosition.x, mMainTrans.localPosition.y, 0);
                mMainTrans.DOLocalMoveX(0, mTweenTime);
                mMainTrans.DOLocalMoveY(vec.y, mTweenTime);
                // Only the z move carries the completion callback; all three moves share
                // mTweenTime, so it ends together with the others.
                mMainTrans.DOLocalMoveZ(0, mTweenTime).onComplete = () =>
                {
                    isDoingTween = false;
                };
            }
            else
            {
                JYHallView hallView = Singleton<UIViewManager>.Instance.Get<JYHallView>("Panel_Hall");
                Vector3 vec = Vector3.zero;
                hallView.SetGamesVisable(true, out vec);
                hallView.Show(true, false);
                isDoingTween = true;
                mMainTrans.DOScale(Vector3.zero, mTweenTime);
                mMainTrans.DOMoveX(pos.x, mTweenTime);
                // The view is hidden only when the move back finishes, so the shrink stays
                // visible; isDoingTween clears at the same moment.
                mMainTrans.DOMoveY(pos.y, mTweenTime).onComplete = () =>
                {
                    Show(false, false);
                    isDoingTween = false;
                };
            }
        }

        #endregion

        #region 辅助方法


        private void InitGames()
        {
            if (mGamesInfo == null)
            {
                // Created on first population and reused afterwards, parented to the grid.
                mGamesInfo = new CollectionGamesInfo("HallGameItem", mGrid.transform);
            }
            // The loop calls GetServers once per pass; with type equal to 1 there is a single
            // pass.
            const ushort type = 1;
            List<GameNode> games = new List<GameNode>();
            for (int i = 0; i < type; ++i)//这里type为子类型个数
            {
                games.AddRange(SCMGameList.Singleton.GetServers());
            }
            if (games.Count <= 0)
            {
                Show(false, false);//集合游戏没有游戏，防止出现空白框的情况
                return;
            }
            // Ascending by byOrderID; List.Sort is unstable, so games with equal order ids may
            // appear in any order.
            games.Sort(delegate(GameNode a, GameNode b)
            {
                return a.byOrderID.CompareTo(b.byOrderID);
            });
            mGamesInfo.CollectionType = EM_GameCollectionType.Majhon;
            mGamesInfo.GameNodes = games;
            mGamesInfo.UpdateSlots(true, mGrid.transform, EM_HallGameItemType.GameInCollection);

        }
        private void OnReDrawView(bool returnToHall)
        {
            // Redraw requests are ignored while hidden; OnActive repopulates on the next show
            // instead.
            if (!IsShowing())
                return;

            InitGames();
        }
        #endregion

    }
}
