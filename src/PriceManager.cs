using System.Collections.Generic;

/// <summary>
/// The shop's packs by SKU, in table order.
/// </summary>
public class PriceManager {

    public string sufix = "$"; // currency sign written before the cost

    private Dictionary<string, Price> m_prices;

    public PriceManager(Dictionary<string, Price> prices)
    {
        m_prices = prices;
    }

    public Dictionary<string, Price> GetPriceByType(Price.EPriceType type)
    {
        Dictionary<string, Price> prices = new Dictionary<string, Price>();
        foreach (KeyValuePair<string, Price> entry in m_prices)
        {
            if (entry.Value.type == type)
                prices.Add(entry.Key, entry.Value);
        }
        return prices;
    }
}
