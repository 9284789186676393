// Replacement for the iTween tweening library: MoveTo and ScaleTo with the keys the scripts pass
// (x, y, islocal, time, easetype linear). The tween moves the local position or scale linearly
// over the engine's frames, ends exactly on the target, and replaces a running tween of its kind.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    bool scale;
    Vector3 from, to;
    float duration, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, false);

    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, true);

    static void Launch(GameObject target, Hashtable args, bool scale)
    {
        foreach (iTween running in target.components.OfType<iTween>().Where(t => t.scale == scale).ToList())
            Destroy(running);
        iTween tween = target.AddComponent<iTween>();
        tween.scale = scale;
        tween.from = tween.to = scale ? target.transform.localScale : target.transform.localPosition;
        if (args.ContainsKey("x")) tween.to.x = Convert.ToSingle(args["x"]);
        if (args.ContainsKey("y")) tween.to.y = Convert.ToSingle(args["y"]);
        tween.duration = Convert.ToSingle(args["time"]);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        bool done = elapsed >= duration;
        Vector3 value = done ? to : from + (to - from) * (elapsed / duration);
        if (scale) transform.localScale = value;
        else transform.localPosition = value;
        if (done) Destroy(this);
    }
}
