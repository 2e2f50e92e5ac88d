// Stands in for UnityEngine.Animator: nothing is animated. Play records the state, and on the next
// frame the animation events listed for that state (stateEvents, from the prefab file: state name
// -> method names) are sent to the object by SendMessage, if the animator is then enabled on an
// active object.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public Dictionary<string, string[]> stateEvents = new Dictionary<string, string[]>();
        public float speed = 1f;

        private string _state;

        public void Play(string stateName)
        {
            _state = stateName;
            Engine.BeforeFrame -= SendStateEvents;
            Engine.BeforeFrame += SendStateEvents;
        }

        private void SendStateEvents()
        {
            Engine.BeforeFrame -= SendStateEvents;
            if (this == null || !enabled || !gameObject.activeInHierarchy || stateEvents == null)
            {
                return;
            }
            string[] events;
            if (_state != null && stateEvents.TryGetValue(_state, out events))
            {
                foreach (string method in events)
                {
                    gameObject.SendMessage(method);
                }
            }
        }
    }
}
