/*
 * Checks the custom ads against a live local AdServer. Each test starts a game, runs frames so the
 * promo list and its images download, then inspects the static ad state and what the scene shows.
 * One test follows the working path down to the served image bytes. A theory covers an inactive
 * list, a list with no links and an unreachable server. Two tests show and close the banner and
 * the interstitial. Much of what is checked sits in statics such as imgsAndUrls and
 * CustomAdsHandlar fields, and the assembly attribute in Game.cs keeps tests from running in
 * parallel.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

public class AdsTests
{
    /// <summary>
    /// Finds the active object named ad with a child named texture. If the ad is not shown, Find
    /// gives null and the GetComponent call throws, so the test fails there.
    /// </summary>
    private static Texture Shown(string ad) => GameObject.Find(ad + "/texture").GetComponent<UITexture>().material.mainTexture;

    [Fact]
    public void AdsAreDownloadedFromThePromoList()
    {
        Scene scene = Game.Start();
        Game.Frames();
        // Exactly one promo request must arrive, carrying this query string.
        Assert.Equal(new[] { "?platform=Android&package=com.slots.game" }, Game.server.queries);
        Assert.NotNull(GameObject.Find("lobby/buttonPlayReal"));
        Assert.True(CustomAdDownloader.realButtonIsActive);
        // The keys are the banners' click URLs. They are sorted so the order in which downloads
        // finished does not matter.
        Assert.Equal(new[] { "banner1", "banner2" }.Select(b => Game.server.url + "click/" + b),
            AnimatedGifDrawerBanner.imgsAndUrls.Keys.Cast<string>().OrderBy(k => k));
        Assert.Equal(Game.server.url + "click/interstitial1", AnimatedGifDrawerInterstitial.imgsAndUrls.Keys.Cast<string>().Single());
        // Every downloaded banner and interstitial texture must hold the very bytes the server
        // sent for a .png path.
        foreach (Texture2D image in AnimatedGifDrawerBanner.imgsAndUrls.Values.Cast<Texture2D>().Concat(AnimatedGifDrawerInterstitial.imgsAndUrls.Values.Cast<Texture2D>()))
            Assert.Equal(AdServer.image, image.data);
    }

    /// <summary>
    /// Cases, in order: an inactive list that still names a banner, an active list with an empty
    /// links array, and no server at all. In the first case the expected text is empty, which any
    /// log contains, so no message is checked there.
    /// </summary>
    [Theory]
    [InlineData("{\"active\": false, \"banners\": [{\"banner\": {\"url\": \"u\", \"image\": \"i\"}}]}", "")]
    [InlineData("{\"active\": true, \"links\": []}", "Warning: no play for real button")]
    [InlineData(null, "Error: ")]
    public void NoActiveListNoLinkOrNoServerShowsNothing(string promo, string logged)
    {
        Game.Start();
        // The server reads promo on each request, so setting it after Start and before any frame
        // still takes effect.
        Game.server.promo = promo;
        // Loopback port 1 is used so that the promo request fails. The Debug stub then prints the
        // error with the "Error: " prefix.
        if (promo == null) CustomAdsHandlar.jsonUrl = "http://127.0.0.1:1/promo.json";
        string log = Game.Log(() => Game.Frames());
        Assert.Contains(logged, log);
        Assert.Null(GameObject.Find("lobby/buttonPlayReal"));
        Assert.False(CustomAdDownloader.realButtonIsActive);
        Assert.Empty(CustomAdsHandlar.bannerUrls);
        Assert.Empty(AnimatedGifDrawerBanner.imgsAndUrls);
        // Only the case whose list has a links key must leave the play-for-real URL empty.
        if (promo != null && promo.Contains("links")) Assert.Equal("", CustomAdsHandlar.playForRealUrl);
    }

    [Fact]
    public void BannerShowsADownloadedImageUntilHidden()
    {
        Game.Start();
        Game.Frames();
        CustomAdsHandlar.ShowBanner();
        // One frame after ShowBanner is enough for the banner to appear. Its texture must be the
        // same object as the downloaded image for the current bannerUrl, not a copy.
        Game.Frames(1);
        Assert.Same(AnimatedGifDrawerBanner.imgsAndUrls[CustomAdsHandlar.bannerUrl], Shown("banner"));
        CustomAdsHandlar.HideBanner();
        // HideBanner takes the banner out of the scene at once, without waiting for a frame.
        Assert.Null(GameObject.Find("banner"));
    }

    [Fact]
    public void ClosingTheInterstitialHidesItAndSpinsOnInAutoMode()
    {
        Game.Start();
        Game.Frames();
        World.player.set_coins(100);
        // The manual pass runs first and leaves the coins at 100. The auto pass then expects one
        // stake of 0.25 * 9 = 2.25, giving 97.75. That amount has the shape of
        // UISlotController.Spin's stake: min bet times max lines.
        foreach (bool auto in new[] { false, true })
        {
            SpinCounter.saveAutoMode = auto;
            CustomAdsHandlar.ShowInterstitial();
            Game.Frames(1);
            Assert.Same(AnimatedGifDrawerInterstitial.imgsAndUrls[CustomAdsHandlar.interstitialUrl], Shown("interstitial"));
            // SendMessage calls on_button_close on every script of the interstitial object. If
            // none has it, an error is logged.
            GameObject.Find("interstitial").SendMessage("on_button_close");
            Assert.Null(GameObject.Find("interstitial"));
            Assert.Equal(auto, UIAutoSpinButton.AutoMode);
            Assert.Equal(auto ? 100 - 0.25f * 9 : 100, World.player.get_coins());
        }
    }
}
