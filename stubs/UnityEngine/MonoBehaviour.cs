// Stand-in for the Unity engine's MonoBehaviour, Time and player loop: Awake when added, then each frame
// Start (once), Update and the coroutines of every script on an active object.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private bool started;
        private List<IEnumerator> routines;

        internal void Added()
        {
            started = false;
            routines = new List<IEnumerator>();
            Call("Awake");
        }

        internal void Call(string method) =>
            GetType().GetMethod(method, Flags)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);

        // Runs the routine to its first yield, then a step each frame.
        public void StartCoroutine(IEnumerator routine)
        {
            // Every yield waits one frame here, whatever it yields; in Unity a WaitForSeconds
            // waits out its time.
            if (routine.MoveNext()) routines.Add(routine);
        }

        public static void print(object message) => Debug.Log(message);

        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour b in Live()) if (!b.started) { b.started = true; b.Call("Start"); }
            foreach (MonoBehaviour b in Live()) if (b.started) b.Call("Update");
            foreach (MonoBehaviour b in Live())
                foreach (IEnumerator routine in b.routines.ToArray())
                    if (GameObject.all.Contains(b.gameObject) && !routine.MoveNext()) b.routines.Remove(routine);
        }

        private static MonoBehaviour[] Live() =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }
}
