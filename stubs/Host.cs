// Stands in for Unity: the engine's part, run by the host program (the example or a test). It holds the
// live scene, runs its frames and coroutines, delivers the contacts that the host reports and hands
// the scene asked for with SceneManager.LoadScene to the host's builder at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Builds the scene of that name in the live scene, as its scene file would.</summary>
        public static Action<string> build;
        /// <summary>The name of the scene loaded last.</summary>
        public static string scene;
        /// <summary>Set by Application.Quit.</summary>
        public static bool quit;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<(GameObject, GameObject)> contacts = new List<(GameObject, GameObject)>();
        private static int frame;
        private static double time;

        private sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double until;
        }

        /// <summary>Drops the live scene and builds the named one.</summary>
        public static void Load(string name)
        {
            objects.Clear();
            routines.Clear();
            contacts.Clear();
            SceneManager.requested = null;
            scene = name;
            build(name);
        }

        /// <summary>
        /// One frame at 60 a second: the contacts' stay messages, every new script's Start, then the
        /// Updates of the scripts started, then the coroutines due, then the scene load asked for.
        /// </summary>
        public static void Frame()
        {
            frame++;
            Time.deltaTime = Time.timeScale / 60f;
            time += Time.deltaTime;
            Input.NextFrame();
            foreach ((GameObject a, GameObject b) in contacts.ToArray())
            {
                Contact(a, b, "Stay");
            }
            MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour>().Where(s => s.enabled).ToArray();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in scripts)
            {
                Call(script, "Update");
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (!routine.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(routine);
                }
                else if (routine.frame < frame && time + 1e-6 >= routine.until)
                {
                    Step(routine);
                }
            }
            if (SceneManager.requested != null)
            {
                Load(SceneManager.requested);
            }
        }

        /// <summary>Two colliders meet: trigger messages where either is a trigger, collision messages otherwise.</summary>
        public static void Touch(GameObject a, GameObject b)
        {
            contacts.Add((a, b));
            Contact(a, b, "Enter");
        }

        public static void Part(GameObject a, GameObject b)
        {
            contacts.RemoveAll(c => c == (a, b) || c == (b, a));
            Contact(a, b, "Exit");
        }

        private static void Contact(GameObject a, GameObject b, string phase)
        {
            Collider2D colliderA = a.GetComponent<Collider2D>();
            Collider2D colliderB = b.GetComponent<Collider2D>();
            if (colliderA.isTrigger || colliderB.isTrigger)
            {
                a.SendMessage("OnTrigger" + phase + "2D", colliderB);
                b.SendMessage("OnTrigger" + phase + "2D", colliderA);
            }
            else
            {
                a.SendMessage("OnCollision" + phase + "2D", new Collision2D(colliderB));
                b.SendMessage("OnCollision" + phase + "2D", new Collision2D(colliderA));
            }
        }

        internal static void Call(MonoBehaviour script, string method, object value = null)
        {
            MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            info?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, info.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        internal static void Start(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        private static void Step(Routine routine)
        {
            routine.frame = frame;
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
            }
            else
            {
                routine.until = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : time;
            }
        }
    }
}
