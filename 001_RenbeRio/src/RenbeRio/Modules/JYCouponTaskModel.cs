/*
 * Keeps the coupon task list shown by JYCouponTaskView. Load copies couponConfig.allCoupons into
 * coupons, drops room tasks whose gameId has no SCMGameList node, then reorders the list.
 * RefreshTaskData can be called again later to move Sign and BindWechat tasks in their gray state
 * to the end. couponConfig must be filled before Load; otherwise the list is left unchanged.
 */
using System;
using System.Collections.Generic;
using RenbeRio.Helper;

namespace RenbeRio.Modules
{
    public class JYCouponTaskModel : BaseModel
    {
        public static readonly JYCouponTaskModel Singleton = new JYCouponTaskModel();
        private JYCouponTaskModel() { }
        public CouponTasks couponConfig;
        private List<CouponTaskStruct> coupons = new List<CouponTaskStruct>();
        /// <summary>
        /// Returns the live list itself, which RefreshTaskData reorders in place.
        /// </summary>
        public List<CouponTaskStruct> Coupons
        {
            get
            {
                return this.coupons;
            }
        }
        private void InitCouponTask()
        {
            if (couponConfig == null || couponConfig.allCoupons == null)
                return;
            InitTaskData();
            RefreshTaskData();
        }

        /// <summary>
        /// Walks a copy so that Remove and Insert on coupons do not disturb the loop. Remove
        /// matches by reference, since CouponTaskStruct has no Equals. Moved entries keep their
        /// relative order: [A Sign, B, C BindWechat], with no sign today and WeChat bound, becomes
        /// [B, C, A] and then [B, A, C].
        /// </summary>
        public void RefreshTaskData()
        {
            List<CouponTaskStruct> snapshot = new List<CouponTaskStruct>(coupons);
            for (int i = 0; i < snapshot.Count; i++)
            {
                CouponTaskStruct cstruct = snapshot[i];
                if (cstruct.taskType == CouponTaskType.Sign && !CommonManager.IsSignToday())
                {
                    coupons.Remove(cstruct);
                    coupons.Insert(coupons.Count, cstruct);
                }
                if (cstruct.taskType == CouponTaskType.BindWechat && PermanentModel.SelfInfo.IsBindWechat)
                {
                    coupons.Remove(cstruct);
                    coupons.Insert(coupons.Count, cstruct);
                }
            }
        }
        /// <summary>
        /// Starts from every configured task, then removes each one whose roomId is not -1 and
        /// whose gameId, cast to ushort, finds no node. Entries left at the default roomId of -1
        /// are always kept.
        /// </summary>
        private void InitTaskData()
        {
            coupons.Clear();
            coupons.AddRange(couponConfig.allCoupons);
            for (int i = 0; i < couponConfig.allCoupons.Count; i++)
            {
                if (couponConfig.allCoupons[i].roomId != -1 && Eldeto.Common.SCMGameList.Singleton.GetNode((ushort)couponConfig.allCoupons[i].gameId) == null)
                {
                    if (coupons.Contains(couponConfig.allCoupons[i]))
                    {
                        coupons.Remove(couponConfig.allCoupons[i]);
                    }
                }
            }
        }

        public override void Load()
        {
            InitCouponTask();
        }

        /// <summary>
        /// Searches the full configured list, not the filtered coupons, and returns the first task
        /// with that id, or null.
        /// </summary>
        public CouponTaskStruct GetVipStruct(int couponId)
        {
            for (int i = 0; i < couponConfig.allCoupons.Count; i++)
            {
                if (couponConfig.allCoupons[i].id == couponId)
                    return couponConfig.allCoupons[i];
            }
            return null;
        }

        public class CouponTasks
        {
            public List<CouponTaskStruct> allCoupons;
        }
    }

    public class CouponTaskStruct
    {
        public int id;
        public string title;
        public string msg;
        public string btnMsg;
        public string btnAMsg;
        public int type;
        public int gameId;
        /// <summary>
        /// -1 marks a task with no room and keeps it through the game check in InitTaskData.
        /// </summary>
        public int roomId = -1;
        /// <summary>
        /// Casts the raw type int. A number with no named CouponTaskType falls to the default
        /// branch in JYCouponTaskItem and shows the coupon icon.
        /// </summary>
        public CouponTaskType taskType
        {
            get
            {
                return (CouponTaskType)type;
            }
        }
    }
}
