// Stand-in for ConsoliDLL, the store's billing library: it answers unpaid, always.
namespace ConsoliDLL
{
    public interface IGSSInAppPurchases
    {
        void PurchaseSuccessful(string sku);
        void PurchaseFailed(string sku);
    }

    public static class GSSInAppPurchases
    {
        public static void PurchaseItem(string sku, IGSSInAppPurchases listener)
        {
            listener.PurchaseFailed(sku);
        }
    }
}
