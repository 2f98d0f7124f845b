// Stand-in for the iTween library: MoveTo only, along a straight line at even speed (every
// EaseType moves the same way), as a script on the moved object that runs with the frames.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
    public enum EaseType { easeOutBounce }

    Vector3 from, to;
    float begin, time;

    public static Hashtable Hash(params object[] args) {
        var hash = new Hashtable();
        for (var i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) {
        var tween = target.AddComponent<iTween>();
        tween.from = target.transform.position;
        tween.to = (Vector3) args["position"];
        tween.time = (float) args["time"];
        tween.begin = Time.time;
    }

    public virtual void Update() {
        var done = System.Math.Min(1, (Time.time - begin) / time);
        transform.position = from + (to - from) * done;
        if (done == 1) Destroy(this);
    }
}
