// Stand-in for the Unity engine (no engine here): Component, Behaviour and MonoBehaviour with its messages and coroutines.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject _GameObject;

        public GameObject gameObject
        {
            get { return _GameObject; }
        }

        public Transform transform
        {
            get { return _GameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return _GameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return _GameObject.GetComponentInChildren<T>();
        }

        public T GetComponentInParent<T>()
        {
            return _GameObject.GetComponentInParent<T>();
        }
    }

    public class Behaviour : Component
    {
        private bool _Enabled = true;

        public bool enabled
        {
            get { return _Enabled; }
            set
            {
                _Enabled = value;
                (this as MonoBehaviour)?.Refresh();
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool _Awoken;
        internal bool _Started;
        private bool _On;
        private bool _Dying;

        internal object Send(string message)
        {
            MethodInfo method = FindMessage(GetType(), message);
            if (method == null)
            {
                return null;
            }
            try
            {
                return method.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                // Unity logs an exception thrown by a message and goes on.
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        // Awake once the object is active, then OnEnable/OnDisable as active and enabled change.
        internal void Refresh()
        {
            bool active = !_Dying && !_Destroyed && _GameObject.activeInHierarchy;
            if (active && !_Awoken)
            {
                _Awoken = true;
                Send("Awake");
            }
            bool on = enabled && !_Dying && !_Destroyed && _GameObject.activeInHierarchy;
            if (on != _On)
            {
                _On = on;
                Send(on ? "OnEnable" : "OnDisable");
            }
            if (!active)
            {
                StopAllCoroutines();
            }
        }

        // OnDisable, then OnDestroy when it was awoken.
        internal void BeginDestroy()
        {
            if (_Dying)
            {
                return;
            }
            _Dying = true;
            Refresh();
            if (_Awoken)
            {
                Send("OnDestroy");
            }
        }

        internal bool _Running
        {
            get { return _On && !_Destroyed; }
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine);
            Player._Coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine._Owner == this)
            {
                routine._Done = true;
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Player._Coroutines)
            {
                if (c._Owner == this)
                {
                    c._Done = true;
                }
            }
        }
    }
}
