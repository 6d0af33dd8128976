// Unity's part: the game's scene built in code, the scripts' fields wired as the scene holds them.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class Scene
{
    public ScreenLobby lobby;
    public BuyWindowManager coins;
    public BuyGemsWindowManager gems;
    public ExtraMarkCountWndController extraMarks;
    public AudioSource sound;

    private static readonly List<GameObject> roots = new List<GameObject>();

    // A newly started game: the last scene gone, the static state as it is at launch.
    public static Scene Build()
    {
        // Roots from an earlier Build are destroyed, so each call leaves only the new scene's
        // objects.
        foreach (GameObject root in roots) Object.Destroy(root);
        roots.Clear();
        // Static state outlives a scene, so each static is reset here. This way a second Build
        // starts like a fresh launch and does not carry over ads, flags or the player.
        CustomAdsHandlar.bannerUrls.Clear();
        CustomAdsHandlar.interstitialUrls.Clear();
        AnimatedGifDrawerBanner.imgsAndUrls.Clear();
        AnimatedGifDrawerInterstitial.imgsAndUrls.Clear();
        CustomAdsHandlar.playForRealUrl = null;
        CustomAdDownloader.realButtonIsActive = UIAutoSpinButton.AutoMode = SpinCounter.saveAutoMode = false;
        World.player = new Player();
        // This is the value NotificationUtils.getPackageName returns.
        Application.bundleIdentifier = "com.slots.game";

        var scene = new Scene();
        scene.lobby = Root("lobby").AddComponent<ScreenLobby>();
        scene.lobby.buttonPlayReal = Child(scene.lobby.gameObject, "buttonPlayReal");
        // The play-for-real button starts hidden, so the lobby prints "hidden" until something
        // activates it.
        scene.lobby.buttonPlayReal.SetActiveRecursively(false);
        // OpenIABSlots fills its static formatted prices from the store when it starts.
        Root("OpenIABSlots").AddComponent<OpenIABSlots>();

        scene.coins = Root("shop").AddComponent<BuyWindowManager>();
        // Both shop windows get the same layout: Window creates the children and returns them
        // through the out parameters into the manager's fields.
        Window(scene.coins.gameObject, out scene.coins.gridCosts, out scene.coins.blankLine,
            out scene.coins.labelBonusType, out scene.coins.labelBonusPercent, out scene.coins.wheelBonus);
        scene.gems = Root("gemsShop").AddComponent<BuyGemsWindowManager>();
        Window(scene.gems.gameObject, out scene.gems.gridCosts, out scene.gems.blankLine,
            out scene.gems.labelBonusType, out scene.gems.labelBonusPercent, out scene.gems.wheelBonus);

        scene.extraMarks = Root("extraMarks").AddComponent<ExtraMarkCountWndController>();
        GameObject marks = scene.extraMarks.gameObject;
        scene.extraMarks.labelScatterCount = Add<UILabel>(marks, "scatterCount");
        scene.extraMarks.labelWildCount = Add<UILabel>(marks, "wildCount");
        scene.extraMarks.labelBonusCount = Add<UILabel>(marks, "bonusCount");
        // m_Prices is private, so reflection sets it. The labels are given in the order bonus,
        // wild, scatter. If the field is renamed, GetField returns null and the SetValue call
        // throws.
        typeof(ExtraMarkCountWndController).GetField("m_Prices", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(scene.extraMarks,
            new[] { Add<UILabel>(marks, "bonusPrice"), Add<UILabel>(marks, "wildPrice"), Add<UILabel>(marks, "scatterPrice") });

        Root("ads").AddComponent<CustomAdDownloader>();
        AnimatedGifDrawerBanner banner = Root("banner").AddComponent<AnimatedGifDrawerBanner>();
        banner.texture = Add<UITexture>(banner.gameObject, "texture");
        // Both ad objects start inactive, so Program's ad report says "hidden" until an ad is
        // shown.
        banner.gameObject.SetActiveRecursively(false);
        AnimatedGifDrawerInterstitial interstitial = Root("interstitial").AddComponent<AnimatedGifDrawerInterstitial>();
        interstitial.texture = Add<UITexture>(interstitial.gameObject, "texture");
        interstitial.gameObject.SetActiveRecursively(false);

        SoundManager sounds = Root("SoundManager").AddComponent<SoundManager>();
        // The clip is named "cash" so that SoundManager.PlayFX("cash") finds it.
        sounds.clips = new[] { new AudioClip { name = "cash" } };
        // The AudioSource goes on the SoundManager's own object, because PlayFX looks it up with
        // GetComponent there.
        scene.sound = sounds.gameObject.AddComponent<AudioSource>();
        // UISlotController's Awake stores this component as its static instance.
        Root("slot").AddComponent<UISlotController>();
        return scene;
    }

    // A shop window: its grid holding the blank line, and the wheel bonus, hidden and scaled down.
    private static void Window(GameObject window, out UIGrid grid, out Transform blankLine,
        out UILabel labelBonusType, out UILabel labelBonusPercent, out Transform wheelBonus)
    {
        grid = Add<UIGrid>(window, "grid");
        // The grid holds one line, with every label, sprite and button of a shop row wired to it.
        // That line's transform becomes the window's blank line.
        BuyWindowLine line = Add<BuyWindowLine>(grid.gameObject, "line");
        line.labelCoins = Add<UILabel>(line.gameObject, "count");
        line.labelPercent = Add<UILabel>(line.gameObject, "percent");
        line.labelTotal = Add<UILabel>(line.gameObject, "total");
        line.labelCost = Add<UILabel>(line.gameObject, "cost");
        line.spriteCoin = Add<UISprite>(line.gameObject, "coin");
        line.spriteBg = Add<UISlicedSprite>(line.gameObject, "bg");
        line.buttonBuy = Add<UIButton>(line.gameObject, "buy");
        blankLine = line.transform;
        labelBonusType = Add<UILabel>(window, "bonusType");
        // The bonus type label gets fixed text here; only the percent label sits under the wheel
        // bonus object.
        labelBonusType.text = "WHEEL BONUS";
        wheelBonus = Child(window, "wheelBonus").transform;
        // The wheel bonus starts at zero scale and inactive. It stays hidden until something
        // activates it, and a TweenScale from zero can grow it.
        wheelBonus.localScale = Vector3.zero;
        labelBonusPercent = Add<UILabel>(wheelBonus.gameObject, "bonusPercent");
        wheelBonus.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Each root is recorded so the next Build can destroy it; children made by Child are not
    /// recorded.
    /// </summary>
    private static GameObject Root(string name)
    {
        var go = new GameObject(name);
        roots.Add(go);
        return go;
    }

    private static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// Creates a named child under the parent and adds one component of type T to it.
    /// </summary>
    private static T Add<T>(GameObject parent, string name) where T : Component, new() => Child(parent, name).AddComponent<T>();
}
