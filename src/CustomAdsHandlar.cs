/*
 * Static hub for custom ads. readJson parses the config text into an active flag, a play-for-real
 * link, and click-url-to-image-url tables for banners and interstitials. CustomAdDownloader
 * iterates those tables to fetch the images. ShowBanner and ShowInterstitial pick a random key,
 * activate the drawer object that registered itself in Awake, and tell it which texture to show.
 * HideInterstitial also restores the saved auto-spin mode and spins again when that mode is on.
 */
using System.Collections;
using UnityEngine;
using OnePF;

public class CustomAdsHandlar : MonoBehaviour
{


        public static GameObject adBanner;
        public static GameObject adInterstitial;

        /// <summary>
        /// Maps click url to image url. A click url repeated in the JSON overwrites the earlier
        /// entry, so the last one wins.
        /// </summary>
        public static Hashtable bannerUrls = new Hashtable();
        public static Hashtable interstitialUrls = new Hashtable();

        public static string playForRealUrl;

        public static string bannerUrl;
        public static string interstitialUrl;

        public static string jsonUrl = "http://www.ads-host.example/promo.json";

    

    public static bool active = false;
    public static void ShowBanner()
        {
                print("ShowBanner");
                ICollection links = bannerUrls.Keys;
                string[] urls = new string[links.Count];
                links.CopyTo(urls, 0);

                adBanner.SetActiveRecursively(true);
                // The int overload of Random.Range excludes its maximum, so every index from 0 to
                // Length - 1 can be chosen. The object is activated first so the drawer's Update
                // runs and applies the texture.
                bannerUrl = urls[UnityEngine.Random.Range(0, urls.Length)];
                AnimatedGifDrawerBanner.OnLoadBanner(bannerUrl);
        }

        public static void HideBanner()
        {
                adBanner.SetActiveRecursively(false);
        }

        public static void ShowInterstitial()
        {
                print("ShowInterstitial");
                ICollection links = interstitialUrls.Keys;
                string[] urls = new string[links.Count];
                links.CopyTo(urls, 0);

                adInterstitial.SetActiveRecursively(true);
                interstitialUrl = urls[UnityEngine.Random.Range(0, urls.Length)];
                AnimatedGifDrawerInterstitial.OnLoadInterstitial(interstitialUrl);
        }

        public static void HideInterstitial()
        {
                adInterstitial.SetActiveRecursively(false);
                // Restores the auto mode saved in SpinCounter.saveAutoMode, and starts a spin when
                // it is on, so automatic play resumes after the ad closes.
                UIAutoSpinButton.AutoMode = SpinCounter.saveAutoMode;

                if (UIAutoSpinButton.AutoMode)
                {
                        UISlotController.instance.Spin();
                }
                       

        }

        public static bool readJson(string text)
        {
        
                JSON o = new JSON(text);

                active = o.ToBoolean("active");
                print(active);


                // When ads are inactive, it returns before touching the tables or playForRealUrl,
                // so values from an earlier call remain.
                if (!active) return active;



                JSON[] links = o.ToArray<JSON>("links");
                try
                {
                        // Only the first links entry is used. An empty array throws
                        // IndexOutOfRangeException, which leaves an empty string that the
                        // downloader reads as no button.
                        playForRealUrl = links[0].ToJSON("link").ToString("url");
                }
                catch (System.IndexOutOfRangeException)
                {
                        Debug.LogWarning("no play for real button");
                        playForRealUrl = string.Empty;
                }

                links = o.ToArray<JSON>("banners");
                print("banners " + links.Length);
                foreach (JSON json in links)
                {
                        // Each banner entry is keyed by its url, with its image url as the value.
                        bannerUrls[json.ToJSON("banner").ToString("url")] = json.ToJSON("banner").ToString("image");
                }

                links = o.ToArray<JSON>("interstitials");
                print("interstitials " + links.Length);
                
                foreach (JSON json in links)
                {
                        // Interstitial entries are stored the same way, keyed by url with the
                        // image url as the value.
                        interstitialUrls[json.ToJSON("interstitial").ToString("url")] = json.ToJSON("interstitial").ToString("image");
                }



                
                startDownLoadGifs = true;

                return active;
        }
   


       
        private static bool startDownLoadGifs = false;
       

       

    
}
