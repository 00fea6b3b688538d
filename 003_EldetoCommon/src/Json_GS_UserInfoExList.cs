/*
 * Lists extra per-user details read from the "uxinfo" array; each ThirdUserInfo element binds uid,
 * frameid and wxlogo to user id, frame id and logo URL.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
namespace Eldeto.Common
{
    /// <summary>
    /// 获取其他用户以及自己信息
    /// </summary>
    public class Json_GS_UserInfoExListResp
    {
        [JsonProperty(PropertyName = "uxinfo")]
        public List<ThirdUserInfo> ExInfos;
    }

    public class ThirdUserInfo
    {
        [JsonProperty(PropertyName = "uid")]
        public uint UserId;

        [JsonProperty(PropertyName = "frameid")]
        public int AvatarFrameId; //头像框id

        [JsonProperty(PropertyName = "wxlogo")]
        public string LogoUrl;
    }
}
