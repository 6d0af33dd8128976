/*
 * Checks the coin and gem shop windows built by the scene. After a few frames, each BuyWindowLine
 * must show the labels of the matching pack from GameConfData's PriceManager, line i against pack
 * i. Other tests cover the wheel purchase bonus animation and sound, the store's own price texts,
 * buying through the stub store (which pays only when told to sell), a SKU the price table lacks,
 * and the extra-mark labels.
 */
using System.Collections.Generic;
using System.Linq;
using OnePF;
using UnityEngine;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Includes inactive lines, in the order of the grid's child tree. The tests compare this order
    /// with the packs' order.
    /// </summary>
    private static BuyWindowLine[] Lines(UIGrid grid) => grid.gameObject.GetComponentsInChildren<BuyWindowLine>(true);

    /// <summary>
    /// The packs of one type in the order GetPriceByType's new dictionary enumerates them.
    /// </summary>
    private static List<Price> Packs(Price.EPriceType type) => GameConfData.Instance.m_priceManager.GetPriceByType(type).Values.ToList();

    /// <summary>
    /// The total label is "=", seven spaces, then the count right-aligned in 12 characters with the
    /// current culture's group separator. For example, 66000 gives six spaces then "66,000" under
    /// an English culture.
    /// </summary>
    private static string Total(int count) => "=       " + string.Format("{0,12:N0}", count);

    [Fact]
    public void CoinsShopListsEveryCoinPackOnItsOwnLabels()
    {
        Scene scene = Game.Start();
        Game.Frames();
        List<Price> packs = Packs(Price.EPriceType.coins);
        BuyWindowLine[] lines = Lines(scene.coins.gridCosts);
        // Four coin lines, named from price_20 down to price_17.
        Assert.Equal(new[] { "price_20", "price_19", "price_18", "price_17" }, lines.Select(l => l.name));
        for (int i = 0; i < packs.Count; i++)
        {
            Assert.Equal(string.Format("{0,12:N0}", packs[i].count), lines[i].labelCoins.text);
            Assert.Equal("+" + packs[i].percent + "%", lines[i].labelPercent.text);
            Assert.Equal(Total(packs[i].GetTotal(false)), lines[i].labelTotal.text);
            // The cost label is PriceManager's "$" sign followed by the float cost as text.
            Assert.Equal("$" + packs[i].cost, lines[i].labelCost.text);
        }
        // The blank template line is left unfilled. Its coin label text stays null, and no active
        // object named line remains under shop.
        Assert.Null(scene.coins.blankLine.GetComponent<BuyWindowLine>().labelCoins.text);
        Assert.Null(GameObject.Find("shop/line"));
    }

    [Fact]
    public void GemsShopListsEveryGemPackWithItsBadges()
    {
        Scene scene = Game.Start();
        Game.Frames();
        List<Price> packs = Packs(Price.EPriceType.gems);
        BuyWindowLine[] lines = Lines(scene.gems.gridCosts);
        Assert.Equal(packs.Select(p => string.Format("{0,12:N0}", p.count)), lines.Select(l => l.labelCoins.text));
        for (int i = 0; i < packs.Count; i++)
        {
            // Labels after the first four in the line's tree, inactive ones included, are taken as
            // badge texts.
            string[] badges = lines[i].gameObject.GetComponentsInChildren<UILabel>(true).Skip(4).Select(l => l.text).ToArray();
            // Best value wins over most popular. With neither flag, the expected value is null, so
            // such a line must have a null background sprite name and no badge labels.
            string expected = packs[i].isBestValue ? "win_tab_red BEST VALUE" : packs[i].isMostPopular ? "win_tab_pur MOST POPULAR" : null;
            Assert.Equal(expected, badges.Length == 0 ? lines[i].spriteBg.spriteName : lines[i].spriteBg.spriteName + " " + string.Join(" ", badges));
        }
    }

    [Fact]
    public void WheelBonusScalesInThenCountsEveryLineUp()
    {
        Scene scene = Game.Start();
        Game.Frames();
        GameObject.Find("shop").SendMessage("OnWindowShow");
        // With no wheel bonus, showing the shop plays no sound and leaves no active wheelBonus
        // object, even after 60 frames.
        Game.Frames(60);
        Assert.Empty(scene.sound.played);
        Assert.Null(GameObject.Find("shop/wheelBonus"));

        World.player.set_wheel_purchase_bonus(25);
        GameObject.Find("shop").SendMessage("OnWindowShow");
        // With a 25% bonus, the bonus label is set and the cash sound plays once, both inside
        // OnWindowShow, before any frame.
        Assert.Equal("+25%", scene.coins.labelBonusPercent.text);
        Assert.Equal("cash", scene.sound.played.Single().name);
        Game.Frames(3);
        Assert.True(scene.coins.wheelBonus.localScale.x > 0 && scene.coins.wheelBonus.localScale.x < 1);
        // Three frames in, the badge is still scaling in, and the first line's percent has not yet
        // moved off zero. The line labels count up rather than jump.
        Assert.Equal("+0%", Lines(scene.coins.gridCosts)[0].labelPercent.text);
        Game.Frames(60);
        Assert.Equal(Vector3.one, scene.coins.wheelBonus.localScale);
        List<Price> packs = Packs(Price.EPriceType.coins);
        BuyWindowLine[] lines = Lines(scene.coins.gridCosts);
        // When the animation ends, each line shows its percent plus 25 and the total that includes
        // it. For example, a 1000 count at 10% would read +35% and 1000 + (int)(10 * 35) = 1350.
        for (int i = 0; i < packs.Count; i++)
        {
            Assert.Equal(packs[i].GetPercentText(true), lines[i].labelPercent.text);
            Assert.Equal(Total(packs[i].GetTotal(true)), lines[i].labelTotal.text);
        }
    }

    [Fact]
    public void InitCostsWP8ShowsTheStorePriceWhereItGaveOne()
    {
        Scene scene = Game.Start();
        // Only coins_2 gets a store price text, and it is set before the first frame.
        OpenIAB.prices["coins_2"] = "4,49 EUR";
        Game.Frames();
        GameObject.Find("shop").SendMessage("InitCosts_WP8");
        // Only the second line, price_19, takes the store text. Lines with no store price keep "$"
        // plus their table cost.
        Assert.Equal(new[] { "$0.99", "4,49 EUR", "$9.99", "$49.99" }, Lines(scene.coins.gridCosts).Select(l => l.labelCost.text));
    }

    [Fact]
    public void BuyingCreditsThePackOnlyWhenPaid()
    {
        Scene scene = Game.Start();
        Game.Frames();
        var purchases = new List<string>();
        System.Action<string> purchased = sku => purchases.Add(sku);
        // onPurchase is static, so the handler is removed before the assertions and cannot reach
        // later tests.
        Player.onPurchase += purchased;
        World.player.set_wheel_purchase_bonus(10);
        BuyWindowLine[] before = Lines(scene.coins.gridCosts);

        GameObject.Find("shop/grid/price_19").SendMessage("on_button_buy");
        // Without payment the buy credits nothing, keeps the 10% wheel bonus, fires no purchase
        // and leaves the very same line objects.
        Assert.Equal((0f, 10), (World.player.get_coins(), World.player.get_wheel_purchase_bonus()));
        Assert.Empty(purchases);
        Assert.Equal(before, Lines(scene.coins.gridCosts));

        OpenIAB.selling = true;
        GameObject.Find("shop/grid/price_19").SendMessage("on_button_buy");
        GameObject.Find("gemsShop/grid/price_17").SendMessage("on_button_buy");
        Player.onPurchase -= purchased;
        Assert.Equal(new[] { "coins_2", "gems_4" }, purchases);
        // 11000 is 20% of 55000 and 195 is 30% of 650. Each credit is the pack count plus its
        // bonus share, and the wheel bonus ends at 0.
        Assert.Equal((55000f + 11000, 650 + 195, 0), (World.player.get_coins(), World.player.get_gems(), World.player.get_wheel_purchase_bonus()));
        Assert.Equal(4, Lines(scene.coins.gridCosts).Length);
        // After a paid buy, the coin grid holds four new line objects and none of the earlier
        // ones.
        Assert.Empty(Lines(scene.coins.gridCosts).Intersect(before));
        Assert.Equal(4, Lines(scene.gems.gridCosts).Length);
    }

    [Fact]
    public void APackThePriceTableLacksIsNotBought()
    {
        Game.Start();
        OpenIAB.selling = true;
        // Even when the store pays, a SKU missing from the price table logs an error and credits
        // no coins.
        string log = Game.Log(() => OpenIABSlots.purchaseProduct("coins_99"));
        Assert.Contains("Error: no pack coins_99", log);
        Assert.Equal(0f, World.player.get_coins());
    }

    [Fact]
    public void ExtraMarksShowTheCountsAndTheStorePrices()
    {
        Game.Start();
        OpenIAB.prices["extra_scatter"] = "$1";
        OpenIAB.prices["extra_wild"] = "$2";
        OpenIAB.prices["extra_bonus"] = "$3";
        OpenIAB.prices["bonus_x2"] = "$9";
        World.player.set_extra_mark_count(EExtraMarkType.wild, 4);
        Game.Frames();
        // The scatter count is set after the frames have run. It must still show, so the count
        // labels follow set_extra_mark_count without a further frame. The bonus count, never set,
        // reads 0.
        World.player.set_extra_mark_count(EExtraMarkType.scatter, 7);
        Assert.Equal(new[] { "7", "4", "0" }, new[] { "scatterCount", "wildCount", "bonusCount" }.Select(n => Game.Label("extraMarks/" + n).text));
        Assert.Equal(new[] { "$1", "$2", "$3" }, new[] { "scatterPrice", "wildPrice", "bonusPrice" }.Select(n => Game.Label("extraMarks/" + n).text));
    }

    [Fact]
    public void AStoreThatGivesNoPricesLeavesThePriceLabels()
    {
        Game.Start();
        Game.Frames();
        // With no store prices, the price label text stays null instead of being filled.
        Assert.Null(Game.Label("extraMarks/bonusPrice").text);
    }
}
