// A plain stand-in for the Unity engine, written from the scripts' calls, not Unity's code:
// the host's side, which keeps the scene and steps it one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invoke
        {
            public MonoBehaviour owner;
            public string method;
            public float next, repeat;
        }

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float resume;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(GameObject target, float at)> destroys = new List<(GameObject, float)>();

        /// <summary>An empty scene at time 0, with no input, saved keys or level asked for.</summary>
        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            destroys.Clear();
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.Clear();
            PlayerPrefs.values.Clear();
            Application.loadedLevelName = null;
            Application.quitRequested = false;
        }

        /// <summary>
        /// One frame: Awake for scene objects that have not had it, Start before a first Update,
        /// the bodies' moves, Update, due invokes and coroutines, OnGUI, then the destroys.
        /// The input set for this frame is cleared at its end.
        /// </summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in Scene<MonoBehaviour>().Where(b => !b.awoken))
                Awake(behaviour);
            foreach (MonoBehaviour behaviour in Scene<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (Rigidbody body in Scene<Rigidbody>())
                body.Move(Time.deltaTime);
            foreach (MonoBehaviour behaviour in Scene<MonoBehaviour>().Where(b => b.started))
                Call(behaviour, "Update");
            foreach (Invoke invoke in invokes.ToList())
            {
                while (invoke.owner != null && invoke.next <= Time.time)
                {
                    invoke.next += invoke.repeat;
                    Call(invoke.owner, invoke.method);
                }
            }
            invokes.RemoveAll(i => i.owner == null);
            foreach (Routine routine in routines.ToList())
            {
                routines.Remove(routine);
                if (routine.owner == null)
                    continue;
                if (routine.resume <= Time.time)
                    Resume(routine);
                else
                    routines.Add(routine);
            }
            foreach (MonoBehaviour behaviour in Scene<MonoBehaviour>().Where(b => b.started))
                Call(behaviour, "OnGUI");
            foreach (var due in destroys.Where(d => d.at <= Time.time).ToList())
            {
                destroys.Remove(due);
                due.target.Remove();
            }
            Input.Clear();
        }

        internal static List<GameObject> Scene() => objects.Where(o => o.inScene).ToList();

        internal static List<T> Scene<T>() => Scene().SelectMany(o => o.components.OfType<T>()).ToList();

        internal static void Awake(MonoBehaviour behaviour)
        {
            behaviour.awoken = true;
            behaviour.started = false;
            Call(behaviour, "Awake");
        }

        /// <summary>Runs a coroutine to its next yield; a WaitForSeconds sets when it goes on.</summary>
        internal static void Resume(Routine routine)
        {
            if (!routine.steps.MoveNext())
                return;
            routine.resume = Time.time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
            routines.Add(routine);
        }

        /// <summary>Calls a behaviour's method by name, as the engine does; a missing one is skipped.</summary>
        static void Call(MonoBehaviour behaviour, string method)
        {
            MethodInfo m = behaviour.GetType().GetMethod(method,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            m?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
