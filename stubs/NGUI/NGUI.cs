// Stand-in for the NGUI widgets, grid and tweens that the game's windows use: they hold their state; nothing is drawn.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int depth;

    // No renderer here: there is no pixel grid to snap to.
    public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
    public enum Effect { None, Outline }

    public string text;
    public UIFont font;
    public Effect effectStyle;
}

public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName;
}

public class UISlicedSprite : UISprite { }

public class UITexture : UIWidget
{
    public Material material;
}

public class UIButton : MonoBehaviour { }

public class UIAtlas : MonoBehaviour { }

public class UIFont : MonoBehaviour { }

public class UIGrid : MonoBehaviour
{
    /// <summary>
    /// Setting this does nothing in this stub; in NGUI, the grid lays out its children again on its
    /// next update and clears the flag.
    /// </summary>
    public bool repositionNow;
}

public static class NGUITools
{
    /// <summary>
    /// Unlike NGUI's AddWidget, which gives the new widget the next free depth, this stub leaves
    /// the depth at zero.
    /// </summary>
    public static T AddWidget<T>(GameObject go) where T : UIWidget, new()
    {
        GameObject child = new GameObject(typeof(T).Name);
        child.transform.parent = go.transform;
        return child.AddComponent<T>();
    }
}

// Each Update moves the tween on by Time.deltaTime; at its end it sends callWhenFinished to eventReceiver and stops.
public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseIn }

    public float duration = 1f;
    public Method method;
    public GameObject eventReceiver;
    public string callWhenFinished;
    private float factor = 1f;

    protected static T Begin<T>(GameObject go, float duration) where T : UITweener, new()
    {
        T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        tween.duration = duration;
        tween.factor = 0f;
        return tween;
    }

    public void Update()
    {
        if (factor >= 1f) return;
        factor = Math.Min(1f, factor + Time.deltaTime / duration);
        Sample(method == Method.EaseIn ? 1f - (float)Math.Sin(0.5 * Math.PI * (1f - factor)) : factor);
        if (factor >= 1f && eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
            eventReceiver.SendMessage(callWhenFinished);
    }

    protected abstract void Sample(float value);
}

public class TweenScale : UITweener
{
    private Vector3 from, to;

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = Begin<TweenScale>(go, duration);
        tween.from = go.transform.localScale;
        tween.to = scale;
        return tween;
    }

    protected override void Sample(float value)
    {
        transform.localScale = new Vector3(from.x + (to.x - from.x) * value, from.y + (to.y - from.y) * value, from.z + (to.z - from.z) * value);
    }
}
