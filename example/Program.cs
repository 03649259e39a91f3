// The host's part: builds in code the scene that a Unity scene would hold, runs its frames and prints what came of it.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

static class Program
{
    static T Add<T>(string name, float x = 0f, float z = 0f, string tag = "Untagged") where T : Component, new()
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = new Vector3(x, 0f, z);
        return gameObject.AddComponent<T>();
    }

    // A prefab or an object that the scene holds hidden.
    static GameObject Hidden(string name)
    {
        var gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }

    static CallEvent Button(string name, UnityAction onClick)
    {
        var button = Add<CallEvent>(name);
        button.myEvent = new UnityEvent();
        button.myEvent.AddListener(onClick);
        return button;
    }

    static void Main()
    {
        // The menu.
        Add<PreferencesDevelopment>("Preferences");
        Add<CurrencyManager>("CurrencyManager");
        Add<CoinsCheat>("CoinsCheat").coinsToAdd = 100;
        var balance = Add<Text>("Balance");
        balance.gameObject.AddComponent<CurrencyText>();
        var award = Add<Text>("CoinsAward");
        award.gameObject.AddComponent<AddGameCurrency>();
        Add<InternetManager>("InternetManager");
        Add<CheckPurchasedManager>("CheckPurchasedManager", tag: "CheckPurchasedManager");
        var removeAdsButton = Button("RemoveAdsButton", Add<MineGamePlayManager>("GamePlayManager").RemoveAds);
        var visitSite = Add<VisitSite>("VisitSite");
        visitSite.socialURL = "https://example.com/";
        var siteButton = Button("SiteButton", visitSite.OpenURL);
        var menuCamera = Add<MenuCameraInput>("MenuCamera", 0f, -10f);
        menuCamera.gameObject.AddComponent<CameraRotation>();
        var rotateButton = Add<ButtonRotateObject>("RotateButton");
        rotateButton.objToRotate = menuCamera.gameObject;
        var carOption = Add<CheckOption3D>("CarOption");
        carOption.optionsOBJ = new[] { Hidden("Car0"), Hidden("Car1") };
        carOption.preferenceID = "Car";
        Add<ActivateRandomObject>("Background").objsToActivate = new[] { Hidden("Day"), Hidden("Night") };
        var playButton = Add<DelayedEnable>("PlayButtonEnable");
        playButton.activateObjs = Hidden("PlayButton");
        playButton.delayedTime = 1f;
        var heart = Add<Animation>("Heart");
        heart.gameObject.AddComponent<GameBeatScript>().beatAnim = heart;

        var updateWarning = Add<DynamicWarning>("UpdateWarning");
        updateWarning.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
        var dynamicUpdate = Add<DynamicUpdate>("DynamicUpdate");
        dynamicUpdate.warningManager = Add<WarningManager>("WarningManager").gameObject;
        dynamicUpdate.warningManager.GetComponent<WarningManager>().warnings = new[] { updateWarning };
        dynamicUpdate.warningType = "UpdateWarning";
        dynamicUpdate.versionCode = 2;

        var offline = Add<GameOfflineWarning>("GameOfflineWarning");
        offline.uIManagerObj = Add<UIManager>("UIManager").gameObject;
        offline.uIManagerObj.GetComponent<UIManager>().cameraInputs = menuCamera.gameObject;
        offline.warningObj = Hidden("OfflineWarning");
        offline.warningObj.AddComponent<DelayedDisable>().cameraInputs = menuCamera.gameObject;

        // The ads: a video where Unity Ads is supported, else a banner that goes away by itself.
        Add<UnityAdsCustomInit>("UnityAds");
        var ads = Add<CheckRemoveAds>("Ads");
        ads.adsObjWithUnityAds = new[] { Hidden("VideoAd") };
        ads.adsObjWithUnityAds[0].AddComponent<PlayUnityAdsVideo>();
        ads.adsObj = new[] { Hidden("BannerAd") };
        ads.adsObj[0].AddComponent<AutodestructDelay>().delayTime = 3f;

        // The chase: the enemy must go round a wall to reach the player; its eyes go with it.
        Add<BoxCollider>("Wall").transform.localScale = new Vector3(1f, 2f, 7f);
        var player = Add<PlayerHealth>("Player", 6f, 0f, "Player");
        player.gameObject.AddComponent<BoxCollider>();
        new GameObject("PlayerHead") { tag = "LookAtPlayer" }.transform.position = player.transform.position;
        var enemy = Add<EnemyHealth>("Enemy", -6f, 0f, "Enemy");
        var eyes = Add<FollowTransformRotation>("EnemyEyes");
        eyes.targetTransform = enemy.transform;
        var movement = enemy.gameObject.AddComponent<MineEnemyMovement>();
        movement.seePlayerscript = eyes.gameObject.AddComponent<CheckPlayerVisibility>();
        movement.seePlayerscript.playerTag = "Player";
        var chaseCamera = Add<CameraFollow>("ChaseCamera", -6f, -8f);
        chaseCamera.target = enemy.transform;
        chaseCamera.followRotation = true;
        Add<CameraFollowCarScript>("CarCamera").target = enemy.transform;
        Add<CameraSmoothLookAt>("LookCamera", 0f, -12f).target = enemy.transform;
        var shadow = Add<FollowTransformSelectAxis>("EnemyShadow");
        shadow.targetTag = "Enemy";
        shadow.myAxis = FollowTransformSelectAxis.FollowAxis.axisXZ;
        Add<FollowTransformZOffsetMine>("Marker", 3f, 1f).targetTransform = enemy.transform;

        Engine.Run(2f);
        MineGameDataManager.AddCurrency(25);
        rotateButton.OnPointerDown(null);
        Engine.Run(0.5f);
        rotateButton.OnPointerUp(null);
        removeAdsButton.Clicked();
        siteButton.Clicked();
        Console.WriteLine("Balance " + CurrencyManager.gameCurrency + ", shown " + balance.text + ", award " + award.text
            + "; update notice scale " + updateWarning.transform.localScale.x.ToString("F2") + "; menu camera yaw "
            + menuCamera.transform.eulerAngles.y.ToString("F0") + "; heart beats " + heart.timesPlayed);
        Console.WriteLine("Enemy " + enemy.transform.position + " going round the wall, sees player " + movement.seePlayerscript.seePlayer);

        Application.internetReachability = NetworkReachability.NotReachable;
        Engine.Run(1.5f);
        Console.WriteLine("Offline: warning shown " + offline.warningObj.activeSelf + ", camera input " + menuCamera.enabled);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Engine.Run(3f);
        Console.WriteLine("Online: warning shown " + offline.warningObj.activeSelf + ", camera input " + menuCamera.enabled);
        Console.WriteLine("Enemy " + enemy.transform.position + ", player " + player.transform.position + "; chase camera "
            + chaseCamera.transform.position + ", shadow " + shadow.transform.position);
        // The player saves the preferences when it quits.
        PlayerPrefs.Save();
    }
}
