// Stand-in for the iTween asset (not its code): each tween is a component on the tweened object that
// eases the given axes (x, y, z; islocal) over "time" seconds of game time, loops as asked and at its
// end sends "oncomplete" to "oncompletetarget" (the tweened object when not given). A new tween of
// the same kind replaces the one running on that object.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBack, easeOutSine }

    public enum LoopType { loop, pingPong }

    string kind;
    Hashtable args;
    Vector3 from, to;
    float elapsed;
    bool begun, backward;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);

    public static void MoveTo(GameObject target, Vector3 position, float time) =>
        Launch(target, "move", Hash("x", position.x, "y", position.y, "z", position.z, "time", time));

    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args);

    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (var running in target.components.OfType<iTween>().Where(t => t.kind == kind).ToArray())
            Destroy(running);
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
    }

    bool Local => args["islocal"] is true;

    Vector3 Value
    {
        get => kind == "scale" ? transform.localScale
            : kind == "rotate" ? (Local ? transform.localEulerAngles : transform.eulerAngles)
            : Local ? transform.localPosition : transform.position;
        set
        {
            if (kind == "scale") transform.localScale = value;
            else if (kind == "rotate" && Local) transform.localEulerAngles = value;
            else if (kind == "rotate") transform.eulerAngles = value;
            else if (Local) transform.localPosition = value;
            else transform.position = value;
        }
    }

    float Ease(float t)
    {
        // A missing easetype gives linear here, while iTween defaults to easeOutExpo; ease names
        // given as strings also fall to linear.
        switch (args["easetype"])
        {
            case EaseType.easeOutSine:
                return Mathf.Sin(t * Mathf.PI / 2);
            case EaseType.easeOutBack:
                const float s = 1.70158f;
                t -= 1;
                return t * t * ((s + 1) * t + s) + 1;
            default:
                return t;
        }
    }

    void Update()
    {
        if (!begun)
        {
            begun = true;
            from = to = Value;
            if (args.ContainsKey("x")) to.x = Convert.ToSingle(args["x"]);
            if (args.ContainsKey("y")) to.y = Convert.ToSingle(args["y"]);
            if (args.ContainsKey("z")) to.z = Convert.ToSingle(args["z"]);
        }
        // Only time is read; iTween's delay and speed are ignored here, so a tween starts moving
        // on its first Update.
        float time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        elapsed += Time.deltaTime;
        float t = time > 0 ? Mathf.Clamp01(elapsed / time) : 1;
        Value = Vector3.Lerp(from, to, Ease(backward ? 1 - t : t));
        if (t < 1) return;
        // Any looptype, "none" included, keeps the tween looping here, where iTween's none ends
        // it.
        string loop = args["looptype"]?.ToString().ToLowerInvariant();
        elapsed = Math.Max(0, elapsed - time);
        if (loop == "pingpong") backward = !backward;
        if (loop != null) return;
        Destroy(this);
        if (args["oncomplete"] is string message)
            ((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(message);
    }
}
