/*
 * Loads the VIP configuration when the static Singleton is created. The VipJson text is parsed
 * into VipConfig, a list of levels, each with an id, title, message and props. If the text is null
 * or empty, vipConfig stays null. GetVipStruct scans the list in order and returns the first entry
 * with a matching id, or null if none matches.
 */
using RenbeRio.Helper;
using System.Collections.Generic;
using Eldeto.Common;
namespace RenbeRio.Modules
{
    public class JYVipModel : BaseModel
    {
        public VipConfig vipConfig;
        private JYVipModel()
        {
            InitVip();
        }

        private void InitVip()
        {
            string vipStr = Singleton<ResourceManager>.Instance.LoadConfigText("VipJson");
            if (string.IsNullOrEmpty(vipStr))
            {
                vipConfig = null;
                return;
            }
            vipConfig = HelperJson.ToObject<VipConfig>(vipStr);
        }

        public override void Load()
        {

        }

        public VipStruct GetVipStruct(int vipId)
        {
            for (int i = 0; i < vipConfig.vip.Count; i++)
            {
                if (vipConfig.vip[i].id == vipId)
                {
                    return vipConfig.vip[i];
                }
            }
            return null;
        }

        public static readonly JYVipModel Singleton = new JYVipModel();
    }


    public class VipConfig
    {
        public List<VipStruct> vip; 
    }

    public class VipStruct
    {
        public int id;
        public string title;
        public string msg;

        public List<PropItem> props;
    }

}
