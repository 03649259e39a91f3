using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void AddCurrency_adds_saves_and_shows_the_award_which_fades_and_a_loss_with_its_minus()
    {
        var text = Make<Text>("Award");
        text.gameObject.AddComponent<AddGameCurrency>();
        CurrencyManager.gameCurrency = 100;
        Engine.Run(0.02f);
        // 100 + 25 = 125 must be saved under TotalCurrency, not only held in memory.
        MineGameDataManager.AddCurrency(25);
        Assert.Equal(125, PlayerPrefs.GetInt("TotalCurrency", 0));
        Assert.Equal("+25", text.text);
        Assert.Equal(1f, text.color.a);
        Engine.Run(0.6f);
        // After 0.6 s the award text has faded out fully.
        Assert.Equal(0f, text.color.a);
        MineGameDataManager.AddCurrency(-10);
        Assert.Equal("-10", text.text);
        // 125 - 10 = 115, shown with its minus sign.
        Assert.Equal(115, CurrencyManager.gameCurrency);
    }

    [Fact]
    public void CurrencyManager_loads_the_balance_or_1000_and_again_when_enabled()
    {
        var manager = Make<CurrencyManager>();
        Engine.Run(0.02f);
        // With nothing saved yet, the balance starts at 1000.
        Assert.Equal(1000, CurrencyManager.gameCurrency);
        PlayerPrefs.SetInt("TotalCurrency", 300);
        manager.gameObject.SetActive(false);
        Engine.Run(0.02f);
        // Turning the object off and on again makes it reload the saved 300.
        manager.gameObject.SetActive(true);
        Engine.Run(0.02f);
        Assert.Equal(300, CurrencyManager.gameCurrency);
    }

    [Fact]
    public void CoinsCheat_adds_its_coins_and_saves_them()
    {
        PlayerPrefs.SetInt("TotalCurrency", 300);
        Make<CurrencyManager>();
        Make<CoinsCheat>().coinsToAdd = 50;
        Engine.Run(0.02f);
        // 300 + 50 = 350, both held and saved.
        Assert.Equal(350, CurrencyManager.gameCurrency);
        Assert.Equal(350, PlayerPrefs.GetInt("TotalCurrency", 0));
    }

    [Fact]
    public void CurrencyText_shows_the_balance_every_two_seconds()
    {
        CurrencyManager.gameCurrency = 1000;
        var text = Make<Text>();
        text.gameObject.AddComponent<CurrencyText>();
        Engine.Run(0.02f);
        Assert.Equal("$1000", text.text);
        CurrencyManager.gameCurrency = 5;
        Engine.Run(1.9f);
        // By about 1.92 s the text still shows the old balance; by about 2.12 s it has refreshed.
        Assert.Equal("$1000", text.text);
        Engine.Run(0.2f);
        Assert.Equal("$5", text.text);
    }

    [Fact]
    public void CheckOption3D_shows_the_saved_option_again_when_posted_and_none_outside_the_array()
    {
        PlayerPrefs.SetInt("Car", 1);
        var check = Make<CheckOption3D>();
        check.optionsOBJ = new[] { Inactive("Car0"), Inactive("Car1") };
        check.preferenceID = "Car";
        Engine.Run(0.02f);
        // Saved option 1 shows Car1 and only Car1.
        Assert.Equal(new[] { false, true }, check.optionsOBJ.Select(o => o.activeSelf));
        PlayerPrefs.SetInt("Car", 2);
        NotificationCenter.DefaultCenter.PostNotification(check, "CheckPlayerOptions");
        // Option 2 lies past the last index, 1, so posting the notification hides both, at once,
        // before any frame runs.
        Assert.Equal(new[] { false, false }, check.optionsOBJ.Select(o => o.activeSelf));
    }

    [Fact]
    public void StartCheckingPurchased_tells_the_observers_of_CheckButtonPurchased()
    {
        var button = Make<PurchaseButton>();
        NotificationCenter.DefaultCenter.AddObserver(button, "CheckButtonPurchased");
        Make<CheckPurchasedManager>().StartCheckingPurchased();
        Assert.Equal(1, button.checks);
    }

    DynamicWarning UpdateNotice()
    {
        var warning = Make<DynamicWarning>("UpdateWarning");
        // Starts at the hidden size of a thousandth that DynamicWarning shrinks to.
        warning.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
        var manager = Make<WarningManager>();
        manager.warnings = new[] { Make<DynamicWarning>("OtherWarning"), warning };
        var update = Make<DynamicUpdate>();
        update.warningManager = manager.gameObject;
        update.warningType = "UpdateWarning";
        update.versionCode = 2;
        return warning;
    }

    [Fact]
    public void A_new_version_shows_its_notice_a_second_later_and_only_once()
    {
        var warning = UpdateNotice();
        Engine.Run(0.9f);
        // At 0.9 s the notice is not yet shown; by 1.4 s it has grown to full size and version 2
        // is saved.
        Assert.False(warning.active);
        Engine.Run(0.5f);
        Assert.True(warning.transform.localScale.x >= 0.99f);
        Assert.Equal(2, PlayerPrefs.GetInt("VersionCode", 0));
        Engine.Reset();
        warning = UpdateNotice();
        Engine.Run(1.5f);
        // The second scene has the same version code 2 as the one saved, and its notice stays
        // hidden.
        Assert.False(warning.active);
    }

    [Fact]
    public void DynamicWarning_shrinks_to_a_thousandth_when_hidden()
    {
        var warning = Make<DynamicWarning>();
        warning.ShowHide(true);
        Engine.Run(0.1f);
        warning.ShowHide(false);
        Engine.Run(0.5f);
        Assert.Equal(0.001f, warning.transform.localScale.x);
    }

    (GameOfflineWarning, GameObject, MenuCameraInput) OfflineWarning()
    {
        Make<InternetManager>();
        var input = Make<MenuCameraInput>("MenuCamera");
        var ui = Make<UIManager>();
        ui.cameraInputs = input.gameObject;
        var warning = Make<DelayedDisable>("OfflineWarning");
        warning.cameraInputs = input.gameObject;
        // The warning starts hidden and is linked to the same camera input that the UI manager
        // holds.
        warning.gameObject.SetActive(false);
        var offline = Make<GameOfflineWarning>();
        offline.warningObj = warning.gameObject;
        offline.uIManagerObj = ui.gameObject;
        Application.internetReachability = NetworkReachability.NotReachable;
        return (offline, warning.gameObject, input);
    }

    [Fact]
    public void Offline_the_warning_shows_and_the_menu_camera_stops_until_back_online()
    {
        var (_, warning, input) = OfflineWarning();
        Engine.Run(1.1f);
        Assert.True(warning.activeSelf);
        Assert.False(input.enabled);
        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        // Carrier data counts as online; 1.6 s covers the check and DelayedDisable's half second
        // before the camera input is on again.
        Engine.Run(1.6f);
        Assert.False(warning.activeSelf);
        Assert.True(input.enabled);
    }

    [Fact]
    public void The_offline_warning_removes_itself_once_play_offline_is_bought()
    {
        var (offline, warning, _) = OfflineWarning();
        GameData.playOffline = 1;
        Engine.Run(1.1f);
        // The offline warning object reads false once destroyed, and the warning never showed.
        Assert.False(offline);
        Assert.False(warning.activeSelf);
    }

    [Fact]
    public void PreferencesDevelopment_wipes_the_preferences_when_asked()
    {
        PlayerPrefs.SetInt("TotalCurrency", 5);
        Make<PreferencesDevelopment>().deleteAllPreferences = true;
        Engine.Run(0.02f);
        // A default of -1 coming back shows the key is gone.
        Assert.Equal(-1, PlayerPrefs.GetInt("TotalCurrency", -1));
    }

    [Fact]
    public void VisitSite_opens_the_page_only_when_online()
    {
        Make<InternetManager>();
        var site = Make<VisitSite>();
        site.socialURL = "https://example.com/";
        Application.internetReachability = NetworkReachability.NotReachable;
        Engine.Run(0.02f);
        site.OpenURL();
        Assert.DoesNotContain("OpenURL", output.ToString());
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Engine.Run(0.02f);
        site.OpenURL();
        Assert.Contains("OpenURL https://example.com/", output.ToString());
    }

    void Ads()
    {
        var ads = Make<CheckRemoveAds>();
        ads.adsObjWithUnityAds = new[] { Inactive("Video") };
        ads.adsObjWithUnityAds[0].tag = "UnityAd";
        ads.adsObj = new[] { Inactive("Banner") };
        ads.adsObj[0].tag = "Ad";
    }

    [Fact]
    public void CheckRemoveAds_puts_a_copy_of_an_ad_in_the_scene_a_second_after_start_unless_bought()
    {
        Ads();
        Engine.Run(0.98f);
        Assert.Null(GameObject.FindWithTag("UnityAd"));
        Engine.Run(0.04f);
        // Only after the 1 s mark is a copy of the video ad, named Video(Clone), found by its tag.
        Assert.Equal("Video(Clone)", GameObject.FindWithTag("UnityAd").name);
        Engine.Reset();
        Advertisement.isSupported = false;
        Ads();
        Engine.Run(1.1f);
        Assert.Null(GameObject.FindWithTag("UnityAd"));
        // Without ad support, the banner is copied in place of the video.
        Assert.Equal("Banner(Clone)", GameObject.FindWithTag("Ad").name);
        Engine.Reset();
        PlayerPrefs.SetInt("RemoveAds", 1);
        Ads();
        Engine.Run(1.1f);
        // With RemoveAds saved as 1, no ad is copied at all.
        Assert.Null(GameObject.FindWithTag("Ad"));
    }

    [Fact]
    public void PlayUnityAdsVideo_waits_until_an_ad_is_ready_then_shows_one()
    {
        Make<PlayUnityAdsVideo>();
        Engine.Run(1f);
        Make<UnityAdsCustomInit>();
        // One second runs before the ads are set up, and exactly one video or rewarded video is
        // shown in the end.
        Engine.Run(4f);
        Assert.Single(Regex.Matches(output.ToString(), "Advertisement.Show (video|rewardedVideo)\n"));
    }

    [Fact]
    public void UnityAdsCustomInit_initializes_only_where_ads_are_supported()
    {
        Advertisement.isSupported = false;
        Make<UnityAdsCustomInit>();
        Engine.Run(0.02f);
        // Where ads are unsupported, no ad becomes ready.
        Assert.False(Advertisement.IsReady());
        Advertisement.isSupported = true;
        Make<UnityAdsCustomInit>();
        Engine.Run(0.02f);
        Assert.True(Advertisement.IsReady());
    }
}
