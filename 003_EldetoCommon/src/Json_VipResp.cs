/*
 * Holds VipItem entries, bound by the field name vip.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Eldeto.Common
{
    public class Json_VipResp
    {
        public List<VipDataManager.VipItem> vip;
    }
}
