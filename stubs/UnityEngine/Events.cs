// Stand-in for the Unity engine (no engine here): UnityAction and UnityEvent.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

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

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> _Calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            _Calls.Add(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            _Calls.Remove(call);
        }

        public void RemoveAllListeners()
        {
            _Calls.Clear();
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in _Calls.ToArray())
            {
                call(arg0);
            }
        }
    }
}
