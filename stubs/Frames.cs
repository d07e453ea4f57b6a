// Stand-in for the Unity engine's player loop, the one public call here with no twin in Unity:
// Frames.Run advances the scene by frames, sending the scripts their messages as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Frames
    {
        /// <summary>Frames a second of scene time.</summary>
        public const int Rate = 60;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(Object owner, float due, int frame, Action act)> pending = new List<(Object, float, int, Action)>();
        static readonly HashSet<Component> started = new HashSet<Component>();
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static int frame;

        /// <summary>
        /// Each frame: Start for scripts not started yet, FixedUpdate, one physics step, trigger
        /// enters, Update, then the coroutines, Invokes and delayed Destroys that are due.
        /// </summary>
        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                frame++;
                Time.time = frame / (float)Rate;
                var scripts = Live<MonoBehaviour>();
                foreach (var script in scripts.Where(s => s.enabled && started.Add(s)))
                {
                    Send(script, "Start");
                }
                scripts.ForEach(s => Send(s, "FixedUpdate"));
                Live<Rigidbody2D>().ForEach(body => body.Step(Time.deltaTime));
                Triggers();
                scripts.ForEach(s => Send(s, "Update"));
                var due = pending.Where(p => p.frame < frame && p.due <= Time.time + 0.0001f).ToList();
                pending.RemoveAll(due.Contains);
                foreach (var p in due.Where(p => Alive(p.owner)))
                {
                    p.act();
                }
            }
        }

        static bool Alive(Object o) => o != null && (!(o is Component c) || c.gameObject.activeInHierarchy);

        static List<T> Live<T>() where T : Component =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToList();

        internal static void After(Object owner, float delay, Action act) => pending.Add((owner, Time.time + delay, frame, act));

        /// <summary>Steps a coroutine to its next yield: null waits a frame, WaitForSeconds its time.</summary>
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (Guard(() => routine.MoveNext()))
            {
                After(owner, (routine.Current as WaitForSeconds)?.seconds ?? 0, () => Resume(owner, routine));
            }
        }

        static MethodInfo Method(Type type, string name, int arguments)
        {
            for (; type != null; type = type.BaseType)
            {
                var method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == arguments);
                if (method != null)
                {
                    return method;
                }
            }
            return null;
        }

        internal static object Call(Component target, string name, params object[] arguments) =>
            Method(target.GetType(), name, arguments.Length)?.Invoke(target, arguments);

        /// <summary>A message reaches private methods too, but not a script that is off or gone.</summary>
        internal static void Send(Component target, string name, params object[] arguments)
        {
            if (Alive(target) && (!(target is Behaviour b) || b.enabled))
            {
                Guard(() => Call(target, name, arguments) != null);
            }
        }

        // As in Unity, a script's exception is printed and the frame goes on.
        static bool Guard(Func<bool> act)
        {
            try
            {
                return act();
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + (e.InnerException ?? e).Message);
                return false;
            }
        }

        static void Triggers()
        {
            var colliders = Live<BoxCollider2D>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var (a, b) = (colliders[i], colliders[j]);
                    if ((a.isTrigger || b.isTrigger) && Physics2D.Overlap(a, b) && now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        a.gameObject.GetComponents<MonoBehaviour>().ToList().ForEach(s => Send(s, "OnTriggerEnter2D", b));
                        b.gameObject.GetComponents<MonoBehaviour>().ToList().ForEach(s => Send(s, "OnTriggerEnter2D", a));
                    }
                }
            }
            touching.Clear();
            touching.UnionWith(now);
        }
    }
}
