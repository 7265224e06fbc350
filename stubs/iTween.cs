// Stand-in for iTween: MoveTo and Hash only. A move waits its delay, eases the target to the given
// x, y or z over its time, then sends oncomplete to the target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Hashtable args;
    float begin;
    bool moving, done;
    Vector3 from, to;

    public static Hashtable Hash(params object[] pairs)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < pairs.Length; i += 2) hash[pairs[i]] = pairs[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.begin = Time.time + Get(args, "delay", 0);
    }

    static float Get(Hashtable args, string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

    void Update()
    {
        float t = (Time.time - begin) / Get(args, "time", 1);
        if (done || t < 0) return;
        if (!moving)
        {
            moving = true;
            from = transform.position;
            to = new Vector3(Get(args, "x", from.x), Get(args, "y", from.y), Get(args, "z", from.z));
        }
        t = Math.Min(t, 1);
        transform.position = from + (to - from) * (args["easeType"] as string == "easeInOutExpo" ? InOutExpo(t) : t);
        if (t < 1) return;
        done = true;
        if (args["oncomplete"] is string method) gameObject.SendMessage(method);
    }

    static float InOutExpo(float t) =>
        t <= 0 ? 0 : t >= 1 ? 1 : t < 0.5f ? 0.5f * MathF.Pow(2, 20 * t - 10) : 1 - 0.5f * MathF.Pow(2, 10 - 20 * t);
}
