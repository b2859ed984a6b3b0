// Stand-in for the Unity engine: the small part of it that runs the game's scripts. The program
// registers a builder for each scene, loads one, runs frames and hands on taps and trigger hits.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Makes the objects of a scene, by the scene's name.
        /// </summary>
        public static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();

        /// <summary>
        /// The playing scene's objects and components, in the order they were made.
        /// </summary>
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly List<Component> Components = new List<Component>();

        /// <summary>
        /// Called with the scene's name each time a scene starts.
        /// </summary>
        public static Action<string> SceneStarted;

        internal static bool mouseDown;
        internal static string pending;

        private static readonly List<Routine> routines = new List<Routine>();
        private static double time;
        private static bool tapped;

        private class Routine
        {
            public IEnumerator body;
            public double resumeAt;
        }

        /// <summary>
        /// Drops the playing scene's objects and coroutines and builds the scene of that name.
        /// </summary>
        public static void Load(string name)
        {
            if (!Builders.TryGetValue(name, out var build))
            {
                throw new InvalidOperationException("no scene is registered under the name " + name);
            }

            Objects.Clear();
            Components.Clear();
            routines.Clear();
            pending = null;
            Application.loadedLevelName = name;
            build();
            SceneStarted?.Invoke(name);
        }

        /// <summary>
        /// A mouse click, seen by Input.GetMouseButtonDown(0) during the next frame.
        /// </summary>
        public static void Tap()
        {
            tapped = true;
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            mouseDown = tapped;
            tapped = false;

            foreach (var component in Components.ToList())
            {
                if (!component.started)
                {
                    component.started = true;
                    Call(component, "Start");
                }
            }

            foreach (var component in Components.ToList())
            {
                Call(component, "Update");
            }

            // Small slack, so that float steps that add up to the wait still count as reaching it.
            foreach (var routine in routines.ToList())
            {
                if (time >= routine.resumeAt - 1e-6)
                {
                    Step(routine);
                }
            }

            foreach (var body in Components.OfType<Rigidbody>())
            {
                body.transform.position = body.transform.position + body.velocity * deltaTime;
            }

            mouseDown = false;
            if (pending != null)
            {
                Load(pending);
            }
        }

        /// <summary>
        /// What physics does when the ball enters a trigger: OnTriggerEnter on each component of
        /// the object, with the trigger's collider.
        /// </summary>
        public static void Trigger(GameObject target, Collider other)
        {
            foreach (var component in target.components.ToList())
            {
                Call(component, "OnTriggerEnter", other);
            }
        }

        /// <summary>
        /// Runs the coroutine up to its first yield now, and on from there in later frames.
        /// </summary>
        internal static void Run(IEnumerator body)
        {
            var routine = new Routine { body = body };
            routines.Add(routine);
            Step(routine);
        }

        private static void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }

            var wait = routine.body.Current as WaitForSeconds;
            routine.resumeAt = time + (wait == null ? 0 : wait.seconds);
        }

        private static void Call(Component component, string method, params object[] arguments)
        {
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            component.GetType().GetMethod(method, flags)?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }
    }
}
