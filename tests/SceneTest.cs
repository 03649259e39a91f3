using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The tests share the scene, PlayerPrefs and the statics of src/, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a reset scene, wiped preferences and a store that knows of no purchase.
public abstract class SceneTest
{
    protected readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        PlayerPrefs.filePath = Path.Combine(Path.GetTempPath(), "game-tests", "PlayerPrefs.txt");
        PlayerPrefs.DeleteAll();
        Engine.Reset();
        CurrencyManager.gameCurrency = 0;
        GameData.playOffline = 0;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Advertisement.isSupported = true;
        Advertisement.isInitialized = false;
        Input.heldKeys.Clear();
        AndroidInAppPurchaseManager.Reset();
        foreach (var field in new[] { "ListnersAdded", "_isInited" })
        {
            typeof(MineBillingManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        }
        Console.SetOut(output);
    }

    protected static T Make<T>(string name = "Object", string tag = "Untagged") where T : Component, new()
    {
        return new GameObject(name) { tag = tag }.AddComponent<T>();
    }

    protected static GameObject Inactive(string name)
    {
        var gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }

    protected static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", got " + actual);
    }
}

// A purchase button of the menu, which rechecks what is bought when told.
public class PurchaseButton : MonoBehaviour
{
    public int checks;

    void CheckButtonPurchased()
    {
        checks++;
    }
}
