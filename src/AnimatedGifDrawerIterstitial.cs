/*
 * Two matching components show a downloaded ad image on an NGUI UITexture: one for the banner and
 * one for the interstitial. Each registers its GameObject with CustomAdsHandlar in Awake.
 * CustomAdDownloader fills the static url-to-texture table. A static OnLoad call picks a texture
 * and raises a static flag, and the next Update of the live instance consumes that flag by
 * swapping in a new material that carries the texture.
 */
using System.Collections;
using UnityEngine;

public class AnimatedGifDrawerBanner : MonoBehaviour  
{
        public static Texture2D gifFrame;
        public UITexture texture;


        /// <summary>
        /// A missing key gives null from the Hashtable indexer, so a url whose image has not
        /// finished downloading leaves the material with no texture.
        /// </summary>
        public static Hashtable imgsAndUrls = new Hashtable();

        private static bool needToLoad = false;

        void Awake()
        {
                CustomAdsHandlar.adBanner = gameObject;
        }

        public static void OnLoadBanner(string url)
        {

                needToLoad = true;
                gifFrame = (Texture2D)imgsAndUrls[url];



        }

        
        void Update()
        {
                if (needToLoad)
                {

                        Destroy(texture.material);
                        texture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
                        texture.material.mainTexture = gifFrame;

                        
                }

                // The flag is cleared every frame, so each load is applied once. Update only runs
                // while the object is active, and ShowBanner activates it before calling
                // OnLoadBanner.
                needToLoad = false;
        }


}
public class AnimatedGifDrawerInterstitial : MonoBehaviour
{
        public static Texture2D gifFrame;
        public UITexture texture;

        public static Hashtable imgsAndUrls = new Hashtable();

        private static bool needToLoad = false;

        void Awake()
        {
                CustomAdsHandlar.adInterstitial = gameObject;
        }

        public static void OnLoadInterstitial(string url)
        {
                needToLoad = true;
                gifFrame = (Texture2D)imgsAndUrls[url];
        }

        public void on_button_close()
        {
                CustomAdsHandlar.HideInterstitial();
        }

        void Update()
        {
                if (needToLoad)
                {

                        Destroy(texture.material);
                        texture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
                        texture.material.mainTexture = gifFrame;
                       

                }
                needToLoad = false;
        }


}
