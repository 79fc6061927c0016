// Stand-in for the MEC coroutine library (More Effective Coroutines, namespace MovementEffects), which no
// package registry serves. Not MEC's code: a small replacement. A coroutine is an IEnumerator<float>;
// the value it yields is the game time at which it goes on (Timing.WaitForSeconds gives now + seconds),
// and anything at or before now means the next frame. Coroutines are not tied to objects; StandIn.Host
// steps them each frame after Update, and Host.Reset drops them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MovementEffects
{
    public class Timing
    {
        sealed class Routine
        {
            public IEnumerator<float> body;
            public float resumeAt;
            public int frame;
            public bool dead;
        }

        static readonly List<Routine> routines = new List<Routine>();

        public static float LocalTime => Time.time;
        public static float DeltaTime => Time.deltaTime;

        // Runs the coroutine at once up to its first yield, then once a frame as its waits end.
        public static IEnumerator<float> RunCoroutine(IEnumerator<float> coroutine)
        {
            if (coroutine == null) return null;
            var r = new Routine { body = coroutine };
            routines.Add(r);
            Advance(r);
            return coroutine;
        }

        public static float WaitForSeconds(float waitTime) => LocalTime + waitTime;

        public static void KillAllCoroutines()
        {
            foreach (var r in routines) r.dead = true;
            routines.Clear();
        }

        internal static void Tick()
        {
            foreach (var r in routines.ToArray())
                if (!r.dead && Time.frameCount > r.frame && !(Time.time + 1e-4f < r.resumeAt)) Advance(r);
            routines.RemoveAll(r => r.dead);
        }

        // An exception ends the coroutine and is logged like a script's (StandIn.Host.Errors).
        static void Advance(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) { r.dead = true; return; }
                r.resumeAt = r.body.Current;
                r.frame = Time.frameCount;
            }
            catch (Exception e)
            {
                r.dead = true;
                Debug.LogException(e);
            }
        }
    }
}
