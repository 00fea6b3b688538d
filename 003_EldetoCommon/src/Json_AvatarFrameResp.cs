/*
 * Carries a list of AvatarFrameItem entries, bound from JSON by the field name avatarFrame.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Eldeto.Common
{
    public class Json_AvatarFrameResp
    {
        public List<AvatarFrameDataManager.AvatarFrameItem> avatarFrame;
    }
}
