using RenbeRio.Modules;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// The art the code reads by name, without its pictures: the head atlas holds a blank sprite for
    /// each head the player can wear (Avatar_0..7) and its two backgrounds, as the atlas prefab would;
    /// the face animation's atlas two blank frames of each chat face; the reward popup its VIP text,
    /// which the popup finds by a path through the scene; the mail list's row and the mail's item
    /// cell their scripts, which the lists fill.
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
