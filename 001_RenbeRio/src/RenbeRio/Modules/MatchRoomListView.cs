/*
 * Lists the match-type rooms of the currently selected sub-game in a recycling vertical scroll
 * list. On activation it takes the selected game from JYHallModel, asks RoomManager for that
 * game's rooms grouped by room type, and refills the list from the Match group. On deactivation it
 * passes itself to UIViewManager.ShowPop. The close button hides the view.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using Eldeto.Common;
using Eldeto.Zeus;
using RenbeRio;
using RenbeRio.Utility;

namespace RenbeRio.Modules
{
    public class MatchRoomListView : BaseView
    {
        private LoopVerticalScrollRect mRect;
        private List<ServerRoom> mMatchRooms;
        public MatchRoomListView(String name) : base(name)
        {
        }

        public override void OnCreate()
        {
            // Looked up by hierarchy path, so moving or renaming ScrollMatch in the prefab breaks
            // this lookup.
            mRect = FindChild<LoopVerticalScrollRect>("UI/Content/ScrollMatch");
        }

     

        public override void OnActive(bool v)
        {
            if (v)
            {
              
                BaseSubGame cur = JYHallModel.Singleton.CurSelectSubGame;
                // GameId is cast to ushort because RoomManager indexes rooms by that width.
                var matchRoomsDic = RoomManager.Instance.GetRoomsTypeDicByGameId((ushort)cur.GameId);
                InitAllRooms(matchRoomsDic[EM_RoomType.Match]);
            }
            else
            {
                Singleton<UIViewManager>.Instance.ShowPop(this);
            }
        }

        public override void OnClick(GameObject obj, BaseEventData eventData)
        {
            switch (obj.name)
            {
                case "Button_Close":
                    this.Show(false);
                    break;
            }
        }

        /// <summary>
        /// Copies the rooms into mMatchRooms and creates the list only when the first room is
        /// added. With an empty input and no earlier list, the list stays null, totalCount becomes
        /// 0 and no cells are refilled. Otherwise the scroll binds to the copy and refills from
        /// index 0, passing a callback that sets each item's localScale to zero, and then calls
        /// Refresh on the scroll object.
        /// </summary>
        void InitAllRooms(List<ServerRoom> matchRooms)
        {
            if (mMatchRooms != null)
            {
                mMatchRooms.Clear();
            }
            for (int i = 0; i < matchRooms.Count; i++)
            {
                if (mMatchRooms == null)
                {
                    mMatchRooms = new List<ServerRoom>();
                }
                mMatchRooms.Add(matchRooms[i]);
            }
            if (mMatchRooms == null)
            {
                mRect.totalCount = 0;
                return;
            }
            mRect.totalCount = mMatchRooms.Count;
            mRect.SetObjectsToFill(mMatchRooms);
            mRect.RefillCells(0, item => { item.localScale = Vector3.zero; });
            Refresh(null, mRect.gameObject);
        }
    }
}
