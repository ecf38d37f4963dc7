// Stand-in for the Unity engine (no engine here): GL (keeps what is drawn), Material, Shader, Gizmos, renderers, audio, 2D collisions, attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // No renderer: the batches drawn since the frame began are kept in Batches.
    public static class GL
    {
        public const int LINES = 1;
        public const int TRIANGLES = 4;

        public sealed class Batch
        {
            public readonly int mode;
            public readonly List<Vector3> vertices = new List<Vector3>();
            public readonly List<Color> colors = new List<Color>();

            internal Batch(int mode)
            {
                this.mode = mode;
            }
        }

        public static readonly List<Batch> Batches = new List<Batch>();
        private static Batch _Open;
        private static Color _Color = UnityEngine.Color.white;

        public static void Begin(int mode)
        {
            _Open = new Batch(mode);
        }

        public static void Color(Color c)
        {
            _Color = c;
        }

        public static void Vertex(Vector3 v)
        {
            if (_Open != null)
            {
                _Open.vertices.Add(v);
                _Open.colors.Add(_Color);
            }
        }

        public static void End()
        {
            if (_Open != null)
            {
                Batches.Add(_Open);
                _Open = null;
            }
        }

        /// <summary>
        /// This is empty here, as are PopMatrix and LoadOrtho. Unity saves and restores the
        /// matrices, and LoadOrtho sets an orthographic projection. Here each vertex is kept
        /// exactly as it was passed to Vertex.
        /// </summary>
        public static void PushMatrix()
        {
        }

        public static void PopMatrix()
        {
        }

        public static void LoadOrtho()
        {
        }
    }

    public sealed class Shader : Object
    {
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, int> _Ints = new Dictionary<string, int>();

        /// <summary>
        /// The shader is ignored here, while a Unity material draws with it.
        /// </summary>
        public Material(Shader shader)
        {
        }

        public void SetInt(string name, int value)
        {
            _Ints[name] = value;
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }

    public sealed class TrailRenderer : Component
    {
        public void Clear()
        {
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1f;
    }

    // No physics: OnCollisionEnter2D is never sent.
    public struct ContactPoint2D
    {
        public Vector2 normal { get; }
    }

    public class Collision2D
    {
        private readonly ContactPoint2D[] _Contacts = new ContactPoint2D[0];

        public Transform transform { get; }

        public ContactPoint2D GetContact(int index)
        {
            return _Contacts[index];
        }
    }

    // Editor only: nothing runs in edit mode here.
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}

namespace UnityEngine.Rendering
{
    public enum BlendMode
    {
        SrcAlpha = 5,
        OneMinusSrcAlpha = 10
    }
}
