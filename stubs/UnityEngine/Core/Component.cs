// Stands in for the Unity engine's UnityEngine.Component and Behaviour: a part of a GameObject; a Behaviour can be
// enabled and disabled (OnEnable/OnDisable).

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject _gameObject;
        // Lifecycle state kept by the Engine.
        internal bool _awoken;
        internal bool _enableSent;
        internal bool _started;

        public GameObject gameObject
        {
            get { return _gameObject; }
        }

        public Transform transform
        {
            get { return _gameObject._transform; }
        }

        public override string name
        {
            get { return _gameObject.name; }
            set { _gameObject.name = value; }
        }

        public string tag
        {
            get { return _gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return _gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return _gameObject.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return _gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return _gameObject.GetComponentInParent<T>();
        }

        // Whether the Engine treats this component as enabled (a Behaviour's flag; other components always are).
        internal virtual bool IsEnabledFlag
        {
            get { return true; }
        }
    }

    public class Behaviour : Component
    {
        internal bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                {
                    return;
                }
                _enabled = value;
                if (!_destroyed && _gameObject != null)
                {
                    Engine.Sync(this);
                }
            }
        }

        internal override bool IsEnabledFlag
        {
            get { return _enabled; }
        }
    }
}
