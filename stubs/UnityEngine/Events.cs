// Stand-in for the Unity engine (no engine here): UnityAction and UnityEvent.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> _Calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            _Calls.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            _Calls.Remove(call);
        }

        public void RemoveAllListeners()
        {
            _Calls.Clear();
        }

        public void Invoke()
        {
            foreach (UnityAction call in _Calls.ToArray())
            {
                call();
            }
        }
    }

    /// <summary>
    /// Empty here, where Unity's has AddListener, RemoveListener and Invoke.
    /// </summary>
    public class UnityEvent<T0>
    {
    }
}
