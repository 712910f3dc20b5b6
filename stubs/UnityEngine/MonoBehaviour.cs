// Stand-in for the Unity engine: MonoBehaviour (lifecycle, coroutines, Invoke) and the yield instructions.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal bool done;
        internal object waitOn;     // null: next frame; else a Coroutine, AsyncOperation, WaitFor* or keepWaiting object
        internal float until;
        internal int since;         // frame (or fixed step) when it last yielded
        internal Coroutine() { }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, isOn;

        // Awake once the object is active; OnEnable/OnDisable as enabled-and-active changes.
        internal void Refresh()
        {
            if (destroyed || go is null || World.loading) return;
            bool goActive = go.activeInHierarchy, first = goActive && !awoken;
            if (first)
            {
                awoken = true;
                World.Send(this, "Awake");
                if (destroyed || !go.activeInHierarchy) return;
            }
            bool on = goActive && enabledSelf && awoken;
            if (on != isOn)
            {
                isOn = on;
                World.Send(this, on ? "OnEnable" : "OnDisable");
            }
            // As in Unity, every script hears OnApplicationPause(false) while it initialises.
            if (first && !destroyed) World.Send(this, "OnApplicationPause", false);
            if (!goActive) StopAllCoroutines();
        }

        public Coroutine StartCoroutine(IEnumerator routine) => World.StartRoutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = World.FindMethod(GetType(), methodName);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var routine = m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null) as IEnumerator;
            return routine == null ? null : World.StartRoutine(this, routine, methodName);
        }
        public void StopCoroutine(string methodName)
        {
            foreach (var c in World.coroutines) if (c.owner == (object)this && c.method == methodName) c.done = true;
        }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var c in World.coroutines) if (c.owner == (object)this && c.routine == routine) c.done = true;
        }
        public void StopCoroutine(Coroutine routine) { if (routine is not null) routine.done = true; }
        public void StopAllCoroutines()
        {
            foreach (var c in World.coroutines) if (c.owner == (object)this) c.done = true;
        }

        public void Invoke(string methodName, float time) => World.invokes.Add(new World.Invocation { owner = this, method = methodName, at = Time.time + time, repeat = -1f });
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            World.invokes.Add(new World.Invocation { owner = this, method = methodName, at = Time.time + time, repeat = repeatRate });
        public void CancelInvoke() => World.invokes.RemoveAll(i => i.owner == (object)this);
        public void CancelInvoke(string methodName) => World.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName);
        public bool IsInvoking(string methodName) => World.invokes.Exists(i => i.owner == (object)this && i.method == methodName);

        public static void print(object message) => Debug.Log(message);
    }
}
