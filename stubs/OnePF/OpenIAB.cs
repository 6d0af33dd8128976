// Stand-in for the OpenIAB plug-in's store (billing): it answers not paid to every purchase and gives no prices.
// Only a test's own call may set selling or prices.
using System.Collections.Generic;

namespace OnePF
{
    public static class OpenIAB
    {
        public static bool selling;
        public static Dictionary<string, string> prices = new Dictionary<string, string>();

        // The store's price text by SKU.
        public static Dictionary<string, string> queryInventory() => new Dictionary<string, string>(prices);

        // Null when paid, else why not.
        public static string purchaseProduct(string sku) => selling ? null : "not paid";
    }
}
