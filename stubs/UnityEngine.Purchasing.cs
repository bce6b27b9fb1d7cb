// Stand-in for Unity's in-app purchasing: a store button that asks for a product by id. There is
// no store here: every purchase is answered unpaid unless a test's own call sets pays.
using System;

namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public string id;
    }

    public class Product
    {
        public ProductDefinition definition;

        public Product(string id)
        {
            definition = new ProductDefinition { id = id };
        }
    }

    public class IAPButton : MonoBehaviour
    {
        /// <summary>Set only by a test's own call.</summary>
        public static bool pays;
        public string productId;
        public Action<Product> onPurchaseComplete;

        public void PurchaseProduct()
        {
            if (!pays)
            {
                Debug.Log("Store: " + productId + " not paid");
                return;
            }
            onPurchaseComplete(new Product(productId));
        }
    }
}
