// Stand-in for the Unity engine (no engine here): GameObject, its components and its active state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> _Components = new List<Component>();
        private bool _ActiveSelf = true;

        // typeof(RectTransform) among the types makes a UI object; the other types are added as components.
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            components = components ?? Type.EmptyTypes;
            Transform t = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            t._GameObject = this;
            _Components.Add(t);
            Player._Roots.Add(this);
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        public Transform transform
        {
            get { return (Transform)_Components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return _ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get { return _ActiveSelf && !_Destroyed && (transform._Parent == null || transform._Parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (_ActiveSelf == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            _ActiveSelf = value;
            if (was != activeInHierarchy)
            {
                Refresh();
            }
        }

        // Sends Awake/OnEnable/OnDisable down the hierarchy to match the active states.
        internal void Refresh()
        {
            foreach (GameObject go in Subtree(true))
            {
                foreach (Component c in go._Components.ToArray())
                {
                    (c as MonoBehaviour)?.Refresh();
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            // UI components live on a RectTransform, as in Unity.
            if (componentType == typeof(RectTransform) || typeof(UI.Graphic).IsAssignableFrom(componentType)
                || typeof(UI.Button).IsAssignableFrom(componentType) || componentType == typeof(Canvas))
            {
                MakeRectTransform();
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                return transform;
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c._GameObject = this;
            _Components.Add(c);
            if (c is MonoBehaviour mb)
            {
                Player._Behaviours.Add(mb);
                mb.Refresh();
            }
            return c;
        }

        private void MakeRectTransform()
        {
            Transform old = transform;
            if (old is RectTransform)
            {
                return;
            }
            RectTransform rt = new RectTransform();
            rt._GameObject = this;
            rt._Parent = old._Parent;
            rt._Children = old._Children;
            rt._Position = old._Position;
            rt._Scale = old._Scale;
            rt._Rotation = old._Rotation;
            foreach (Transform child in rt._Children)
            {
                child._Parent = rt;
            }
            if (rt._Parent != null)
            {
                rt._Parent._Children[rt._Parent._Children.IndexOf(old)] = rt;
            }
            _Components[0] = rt;
            old._Destroyed = true;
        }

        /// <summary>
        /// A T that is neither a Component nor an interface gives default here, where Unity throws
        /// an ArgumentException.
        /// </summary>
        public T GetComponent<T>()
        {
            foreach (Component c in _Components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> list = new List<T>();
            foreach (GameObject go in Subtree(includeInactive))
            {
                foreach (Component c in go._Components)
                {
                    if (c is T found)
                    {
                        list.Add(found);
                    }
                }
            }
            return list.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t._Parent)
            {
                T found = t.gameObject.activeInHierarchy ? t.gameObject.GetComponent<T>() : default(T);
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        // This object and its descendants, depth first; without includeInactive only the active ones.
        internal List<GameObject> Subtree(bool includeInactive)
        {
            List<GameObject> list = new List<GameObject>();
            if (includeInactive || activeInHierarchy)
            {
                Collect(transform, includeInactive, list);
            }
            return list;
        }

        internal static void Collect(Transform t, bool includeInactive, List<GameObject> list)
        {
            if (!includeInactive && !t.gameObject._ActiveSelf)
            {
                return;
            }
            list.Add(t.gameObject);
            foreach (Transform child in t._Children)
            {
                Collect(child, includeInactive, list);
            }
        }

        /// <summary>
        /// Compares the whole name only, where Unity also reads a name holding '/' as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Player.SceneObjects(false))
            {
                if (go.name == name)
                {
                    return go;
                }
            }
            return null;
        }
    }
}
