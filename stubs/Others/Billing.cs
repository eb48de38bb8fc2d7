// Stand-in for the in-app purchase service, which is not rebuilt: an IAPButton asks the store,
// and the store answers unpaid (onPurchaseFailed) unless a test's own call sets it to paid.
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.Purchasing
{
    public static class StoreStandIn
    {
        static bool paid;

        static StoreStandIn()
        {
            EngineHost.ResetHooks += () => paid = false;
        }

        /// <summary>For a test only: whether the store answers paid.</summary>
        internal static void SetPaidForTest(bool answersPaid) { paid = answersPaid; }

        internal static bool Purchase(string productId)
        {
            Debug.Log("store: " + productId + (paid ? " paid" : " not paid"));
            return paid;
        }
    }

    public class IAPButton : MonoBehaviour
    {
        public string productId;
        public UnityEvent onPurchaseComplete = new UnityEvent();
        public UnityEvent onPurchaseFailed = new UnityEvent();

        /// <summary>The button's click: asks the store for the product.</summary>
        public void PurchaseProduct()
        {
            if (StoreStandIn.Purchase(productId)) onPurchaseComplete.Invoke();
            else onPurchaseFailed.Invoke();
        }
    }
}
