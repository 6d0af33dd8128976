/*
 * One purchasable pack row in a store list. Init fills the count, bonus percent, total and cost
 * labels from a Price and stores the pack key that on_button_buy passes to
 * OpenIABSlots.purchaseProduct. Init_WP8 does the same but prefers a store-formatted price string.
 * The best-value and most-popular flags restyle the background and add a star icon and a two-line
 * caption. AnimateBonus tweens the percent between its two values, and each tween step calls
 * UpdateCoinsAndBonusPercentLabel to recompute the total.
 */
using UnityEngine;

public class BuyWindowLine : MonoBehaviour {

    public UILabel labelCoins;
    public UILabel labelPercent;
    public UILabel labelTotal;
    public UILabel labelCost;
    public UISprite spriteCoin;
    public UISlicedSprite spriteBg;

    public UIButton buttonBuy;

    /// <summary>
    /// Key of the price entry this row was built from; sent to the store when the buy button is
    /// pressed.
    /// </summary>
    private string pack_name;
    private Price price;
    private int coins;

    public void Init(Price price, string pack_name)
    {
        this.price = price;
        this.pack_name = pack_name;

        labelCoins.text = to_triade_string(price.count); 
        labelPercent.text = price.GetPercentText(false); 
        labelTotal.text = "=       " + to_triade_string(price.GetTotal(false));  
        // The cost label is the price manager's sufix string followed by price.cost.
        labelCost.text = GameConfData.Instance.m_priceManager.sufix + price.cost;

        // If both flags are set, both methods run: the most-popular background is applied last,
        // and both sets of icon and caption widgets are added at the same positions.
        if (price.isBestValue)
        {
            SetBestValue();
        }
        if (price.isMostPopular)
        {
            SetMostPopular();
        }
    }



    public void AnimateBonus()
    {
        coins = price.count;
        int percent_old = price.GetPercent(false);
        int percent_new = price.GetPercent(true);

        // Tweens from GetPercent(false) to GetPercent(true) over one second, and delivers each
        // intermediate value to UpdateCoinsAndBonusPercentLabel by name.
        TweenValueInt tween = TweenValueInt.Begin(gameObject, 1.0f, percent_old, percent_new);
        tween.eventReceiver = gameObject;
        tween.target = transform;
        tween.functionName = "UpdateCoinsAndBonusPercentLabel";
    }

    void UpdateCoinsAndBonusPercentLabel(int value)
    {
        // Adds value percent of the base count, truncated. For example, count 1000 with value 25
        // gives 1000 + 250 = 1250, and count 150 with value 15 gives 150 + (int)22.5 = 172.
        labelTotal.text = "=       " + to_triade_string(price.count + (int)((price.count / 100.0f) * value));  
        labelPercent.text = "+" + value.ToString() + "%";
    }


    public void Init_WP8(Price price, string pack_name)
    {
        this.price = price;
        this.pack_name = pack_name;

        labelCoins.text = to_triade_string(price.count); 
        labelPercent.text = price.GetPercentText(false); 
        labelTotal.text = "=       " + to_triade_string(price.GetTotal(false));  
        labelCost.text = GameConfData.Instance.m_priceManager.sufix + price.cost;
        // The store-formatted string replaces the sufix-plus-cost text only when OpenIABSlots has
        // an entry for this pack key; otherwise the fallback set just above stays.
        if (OpenIABSlots.formatted_prices.ContainsKey(pack_name))
        {
            labelCost.text = OpenIABSlots.formatted_prices[pack_name];
        }

        if (price.isBestValue)
        {
            SetBestValue();
        }
        if (price.isMostPopular)
        {
            SetMostPopular();
        }
    }

    public void SetMostPopular()
    {
        spriteBg.spriteName = "win_tab_pur";
        spriteBg.transform.localScale = new Vector3(1000, 60, 1);
        spriteBg.transform.localPosition = new Vector3(-34, 0, 0);

        // Every call adds new widgets under this row and nothing removes earlier ones. Depth 3 for
        // the icon and 4 for the captions orders them among the row's widgets.
        UISprite icon = NGUITools.AddWidget<UISprite>(gameObject);
        icon.transform.localPosition = new Vector3(-548, 10, 0);
        icon.depth = 3;
        icon.atlas = spriteCoin.atlas;
        icon.spriteName = "star_v";
        icon.MakePixelPerfect();

        UILabel topLabel = NGUITools.AddWidget<UILabel>(gameObject);
        topLabel.transform.localPosition = new Vector3(-465, 12, 0);
        topLabel.transform.localScale = new Vector3(32, 32, 1);
        topLabel.depth = 4;
        topLabel.font = labelCoins.font;
        topLabel.text = "MOST";
        topLabel.effectStyle = UILabel.Effect.Outline;

        UILabel bottomLabel = NGUITools.AddWidget<UILabel>(gameObject);
        bottomLabel.transform.localPosition = new Vector3(-465, -12, 0);
        bottomLabel.transform.localScale = new Vector3(32, 32, 1);
        bottomLabel.depth = 4;
        bottomLabel.font = labelCoins.font;
        bottomLabel.text = "POPULAR";
        bottomLabel.effectStyle = UILabel.Effect.Outline;
    }

    /// <summary>
    /// Same layout as SetMostPopular, with the red background and a BEST / VALUE caption.
    /// </summary>
    public void SetBestValue()
    {
        spriteBg.spriteName = "win_tab_red";
        spriteBg.transform.localScale = new Vector3(1000, 60, 1);
        spriteBg.transform.localPosition = new Vector3(-34, 0, 0);

        UISprite icon = NGUITools.AddWidget<UISprite>(gameObject);
        icon.transform.localPosition = new Vector3(-548, 10, 0);
        icon.depth = 3;
        icon.atlas = spriteCoin.atlas;
        icon.spriteName = "star_v";
        icon.MakePixelPerfect();

        UILabel topLabel = NGUITools.AddWidget<UILabel>(gameObject);
        topLabel.transform.localPosition = new Vector3(-465, 12, 0);
        topLabel.transform.localScale = new Vector3(32, 32, 1);
        topLabel.depth = 4;
        topLabel.font = labelCoins.font;
        topLabel.text = "BEST";
        topLabel.effectStyle = UILabel.Effect.Outline;

        UILabel bottomLabel = NGUITools.AddWidget<UILabel>(gameObject);
        bottomLabel.transform.localPosition = new Vector3(-465, -12, 0);
        bottomLabel.transform.localScale = new Vector3(32, 32, 1);
        bottomLabel.depth = 4;
        bottomLabel.font = labelCoins.font;
        bottomLabel.text = "VALUE";
        bottomLabel.effectStyle = UILabel.Effect.Outline;
    }

    string to_triade_string(int  coins)
    {
        // Right-aligns the number in 12 characters with group separators and no decimals. Under an
        // English culture, 1250000 becomes "   1,250,000"; the separator follows the current
        // culture.
        return string.Format("{0,12:N0}", coins);
    }

    /// <summary>
    /// Button message handler; it buys the pack whose key Init or Init_WP8 stored.
    /// </summary>
    void on_button_buy()
    {
        OpenIABSlots.purchaseProduct(pack_name);
    }

}
