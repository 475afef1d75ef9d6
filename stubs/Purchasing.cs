// Stands in for the engine's in-app purchase service. A billing stand-in: it answers every purchase unpaid.
// Only a test's own call may switch it to paid (the field is internal, seen by the tests alone).
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }
    public enum PurchaseProcessingResult { Complete }
    public enum InitializationFailureReason { }
    public enum PurchaseFailureReason { PaymentDeclined }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider { }

    public class ProductDefinition
    {
        public string id { get; internal set; }
        public string storeSpecificId { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        public bool availableToPurchase { get; } = true;
        internal Product(string id) => definition = new ProductDefinition { id = id, storeSpecificId = id };
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();
        public Product WithID(string id) => all.Find(product => product.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }
        internal PurchaseEventArgs(Product product) => purchasedProduct = product;
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly ProductCollection products = new ProductCollection();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.all.Add(new Product(id));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        internal static bool paid;

        // Hands the listener a controller that holds the products added.
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            // Reports success at once, within the call, whereas Unity Purchasing answers later and
            // may fail.
            var store = new Store(listener, builder.products);
            listener.OnInitialized(store, store);
        }
    }

    class Store : IStoreController, IExtensionProvider
    {
        readonly IStoreListener listener;
        public ProductCollection products { get; }
        public Store(IStoreListener listener, ProductCollection products) { this.listener = listener; this.products = products; }

        public void InitiatePurchase(Product product)
        {
            // Answers within the call and declines every purchase while paid is false, with no
            // store dialog, unlike the real service.
            if (UnityPurchasing.paid) listener.ProcessPurchase(new PurchaseEventArgs(product));
            else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
        }
    }
}
