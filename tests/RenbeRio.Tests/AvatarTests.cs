/*
 * Drives the head change, the frame list, the frame change and a fresh login through the client's
 * controllers against the shared HallFixture server. Results are read from notifications, from the
 * client's models and from the server's HallUserState for the account. Each test registers its
 * notification handlers and removes them in a finally block. RunFramesUntil or
 * HallFixture.WaitUntil pumps the client until the awaited reply arrives. The constructor seeds
 * the hall's frames once per fixture, so every test sees the same three frames, with only the VIP
 * 1 frame owned.
 */
using System.Collections.Generic;
using Eldeto.Common;
using GameServer;
using RenbeRio.Helper;
using RenbeRio.Modules;
using Xunit;
using static RenbeRio.Tests.HallTests;

namespace RenbeRio.Tests
{
    /// <summary>
    /// The head and avatar frame jobs: UserInfoController's head change, JYAvatarFrameController's
    /// frame list and JYAvatarFrameView's frame change, against a hall offering the default frame
    /// and two VIP frames, of which the account owns the first.
    /// </summary>
    public class AvatarTests : IClassFixture<HallFixture>
    {
        private readonly HallFixture fixture;

        public AvatarTests(HallFixture fixture)
        {
            this.fixture = fixture;
            // The fixture outlives each test, so any queued messages an earlier test left behind
            // are dropped before this one runs.
            NetMsgQueue.Clear();
            // The fixture is shared by every test of the class, but the constructor runs for each
            // test. The frames and the owned VIP 1 frame are therefore added only on the first
            // run; later runs would otherwise list them twice.
            if (fixture.Server.AvatarFrames.Count == 0)
            {
                fixture.Server.AvatarFrames.Add(Frame(PropTypeId.PROP_ID_COMMON_AVATAR_FRAME, "9999", "0"));
                fixture.Server.AvatarFrames.Add(Frame(PropTypeId.PROP_VIP_1_AVATAR_FRAME, "30", "1"));
                fixture.Server.AvatarFrames.Add(Frame(PropTypeId.PROP_VIP_5_AVATAR_FRAME, "30", "5"));
                fixture.Server.HallStateOf(fixture.Account.UserId).OwnedFrames.Add((int)PropTypeId.PROP_VIP_1_AVATAR_FRAME);
            }
        }

        private HallUserState State
        {
            // The state is looked up again on each access, so assertions read the server's current
            // values for the account.
            get { return fixture.Server.HallStateOf(fixture.Account.UserId); }
        }

        private static AvatarFrameDataManager.AvatarFrameItem Frame(PropTypeId id, string date, string level)
        {
            AvatarFrameDataManager.AvatarFrameItem frame = new AvatarFrameDataManager.AvatarFrameItem();
            frame.Id = (int)id;
            frame.date = date;
            frame.level = level;
            frame.name = id.ToString();
            return frame;
        }

        /// <summary>
        /// Collects what the notification carries while it is listened to.
        /// </summary>
        private static NotifyHandler<T> Listen<T>(NotifyType type, List<T> got)
        {
            // The handler is returned so the caller can pass the same delegate to
            // DelNotifyHandler.
            NotifyHandler<T> handler = m => got.Add(m);
            BaseController.AddNotifyHandler(type, handler);
            return handler;
        }

        [Fact]
        public void HeadChange_ShowsTheNewHeadInTheHall_AndAnIndexPastTheHeadsAsTheFirst()
        {
            ModuleController controller = ControllerOf("UserInfoController");
            List<string> order = new List<string>();
            List<TUserInfoRequesResult> results = new List<TUserInfoRequesResult>();
            // Both handlers append to one list, which records which notification arrived first.
            NotifyHandler<NotifyType> onHall = t => order.Add("hall");
            NotifyHandler<TUserInfoRequesResult> onResult = r => { order.Add("result"); results.Add(r); };
            BaseController.AddNotifyHandler(NotifyType.HALL_UPDATE_USERINFO, onHall);
            BaseController.AddNotifyHandler(NotifyType.MODIFY_USERHEAD_RESULT, onResult);
            try
            {
                // JYUserInfoView.OnUserHead (ChangeAvatarView sends the same task).
                controller.DoTask(TaskType.MODIFY_USERHEAD, 5);
                RunFramesUntil(() => results.Count == 1, "the head change");

                Assert.True(results[0].Success);
                // The hall's user info update is expected before the head change result.
                Assert.Equal(new[] { "hall", "result" }, order);
                Assert.Equal(5, State.Logo);
                Assert.Equal(5, PermanentModel.SelfInfo.LogoID);
                Assert.Equal(5, HallLogic.UserDataEx.userData.iLogo);
                // What the hall's top bar (UIUserSimpleInfo.SetAvatar) and the user info view draw.
                Assert.Equal("Avatar_5", UtilAtlas.GetUserAvatarSpriteName());

                controller.DoTask(TaskType.MODIFY_USERHEAD, 9);
                RunFramesUntil(() => results.Count == 2, "the second head change");

                // Index 9 is expected to be stored as 0, and the sprite name follows it as
                // Avatar_0.
                Assert.Equal(0, State.Logo);
                Assert.Equal("Avatar_0", UtilAtlas.GetUserAvatarSpriteName());
            }
            finally
            {
                // The handlers are removed in finally, so a failed assertion doesn't leave them
                // registered for the next tests on the shared fixture.
                BaseController.DelNotifyHandler(NotifyType.HALL_UPDATE_USERINFO, onHall);
                BaseController.DelNotifyHandler(NotifyType.MODIFY_USERHEAD_RESULT, onResult);
            }
        }

        [Fact]
        public void FrameList_MarksTheDefaultTheOwnedAndTheOtherFrames()
        {
            ModuleController controller = ControllerOf("JYAvatarFrameController");
            List<Json_AvatarFrameResp> lists = new List<Json_AvatarFrameResp>();
            NotifyHandler<Json_AvatarFrameResp> handler = Listen(NotifyType.GET_AVATAR_FRAME_LIST, lists);
            try
            {
                // BaseGameConfig asks for it at start.
                controller.DoTask(TaskType.GET_AVATARFRAME_LIST);
                RunFramesUntil(() => lists.Count == 1, "the frame list");
            }
            finally
            {
                BaseController.DelNotifyHandler(NotifyType.GET_AVATAR_FRAME_LIST, handler);
            }

            // As JYAvatarFrameView lists them: the owned first, the default last.
            List<AvatarFrameDataManager.AvatarFrameItem> items = AvatarFrameDataManager.Instance.items;
            // 701 is the owned VIP 1 frame, 705 the unowned VIP 5 frame and 700 the default one.
            // isOwn marks them 1, 0 and -1.
            Assert.Equal(new[] { 701, 705, 700 }, items.ConvertAll(i => i.Id));
            Assert.Equal(new[] { 1, 0, -1 }, items.ConvertAll(i => i.isOwn));
            // Date and level come through from the frames the constructor seeded: "30" on the VIP
            // 1 frame and "5" as the VIP 5 frame's level.
            Assert.Equal("30", items[0].date);
            Assert.Equal("5", items[1].level);
        }

        [Fact]
        public void FrameChange_WearsAnOwnedFrameAndRefusesOneNotOwned()
        {
            // The call is made only for the controller's setup; the frame change itself goes
            // through CommModule.
            ControllerOf("JYAvatarFrameController");
            List<WPServer_ChangeLogo_Resp> replies = new List<WPServer_ChangeLogo_Resp>();
            NotifyHandler<WPServer_ChangeLogo_Resp> handler = Listen(NotifyType.CHANGE_AVATAR_FRAME, replies);
            try
            {
                // JYAvatarFrameView's use button on the selected frame.
                CommModule.ChangeLogoFrame(PropTypeId.PROP_VIP_1_AVATAR_FRAME);
                RunFramesUntil(() => replies.Count == 1, "the frame change");
                // The VIP 5 frame is not in the account's OwnedFrames, so this second change is
                // expected to be refused.
                CommModule.ChangeLogoFrame(PropTypeId.PROP_VIP_5_AVATAR_FRAME);
                RunFramesUntil(() => replies.Count == 2, "the refused frame change");
            }
            finally
            {
                BaseController.DelNotifyHandler(NotifyType.CHANGE_AVATAR_FRAME, handler);
            }

            Assert.True(replies[0].Success);
            // The view toasts its failure text for a frame reply that did not succeed.
            Assert.False(replies[1].Success);
            Assert.Equal(EM_ChangeLogoType.LOGO_FRAME, replies[1].ChangeType);
            // After the refusal, both the client and the server still hold the VIP 1 frame from
            // the first change.
            Assert.Equal(701, HallLogic.m_selfinfo.AvatarFrameId);
            Assert.Equal(701, State.LogoFrame);
        }

        [Fact]
        public void LoginAgain_ShowsTheHeadAndTheFrameTheAccountWears()
        {
            // The server-side head and frame are set directly, under the state object's lock, so
            // the next login reports them without any change request.
            lock (State)
            {
                State.Logo = 3;
                State.LogoFrame = (short)PropTypeId.PROP_VIP_1_AVATAR_FRAME;
            }

            // Dropping the connection and logging in again makes the values checked below come
            // from the new login.
            CommModule.Disconnect();
            HallFixture.LogIn(fixture.Server, fixture.Account);
            HallFixture.WaitUntil(() => HallLogic.m_selfinfo.byUserLogo == 3 && HallLogic.m_selfinfo.AvatarFrameId == 701, "the login's head and frame");

            Assert.Equal("Avatar_3", UtilAtlas.GetUserAvatarSpriteName());
        }
    }
}
