/*
 * Keeps the player's level, coins, gems, wheel purchase bonus and a count per extra mark type.
 * Static events fire when a mark count is set or a purchase is credited. Because the events are
 * static, handlers stay subscribed when World.player is replaced by a new Player.
 */
using UnityEngine;

/// <summary>
/// The player: level, coins, gems, wheel purchase bonus and extra marks.
/// </summary>
public class Player {

    public static event System.Action<string> onPurchase;
    public static event System.Action<EExtraMarkType, int> onExtraMarksCountChanged;

    private int level = 1;
    private float coins;
    private int gems;
    private int wheel_purchase_bonus;
    /// <summary>
    /// One slot per EExtraMarkType value, indexed by the enum's integer value; the mark slot has no
    /// getter here.
    /// </summary>
    private int[] extra_marks = new int[4];

    public int get_level() { return level; }
    public void set_level(int level) { this.level = level; }

    public float get_coins() { return coins; }
    public void set_coins(float coins) { this.coins = coins; }
    public int get_gems() { return gems; }

    public int get_wheel_purchase_bonus() { return wheel_purchase_bonus; }
    public void set_wheel_purchase_bonus(int percent) { wheel_purchase_bonus = percent; }

    public int get_extra_scatter_count() { return extra_marks[(int)EExtraMarkType.scatter]; }
    public int get_extra_wild_count() { return extra_marks[(int)EExtraMarkType.wild]; }
    public int get_extra_bonus_count() { return extra_marks[(int)EExtraMarkType.bonus]; }

    public void set_extra_mark_count(EExtraMarkType type, int count)
    {
        extra_marks[(int)type] = count;
        if (onExtraMarksCountChanged != null)
            onExtraMarksCountChanged(type, count);
    }

    // a paid pack: its total with the wheel bonus, which is used up
    public void credit_purchase(string sku, Price price)
    {
        int total = price.GetTotal(true);
        if (price.type == Price.EPriceType.coins)
            coins += total;
        else
            gems += total;
        // The wheel bonus is cleared after every credited purchase, so it counts toward only one
        // pack.
        wheel_purchase_bonus = 0;
        if (onPurchase != null)
            onPurchase(sku);
    }

    public bool spend_coins(float count)
    {
        // The spend is all or nothing: with too few coins, coins stay unchanged and the result is
        // false.
        if (coins < count)
            return false;
        coins -= count;
        return true;
    }
}
