using UnityEngine;

public class UISlotController : MonoBehaviour {

    public static UISlotController instance;

    void Awake()
    {
        instance = this;
    }

    // one spin on all lines at the level's minimal bet
    public void Spin()
    {
        int level = World.player.get_level();
        float stake = GameData.min_bet(level) * GameData.max_lines(level);
        if (!World.player.spend_coins(stake))
            Debug.Log("not enough coins to spin");
    }
}
