// Stand-in for the iTween plug-in, which no registry serves: each call adds to the object a tween
// that the frame loop updates. After its delay it goes in a straight line from its start to its end
// in its time (ease types are taken, not drawn), and back and forth without end for pingPong.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Each From call first moves or scales the object to the given x and y, then tweens it back to
/// where it was; Stop reaches every tween on the object, since SendMessage calls StopTween on each
/// component.
/// </summary>
public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBounce, easeInOutElastic }
    public enum LoopType { pingPong }

    Vector3 from, to;
    float began, delay, time;
    bool pingPong, scale, done;
    string onupdate;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new();
        for (int i = 0; i < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        Add(target, args, new Vector3(Get(args, "from", 0), 0, 0), new Vector3(Get(args, "to", 0), 0, 0)).onupdate = (string)args["onupdate"];
    }

    public static void MoveFrom(GameObject target, Hashtable args)
    {
        Vector3 placed = target.transform.position;
        target.transform.position = new Vector3(Get(args, "x", placed.x), Get(args, "y", placed.y), placed.z);
        Add(target, args, target.transform.position, placed);
    }

    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        Vector3 placed = target.transform.localScale;
        target.transform.localScale = new Vector3(Get(args, "x", placed.x), Get(args, "y", placed.y), placed.z);
        Add(target, args, target.transform.localScale, placed).scale = true;
    }

    public static void Stop(GameObject target) => target.SendMessage("StopTween");

    void StopTween() => done = true;

    static float Get(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    static iTween Add(GameObject target, Hashtable args, Vector3 from, Vector3 to)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.from = from;
        tween.to = to;
        tween.began = Time.time;
        tween.delay = Get(args, "delay", 0);
        tween.time = Get(args, "time", 1);
        tween.pingPong = args["looptype"] is LoopType.pingPong;
        return tween;
    }

    void Update()
    {
        if (done)
        {
            return;
        }
        float part = Math.Max(0, Time.time - began - delay) / time;
        if (pingPong)
        {
            part = 1 - Math.Abs(part % 2 - 1);
        }
        else if (part >= 1)
        {
            part = 1;
            // A finished or stopped tween stays on the object in this stub, unlike iTween, which
            // destroys it.
            done = true;
        }
        Vector3 value = Vector3.MoveTowards(from, to, Vector3.Distance(from, to) * part);
        if (onupdate != null)
        {
            gameObject.SendMessage(onupdate, value.x);
        }
        else if (scale)
        {
            transform.localScale = value;
        }
        else
        {
            transform.position = value;
        }
    }
}
