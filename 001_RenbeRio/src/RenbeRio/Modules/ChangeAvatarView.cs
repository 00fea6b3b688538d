/*
 * Lets the player pick an avatar from the UserHeadAtlas sprites. OnCreate builds one clickable
 * copy of a hidden template item for each avatar sprite. It also subscribes to
 * MODIFY_USERHEAD_RESULT, which OnClose removes. Each activation reads the stored logo id and
 * marks the matching item, and clicking an item moves that mark. On close, an unchanged choice
 * just calls Show(). Otherwise a MODIFY_USERHEAD task is sent under a waiting dialog, and the
 * result handler reports the outcome.
 */
using Eldeto.Common;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenbeRio.Helper.EventSystems;

namespace RenbeRio.Modules
{
    class ChangeAvatarView : BaseView
    {
        /// <summary>
        /// Logo id currently chosen in the grid. On close it is compared with the stored logo id to
        /// decide whether a change request is needed.
        /// </summary>
        int mCurSelectLogoId;
        ImageTitle mImageTitle;
        GameObject mTemplateItem;
        Image mTemplateBGSelect;
        Image mTemplateBGCommon;
        UI_UserAvatarRef mCurSelectItem;
        /// <summary>
        /// Avatar items keyed by logo id; InitView fills this and SetView walks it to set the
        /// selection marks.
        /// </summary>
        Dictionary<int, UI_UserAvatarRef> mUserAvatars = new Dictionary<int, UI_UserAvatarRef>();

        public ChangeAvatarView(String name) : base(name)
        {
        }

        public override void OnCreate()
        {
            mImageTitle = RenbeRio.Helper.UtilAtlas.GetImageTitle("UserHeadAtlas", string.Empty);
            mTemplateItem = FindChild("UI/AvatarList/Grid/TemplateItem").gameObject;
            // Without the template, nothing is built or subscribed. OnActive checks the same field
            // and stops as well.
            if (mTemplateItem == null)
            {
                return;
            }

            Controller = UserInfoController.Singleton;
            AddNotifyHandler<TUserInfoRequesResult>(NotifyType.MODIFY_USERHEAD_RESULT, OnModifyUserHeadResult);	//通知处理
            InitView();
        }

        protected override void RegistEscapeKey()
        {
            RegisterEscapeKey(true);
        }

        public override void OnClose()
        {
            DelNotifyHandler<TUserInfoRequesResult>(NotifyType.MODIFY_USERHEAD_RESULT, OnModifyUserHeadResult);//通知处理
        }

        public override void OnActive(bool v)
        {
            if (v)
            {
                if (mTemplateItem == null)
                {
                    return;
                }

                // Stored ids of 8 or more map to 0: LogoID 12 selects item 0, while LogoID 3
                // selects item 3. The close check applies the same mapping, so an unchanged choice
                // is recognised.
                mCurSelectLogoId = PermanentModel.SelfInfo.LogoID >= 8 ? 0 : PermanentModel.SelfInfo.LogoID;

                SetView();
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
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.USER_INFO, BuryingID.EM_ViewId.CHANGEAVATAR,
                        BuryingID.EM_ButtonId.CHANGEAVATAR_close_avatar, string.Empty);
                    if (mCurSelectLogoId == (PermanentModel.SelfInfo.LogoID >= 8 ? 0 : PermanentModel.SelfInfo.LogoID))
                    {
                        Show();
                        return;
                    }
                    OnClickConfirm();
                    break;

                case "Button_Save":
                    break;
            }
        }

        void InitView()
        {
            mTemplateItem.SetActive(false);
            mUserAvatars.Clear();

			UnityEngine.Sprite[] images = null;
            if (mImageTitle != null)
            {
                images = RenbeRio.Helper.UtilAtlas.GetImageTitle("UserHeadAtlas", string.Empty).Images.ToArray();
            }

            if (images == null)
            {
                return;
            }

            foreach (var sprite in images)
            {
                // 背景图片

                if (sprite.name.Contains("BG"))
					continue;
                
                // The logo id is the text after the first underscore, so a sprite named "head_7"
                // gives 7. With no underscore, IndexOf returns -1 and the whole name is parsed. A
                // non-numeric remainder makes int.Parse throw.
                int logoId = int.Parse(sprite.name.Substring(sprite.name.IndexOf('_') + 1));

                // On the review channels, a fixed set of logo ids is left out of the grid.
                if ((UtilPartUrl.Channel == RenbeRio.Helper.EM_Channel.review_record
                    || UtilPartUrl.Channel == RenbeRio.Helper.EM_Channel.review_version
                    || UtilPartUrl.Channel == RenbeRio.Helper.EM_Channel.review_version2
                    || UtilPartUrl.Channel == RenbeRio.Helper.EM_Channel.review_version3)
                    && (logoId == 5 || logoId == 8 || logoId == 17 || logoId == 18 || logoId == 16 || logoId == 15 || logoId == 9 || logoId == 6))
                    continue;
                
                GameObject avatar = UnityEngine.Object.Instantiate(mTemplateItem);
                avatar.SetActive(true);
                avatar.transform.SetParent(mTemplateItem.transform.parent);
                avatar.transform.localScale = Vector3.one;
                avatar.transform.localPosition = Vector3.zero;

                UI_UserAvatarRef avatarRef = avatar.GetComponent<UI_UserAvatarRef>();
                avatarRef.SetAvatar(sprite);
                avatarRef.AvatarId = logoId;

                avatar.name = logoId.ToString();
                // Dictionary.Add throws if two sprites yield the same logo id.
                mUserAvatars.Add(logoId, avatarRef);

                // The handler gets avatarRef as args[0]. It clears the previous item's mark, logs
                // the click with the id and makes this item the current choice; nothing is sent to
                // the server here.
                Singleton<HelperClick>.Instance.AddOnClickEvent(avatarRef.Avatar.gameObject, (System.Object[] args) =>
                {
                    UI_UserAvatarRef uiuAvatarRef = (UI_UserAvatarRef)args[0];
                    if (mCurSelectItem != null)
                    {
                        mCurSelectItem.Select(false);
                    }

                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.USER_INFO, BuryingID.EM_ViewId.CHANGEAVATAR,
                        BuryingID.EM_ButtonId.CHANGEAVATAR_click_avatar, uiuAvatarRef.AvatarId.ToString());

                    mCurSelectLogoId = uiuAvatarRef.AvatarId;
                    mCurSelectItem = uiuAvatarRef;

                    SetAvatar(logoId);

                    uiuAvatarRef.Select(true);

                }, avatarRef);
            }
        }

        void SetView()
        {
            // Marks the item whose key equals mCurSelectLogoId and remembers it. If no key
            // matches, every mark is cleared and mCurSelectItem keeps its old value.
            foreach (var uu in mUserAvatars)
            {
                if (uu.Key == mCurSelectLogoId)
                {
                    uu.Value.Select(true);
                    mCurSelectItem = uu.Value;
                }
                else
                {
                    uu.Value.Select(false);
                }
            }
        }

        void OnClickConfirm()
        {
            // The waiting dialog appears only when DoTask accepts the task; 10.0 is passed as its
            // time argument.
            if (DoTask(TaskType.MODIFY_USERHEAD, mCurSelectLogoId))
            {
                DialogMgr.ShowWaiting(10.0f, null, true);
            }
        }

        void OnModifyUserHeadResult(TUserInfoRequesResult requestResult)
        {
            // 不在显示的界面，处理后可以避免影响各种界面的切换（显示不属于自己的提示窗口）
            if (!IsShowing())
            {
                return;
            }

            DialogMgr.HideWaiting();
            DebugLog.LogWar(">>> OnNotify: {0}", requestResult);
            // A toast reports success or failure either way. Only success calls Show(), so after a
            // failure the view stays for another try.
            ToastMgr.Show(requestResult.Success ? "修改头像成功" : "修改头像失败", 0.2f, 20.0f, 2.0f);

            if (requestResult.Success)
            {
                Show();
            }
        }

        void SetAvatar(int logoId)
        {
        }
    }
}
