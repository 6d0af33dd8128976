/*
 * Builds the coin-pack list of a store window, the coins counterpart of the gem window. On Start,
 * the template row is parked hidden under this object, and gridCosts gets one BuyWindowLine clone
 * per coins-type price. Rows are rebuilt on every Player.onPurchase event until OnDestroy
 * unsubscribes. Showing the window with a positive wheel purchase bonus sets the badge text, plays
 * a short scale tween and a cash sound, and the tween's finish callback animates the bonus on each
 * row.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuyWindowManager : MonoBehaviour {

    public UIGrid gridCosts;
    public Transform blankLine;
    public UILabel labelBonusType;
    public UILabel labelBonusPercent;
    public Transform wheelBonus;

    [SerializeField] private BuyWindowLine[] lines;

    void Start() 
    {
        // Keeps the template outside gridCosts, because InitCosts destroys every BuyWindowLine
        // found under the grid.
        blankLine.transform.parent = transform;
        blankLine.gameObject.SetActiveRecursively(false);
        Player.onPurchase += InitCosts;
        InitCosts(string.Empty);
        
    }

    void OnWindowShow()
    {
        if (World.player.get_wheel_purchase_bonus() > 0)
        {
            // The badge is switched off and on, then its scale is tweened to one over 0.2 s; NGUI
            // then sends OnShowWheelBonusFinished to this object.
            wheelBonus.gameObject.SetActiveRecursively(false);
            wheelBonus.gameObject.SetActiveRecursively(true);
            labelBonusPercent.text = "+" + World.player.get_wheel_purchase_bonus().ToString() + "%";
            TweenScale tween = TweenScale.Begin(wheelBonus.gameObject, 0.2f, Vector3.one);
            tween.method = UITweener.Method.EaseIn;
            tween.eventReceiver = gameObject;
            tween.callWhenFinished = "OnShowWheelBonusFinished";
            SoundManager.PlayFX("cash");
        }
    }

    void OnShowWheelBonusFinished()
    {
        // Passing true includes inactive rows, so every row in the grid animates.
        BuyWindowLine[] lines = gridCosts.gameObject.GetComponentsInChildren<BuyWindowLine>(true);
        for (int i = 0; i < lines.Length; i++)
        {
            lines[i].AnimateBonus();
        }
    }

    void InitCosts(string sku)
    {
        // destroy all coster lines
        BuyWindowLine[] lines = gridCosts.gameObject.GetComponentsInChildren<BuyWindowLine>(true);
        for (int i = 0; i < lines.Length; i++)
        {
            // Rows are hidden immediately because Destroy only completes at the end of the frame.
            lines[i].gameObject.SetActiveRecursively(false);
            Destroy(lines[i].gameObject);
        }
        Dictionary<string, Price> prices = GameConfData.Instance.m_priceManager.GetPriceByType(Price.EPriceType.coins);
        int index = 0;
        foreach (KeyValuePair<string, Price> entry in prices)
        {
            GameObject line = (GameObject)Instantiate(blankLine.gameObject);
            line.SetActiveRecursively(true);
            line.transform.parent = gridCosts.transform;
            line.transform.localScale = Vector3.one;
            line.transform.localPosition = Vector3.zero;
            // Zero-padded names counting down from price_20 make the first price entry's name sort
            // highest as text, e.g. price_20 then price_19.
            line.name = "price_" + (20 - index).ToString().PadLeft(2,'0');
            BuyWindowLine script = line.GetComponent<BuyWindowLine>();
            script.Init(entry.Value, entry.Key);
            index++;
        }
        // Tells the grid to lay out the newly added rows on its next update.
        gridCosts.repositionNow = true;
    }

    void InitCosts_WP8()
    {
        // Like InitCosts, but the rows are kept in the serialized lines field, and the new rows
        // use Init_WP8, which can show store-formatted prices.
        lines = gridCosts.gameObject.GetComponentsInChildren<BuyWindowLine>(true);
        Debug.Log("======================== lines.Length " + lines.Length + " " + OpenIABSlots.formatted_prices.Count);
        for (int i = 0; i < lines.Length; i++)
        {
            lines[i].gameObject.SetActiveRecursively(false);
            Destroy(lines[i].gameObject);
        }
        // init costs by OpenIAB information
        Dictionary<string, Price> prices = GameConfData.Instance.m_priceManager.GetPriceByType(Price.EPriceType.coins);
        int index = 0;
        foreach (KeyValuePair<string, Price> entry in prices)
        {
            GameObject line = (GameObject)Instantiate(blankLine.gameObject);
            line.SetActiveRecursively(true);
            line.transform.parent = gridCosts.transform;
            line.transform.localScale = Vector3.one;
            line.transform.localPosition = Vector3.zero;
            line.name = "price_" + (20 - index).ToString().PadLeft(2,'0');
            BuyWindowLine script = line.GetComponent<BuyWindowLine>();
            script.Init_WP8(entry.Value, entry.Key);
            index++;
        }
        gridCosts.repositionNow = true;
    }



    void OnDestroy()
    {
        // Detaches from the static purchase event so it stops calling into this destroyed window.
        Player.onPurchase -= InitCosts;
    }
}
