/*
 * Resolves numeric picture ids to URL strings and keeps the answers in a persistent cache that
 * HelperDataCache loads and stores under one key. The first use of any static entry point builds
 * the lazy singleton, which loads that cache and registers ListenMessage with the network
 * dispatcher. Get answers at once from the cached map, or queues the callback and sends a picture
 * request. When a successful picture response arrives, every queued callback for that id runs and
 * the URL is saved. Set writes a URL straight into the cache without any request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using Eldeto.Common;
using UnityEngine;

public class HelperImageUrl
{
    /// <summary>
    /// The serialized form is plain text with one "id@url" line per entry, joined by "\n".
    /// </summary>
    private class ImageUrlData : DataCacheSerialize
    {
        //key圖片id,value連結
        public Dictionary<int, string> Data = new Dictionary<int, string>();

        public override byte[] GetBytes()
        {
            string content = string.Empty;
            foreach (int key in Data.Keys)
            {
                content += key + "@" + Data[key] + "\n";
            }

            return ToBytes(content);
        }

        /// <summary>
        /// Entries are added to the existing Data, so each id in the bytes must be unique and not
        /// already present, because Dictionary.Add throws on a repeated key. Blank lines are
        /// skipped.
        /// </summary>
        public override bool SetBytes(byte[] bytes)
        {
            string content = ToString(bytes);
            using (StringReader sr = new StringReader(content))
            {
                string tmp = sr.ReadLine();
                while (null != tmp)
                {
                    if (!string.IsNullOrEmpty(tmp))
                    {
                        string[] list = tmp.Split('@');
                        Data.Add(int.Parse(list[0]), list[1]);
                    }

                    tmp = sr.ReadLine();
                }
            }

            return true;
        }
    }

    private const string CacheKey = "ImageUrlData";
    static HelperImageUrl mSelf;

    Dictionary<int, string> Data;
    ImageUrlData Cache;
    Dictionary<int, List<Action<string>>> ActionList = new Dictionary<int, List<Action<string>>>();

    HelperImageUrl()
    {
        Cache = HelperDataCache.Get<ImageUrlData>(CacheKey);
        if (Cache == null)
        {
            Cache = new ImageUrlData();
        }

        // Data is the same dictionary object as Cache.Data, so Save writes through to what gets
        // serialized.
        Data = Cache.Data;
        NetMsgDispatcher.AddStaticUiMsgHandler(ListenMessage);
    }

    static HelperImageUrl Instance
    {
        get
        {
            if (mSelf == null)
            {
                mSelf = new HelperImageUrl();
            }

            return mSelf;
        }
    }

    void Save(int id, string url)
    {
        Data[id] = url;
        // The whole map is stored again on every save.
        HelperDataCache.Set(CacheKey, Cache);
    }

    private bool ListenMessage(MsgItem msg)
    {
        if (msg.idMain == Msg.WPMain && msg.idSub == WpMsgs.WP_MSG_ID_RESP_PICTURE)
        {
            WPServer_Picture_Resp p = (WPServer_Picture_Resp) msg.msg;
            if (p.Success)
            {
                // Callbacks wait here until a success arrives. A failed response leaves them
                // queued, but the message is still reported as handled.
                if (ActionList.ContainsKey(p.iPicID))
                {
                    foreach (Action<string> act in ActionList[p.iPicID])
                    {
                        act.Invoke(p.StrUrl);
                    }

                    ActionList.Remove(p.iPicID);
                }

                Save(p.iPicID, p.StrUrl);
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Ids below 1 are refused and logged. Nothing is sent in that case, and any callback already
    /// queued for the id stays queued.
    /// </summary>
    void RequestImageUrl(int id)
    {
        if (id < 1)
        {
            Debug.LogError("HelperImageUrl RequestImageUrl Error Id!");
            return;
        }

        WPServer_Picture_Req req =
            new WPServer_Picture_Req(id, (int) PermanentModel.SelfInfo.UserID, 0);
        CommModule.SendMsg(req);
    }

    public static void Get(int imageId, Action<string> callBack)
    {
        if (Instance.Data.ContainsKey(imageId))
        {
            callBack(Instance.Data[imageId]);
        }
        else
        {
            if (!Instance.ActionList.ContainsKey(imageId))
            {
                Instance.ActionList[imageId] = new List<Action<string>>();
            }

            // A request is sent on every uncached call, even when callbacks for the same id are
            // already waiting. The first successful reply serves all of them.
            Instance.ActionList[imageId].Add(callBack);
            Instance.RequestImageUrl(imageId);
        }
    }

    public static void Set(int id, string url)
    {
        Instance.Save(id, url);
    }
}
