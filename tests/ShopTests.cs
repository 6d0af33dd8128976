using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
    private static BuyWindowLine[] Lines(UIGrid grid) => grid.gameObject.GetComponentsInChildren<BuyWindowLine>(true);

    [Fact]
    public void CoinsShopListsEveryCoinPackOnItsOwnLabels()
    {
        Scene scene = Game.Start();
        Game.Frames();
        var packs = GameConfData.Instance.m_priceManager.GetPriceByType(Price.EPriceType.coins).Values.ToList();
        BuyWindowLine[] lines = Lines(scene.coins.gridCosts);
        Assert.Equal(new[] { "price_20", "price_19", "price_18", "price_17" }, lines.Select(l => l.name));
        for (int i = 0; i < packs.Count; i++)
        {
            Assert.Equal(string.Format("{0,12:N0}", packs[i].count), lines[i].labelCoins.text);
            Assert.Equal("+" + packs[i].percent + "%", lines[i].labelPercent.text);
            Assert.Equal("=       " + string.Format("{0,12:N0}", packs[i].GetTotal(false)), lines[i].labelTotal.text);
            Assert.Equal("$" + packs[i].cost, lines[i].labelCost.text);
        }
        Assert.Null(scene.coins.blankLine.GetComponent<BuyWindowLine>().labelCoins.text);
        Assert.Null(GameObject.Find("shop/line"));
    }
}
