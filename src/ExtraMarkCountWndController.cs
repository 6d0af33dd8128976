/*
 * Shows the player's extra scatter, wild and bonus mark counts and their store prices. Awake wires
 * its price handler to its own event and starts a coroutine that waits for the price table, then
 * raises the event once. Start hooks the player's count-change event and fills the counts, and
 * OnDestroy unhooks it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

[Obfuscation(Exclude=true)]
public class ExtraMarkCountWndController : MonoBehaviour 
{
	public UILabel labelScatterCount;
	public UILabel labelWildCount;
	public UILabel labelBonusCount;

    [SerializeField]
	private UILabel[] m_Prices;

	private Dictionary<string, UILabel> m_ProductLabel = new Dictionary<string, UILabel>();
	
	/// <summary>
	/// Maps product ids to price slots: scatter gives 2, wild 1, bonus (but not bonus_x) 0, and
	/// anything else -1, which is skipped.
	/// </summary>
	private int GetIndexByProduct(string product)
    {
	   if(product.Contains("scatter"))
	      return 2;
	   else
           if(product.Contains("wild"))
		     return 1;
	       else
		       if(product.Contains("bonus") && !product.Contains("bonus_x"))
			      return 0;
	
	   return -1;
	}

	private System.Collections.IEnumerator InitPrices()
	{
	   yield return 0;
	   // Polls each frame until prices arrive.
	   while (OpenIABSlots.formatted_prices.Count == 0)
	      yield return 0;
	   m_OnUpdatePrices(this, System.EventArgs.Empty);
	}
	
	public event System.EventHandler m_OnUpdatePrices;
    
    private void OnUpdatePrices(object sender, System.EventArgs e)
	{
      foreach(KeyValuePair<string,string> pair in OpenIABSlots.formatted_prices)
	  {
	     int index = GetIndexByProduct(pair.Key);
		 if(index != -1)
		    m_Prices[index].text = pair.Value;
	  }
	}
	
	void Awake()
	{
	  m_OnUpdatePrices += OnUpdatePrices;
	  StartCoroutine(InitPrices());
	}
	void Start () {
	
	  Player.onExtraMarksCountChanged += UpdateLabels;
	  // Arguments are unused; counts come from the player.
	  UpdateLabels(EExtraMarkType.mark,0);
	}
	
	private void UpdateLabels(EExtraMarkType markType, int count)
	{
	  labelScatterCount.text = World.player.get_extra_scatter_count().ToString();
	  labelWildCount.text    = World.player.get_extra_wild_count().ToString();
	  labelBonusCount.text   = World.player.get_extra_bonus_count().ToString();
	}
	
	void OnDestroy()
	{
	  Player.onExtraMarksCountChanged -= UpdateLabels;
	}
}
