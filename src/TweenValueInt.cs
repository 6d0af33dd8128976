using UnityEngine;

/// <summary>
/// Tweens an int from one value to another and sends each value to functionName on eventReceiver.
/// </summary>
public class TweenValueInt : UITweener {

    public Transform target;
    public string functionName;

    private int from;
    private int to;

    public static TweenValueInt Begin(GameObject go, float duration, int from, int to)
    {
        TweenValueInt tween = Begin<TweenValueInt>(go, duration);
        tween.from = from;
        tween.to = to;
        return tween;
    }

    /// <summary>
    /// Sends from plus that share of the distance, rounded: 10 to 20 at value 0.3 sends 13. Without
    /// an eventReceiver nothing is sent.
    /// </summary>
    protected override void Sample(float value)
    {
        if (eventReceiver != null)
            eventReceiver.SendMessage(functionName, Mathf.RoundToInt(from + (to - from) * value));
    }
}
