// Stands in for UnityEngine.Events.UnityEvent, UnityEvent<T0> and UnityAction: an event that calls
// the listeners added in code, in the order added. (A scene's persistent listeners have no place
// here: the tests do the scene's part by adding listeners.) As in Unity, a copy of an event made by
// Instantiate does not carry the listeners added in code: they are held outside the event object.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public class UnityEvent
    {
        private static ConditionalWeakTable<UnityEvent, List<UnityAction>> _listeners = new ConditionalWeakTable<UnityEvent, List<UnityAction>>();

        public void AddListener(UnityAction call)
        {
            _listeners.GetOrCreateValue(this).Add(call);
        }

        public void RemoveAllListeners()
        {
            _listeners.GetOrCreateValue(this).Clear();
        }

        public void Invoke()
        {
            foreach (UnityAction call in _listeners.GetOrCreateValue(this).ToArray())
            {
                call();
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0>
    {
        private static ConditionalWeakTable<UnityEvent<T0>, List<UnityAction<T0>>> _listeners = new ConditionalWeakTable<UnityEvent<T0>, List<UnityAction<T0>>>();

        public void AddListener(UnityAction<T0> call)
        {
            _listeners.GetOrCreateValue(this).Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in _listeners.GetOrCreateValue(this).ToArray())
            {
                call(arg0);
            }
        }
    }
}
