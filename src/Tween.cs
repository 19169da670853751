/*
 * Eases a Vector3 from one value to another over a duration and reports each frame's value to a
 * callback. ValueTo reuses or adds a Tween on the object and restarts it, replacing any tween in
 * progress. Update advances the tween until the duration has elapsed, then disables the component
 * and calls finish.
 */
using System;
using UnityEngine;

public class Tween : MonoBehaviour
{

    private Vector3 from, to;

    private float duration;

    private Action<Vector3> update;

    private Action finish;

    private float elapsedtime;

    private bool working;

    public static Vector3 ValueTo(GameObject obj, Vector3 from, Vector3 to, float duration, Action<Vector3> update = null, Action finish = null)
    {
        var cp = obj.GetComponent<Tween>();
        if (!cp)
            cp = obj.AddComponent<Tween>();
        cp.elapsedtime = 0f;
        cp.working = true;
        cp.enabled = true;
        cp.from = from;
        cp.to = to;
        cp.duration = duration;
        cp.update = update;
        cp.finish = finish;

        // Always returns zero; the tweened values reach callers only through update.
        return Vector3.zero;
    }


    static Vector3 QuadOut(Vector3 start, Vector3 end, float duration, float elapsedTime)
    {
        // Clamps the result, so the last frame lands exactly on end; a zero duration gives end on
        // the first frame.
        if (elapsedTime >= duration) return end;
        // Quadratic ease-out: with t = elapsed/duration, the value is start + (end-start)*t*(2-t),
        // so at t = 0.5 it is 75% of the way to end.
        return (elapsedTime / duration) * ((elapsedTime / duration) - 2.0f) *
                (-(end - start)) + start;
    }

    void Update()
    {
        if (working)
        {
            elapsedtime += Time.deltaTime;
            var vec = QuadOut(from, to, duration, elapsedtime);
            if (update != null)
            {
                update.Invoke(vec);
            }
            // The final update call receives end; finish then runs once, because the component
            // disables itself.
            if (elapsedtime >= duration)
            {
                working = false;
                this.enabled = false;
                if (finish != null)
                {
                    finish.Invoke();
                }
            }
        }
    }

}
