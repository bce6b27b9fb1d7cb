// Stand-in for the Unity engine's player loop and coroutine scheduler, which have no API in the
// engine: each Run is one frame. Unity is not on this machine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class FrameLoop
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static int frame;

        /// <summary>One frame of the given step: Awake, then Start, once each (Start only while
        /// enabled); Update of the enabled scripts on active objects; the waiting coroutines;
        /// LateUpdate.</summary>
        public static void Run(float step)
        {
            frame++;
            Time.deltaTime = step * Time.timeScale;
            Behaviour[] active = Active();
            foreach (Behaviour b in active.Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (Behaviour b in active.Where(b => !b.started && b.enabled))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (Behaviour b in Active().Where(Runs)) Call(b, "Update");
            foreach (Routine r in routines.ToArray()) r.Resume();
            foreach (Behaviour b in Active().Where(Runs)) Call(b, "LateUpdate");
        }

        /// <summary>Empties the scene, drops its coroutines and resets time and the scene asked for.</summary>
        public static void Clear()
        {
            scene.Clear();
            routines.Clear();
            Time.timeScale = 1;
            SceneManagement.SceneManager.lastAsked = null;
        }

        static Behaviour[] Active()
        {
            return scene.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<Behaviour>()).ToArray();
        }

        static bool Runs(Behaviour b)
        {
            return b.started && b.enabled && b.gameObject.activeInHierarchy;
        }

        static void Call(Behaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (m != null) m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Routine r = new Routine { owner = owner, body = routine };
            routines.Add(r);
            r.Advance();
            return new Coroutine();
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            float wait;
            int since;

            /// <summary>Runs the body up to its next yield: WaitForSeconds waits that much
            /// scaled time, anything else one frame.</summary>
            public void Advance()
            {
                if (!body.MoveNext())
                {
                    routines.Remove(this);
                    return;
                }
                wait = body.Current is WaitForSeconds w ? w.seconds : 0;
                since = frame;
            }

            public void Resume()
            {
                if (since == frame) return;
                wait -= Time.deltaTime;
                if (wait > 0) return;
                if (owner.gameObject.activeInHierarchy) Advance();
                else routines.Remove(this);
            }
        }
    }

    public class Coroutine
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
