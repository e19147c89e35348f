// Stand-in for Unity IAP (UnityEngine.Purchasing): the purchase record a store hands to the game (the store: Store.cs).
namespace UnityEngine.Purchasing
{
    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public partial class ProductDefinition
    {
        public string id;

        public ProductDefinition(string id) { this.id = id; }
    }

    public partial class ProductMetadata
    {
        public decimal localizedPrice;
        public string isoCurrencyCode;

        public ProductMetadata(decimal localizedPrice, string isoCurrencyCode)
        {
            this.localizedPrice = localizedPrice;
            this.isoCurrencyCode = isoCurrencyCode;
        }
    }

    public partial class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata;
        public string transactionID;
        public string receipt;

        public Product(ProductDefinition definition, ProductMetadata metadata) { this.definition = definition; this.metadata = metadata; }
    }

    public partial class PurchaseEventArgs
    {
        public Product purchasedProduct;

        public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
    }
}
