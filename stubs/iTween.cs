// Stand-in for the iTween tweening library, not its own code: MoveTo, RotateTo and ColorTo as the scripts call
// them. A tween is a component of the object that it moves, and advances with the engine's frames.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
    string kind;
    string request;
    Vector3 from;
    Vector3 to;
    float time;
    float elapsed;
    bool easeInOut;
    bool pingPong;
    Action<Vector3> apply;

    /// <summary>
    /// A table from key, value pairs.
    /// </summary>
    public static Hashtable Hash(params object[] args) {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            h[args[i]] = args[i + 1];
        return h;
    }
    /// <summary>
    /// Moves to the world position of "x", "y" and "z", whichever are given.
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args) {
        Launch(target, "move", args, target.transform.position, new[] { "x", "y", "z" }, v => target.transform.position = v);
    }
    /// <summary>
    /// Turns to the Euler angles of "x", "y" and "z", whichever are given.
    /// </summary>
    public static void RotateTo(GameObject target, Hashtable args) {
        Launch(target, "rotate", args, target.transform.eulerAngles, new[] { "x", "y", "z" }, v => target.transform.eulerAngles = v);
    }
    /// <summary>
    /// Fades the renderer's material to the colour.
    /// </summary>
    public static void ColorTo(GameObject target, Color color, float time) {
        Color c = target.renderer.material.color;
        Launch(target, "color", Hash("r", color.r, "g", color.g, "b", color.b, "time", time), new Vector3(c.r, c.g, c.b),
            new[] { "r", "g", "b" }, v => target.renderer.material.color = new Color(v.x, v.y, v.z));
    }
    /// <summary>
    /// Starts a tween of this kind on the object, in place of a running one, unless that one was asked for with the
    /// same values: then it goes on. "time" is in seconds; "easeType" "easeInOutQuad" eases, any other is linear;
    /// "loopType" "pingPong" goes to the target and back for ever.
    /// </summary>
    static void Launch(GameObject target, string kind, Hashtable args, Vector3 from, string[] axes, Action<Vector3> apply) {
        string request = string.Join(";", args.Keys.Cast<string>().OrderBy(k => k).Select(k => k + "=" + Convert.ToString(args[k], CultureInfo.InvariantCulture)));
        iTween tween = target.components.OfType<iTween>().FirstOrDefault(t => t.kind == kind);
        if (tween != null && tween.request == request && tween.apply != null)
            return;
        if (tween == null)
            tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.request = request;
        tween.from = from;
        tween.to = new Vector3(Value(args, axes[0], from.x), Value(args, axes[1], from.y), Value(args, axes[2], from.z));
        tween.time = Value(args, "time", 1);
        tween.elapsed = 0;
        tween.easeInOut = "easeInOutQuad".Equals(args["easeType"]);
        tween.pingPong = "pingPong".Equals(args["loopType"]);
        tween.apply = apply;
    }
    static float Value(Hashtable args, string key, float otherwise) {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key], CultureInfo.InvariantCulture) : otherwise;
    }

    void Update() {
        if (apply == null)
            return;
        elapsed += Time.deltaTime;
        float p = elapsed / time;
        if (pingPong)
            p = p % 2 > 1 ? 2 - p % 2 : p % 2;
        float e = !easeInOut ? Math.Min(p, 1) : p < 0.5f ? 2 * p * p : p < 1 ? 1 - 2 * (1 - p) * (1 - p) : 1;
        apply(from + (to - from) * e);
        // A finished tween rests; a new request takes it up again.
        if (!pingPong && p >= 1)
            apply = null;
    }
}
