/*
 * Reward popup that lists PropItem entries as pooled item objects in a horizontal grid, with a
 * description line. DialogMgr calls ShowUI and then SetReward. SetReward stores the close
 * callback, sets the text and rebuilds the list, reusing item objects from earlier calls. Clicking
 * the background mask hides the view and runs the callback once.
 */
namespace RenbeRio.Modules
{
    using RenbeRio;
    using RenbeRio.Helper;
    using RenbeRio.Manager;
    using Eldeto.Common;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    public class GetRewardView : ModuleView
    {
        /// <summary>
        /// Set by SetReward, then run and cleared on the first mask click, so it fires at most once
        /// per SetReward.
        /// </summary>
        private Action Oncomplete;
        private HorizontalLayoutGroup mGrid;
        /// <summary>
        /// Pool of instantiated items in grid order. The pool only grows, and surplus items are
        /// hidden rather than destroyed.
        /// </summary>
        private List<GameObject> propItemList = new List<GameObject>();
        private Text VipExtra;
        private GameObject propItem;

        public GetRewardView(string name) : base(name)
        {
        }

        /// <summary>
        /// Plays the reward sound each time the view becomes active. Deactivation is silent.
        /// </summary>
        public override void OnActive(bool v)
        {
            if (v)
            {
                Singleton<AudioManager>.Instance.Play("getReward_bm", SoundType.EFFECT, string.Empty, false);
            }
        }

        public override void OnClick(GameObject obj, BaseEventData eventData)
        {
            switch (obj.name)
            {
                case "BG_Mask":
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.TIP, BuryingID.EM_ViewId.GETREWARD, BuryingID.EM_ButtonId.GETREWARD_click_close, string.Empty);
                    this.Show(false, false, null);
                    if (this.Oncomplete != null)
                    {
                        this.Oncomplete();
                        // Cleared after running so a later click cannot repeat it.
                        this.Oncomplete = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// The item prefab is loaded once and kept. The grid is looked up under this view.
        /// </summary>
        public override void OnCreate()
        {
            this.mGrid = this.FindChild<HorizontalLayoutGroup>("UI/bg/Grid");
            if (this.propItem == null)
            {
                this.propItem = Singleton<ResourceManager>.Instance.LoadPrefab("RewardItem", "Prefabs/UISlots/", string.Empty);
            }
        }

        public void SetReward(List<PropItem> propItems, string rewardDes = "", Action action = null)
        {
            this.Oncomplete = action;
            if (this.VipExtra == null)
            {
                // Found by a scene-wide path lookup on first use, then cached.
                this.VipExtra = GameObject.Find("UI/bg/VipExtra").GetComponent<Text>();
            }
            this.VipExtra.text = rewardDes;
            this.CreateRewardList(propItems);
        }

        /// <summary>
        /// Walks the new list by index: pooled slots are reactivated and reused, and missing ones
        /// are instantiated under the grid and added. For example, a pool of 3 and 2 items reuses
        /// slots 0 and 1 and hides slot 2. Five items reuse 3 slots, create 2, and the pool grows
        /// to 5. An empty list hides every slot.
        /// </summary>
        public void CreateRewardList(List<PropItem> propItems)
        {
            GameObject go = null;
            int index = 0;
            while (index < propItems.Count)
            {
                if (index < this.propItemList.Count)
                {
                    this.propItemList[index].SetActive(true);
                    go = this.propItemList[index];
                }
                else
                {
                    go = UnityEngine.Object.Instantiate<GameObject>(this.propItem, this.mGrid.transform);
                    go.transform.localScale = Vector3.one;
                    go.transform.localPosition = Vector3.zero;
                    this.propItemList.Add(go);
                }
                go.GetComponent<JYPropItem>().SetCommonRewardInfo(propItems[index]);
                index++;
            }
            this.SetMoreHide(propItems.Count);
        }

        /// <summary>
        /// Hides every pooled item from index onward. An index at or beyond the pool size does
        /// nothing.
        /// </summary>
        private void SetMoreHide(int index)
        {
            int num = index;
            while (num < this.propItemList.Count)
            {
                this.propItemList[num].SetActive(false);
                num++;
            }
        }
    }
}
