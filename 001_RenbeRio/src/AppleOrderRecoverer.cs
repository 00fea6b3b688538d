/*
 * Keeps unfinished Apple purchase orders in a JSON file under Unity's persistent data path so they
 * can be verified again later. The first Synchronize call loads the file into orderList and every
 * later call writes the list back; RemoveOrder, UpdateOrderVerifyTimes and ClearOrders do nothing
 * until the list has been loaded. After loading, the current user's orders are copied into a
 * queue, and VerifyOrder sends the head of that queue, with a fetched SN, to the shop controller.
 * The head stays in the queue until RemoveOrderFromNeedSendQueues or ClearNeedSendQueues is
 * called.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;

/// <summary>
/// 苹果订单（仅用于验证订单）
/// </summary>
[Serializable]
public class AppleOrder
{
    public string orderId;          // 游戏订单Id
    public uint uid;                  // 玩家id
    public string productId;        // ios platform productId
    public int price;               // 价格
    public string clientIp;         // 玩家充值IP
    public bool isAutoChange;     // 是否换算乐变支付
    public bool isSandboxEnv;     // 是否为沙盒环境（本地标记 若IsProductDistribute为false且该值为true,则说明为App内支付）
    // Apple 返回的数据
    public string transactionId;    // transactionIdentifier
    public string receipt;          // transactionReceipt base64
    /// <summary>
    /// UpdateOrderVerifyTimes raises this attempt count, and JsonUtility saves it with the other
    /// public fields because the class is [Serializable].
    /// </summary>
    public int verifyTotalTimes;
}

public static class AppleOrderRecoverer
{
    static string fileDir = Application.persistentDataPath + "/";
    static string fileName = "ProcessingOrders.dat";
    static string filePath = fileDir + fileName;
    
    /// <summary>
    /// Null until the first Synchronize; holds every user's orders, but only the current user's are
    /// queued for verification.
    /// </summary>
    public static List<AppleOrder> orderList;

    public static void CheckProcessingOrder()
    {
      
        SynchronizeAsync(CheckProcessingOrderCallback);
    }

   
    /// <summary>
    /// The flag is true if the loaded list holds any order from any user; StartVerifyOrder then
    /// applies the per-user filter.
    /// </summary>
    public static void CheckProcessingOrderCallback(bool hasProcessingOrder)
    {
        if (!hasProcessingOrder)
            return;

        StartVerifyOrder();
    }

    /// <summary>
    /// Orders waiting for a verification request. VerifyOrder only peeks, so each call resends the
    /// same head until something else dequeues it.
    /// </summary>
    static Queue<AppleOrder> mNeedSendWebOrderQueues = new Queue<AppleOrder>();

    static void StartVerifyOrder()
    {
        mNeedSendWebOrderQueues.Clear();
        // Example: stored orders A (uid 5), B (uid 7) and C (uid 5) with current user 5 leave A
        // then C in the queue, so A is verified first.
        for (int i = 0; i < orderList.Count; i++)
        {
            if (orderList[i].uid == PermanentModel.CurrentUserId_uint)
            {
                mNeedSendWebOrderQueues.Enqueue(orderList[i]);
            }
        }

        if (mNeedSendWebOrderQueues.Count < 1)
            return;

        VerifyOrder();
    }

    /// <summary>
    /// 直接验单，跳过等待时间
    /// </summary>
    public static void VerifyOrder()
    {
        if (mNeedSendWebOrderQueues.Count < 1)
            return;

        AppleOrder order = mNeedSendWebOrderQueues.Peek();
        HelperWebSN.GetSN(sn =>
        {
            ShopController.Singleton.DoTask(TaskType.SHOP_VERIFY_IOS_ORDER, new object[] { EM_VerifyOrderType.VerifyForWebFail, sn, order });
        });
    }

    public static void AddOrder(AppleOrder order, bool needsSync = false)
    {
        // Loads the saved orders first so the new order is appended to them; the optional second
        // Synchronize then writes the list out.
        if (orderList == null)
            Synchronize();

        orderList.Add(order);

        if (needsSync)
            Synchronize();
    }

    public static void RemoveOrder(string orderId, bool needsSync = false)
    {
        if (orderList == null)
            return;

        AppleOrder removeOrder = null;
        // Only the first order with a matching orderId is removed. An unknown id changes nothing,
        // but the write below still runs if requested.
        foreach (AppleOrder order in orderList)
        {
            if (order.orderId == orderId)
            {
                removeOrder = order;
                break;
            }
        }

        if (removeOrder != null) orderList.Remove(removeOrder);

        if (needsSync)
            Synchronize();
    }

    /// <summary>
    /// 从待发送队列中移除（验证成功）
    /// </summary>
    /// <param name="orderId"></param>
    public static void RemoveOrderFromNeedSendQueues(uint userId, string orderId)
    {
        DebugLog.Log("RemoveOrderFromVerifyQueues: mNeedSendWebOrderQueues.Count == 0");
        if (mNeedSendWebOrderQueues.Count > 0)
        {
            // Dequeues the head whatever its orderId; userId and orderId appear only in the log.
            mNeedSendWebOrderQueues.Dequeue();
            DebugLog.Log("RemoveOrderFromVerifyQueues success :userId = {0};orderId = {1}, leftCount = {2}",
                 userId, orderId, mNeedSendWebOrderQueues.Count);
        }
    }

    public static void ClearNeedSendQueues(uint userId)
    {
        mNeedSendWebOrderQueues.Clear();
        DebugLog.Log("ClearNeedSendQueues success :userId = {0}", userId);
    }

    public static void UpdateOrderVerifyTimes(string orderId, out int times, bool needsSync = false)
    {
        // times stays 0 when the list is not loaded or no order matches. Otherwise it is the new
        // count, e.g. 2 becomes 3 and times is 3.
        times = 0;
        if (orderList == null)
            return;

        AppleOrder orderToUpdate = null;
        foreach (AppleOrder order in orderList)
        {
            if (order.orderId == orderId)
            {
                orderToUpdate = order;
                break;
            }
        }

        if (orderToUpdate != null)
        {
            orderToUpdate.verifyTotalTimes++;
            times = orderToUpdate.verifyTotalTimes;
        }

        if (needsSync)
            Synchronize();
    }

    public static void ClearOrders(bool dontClearOthers = true, bool needsSync = false)
    {
        if (orderList == null)
            return;

        // true removes only the current user's orders and keeps other users' orders; false empties
        // the whole list.
        if (dontClearOthers)
        {
            orderList.RemoveAll(order => order.uid == PermanentModel.CurrentUserId_uint);
        }
        else
        {
            orderList.Clear();
        }

        if (needsSync)
            Synchronize();
    }

    public static void SynchronizeAsync(Action<bool> callback)
    {
        // Hands Synchronize and callback together to RunAsyncWithCB<bool>; Synchronize's bool
        // return matches the callback's parameter.
        Singleton<AsyncModel>.Instance.RunAsyncWithCB<bool>(Synchronize, callback);
    }

    public static bool Synchronize()
    {
        // The same call loads or saves depending on whether orderList is null, and returns true
        // when any order is held.
        if (orderList == null)
            Read();
        else
            Write();

        return orderList.Count > 0;
    }

    private static void Read()
    {
        if (File.Exists(filePath))
        {
            string json = File.ReadAllText(filePath);
            // An empty file or unparsable JSON yields an empty list, and the next Write then
            // replaces the file's contents with that empty list.
            orderList = Deserialize(json);
        }
        else
        {
            orderList = new List<AppleOrder>();
        }
    }

    static void Write()
    {
        if (!Directory.Exists(fileDir))
            Directory.CreateDirectory(fileDir);

        File.WriteAllText(filePath, Serialize(orderList));
    }

    static string Serialize(List<AppleOrder> list)
    {
        if (list == null)
            return string.Empty;

        // JsonUtility serializes objects with fields rather than bare lists, so the list is
        // wrapped in UtilSerialization.
        return JsonUtility.ToJson(new UtilSerialization<AppleOrder>(list));
    }

    static List<AppleOrder> Deserialize(string json)
    {
        if (string.IsNullOrEmpty(json))
            return new List<AppleOrder>();

        UtilSerialization<AppleOrder> container = null;
        try
        {
            container = JsonUtility.FromJson<UtilSerialization<AppleOrder>>(json);
        }
        catch (Exception e)
        {
            DebugLog.Log("AppleOrderRecoverer Deserialize failed: {0}", e.Message);
        }
        // A failed parse leaves container null; a null container or a null ToList result both fall
        // back to an empty list.
        var result = container != null ? container.ToList() : null;

        if (result == null)
            result = new List<AppleOrder>();

        return result;
    }
}
