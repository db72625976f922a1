// Stand-in for the Unity engine (MonoBehaviour, WaitForSeconds): runs a script's messages, Invoke and
// coroutines on the game time that Engine.Frame advances.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        class Pending
        {
            public string method;
            public float due, rate;
        }

        class Routine
        {
            public IEnumerator steps;
            public float due;
            public int frame;
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        readonly List<Pending> invokes = new List<Pending>();
        readonly List<Routine> routines = new List<Routine>();
        bool awoken;
        internal bool live, started;

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            invokes.Add(new Pending { method = methodName, due = Time.time + time, rate = repeatRate });

        public void CancelInvoke() => invokes.Clear();

        public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.method == methodName);

        // Runs the routine up to its first yield at once, as Unity does.
        public void StartCoroutine(IEnumerator routine)
        {
            // The routine starts here even on an inactive object, where Unity refuses it with an
            // error, and nothing is returned, unlike Unity's Coroutine.
            var r = new Routine { steps = routine };
            routines.Add(r);
            Step(r);
        }

        public void StopAllCoroutines() => routines.Clear();

        public static void print(object message) => Debug.Log(message);

        void Step(Routine r)
        {
            if (!r.steps.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.frame = Engine.frameCount;
            r.due = r.steps.Current is WaitForSeconds wait ? Time.time + wait.seconds : Time.time;
        }

        internal override void Refresh()
        {
            if (destroyed) return;
            // Deactivating the object stops its coroutines.
            if (!gameObject.activeInHierarchy) routines.Clear();
            if (gameObject.activeInHierarchy && !awoken)
            {
                awoken = true;
                Call("Awake");
                if (destroyed) return;
            }
            bool now = enabled && gameObject.activeInHierarchy;
            if (now == live) return;
            live = now;
            Call(now ? "OnEnable" : "OnDisable");
        }

        internal void RunTimers()
        {
            foreach (var p in invokes.ToArray())
            {
                if (destroyed || !invokes.Contains(p) || p.due > Time.time) continue;
                if (p.rate < 0) invokes.Remove(p);
                else p.due += p.rate;
                Call(p.method);
            }
            foreach (var r in routines.ToArray())
                if (!destroyed && routines.Contains(r) && r.frame != Engine.frameCount && r.due <= Time.time)
                    Step(r);
        }

        // Calls a method found by name, private ones and those of base classes included.
        internal void Call(string name, object value = null)
        {
            var type = GetType();
            if (!methods.TryGetValue((type, name), out var method))
            {
                for (var t = type; t != null && method == null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                methods[(type, name)] = method;
            }
            // A missing method is passed over silently, where Unity's SendMessage logs an error by
            // default.
            if (method == null) return;
            var args = method.GetParameters().Length == 1 ? new[] { value } : null;
            method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal override void Kill()
        {
            // Only OnDisable runs on destroy; Unity also sends OnDestroy, which this stub never
            // calls.
            if (live) Call("OnDisable");
            live = false;
            base.Kill();
            Engine.behaviours.Remove(this);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
