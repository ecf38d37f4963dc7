// Stand-in for the Unity engine (no engine here): Transform (world position, Euler rotation) and RectTransform (centre anchors, 1 unit a pixel).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform _Parent;
        internal List<Transform> _Children = new List<Transform>();
        internal Vector3 _Position;
        internal Vector3 _Scale = Vector3.one;
        internal Quaternion _Rotation = Quaternion.identity;

        // Kept in world space; moving a transform moves its children with it.
        public Vector3 position
        {
            get { return _Position; }
            set { Move(value - _Position); }
        }

        private void Move(Vector3 delta)
        {
            _Position += delta;
            foreach (Transform child in _Children)
            {
                child.Move(delta);
            }
        }

        public Vector3 localScale
        {
            get { return _Scale; }
            set { _Scale = value; }
        }

        /// <summary>
        /// Multiplies the scales up the parent chain and ignores rotation. Unity's lossyScale also
        /// takes a rotated parent into account, so the two differ once any parent is turned.
        /// </summary>
        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = _Scale;
                for (Transform p = _Parent; p != null; p = p._Parent)
                {
                    s = new Vector3(s.x * p._Scale.x, s.y * p._Scale.y, s.z * p._Scale.z);
                }
                return s;
            }
        }

        public Quaternion rotation
        {
            get { return _Rotation; }
            set { eulerAngles = value.eulerAngles; }
        }

        // Each angle in [0, 360), as Unity gives them back.
        public Vector3 eulerAngles
        {
            get { return _Rotation.eulerAngles; }
            set { _Rotation = Quaternion.Euler(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        private static float Wrap(float angle)
        {
            angle %= 360f;
            return angle < 0 ? angle + 360f : angle;
        }

        /// <summary>
        /// Turns only this transform: its children keep their positions and rotations. In Unity,
        /// turning a parent also turns its children and moves them around it.
        /// </summary>
        public void Rotate(Vector3 eulers)
        {
            eulerAngles += eulers;
        }

        public Transform parent
        {
            get { return _Parent; }
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        // Without worldPositionStays the offset from the parent is kept instead.
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == _Parent)
            {
                return;
            }
            bool was = gameObject.activeInHierarchy;
            Vector3 local = _Position - (_Parent == null ? Vector3.zero : _Parent._Position);
            Detach();
            _Parent = parent;
            if (parent == null)
            {
                Player._Roots.Add(gameObject);
            }
            else
            {
                parent._Children.Add(this);
            }
            if (!worldPositionStays)
            {
                position = (parent == null ? Vector3.zero : parent._Position) + local;
            }
            if (was != gameObject.activeInHierarchy)
            {
                gameObject.Refresh();
            }
        }

        internal void Detach()
        {
            if (_Parent == null)
            {
                Player._Roots.Remove(gameObject);
            }
            else
            {
                _Parent._Children.Remove(this);
            }
        }

        public int childCount
        {
            get { return _Children.Count; }
        }

        public Transform GetChild(int index)
        {
            return _Children[index];
        }

        public void SetAsLastSibling()
        {
            Detach();
            if (_Parent == null)
            {
                Player._Roots.Add(gameObject);
            }
            else
            {
                _Parent._Children.Add(this);
            }
        }

        // A child by name, or a path of names joined by '/'; inactive children too.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t._Children.Find(c => c.name == part);
                if (t == null)
                {
                    return null;
                }
            }
            return t;
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }

        // Anchors and pivot at the centre: the offset from the parent's position.
        public Vector2 anchoredPosition
        {
            get { return position - (_Parent == null ? Vector3.zero : _Parent._Position); }
            set
            {
                Vector3 origin = _Parent == null ? Vector3.zero : _Parent._Position;
                position = new Vector3(origin.x + value.x, origin.y + value.y, _Position.z);
            }
        }

        // Bottom-left, top-left, top-right, bottom-right.
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            // The corners are taken from size and scale alone, with no rotation. Unity turns the
            // corners with the transform's rotation.
            Vector3 scale = lossyScale;
            float w = sizeDelta.x * scale.x / 2f;
            float h = sizeDelta.y * scale.y / 2f;
            Vector3 p = _Position;
            fourCornersArray[0] = new Vector3(p.x - w, p.y - h, p.z);
            fourCornersArray[1] = new Vector3(p.x - w, p.y + h, p.z);
            fourCornersArray[2] = new Vector3(p.x + w, p.y + h, p.z);
            fourCornersArray[3] = new Vector3(p.x + w, p.y - h, p.z);
        }
    }
}
