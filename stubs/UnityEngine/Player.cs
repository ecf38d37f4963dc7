// Stand-in for the Unity engine (no engine here): the host loop (Player.RunFrame), the scene, Time, coroutines and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine
{
    // The host's entry: the host builds its scene, then runs frames.
    public static class Player
    {
        internal static readonly List<GameObject> _Roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> _Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> _Coroutines = new List<Coroutine>();
        internal static readonly List<Object> _Destroy = new List<Object>();

        // One frame lasting deltaTime: Start, Update, coroutines, LateUpdate, then the frame's Destroy calls.
        public static void RunFrame(float deltaTime)
        {
            Time.frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            GL.Batches.Clear();
            MonoBehaviour[] behaviours = _Behaviours.ToArray();
            foreach (MonoBehaviour b in behaviours)
            {
                if (b._Running && !b._Started)
                {
                    b._Started = true;
                    if (b.Send("Start") is IEnumerator routine)
                    {
                        b.StartCoroutine(routine);
                    }
                }
            }
            Send(behaviours, "Update");
            foreach (Coroutine c in _Coroutines.ToArray())
            {
                if (!c._Done && c.Ready())
                {
                    c.Step();
                }
            }
            _Coroutines.RemoveAll(c => c._Done);
            Send(behaviours, "LateUpdate");
            EndDestroyed();
            Input.EndFrame();
        }

        private static void Send(MonoBehaviour[] behaviours, string message)
        {
            foreach (MonoBehaviour b in behaviours)
            {
                if (b._Running && b._Started)
                {
                    b.Send(message);
                }
            }
        }

        private static void EndDestroyed()
        {
            while (_Destroy.Count > 0)
            {
                Object[] list = _Destroy.ToArray();
                _Destroy.Clear();
                foreach (Object o in list)
                {
                    // Destroying a Transform is skipped silently here, while Unity refuses it and
                    // logs an error.
                    if (o._Destroyed || o is Transform)
                    {
                        continue;
                    }
                    if (o is GameObject go)
                    {
                        List<GameObject> all = go.Subtree(true);
                        foreach (GameObject g in all)
                        {
                            g._Components.ForEach(c => (c as MonoBehaviour)?.BeginDestroy());
                        }
                        go.transform.Detach();
                        foreach (GameObject g in all)
                        {
                            g._Components.ForEach(c => c._Destroyed = true);
                            g._Destroyed = true;
                        }
                    }
                    else if (o is Component c)
                    {
                        (c as MonoBehaviour)?.BeginDestroy();
                        c._GameObject._Components.Remove(c);
                        c._Destroyed = true;
                    }
                    else
                    {
                        o._Destroyed = true;
                    }
                }
            }
            _Behaviours.RemoveAll(b => b._Destroyed);
        }

        // All scene objects depth first (the drawing order); without includeInactive only the active ones.
        internal static List<GameObject> SceneObjects(bool includeInactive)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject root in _Roots.ToArray())
            {
                GameObject.Collect(root.transform, includeInactive, list);
            }
            return list;
        }

        // Empties the scene (its objects then compare equal to null) and resets time, input, EventSystem and GL.
        internal static void ResetWorld()
        {
            foreach (GameObject go in SceneObjects(true))
            {
                go._Components.ForEach(c => c._Destroyed = true);
                go._Destroyed = true;
            }
            _Roots.Clear();
            _Behaviours.Clear();
            _Coroutines.Clear();
            _Destroy.Clear();
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.frameCount = 0;
            Input.Reset();
            EventSystems.EventSystem._Current = null;
            GL.Batches.Clear();
        }
    }

    public static class Time
    {
        private static readonly double _SinceStart = (DateTime.Now - Process.GetCurrentProcess().StartTime).TotalSeconds;
        private static readonly Stopwatch _Watch = Stopwatch.StartNew();

        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }

        // Real seconds since the process started.
        public static float realtimeSinceStartup
        {
            get { return (float)(_SinceStart + _Watch.Elapsed.TotalSeconds); }
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float _Seconds;

        public WaitForSeconds(float seconds)
        {
            _Seconds = seconds;
        }
    }

    // Yielded, it runs as a nested routine: waits while keepWaiting.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public virtual void Reset()
        {
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> _Predicate;

        public WaitUntil(Func<bool> predicate)
        {
            _Predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return !_Predicate(); }
        }
    }

    // A running routine. A yielded IEnumerator runs nested to its end; AsyncOperation waits for isDone,
    // WaitForSeconds for game time, a Coroutine for its end; anything else waits one frame.
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour _Owner;
        private readonly Stack<IEnumerator> _Stack = new Stack<IEnumerator>();
        private object _Wait;
        private int _Frame;
        private float _ResumeAt;
        internal bool _Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            _Owner = owner;
            _Stack.Push(routine);
        }

        internal bool Ready()
        {
            if (_Owner == null)
            {
                _Done = true;
                return false;
            }
            if (Time.frameCount <= _Frame)
            {
                return false;
            }
            switch (_Wait)
            {
                case WaitForSeconds _:
                    return Time.time >= _ResumeAt;
                case AsyncOperation op:
                    return op.isDone;
                case Coroutine c:
                    return c._Done;
                default:
                    return true;
            }
        }

        internal void Step()
        {
            while (_Stack.Count > 0 && !_Done)
            {
                IEnumerator e = _Stack.Peek();
                bool more;
                try
                {
                    more = e.MoveNext();
                }
                catch (Exception ex)
                {
                    Debug.LogError(ex);
                    break;
                }
                if (!more)
                {
                    _Stack.Pop();
                    continue;
                }
                if (e.Current is IEnumerator nested)
                {
                    _Stack.Push(nested);
                    continue;
                }
                _Wait = e.Current;
                _Frame = Time.frameCount;
                if (_Wait is WaitForSeconds w)
                {
                    _ResumeAt = Time.time + w._Seconds;
                }
                return;
            }
            _Done = true;
        }
    }
}
