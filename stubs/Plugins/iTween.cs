// Stand-in for the iTween animation plug-in: MoveBy/RotateBy with delay, ease type and ping-pong loop, as the samples call them.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 amount;
    bool rotate;
    /// <summary>
    /// Linear by default here; iTween's own default ease is easeOutExpo.
    /// </summary>
    string easeType = "linear";
    bool pingPong;
    float delay;
    float duration = 1f;
    float elapsed;
    Vector3 origin;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, false); }

    // RotateBy amounts are in full turns (0.25 = 90 degrees).
    public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, true); }

    static void Launch(GameObject target, Hashtable args, bool rotate)
    {
        iTween t = target.AddComponent<iTween>();
        t.rotate = rotate;
        t.amount = new Vector3(Number(args, "x"), Number(args, "y"), Number(args, "z")) * (rotate ? 360f : 1f);
        if (args.ContainsKey("easeType")) t.easeType = (string)args["easeType"];
        t.pingPong = "pingPong".Equals(args["loopType"]);
        t.delay = Number(args, "delay");
        if (args.ContainsKey("time")) t.duration = Number(args, "time");
        t.origin = rotate ? target.transform.localEulerAngles : target.transform.localPosition;
    }

    static float Number(Hashtable args, string key)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0f;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = (elapsed - delay) / duration;
        if (t < 0f) return;
        if (!pingPong && t >= 1f) {
            Apply(1f);
            Destroy(this);
            return;
        }
        float cycle = t % 2f;
        Apply(Ease(cycle <= 1f ? cycle : 2f - cycle));
    }

    void Apply(float k)
    {
        if (rotate) transform.localEulerAngles = origin + amount * k;
        else transform.localPosition = origin + amount * k;
    }

    float Ease(float t)
    {
        switch (easeType) {
        case "easeInOutExpo":
            if (t <= 0f || t >= 1f) return t;
            return t < 0.5f ? Mathf.Pow(2f, 20f * t - 10f) / 2f : (2f - Mathf.Pow(2f, -20f * t + 10f)) / 2f;
        case "easeInOutBack": {
            const float s = 1.70158f * 1.525f;
            return t < 0.5f
                ? (2f * t) * (2f * t) * ((s + 1f) * 2f * t - s) / 2f
                : ((2f * t - 2f) * (2f * t - 2f) * ((s + 1f) * (2f * t - 2f) + s) + 2f) / 2f;
        }
        // Any other ease name runs linear in this stub, while iTween implements its full set of
        // curves.
        default:
            return t;
        }
    }
}
