// Stand-in for the Unity engine (no engine here): Object, whose destroyed instances compare equal to null.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags
    {
        HideAndDontSave = 61
    }

    public class Object
    {
        private static readonly Dictionary<(Type, string), MethodInfo> _Messages = new Dictionary<(Type, string), MethodInfo>();

        private string _Name;
        internal bool _Destroyed;

        // A message (Awake, OnEnable, Start, ...) is found by name on the class and its bases, private or not; null when none has it.
        internal static MethodInfo FindMessage(Type type, string message)
        {
            if (!_Messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(Object); t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                _Messages[(type, message)] = method;
            }
            return method;
        }

        public Object()
        {
        }

        public string name
        {
            get { return this is Component c ? c.gameObject.name : _Name; }
            set
            {
                if (this is Component c)
                {
                    c.gameObject.name = value;
                }
                else
                {
                    _Name = value;
                }
            }
        }

        public HideFlags hideFlags { get; set; }

        // Takes effect at the end of the frame (Player.RunFrame).
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                Player._Destroy.Add(obj);
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Player.SceneObjects(false))
            {
                if (go is T found)
                {
                    return found;
                }
                T c = go.GetComponent<T>();
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }

        private static bool IsNull(Object o)
        {
            return (object)o == null || o._Destroyed;
        }

        public static implicit operator bool(Object exists)
        {
            return !IsNull(exists);
        }

        // As in Unity: a destroyed object equals null, and two objects are equal only when they are the same.
        public static bool operator ==(Object x, Object y)
        {
            if ((object)x == null || (object)y == null)
            {
                return IsNull(x) && IsNull(y);
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            return other == null ? _Destroyed : ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return IsNull(this) ? "null" : name + " (" + GetType().FullName + ")";
        }
    }
}
