// Stand-ins for iTween, played by the stand-in engine's frames, and the GameAnalytics SDK, which prints events.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public static class iTween
{
    public static Hashtable Hash(params object[] args) => new(Enumerable.Range(0, args.Length / 2).ToDictionary(i => args[2 * i], i => args[2 * i + 1]));

    /// <summary>
    /// Moves linearly and reads only position or y, plus time; unlike iTween, keys for easing,
    /// delay or oncomplete have no effect here.
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args) => Engine.Step(Glide(target.transform, args, Time.time));

    static IEnumerator Glide(Transform t, Hashtable args, float start)
    {
        Vector3 from = t.position, to = args["position"] as Vector3? ?? new Vector3(from.x, (float)args["y"], from.z);
        for (float k = 0; k < 1;)
        {
            k = Math.Min(1, (Time.time - start) / (float)args["time"]);
            t.position = from + (to - from) * k;
            yield return null;
        }
    }
}

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Start }

    public static class GameAnalytics
    {
        public static void NewProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03, int score) =>
            Console.WriteLine($"GameAnalytics: {status} {progression01}:{progression02}:{progression03} {score}");
    }
}
