// Stand-in for Unity IAP (UnityEngine.Purchasing): the store the game initialises with the products
// it configures. The store's price list is a JSON file (stubs/UnityPurchasing/store-products.json,
// or the file the environment variable GAME_STORE_PRODUCTS names): product id -> price in USD. No
// payment can be made: every purchase fails as payment declined. A restore gives back, through
// ProcessPurchase, the non-consumables that hold a receipt (none here).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }

    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        void OnInitializeFailed(InitializationFailureReason error, string message);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }

    public interface IStoreExtension { }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool, string> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IPurchasingModule { }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public partial class ProductDefinition
    {
        public ProductType type;
    }

    public partial class ProductMetadata
    {
        public string localizedPriceString;
    }

    public partial class Product
    {
        public bool availableToPurchase;
        public bool hasReceipt { get { return !string.IsNullOrEmpty(receipt); } }
    }

    public class ProductCollection
    {
        public Product[] all { get; }

        internal ProductCollection(Product[] all) { this.all = all; }

        public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id) { type = type });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static string PriceFile
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GAME_STORE_PRODUCTS");
                if (!string.IsNullOrEmpty(path)) return path;
                for (string dir = AppContext.BaseDirectory; dir != null; dir = Path.GetDirectoryName(dir))
                {
                    string candidate = Path.Combine(dir, "stubs", "UnityPurchasing", "store-products.json");
                    if (File.Exists(candidate)) return candidate;
                }
                return null;
            }
        }

        // Every configured product comes back; one missing from the price list is unavailable (no price).
        // With none of them on the list the store fails to initialise.
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Dictionary<string, decimal> prices = new Dictionary<string, decimal>();
            string file = PriceFile;
            if (file != null && File.Exists(file))
                foreach (JsonProperty p in JsonDocument.Parse(File.ReadAllText(file)).RootElement.EnumerateObject())
                    prices[p.Name] = p.Value.GetDecimal();
            Product[] known = builder.products.Select(d => prices.ContainsKey(d.id)
                ? new Product(d, new ProductMetadata(prices[d.id], "USD") { localizedPriceString = "$" + prices[d.id].ToString("0.00", CultureInfo.InvariantCulture) }) { availableToPurchase = true }
                : new Product(d, new ProductMetadata(0m, "USD") { localizedPriceString = "" })).ToArray();
            if (!known.Any(p => p.availableToPurchase))
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable, "no product of the store's price list");
                return;
            }
            Store store = new Store(listener, new ProductCollection(known));
            listener.OnInitialized(store, store);
        }

        private class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            private readonly IStoreListener listener;

            public ProductCollection products { get; }

            public Store(IStoreListener listener, ProductCollection products) { this.listener = listener; this.products = products; }

            public void InitiatePurchase(string productId)
            {
                Product product = products.WithID(productId);
                if (product == null || !product.availableToPurchase)
                {
                    listener.OnPurchaseFailed(product ?? new Product(new ProductDefinition(productId), new ProductMetadata(0m, "USD")), PurchaseFailureReason.ProductUnavailable);
                    return;
                }
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }

            public T GetExtension<T>() where T : IStoreExtension { return this is T extension ? extension : default(T); }

            public void RestoreTransactions(Action<bool, string> callback)
            {
                foreach (Product product in products.all.Where(p => p.definition.type == ProductType.NonConsumable && p.hasReceipt))
                    listener.ProcessPurchase(new PurchaseEventArgs(product));
                callback(true, null);
            }
        }
    }
}
