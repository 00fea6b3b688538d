using RenbeRio.Modules;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The art the code reads by name, without its pictures: the head atlas holds a blank sprite for
    /// each head the player can wear (Avatar_0..7) and its two backgrounds, as the atlas prefab would;
    /// the face animation's atlas two blank frames of each chat face; the reward popup its VIP text,
    /// which the popup finds by a path through the scene; the mail list's row and the mail's item
    /// cell their scripts, which the lists fill; the shop's two tabs their group; the lists whose
    /// cells the scene names (the hall's banner, the match-room list and a match room's awards, the
    /// official account's steps) their cell prefabs.
    /// </summary>
    public static class BlankArt
    {
        private static readonly string[] sHeads = { "Avatar_0", "Avatar_1", "Avatar_2", "Avatar_3", "Avatar_4", "Avatar_5", "Avatar_6", "Avatar_7", "Avatar_BG", "Avatar_BGCommon" };

        public static void Fill()
        {
            Resources.Load<GameObject>("Prefabs/UIPanel/Panel_GetReward").transform.Find("UI/bg/VipExtra");
            Resources.Load<GameObject>("Prefabs/UISlots/MailItem").GetComponent<JYMailItem>();
            Resources.Load<GameObject>("Prefabs/UISlots/PropItem").GetComponent<JYPropItem>();
            Faces();
            ListCells();
            ShopTabs();
            ImageTitle heads = Resources.Load<GameObject>("Prefabs/Atlas/" + Contants.ATLAS_AVATAR).GetComponent<ImageTitle>();
            if (heads.Images.Count > 0)
            {
                return;
            }
            foreach (string name in sHeads)
            {
                Sprite head = Sprite.Create(null, new Rect(0, 0, 1, 1), Vector2.zero);
                head.name = name;
                heads.Images.Add(head);
            }
        }

        // The cell prefab each list's scene names, with the script the list fills: the banner's
        // cell a button drawn by its image, the match-room list's cell a match room's, a match
        // room's award list's cell an award place's, the coupon exchange's cell an exchange item's,
        // the WeChat official account's steps an image's.
        private static void ListCells()
        {
            CellPrefab(Resources.Load<GameObject>("Prefabs/UIPanel/Panel_Hall").GetComponent<UIHallViewRef_New>().ActivityScrollRect, "ActivityItem");
            // UIActivityItem_Ref is internal to the game's scripts; the prefab names it by its class.
            GameObject banner = Resources.Load<GameObject>("Prefabs/UISlots/ActivityItem");
            banner.GetComponent(typeof(JYScene).Assembly.GetType("UIActivityItem_Ref", true));
            banner.transform.Find("Btn").GetComponent<Button>().targetGraphic = banner.transform.Find("Btn").GetComponent<Image>();
            CellPrefab(Resources.Load<GameObject>("Prefabs/UIPanel/Panel_MatchRoomList").transform.Find("UI/Content/ScrollMatch").GetComponent<LoopVerticalScrollRect>(), "MatchRoomItem");
            Resources.Load<GameObject>("Prefabs/UISlots/MatchRoomItem").GetComponent<UIHallRoomItem>().RoomTypes = UIHallRoomItem.RoomType.Match;
            // UIMatchRoomViewRef and UIMatchRewardItem are internal too.
            GameObject matchRoom = Resources.Load<GameObject>("Prefabs/UIPanel/Panel_MatchRoom");
            matchRoom.GetComponent(typeof(JYScene).Assembly.GetType("UIMatchRoomViewRef", true));
            LoopVerticalScrollRect awards = matchRoom.transform.Find("AwardScroll").GetComponent<LoopVerticalScrollRect>();
            CellPrefab(awards, "MatchRewardItem");
            // Its rows one under another, as high as the art's, in a view that holds several.
            GridLayoutGroup rows = awards.content.GetComponent<GridLayoutGroup>();
            rows.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
            rows.constraintCount = 1;
            rows.cellSize = new Vector2(560f, 60f);
            awards.viewport.sizeDelta = new Vector2(560f, 360f);
            Resources.Load<GameObject>("Prefabs/UISlots/MatchRewardItem").GetComponent(typeof(JYScene).Assembly.GetType("UIMatchRewardItem", true));
            CellPrefab(Resources.Load<GameObject>("Prefabs/UIPanel/Panel_CouponExchange").GetComponent<UICouponExchangeView_Ref>().ScrollRect, "CouponExchangeItem");
            Resources.Load<GameObject>("Prefabs/UISlots/CouponExchangeItem").GetComponent<UICouponExchangeItem>();
            LoopHorizontalScrollRect steps = Resources.Load<GameObject>("Prefabs/UIPanel/Panel_WechatOffical").transform.Find("UI/Steps").GetComponent<LoopHorizontalScrollRect>();
            CellPrefab(steps, "OfficialImageItem");
            // The steps' grid lays them in one row, as a horizontal list's grid does.
            GridLayoutGroup stepsGrid = steps.content.GetComponent<GridLayoutGroup>();
            stepsGrid.constraint = GridLayoutGroup.Constraint.FixedRowCount;
            stepsGrid.constraintCount = 1;
            Resources.Load<GameObject>("Prefabs/UISlots/OfficialImageItem").GetComponent(typeof(JYScene).Assembly.GetType("UIOfficialImageItem_Ref", true));
        }

        // The shop's recharge and shop tabs in one group on their strip, so that turning one on turns
        // the other off.
        private static void ShopTabs()
        {
            UI_ShopViewRef shop = Resources.Load<GameObject>("Prefabs/UIPanel/Panel_VipRecharge").GetComponent<UI_ShopViewRef>();
            ToggleGroup tabs = shop.RechargeToggle.transform.parent.GetComponent<ToggleGroup>();
            shop.RechargeToggle.group = tabs;
            shop.ShopToggle.group = tabs;
        }

        private static void CellPrefab(LoopScrollRect list, string cell)
        {
            list.prefabSource.path = "Prefabs/UISlots/";
            list.prefabSource.prefabName = cell;
        }

        private static void Faces()
        {
            UIAtlas faces = Resources.Load<GameObject>("Prefabs/animFace").GetComponent<UISpriteAnimationDrasazo>().mSprite.atlas;
            if (faces.spriteList.Count > 0)
            {
                return;
            }
            foreach (string face in PropsFace.FACE)
            {
                for (int frame = 1; frame <= 2; frame++)
                {
                    UISpriteData sprite = new UISpriteData();
                    sprite.name = face + "0" + frame;
                    faces.spriteList.Add(sprite);
                }
            }
        }
    }
}
