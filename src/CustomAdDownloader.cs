/*
 * Persistent singleton that fetches the custom-ad configuration and pre-downloads the ad images.
 * Start finds the lobby screen if present, requests the config JSON with platform and package in
 * the query, and hands the text to CustomAdsHandlar.readJson, which fills the banner and
 * interstitial url tables. When ads are active, it records whether a play-for-real link exists,
 * updates the lobby button, and starts one download coroutine per banner and interstitial key.
 * Each download decodes the image into a texture and stores it in the matching drawer's
 * imgsAndUrls under the same key that ShowBanner or ShowInterstitial later picks. Failures are
 * only logged.
 */
using System.Collections;
using UnityEngine;
using System;

public class CustomAdDownloader : MonoBehaviour
{
        public ScreenLobby lobby;

        private static CustomAdDownloader instance;
        /// <summary>
        /// Static record of whether a play-for-real link was configured; other code can read it
        /// without holding a lobby reference.
        /// </summary>
        public static bool realButtonIsActive = false;
        public static CustomAdDownloader GetInstance()
        {
                return instance;
        }



        void Awake()
        {
                // The most recent Awake wins the instance slot. DontDestroyOnLoad keeps this
                // object, and its running download coroutines, across scene loads.
                instance = this;
                name = GetType().ToString();

                DontDestroyOnLoad(this);
        }
        
        void Start()
        {
                print("start");
                
                // Found by the name "lobby". When the object is absent, lobby stays null and the
                // button update below is skipped.
                GameObject lobbyObject = GameObject.Find("lobby");

                
                if(lobbyObject != null){
                    lobby=lobbyObject.GetComponent<ScreenLobby>();
                }
                
                
                string platform = "Android";

                string url = CustomAdsHandlar.jsonUrl + "?platform=" + platform + "&package=" + NotificationUtils.getPackageName();
            
                StartCoroutine(displaybutton(url));
            
        }
        private IEnumerator displaybutton(string url){
            WWW www = new WWW(url);

            // Waits until the request completes before its error and text are read.
            yield return www;


            if (www.error == null)
            {
                bool active=CustomAdsHandlar.readJson(www.text);
                    
                    if (active)
                    {
                       // True only when readJson produced a non-empty play-for-real url, and the
                       // lobby button is shown only in that case. In the empty case, only the flag
                       // is cleared.
                       if (!CustomAdsHandlar.playForRealUrl.Equals(string.Empty)) { realButtonIsActive=true; if(lobby!=null){lobby.buttonPlayReal.SetActiveRecursively(realButtonIsActive);}}else{realButtonIsActive=false;}
                            
                            ICollection keys = CustomAdsHandlar.bannerUrls.Keys;
                            // The keys are copied to an array, and each starts its own coroutine,
                            // so the downloads run in parallel.
                            string[] urls = new string[keys.Count];
                            keys.CopyTo(urls, 0);
                            foreach (string bannerUrl in urls)
                            {
                                StartCoroutine(downloadBanner(bannerUrl));
                                
                            }
                            
                            keys = CustomAdsHandlar.interstitialUrls.Keys;
                            urls = new string[keys.Count];
                            keys.CopyTo(urls, 0);
                            foreach (string iterstitialUrl in urls)
                            {
                                StartCoroutine(downloadIterstitial(iterstitialUrl));
                                
                            }
                    }

            }
            else
            {

                Debug.LogError(www.error);
            }
            www.Dispose();
        }
        private IEnumerator downloadBanner(string url)
        {
            
            // The table key is the ad's click url and the value is its image url; the texture is
            // stored under the click url.
            string imageUrl = (string)CustomAdsHandlar.bannerUrls[url];
            print(imageUrl);
            WWW www = new WWW(imageUrl);
            
            yield return www;



            if (www.error == null)
            {
                // A 1x1 placeholder; LoadImageIntoTexture replaces its contents and size with
                // those of the downloaded image.
                Texture2D img = new Texture2D(1, 1, TextureFormat.ARGB32, false);
                www.LoadImageIntoTexture(img);
                     
                          
                
                
                AnimatedGifDrawerBanner.imgsAndUrls[url] = img;
                

                
            }
            else
            {

                // On an error nothing is stored, so that key keeps yielding null in the drawer.
                Debug.LogError(www.error);
            }
            www.Dispose();

          

        }

        
        /// <summary>
        /// Same flow as downloadBanner, but reads interstitialUrls and fills the interstitial
        /// drawer's table.
        /// </summary>
        private IEnumerator downloadIterstitial(string url)
        {


                string imageUrl = (string)CustomAdsHandlar.interstitialUrls[url];
            print(imageUrl);
                WWW www = new WWW(imageUrl);

                yield return www;



                if (www.error == null)
                {
                        Texture2D img = new Texture2D(1, 1, TextureFormat.ARGB32, false);
                        www.LoadImageIntoTexture(img);

                       
                              
                       
                       
                        AnimatedGifDrawerInterstitial.imgsAndUrls[url] = img;


                }
                else
                {

                        Debug.LogError(www.error);
                }
                www.Dispose();

          

        }
        
        
}
