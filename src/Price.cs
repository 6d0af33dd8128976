/// <summary>
/// A pack of coins or gems in the shop: its count, cost and bonus percent.
/// </summary>
public class Price {

    public enum EPriceType { coins, gems }

    public EPriceType type;
    public int count;
    public float cost;
    public int percent;
    public bool isBestValue;
    public bool isMostPopular;

    public Price(EPriceType type, int count, float cost, int percent, bool isBestValue, bool isMostPopular)
    {
        this.type = type;
        this.count = count;
        this.cost = cost;
        this.percent = percent;
        this.isBestValue = isBestValue;
        this.isMostPopular = isMostPopular;
    }

    // the pack's bonus percent, with the wheel purchase bonus on top if asked
    public int GetPercent(bool with_wheel_bonus)
    {
        if (with_wheel_bonus)
            return percent + World.player.get_wheel_purchase_bonus();
        return percent;
    }

    public int GetTotal(bool with_wheel_bonus)
    {
        // Count plus its percent, truncated toward zero: 5000 at 20% gives 5000 + 1000 = 6000, and
        // 150 at 15% gives 150 + 22 = 172.
        return count + (int)((count / 100.0f) * GetPercent(with_wheel_bonus));
    }

    public string GetPercentText(bool with_wheel_bonus)
    {
        return "+" + GetPercent(with_wheel_bonus).ToString() + "%";
    }
}
