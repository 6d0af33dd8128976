/*
 * Fills a static map from SKU to the store's formatted price when the object starts, and buys a
 * pack by SKU. A purchase first finds the pack in the price table, then asks the store to buy it,
 * and credits the player only when the store returns no error.
 */
using UnityEngine;
using System.Collections.Generic;
using OnePF;

/// <summary>
/// The game's side of the in-app store: the store's prices and buying a pack.
/// </summary>
public class OpenIABSlots : MonoBehaviour {

    public static Dictionary<string, string> formatted_prices = new Dictionary<string, string>();

    void Start()
    {
        // The map is cleared first because Dictionary.Add throws on a duplicate key, which a
        // second Start after a rebuilt scene would cause.
        formatted_prices.Clear();
        foreach (KeyValuePair<string, string> entry in OpenIAB.queryInventory())
            formatted_prices.Add(entry.Key, entry.Value);
    }

    public static void purchaseProduct(string sku)
    {
        Price price = null;
        // Every price type is searched; if a SKU appeared under more than one, the last type's
        // entry would be used.
        foreach (Price.EPriceType type in System.Enum.GetValues(typeof(Price.EPriceType)))
        {
            Dictionary<string, Price> prices = GameConfData.Instance.m_priceManager.GetPriceByType(type);
            if (prices.ContainsKey(sku))
                price = prices[sku];
        }
        if (price == null)
        {
            Debug.LogError("no pack " + sku + " in the price table");
            return;
        }
        // A null result means the store purchase succeeded; any string is the failure message.
        string error = OpenIAB.purchaseProduct(sku);
        if (error != null)
        {
            Debug.Log("purchase " + sku + " failed: " + error);
            return;
        }
        World.player.credit_purchase(sku, price);
    }
}
