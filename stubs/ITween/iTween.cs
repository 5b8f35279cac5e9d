// Stand-in for iTween: MoveTo, ScaleTo and PunchScale animate linearly frame by frame (from the engine's
// Tick), once or ping-pong. A finished tween sets its end value exactly, then calls its oncomplete method.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class iTween
{
    public enum LoopType { none, pingPong }
    public enum EaseType { linear }

    static readonly List<iTween> tweens = new List<iTween>();

    readonly GameObject go;
    readonly Hashtable args;
    readonly bool move, punch;
    Vector3 from, to;
    float time, elapsed;

    static iTween() { Engine.Tick += Step; }

    iTween(GameObject go, Hashtable args, bool move, bool punch)
    {
        this.go = go; this.args = args; this.move = move; this.punch = punch;
        from = move ? go.transform.position : go.transform.localScale;
        // A z key is ignored and z keeps its start value. Real iTween also tweens z.
        to = new Vector3(args.ContainsKey("x") ? (float)args["x"] : from.x, args.ContainsKey("y") ? (float)args["y"] : from.y, from.z);
        Vector3 d = to - from;
        time = args.ContainsKey("speed") ? (float)Math.Sqrt(d.x * d.x + d.y * d.y) / (float)args["speed"] : (float)args["time"];
        tweens.Add(this);
    }

    /// <summary>Keys are matched whatever their case.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { new iTween(target, args, true, false); }
    public static void ScaleTo(GameObject target, Hashtable args) { new iTween(target, args, false, false); }
    /// <summary>The scale swells to x/y and comes back to where it was.</summary>
    public static void PunchScale(GameObject target, Hashtable args) { new iTween(target, args, false, true); }

    static void Step(float scaled, float unscaled)
    {
        foreach (iTween tw in tweens.ToArray())
        {
            if (tw.go == null) { tweens.Remove(tw); continue; }
            tw.elapsed += tw.args["ignoretimescale"] is true ? unscaled : scaled;
            float p = Math.Min(tw.elapsed / tw.time, 1f);
            // Motion is always linear here. Real iTween applies its easetype, which defaults to
            // easeOutExpo.
            Vector3 value = tw.punch ? (p == 1 ? tw.from : tw.from + (tw.to - tw.from) * (float)Math.Sin(Math.PI * p)) : Vector3.LerpUnclamped(tw.from, tw.to, p);
            if (tw.move) tw.go.transform.position = value; else tw.go.transform.localScale = value;
            if (p < 1) continue;
            if (tw.args["looptype"] is LoopType.pingPong)
            {
                (tw.from, tw.to, tw.elapsed) = (tw.to, tw.from, 0);
                continue;
            }
            tweens.Remove(tw);
            if (tw.args["oncomplete"] is string method)
                foreach (MonoBehaviour mb in ((GameObject)(tw.args["oncompletetarget"] ?? tw.go)).GetComponents<MonoBehaviour>())
                {
                    MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    try { m?.Invoke(mb, tw.args.ContainsKey("oncompleteparams") ? new[] { tw.args["oncompleteparams"] } : null); }
                    catch (Exception e) { Engine.Report(e); }
                }
        }
    }
}
