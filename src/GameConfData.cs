/*
 * Holds one shared price table of eight packs keyed by SKU, four of coins and four of gems. Each
 * row gives a count, a cost and a bonus percent, plus best-value and popular flags.
 */
using System.Collections.Generic;

/// <summary>
/// Game configuration: the shop's price table.
/// </summary>
public class GameConfData {

    /// <summary>
    /// A single static instance; OpenIABSlots.purchaseProduct looks a SKU up in its m_priceManager.
    /// </summary>
    public static GameConfData Instance = new GameConfData();

    /// <summary>
    /// The packs are read one type at a time: GetPriceByType builds a new dictionary holding only
    /// the entries of that type.
    /// </summary>
    public PriceManager m_priceManager = new PriceManager(new Dictionary<string, Price> {
        // sku                          type                   count   cost    %  best   popular
        { "coins_1", new Price(Price.EPriceType.coins,   10000,  0.99f,  0, false, false) },
        { "coins_2", new Price(Price.EPriceType.coins,   55000,  4.99f, 10, false, true) },
        { "coins_3", new Price(Price.EPriceType.coins,  120000,  9.99f, 20, false, false) },
        { "coins_4", new Price(Price.EPriceType.coins,  650000, 49.99f, 30, true,  false) },
        { "gems_1",  new Price(Price.EPriceType.gems,       10,  0.99f,  0, false, false) },
        { "gems_2",  new Price(Price.EPriceType.gems,       55,  4.99f, 10, false, true) },
        { "gems_3",  new Price(Price.EPriceType.gems,      120,  9.99f, 20, false, false) },
        { "gems_4",  new Price(Price.EPriceType.gems,      650, 49.99f, 30, true,  false) },
    });
}
