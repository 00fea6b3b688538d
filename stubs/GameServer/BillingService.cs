// Stand-in for the payment side of a recharge (the pay apps' merchant service and the App Store's
// receipt check): it holds each order's payment, unpaid until a test's own call (Pay) pays it,
// and then tells the order server (Paid), as a payment service's notice does, and the phone's pay
// app that holds the order.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class BillingService
    {
        private readonly Dictionary<string, string> mReceipts = new Dictionary<string, string>();
        private readonly HashSet<string> mOpen = new HashSet<string>();

        /// <summary>
        /// Raised with the order id when an order is paid.
        /// </summary>
        public event Action<string> Paid;

        /// <summary>
        /// The order server opens a payment for each order it makes.
        /// </summary>
        public void Open(string orderId)
        {
            lock (mOpen)
            {
                mOpen.Add(orderId);
            }
        }

        /// <summary>
        /// Pays an open order and returns its receipt; null for an order never opened.
        /// </summary>
        public string Pay(string orderId)
        {
            string receipt;
            lock (mOpen)
            {
                if (!mOpen.Contains(orderId))
                {
                    return null;
                }
                if (!mReceipts.TryGetValue(orderId, out receipt))
                {
                    receipt = Guid.NewGuid().ToString("N");
                    mReceipts[orderId] = receipt;
                }
            }
            Action<string> paid = Paid;
            if (paid != null)
            {
                paid(orderId);
            }
            PayApps.PaySdk.Paid(orderId);
            return receipt;
        }

        public bool IsPaid(string orderId)
        {
            lock (mOpen)
            {
                return mReceipts.ContainsKey(orderId);
            }
        }

        /// <summary>
        /// The order a receipt pays, or null for a receipt the service never gave.
        /// </summary>
        public string OrderOfReceipt(string receipt)
        {
            lock (mOpen)
            {
                foreach (KeyValuePair<string, string> pair in mReceipts)
                {
                    if (pair.Value == receipt)
                    {
                        return pair.Key;
                    }
                }
            }
            return null;
        }
    }
}
