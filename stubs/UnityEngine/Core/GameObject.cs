// Stands in for the Unity engine's UnityEngine.GameObject: a named object in a scene holding components, with its
// active flag (OnEnable/OnDisable through the hierarchy), layer and tag.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal List<Component> _components = new List<Component>();
        internal Transform _transform;
        internal bool _activeSelf = true;
        internal SceneManagement.SceneRecord _scene;
        // A prefab template (root): never active in the hierarchy, kept out of the scenes.
        internal bool _template;
        // A blank placeholder for an unset field: kept out of the scenes, gets no messages.
        internal bool _placeholder;

        /// <summary>
        /// Any int is kept here; Unity accepts only layers 0 to 31 and logs an error for others.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted as a tag here, whereas Unity throws a UnityException when the tag
        /// is not defined in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool withTransform)
        {
            this.name = name;
            _scene = SceneManagement.SceneManager.ActiveRecord;
            Engine.Register(this);
            if (withTransform)
            {
                _transform = new Transform();
                _transform._gameObject = this;
                _components.Add(_transform);
            }
        }

        public Transform transform
        {
            get { return _transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                return ActiveChain && !Root._template;
            }
        }

        // activeSelf here and in every parent (a prefab template's own objects count as active here).
        internal bool ActiveChain
        {
            get
            {
                for (Transform t = _transform; !ReferenceEquals(t, null); t = t._parent)
                {
                    if (!t._gameObject._activeSelf)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        internal GameObject Root
        {
            get
            {
                Transform t = _transform;
                while (!ReferenceEquals(t._parent, null))
                {
                    t = t._parent;
                }
                return t._gameObject;
            }
        }

        internal SceneManagement.SceneRecord Scene
        {
            get { return Root._scene; }
        }

        public void SetActive(bool value)
        {
            if (_destroyed || _activeSelf == value)
            {
                return;
            }
            _activeSelf = value;
            Engine.SyncHierarchy(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Component c = AddComponentInternal(componentType);
            Placeholders.Fill(c, 0);
            Engine.Sync(c);
            return c;
        }

        // Adds without placeholders or messages (the prefab reader and the cloner do these themselves).
        internal Component AddComponentInternal(Type componentType)
        {
            if (componentType == typeof(Transform))
            {
                return _transform;
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c._gameObject = this;
            if (c is RectTransform rect)
            {
                Transform old = _transform;
                if (old is RectTransform existing)
                {
                    return existing;
                }
                rect.TakeOver(old);
                _components[_components.IndexOf(old)] = rect;
                _transform = rect;
                return rect;
            }
            _components.Add(c);
            if (!_placeholder && !Root._template)
            {
                // Placeholders and prefab templates get no messages: the loop need not see their components.
                Engine.Register(c);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in _components)
            {
                if (c is T t && !c._destroyed)
                {
                    return t;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in _components)
            {
                if (type.IsInstanceOfType(c) && !c._destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(this, includeInactive, found, true);
            return found.Count > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(this, includeInactive, found, false);
            return found.ToArray();
        }

        private static bool Collect<T>(GameObject go, bool includeInactive, List<T> found, bool firstOnly)
        {
            if (!includeInactive && !go.ActiveChain)
            {
                return false;
            }
            foreach (Component c in go._components)
            {
                if (c is T t && !c._destroyed)
                {
                    found.Add(t);
                    if (firstOnly)
                    {
                        return true;
                    }
                }
            }
            foreach (Transform child in go._transform._children)
            {
                if (Collect(child._gameObject, includeInactive, found, firstOnly) && firstOnly)
                {
                    return true;
                }
            }
            return false;
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = _transform; t != null; t = t._parent)
            {
                if (t._gameObject.ActiveChain)
                {
                    T found = t._gameObject.GetComponent<T>();
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return default(T);
        }

        // Calls the method of that name (any access, no or one parameter) on every component of an active object.
        public void SendMessage(string methodName)
        {
            Send(methodName, null, false);
        }

        public void SendMessage(string methodName, object value)
        {
            Send(methodName, value, true);
        }

        /// <summary>
        /// When no component has the method, nothing happens here; Unity's SendMessage, with its
        /// default RequireReceiver option, logs an error that the message has no receiver.
        /// </summary>
        private void Send(string methodName, object value, bool withArg)
        {
            if (_destroyed || !activeInHierarchy)
            {
                return;
            }
            foreach (Component c in _components.ToArray())
            {
                if (!c._destroyed)
                {
                    Engine.Send(c, methodName, value, withArg);
                }
            }
        }
    }
}
