// Stand-in for the app store behind Unity's purchase buttons: no store is reached and every
// purchase answers unpaid. Only a test's own call may make it answer paid.
using UnityEngine;

namespace UnityEngine.Purchasing
{
    public static class Store
    {
        static bool paid;

        static Store() { Engine.resetting += () => paid = false; }

        /// <summary>For tests only: the store answers paid from now on.</summary>
        internal static void AnswerPaid() { paid = true; }

        /// <summary>A purchase button: product 1 removes the ads, product 2 unlocks the stages.</summary>
        public static void Buy(int product, GameObject listener)
        {
            Debug.Log("store buy " + product + (paid ? " paid" : " unpaid"));
            if (!paid) listener.SendMessage("PurchaseFailed");
            else listener.SendMessage(product == 1 ? "PurchaseComplete" : "PurchaseComplete2");
        }
    }
}
