// Stand-in for Unity IAP (UnityEngine.Purchasing), a billing service that is not rebuilt here. It
// answers unpaid: a purchase is declined, unless a test's own call has set StoreStandIn.Pays.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable
    }

    public class ProductDefinition
    {
        public string id;
        public ProductType type;
    }

    public class Product
    {
        public ProductDefinition definition;
    }

    public class ProductCollection
    {
        internal List<Product> all = new List<Product>();

        public Product WithID(string id) { return all.Find(product => product.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension
    {
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RegisterPurchaseDeferredListener(Action<Product> callback);
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IPurchasingModule
    {
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal ProductCollection products = new ProductCollection();

        public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.all.Add(new Product { definition = new ProductDefinition { id = id, type = type } });
            return this;
        }
    }

    /// <summary>
    /// The store's side: whether it takes payment, and what the player owns.
    /// </summary>
    public static class StoreStandIn
    {
        /// <summary>
        /// Only a test's own call sets this; otherwise every purchase is declined.
        /// </summary>
        public static bool Pays;

        internal static HashSet<string> owned = new HashSet<string>();
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// The listener hears back before Initialize returns, and only NotReachable fails, whereas
        /// Unity IAP answers later, once the store has replied.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                Debug.Log("Unity IAP: initialisation failed, the store can't be reached");
                listener.OnInitializeFailed(InitializationFailureReason.PurchasingUnavailable);
                return;
            }
            Debug.Log("Unity IAP: initialised with " + builder.products.all.Count + " product(s)");
            Store store = new Store { listener = listener, catalogue = builder.products };
            listener.OnInitialized(store, store);
        }

        private class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            internal IStoreListener listener;
            internal ProductCollection catalogue;

            public ProductCollection products { get { return catalogue; } }

            public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }

            /// <summary>
            /// The callback is kept nowhere, so no purchase is ever reported as deferred here.
            /// </summary>
            public void RegisterPurchaseDeferredListener(Action<Product> callback) { }

            public void InitiatePurchase(Product product)
            {
                string id = product == null ? "no product" : product.definition.id;
                if (!StoreStandIn.Pays || product == null)
                {
                    Debug.Log("Unity IAP: purchase of " + id + " declined");
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    return;
                }
                Debug.Log("Unity IAP: " + id + " purchased");
                StoreStandIn.owned.Add(id);
                // The returned result is ignored, so Pending changes nothing here, whereas Unity
                // IAP keeps a pending purchase and delivers it again until it is confirmed.
                listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            }

            public void RestoreTransactions(Action<bool> callback)
            {
                Debug.Log("Unity IAP: restoring " + StoreStandIn.owned.Count + " owned product(s)");
                // Every owned id comes back here, consumables included, since owned records every
                // purchase, whereas Apple's restore returns only non-consumables and
                // subscriptions.
                foreach (Product product in catalogue.all)
                    if (StoreStandIn.owned.Contains(product.definition.id)) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
                callback(true);
            }
        }
    }
}
