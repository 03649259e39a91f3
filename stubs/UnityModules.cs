// Engine stand-in, not Unity: the engine's services that the game's scripts call. The keyboard, the browser, the
// device's network state, the renderer's Animation and the UI are plain stand-ins that the host drives or reads;
// PlayerPrefs keeps a file under the user's config folder; Physics casts rays at the BoxColliders the host places.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public static class Time
    {
        public static readonly float deltaTime = 0.02f;
        public static float time { get; internal set; }
    }

    public static class PlayerPrefs
    {
        // Where the preferences are kept between runs; the host may point it elsewhere.
        public static string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "unity-stand-in", "PlayerPrefs.txt");
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    foreach (var line in File.Exists(filePath) ? File.ReadAllLines(filePath) : new string[0])
                    {
                        int split = line.LastIndexOf('=');
                        values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void DeleteAll() => Values.Clear();

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            File.WriteAllLines(filePath, Values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public enum KeyCode
    {
        E,
        Q
    }

    // Keyboard stand-in: the keys that the host holds down.
    public static class Input
    {
        public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => heldKeys.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        static NetworkReachability? reachability;

        // Device stand-in: the machine's own network state, unless the host sets one.
        public static NetworkReachability internetReachability
        {
            get
            {
                return reachability ?? (NetworkInterface.GetIsNetworkAvailable()
                    ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable);
            }
            set { reachability = value; }
        }

        // Browser stand-in: prints the address it opens.
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public struct RaycastHit
    {
        public Transform transform;
        public float distance;
    }

    // An axis-aligned box at its object's position, its localScale the size.
    public class BoxCollider : Component
    {
    }

    public static class Physics
    {
        // The nearest box on a layer of layerMask within maxDistance; a box the ray starts inside is skipped.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit { distance = maxDistance };
            direction = direction.normalized;
            foreach (var box in Object.FindObjectsOfType<BoxCollider>().Where(b => (layerMask & (1 << b.gameObject.layer)) != 0))
            {
                float enter = 0f, exit = float.MaxValue;
                bool inside = true;
                for (int axis = 0; axis < 3; axis++)
                {
                    float offset = origin[axis] - box.transform.position[axis], half = MathF.Abs(box.transform.localScale[axis]) / 2f;
                    inside &= MathF.Abs(offset) < half;
                    if (direction[axis] == 0f)
                    {
                        exit = MathF.Abs(offset) > half ? -1f : exit;
                        continue;
                    }
                    float near = (-half - offset) / direction[axis], far = (half - offset) / direction[axis];
                    enter = MathF.Max(enter, MathF.Min(near, far));
                    exit = MathF.Min(exit, MathF.Max(near, far));
                }
                if (!inside && enter <= exit && enter <= hitInfo.distance)
                {
                    hitInfo = new RaycastHit { transform = box.transform, distance = enter };
                }
            }
            return hitInfo.transform != null;
        }
    }

    public class AudioSource : Behaviour
    {
    }

    // Renderer stand-in: samples no clip, and counts the plays so that the host can see them.
    public class Animation : Behaviour
    {
        public int timesPlayed;

        public void Play() => timesPlayed++;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(1f, 1f, 1f, 1f);
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction listeners;

        public void AddListener(UnityAction call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    // Imported, never called.
    public static class SceneManager
    {
    }
}
