// Stand-in for Unity's player loop: the one frame driver the host (the example, the tests) calls.
// A frame advances Time, then runs Start, Update, coroutines, Invoke/InvokeRepeating, tweens,
// LateUpdate, end-of-frame coroutines and pending Destroy calls, in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class EngineLoop
    {
        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float at;
            public float repeat;
        }

        static readonly List<Behaviour> s_behaviours = new List<Behaviour>();
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<Invocation> s_invocations = new List<Invocation>();
        static readonly List<Object> s_toDestroy = new List<Object>();

        /// <summary>Tween engines hook their per-frame update here (DOTween).</summary>
        public static event Action onTweenUpdate;

        /// <summary>Forgets every object and timer: a fresh scene and clock for the next boot.</summary>
        public static void Reset()
        {
            foreach (var go in GameObject.s_live.ToArray()) { go.m_destroyed = true; foreach (var c in go.m_components) c.m_destroyed = true; }
            GameObject.s_live.Clear();
            s_behaviours.Clear();
            s_coroutines.Clear();
            s_invocations.Clear();
            s_toDestroy.Clear();
            Time.Reset();
            Input.Reset();
        }

        public static void RunFrames(float seconds, float deltaTime = 0.1f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += deltaTime) RunFrame(deltaTime);
        }

        public static void RunFrame(float deltaTime = 0.1f)
        {
            Time.Advance(deltaTime);
            foreach (var b in Active())
                if (!b.m_started && b.isActiveAndEnabled) { b.m_started = true; b.Send("Start"); }
            foreach (var b in Active()) if (b.isActiveAndEnabled && b.m_started) b.Send("Update");
            RunCoroutines(false);
            RunInvocations();
            onTweenUpdate?.Invoke();
            foreach (var b in Active()) if (b.isActiveAndEnabled && b.m_started) b.Send("LateUpdate");
            RunCoroutines(true);
            foreach (var o in s_toDestroy.ToArray()) DestroyNow(o);
            s_toDestroy.Clear();
        }

        /// <summary>Sends OnApplicationFocus and OnApplicationPause to every live script.</summary>
        public static void SetApplicationFocus(bool focus)
        {
            foreach (var b in Active().OfType<MonoBehaviour>()) b.Message("OnApplicationFocus", focus);
            foreach (var b in Active().OfType<MonoBehaviour>()) b.Message("OnApplicationPause", !focus);
        }

        static Behaviour[] Active() { return s_behaviours.Where(b => !b.m_destroyed).ToArray(); }

        internal static void Register(Behaviour b) { s_behaviours.Add(b); }

        internal static void QueueDestroy(Object obj) { s_toDestroy.Add(obj); }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.m_children.ToArray()) DestroyNow(child.gameObject);
                if (go.activeInHierarchy) go.Deactivate();
                foreach (var c in go.m_components.ToArray()) DestroyComponent(c);
                go.m_destroyed = true;
                go.transform.SetParentSilently(null);
                GameObject.s_live.Remove(go);
            }
            else if (obj is Component c)
            {
                // Destroying a Transform here destroys its whole GameObject. Unity refuses instead
                // and logs an error telling the caller to destroy the GameObject.
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                if (c is Behaviour b && c.gameObject.activeInHierarchy) b.OnBecameInactive();
                DestroyComponent(c);
                c.gameObject.m_components.Remove(c);
            }
            else obj.m_destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is Behaviour b && b.m_awoken) b.Send("OnDestroy");
            c.m_destroyed = true;
            s_behaviours.Remove(c as Behaviour);
            CancelInvoke(c as MonoBehaviour, null);
        }

        internal static void StartCoroutine(Coroutine c)
        {
            // Unity runs a coroutine up to its first yield at once.
            if (Step(c, false)) s_coroutines.Add(c);
        }

        internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (var c in s_coroutines)
                if (c.m_owner == owner && (routine == null || c.m_root == routine)) c.m_stopped = true;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var c in s_coroutines.ToArray())
            {
                if (c.m_stopped || !c.m_owner || !c.m_owner.gameObject.activeInHierarchy)
                {
                    s_coroutines.Remove(c);
                    continue;
                }
                if ((c.m_waitFor is WaitForEndOfFrame) != endOfFrame) continue;
                if (!Step(c, true)) s_coroutines.Remove(c);
            }
        }

        /// <summary>Resumes a coroutine if what it waits for is over; false once it has ended.</summary>
        static bool Step(Coroutine c, bool waiting)
        {
            if (waiting)
            {
                switch (c.m_waitFor)
                {
                    case float until when until > Time.time: return true;
                    case double realUntil when realUntil > Time.realtimeSinceStartup: return true;
                    case Coroutine inner when !inner.m_done && !inner.m_stopped: return true;
                }
            }
            while (c.m_stack.Count > 0 && !c.m_stopped)
            {
                var top = c.m_stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); moved = false; c.m_stack.Clear(); break; }
                if (!moved) { c.m_stack.Pop(); continue; }
                var current = top.Current;
                if (current is IEnumerator nested) { c.m_stack.Push(nested); continue; }
                c.m_waitFor = current is WaitForSeconds w ? Time.time + w.m_seconds
                    : current is WaitForSecondsRealtime r ? (object)(double)(Time.realtimeSinceStartup + r.m_seconds)
                    : current;
                return true;
            }
            c.m_done = true;
            return false;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            s_invocations.Add(new Invocation { owner = owner, method = method, at = Time.time + delay, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_invocations.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return s_invocations.Any(i => i.owner == (object)owner && (method == null || i.method == method));
        }

        static void RunInvocations()
        {
            foreach (var i in s_invocations.OrderBy(x => x.at).ToArray())
            {
                if (i.at > Time.time || !s_invocations.Contains(i)) continue;
                if (!i.owner) { s_invocations.Remove(i); continue; }
                if (i.repeat > 0) i.at += i.repeat; else s_invocations.Remove(i);
                if (i.owner.isActiveAndEnabled || i.repeat <= 0) i.owner.Message(i.method, null);
            }
        }
    }
}
