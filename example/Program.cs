// The start: serves the ads from the ad-server stand-in, builds the scene, runs its frames, shows the ads,
// then sends each typed "OBJECT MESSAGE" line to that object as a tap would, and prints what the windows say.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// One frame's time step in seconds, so 30 frames make one second of game time.
    /// </summary>
    public const float frame = 1f / 30f;

    public static void Main()
    {
        var server = new AdServer();
        // Points the ad handler at the local server's JSON before any frame runs, so the scripts
        // fetch the ads from there.
        CustomAdsHandlar.jsonUrl = server.jsonUrl;
        Scene.Build();
        World.player.set_wheel_purchase_bonus(25); // the wheel of fortune's part: a purchase bonus won
        // Runs at most 100 frames, about 3.3 seconds at this step. It stops as soon as both the
        // banner and the interstitial have at least one image loaded.
        for (int i = 0; i < 100 && !(AnimatedGifDrawerBanner.imgsAndUrls.Count > 0 && AnimatedGifDrawerInterstitial.imgsAndUrls.Count > 0); i++)
            MonoBehaviour.RunFrame(frame);
        // An ad is shown only if its images arrived; otherwise its object stays inactive and
        // prints as hidden.
        if (AnimatedGifDrawerBanner.imgsAndUrls.Count > 0) CustomAdsHandlar.ShowBanner();
        if (AnimatedGifDrawerInterstitial.imgsAndUrls.Count > 0) CustomAdsHandlar.ShowInterstitial();
        MonoBehaviour.RunFrame(frame);
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A line must hold exactly an object name and a message name; anything else is skipped
            // without output.
            if (words.Length != 2) continue;
            // GameObject.Find matches only active objects, so a hidden object is reported as not
            // found.
            GameObject target = GameObject.Find(words[0]);
            if (target == null)
                Console.WriteLine("no active object " + words[0]);
            else
            {
                // An exception thrown by the receiving script is printed and reading goes on with
                // the next line.
                try { target.SendMessage(words[1]); }
                catch (Exception e) { Console.WriteLine("Error: " + e.Message); }
            }
            // Sixty frames, two seconds, let timed effects such as tweens reach their end before
            // the state is printed.
            for (int i = 0; i < 60; i++) MonoBehaviour.RunFrame(frame);
            Print();
        }
    }

    private static void Print()
    {
        Console.WriteLine("lobby: play for real " + (GameObject.Find("lobby/buttonPlayReal") != null ? "shown" : "hidden"));
        foreach (string window in new[] { "shop", "gemsShop", "extraMarks" })
        {
            Console.WriteLine(window + ":");
            // Only active labels are listed, grouped by their parent's name, so each shop line
            // prints as one row.
            foreach (var labels in GameObject.Find(window).GetComponentsInChildren<UILabel>(false).GroupBy(l => l.transform.parent.name))
                Console.WriteLine("  " + labels.Key + ": " + string.Join("  ", labels.Select(l => l.name + " " + l.text?.Trim())));
        }
        Console.WriteLine("banner: " + Ad("banner", AnimatedGifDrawerBanner.imgsAndUrls));
        Console.WriteLine("interstitial: " + Ad("interstitial", AnimatedGifDrawerInterstitial.imgsAndUrls));
        Console.WriteLine("player: coins " + World.player.get_coins() + ", gems " + World.player.get_gems());
    }

    /// <summary>
    /// An inactive ad object gives "hidden". Otherwise the material of its first UITexture is
    /// compared by reference with each loaded image, and the matching entry's key is named.
    /// </summary>
    private static string Ad(string name, Hashtable images)
    {
        GameObject ad = GameObject.Find(name);
        if (ad == null) return "hidden";
        Material material = ad.GetComponentsInChildren<UITexture>(false)[0].material;
        foreach (DictionaryEntry entry in images)
            if (material != null && entry.Value == material.mainTexture) return "shows the ad of " + entry.Key;
        return "shown, no image";
    }
}
