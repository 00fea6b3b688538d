/*
 * Resolves a user id to an avatar sprite name plus user data and delivers both through an
 * AvatarProxy callback. SetVipLogo answers at once from the mAvatar cache, or it parks the
 * callback in mProxy and requests the logo index. SetData, fed with the reply, fills the cache and
 * fires every parked callback whose user is now known. GetAvatar maps a logo index to a sprite
 * name and builds its table on first use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RenbeRio.Helper;
using RenbeRio.Modules;
using Eldeto.Common;

/// <summary>
/// 头像工具类
/// </summary>
public class AvatarUtil
{
    public delegate void AvatarProxy(string icon, Plugin_UserData data);
    // 图片列表
    private static Dictionary<int, string> mMap = new Dictionary<int, string>();
    // 服务器图片与id对应集合
    private static Dictionary<Int64, Plugin_UserData> mAvatar = new Dictionary<long, Plugin_UserData>();
    // 缓冲数据--LogoIndex请求未返回时缓存
    private static Dictionary<Int64, AvatarProxy> mProxy = new Dictionary<long, AvatarProxy>();
    
    /// <summary>
    /// Indices of 8 or more fall back to 0. The name table is filled once: with 20 entries if the
    /// atlas title is missing, otherwise with two fewer than the atlas map count.
    /// </summary>
    public static string GetAvatar(int index)
    {
        if (index >= 8) index = 0;
        if (mMap.Count == 0)
        {
            // 得到图片纹理名
            ImageTitle title = UtilAtlas.GetImageTitle("UserHeadAtlas", string.Empty);
            // 得到图片个数
            int count = (title == null) ? 20 : title.Map.Count - 2;
            // 根据索引读取图片
            for (int i = 0; i < count; i++)
            {
                mMap[i] = UtilAtlas.GetUserAvatarSpriteName(i);
            }
        }
        // 返回特定的图片纹理名
        return mMap[index];
    }
    /// <summary>
    /// 设置vip等级
    /// </summary>
    public static void SetVipLogo(Int64 uid, AvatarProxy proxy)
    {
        if (mAvatar.ContainsKey(uid))
        {
            // 显示VIP等级
            if (uid == GamingData.CardPlayers[(Int32)GamingData.CurrentIdx].Uid)
                proxy(GetAvatar(PermanentModel.SelfInfo.LogoID), mAvatar[uid]);
            else
                proxy(GetAvatar(mAvatar[uid].iLogo), mAvatar[uid]);
        }
        else
        {
            // 源地编码储存(委托)
            mProxy[uid] = proxy;
            // 发送获取头像消息
            CommModule.GetUserLogoIndex((UInt32)uid);
        }
    }

    /// <summary>
    /// 设置缓存数据
    /// </summary>
    public static void SetData(Plugin_UserData data)
    {
        mAvatar[data.dwUserId] = data;
        RunProxy();
    }
    /// <summary>
    /// 执行数据
    /// </summary>
    private static void RunProxy()
    {
        foreach (var key in mAvatar.Keys)
            if (mProxy.ContainsKey(key))
            {
                if (mProxy[key] != null)
                    mProxy[key](GetAvatar(mAvatar[key].iLogo), mAvatar[key]);
                mProxy.Remove(key);
            }
    }
}
