// Stand-in for the MovementEffects coroutine plug-in, not the plug-in itself: coroutines of IEnumerator<float> that
// yield the time to resume at, run off the engine stand-in's frame loop by a Timing behaviour made on first use.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MovementEffects
{
    public enum Segment
    {
        Update,
        LateUpdate
    }

    public class Timing : MonoBehaviour
    {
        static Timing instance;
        readonly List<(IEnumerator<float> coroutine, Segment segment)> running = new List<(IEnumerator<float>, Segment)>();

        // Runs the first step at once, each later one in the segment of the first frame at the time it yielded.
        public static void RunCoroutine(IEnumerator<float> coroutine, Segment segment = Segment.Update)
        {
            if (!instance)
            {
                instance = new GameObject("Movement Effects").AddComponent<Timing>();
            }
            instance.Step(coroutine, segment);
        }

        public static float WaitForSeconds(float waitTime) => Time.time + waitTime;

        void Step(IEnumerator<float> coroutine, Segment segment)
        {
            if (coroutine.MoveNext())
            {
                running.Add((coroutine, segment));
            }
        }

        void Update() => Process(Segment.Update);
        void LateUpdate() => Process(Segment.LateUpdate);

        void Process(Segment segment)
        {
            foreach (var due in running.Where(r => r.segment == segment && r.coroutine.Current <= Time.time + 0.0001f).ToList())
            {
                running.Remove(due);
                Step(due.coroutine, segment);
            }
        }
    }

    public static class TimingExtensions
    {
        // Ends the coroutine once gameObject is destroyed.
        public static IEnumerator<float> CancelWith(this IEnumerator<float> coroutine, GameObject gameObject)
        {
            while (gameObject && coroutine.MoveNext())
            {
                yield return coroutine.Current;
            }
        }
    }
}
