// Stands in for the Unity engine's player loop. UnityEngine.Engine is the stand-in's own driver (not a Unity API):
// the host and the tests call Step to advance one frame. Messages (Awake, OnEnable, Start, FixedUpdate, Update,
// LateUpdate, OnDisable, OnDestroy, ...) are found by name on the component's class and its bases, whatever their access.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly List<GameObject> _gameObjects = new List<GameObject>();
        private static readonly List<Component> _components = new List<Component>();
        private static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        private static readonly List<InvokeTimer> _invokes = new List<InvokeTimer>();
        private static readonly List<KeyValuePair<Object, float>> _destroyQueue = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> _methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        private static float _fixedTime;

        // Raised at the start of each frame (input and Lean Touch read the device state here).
        public static event Action BeforeFrame;

        // Raised after each fixed step's FixedUpdate (2D physics moves bodies and sends trigger messages here).
        public static event Action FixedStep;

        // Set by Application.Quit.
        public static bool QuitRequested { get; set; }

        internal static List<GameObject> GameObjects
        {
            get { return _gameObjects; }
        }

        private class InvokeTimer
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Time;
            public float Repeat;
        }

        // Advances one frame of deltaTime seconds (unscaled).
        public static void Step(float deltaTime = 1f / 60f)
        {
            BeforeFrame?.Invoke();

            Time.frameCount++;
            Time.unscaledDeltaTime = deltaTime;
            Time.unscaledTime += deltaTime;
            float scaled = deltaTime * Time.timeScale;
            Time.time += scaled;

            RunStarts();

            // Unity caps the game time one frame may add at Time.maximumDeltaTime, but nothing
            // caps it here, so the fixed steps always catch up in full: a Step(1f) with
            // fixedDeltaTime 0.02 runs FixedUpdate and FixedStep about 50 times in that one frame.
            while (Time.fixedDeltaTime > 0f && _fixedTime + Time.fixedDeltaTime <= Time.time)
            {
                _fixedTime += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Broadcast("FixedUpdate");
                FixedStep?.Invoke();
            }

            Time.deltaTime = scaled;
            RunStarts();
            Broadcast("Update");
            RunInvokes();
            RunCoroutines(false);
            Broadcast("LateUpdate");
            RunCoroutines(true);
            RunDestroyQueue();
            SceneManagement.SceneManager.Advance();
        }

        public static void Steps(int n)
        {
            for (int i = 0; i < n; i++)
            {
                Step();
            }
        }

        // For tests: destroys every object but the loaded prefabs and blanks, clears the scenes, time and the quit flag;
        // PlayerPrefs and RemoteSettings are read afresh.
        public static void Reset()
        {
            // OnDisable/OnDestroy handlers may make new objects (a singleton looked up again): those go too.
            // Loaded prefabs are assets, and blanks stand for assets: they outlive a reset, as they outlive scenes.
            for (int pass = 0; pass < 10 && !_gameObjects.TrueForAll(Kept); pass++)
            {
                foreach (GameObject go in _gameObjects.ToArray())
                {
                    if (!go._destroyed && go._transform._parent == null && !Kept(go))
                    {
                        DestroyNow(go);
                    }
                }
                _gameObjects.RemoveAll(go => go._destroyed);
            }
            _components.RemoveAll(c => c._destroyed || !Kept(c._gameObject));
            _coroutines.Clear();
            _invokes.Clear();
            _destroyQueue.Clear();
            _fixedTime = 0f;
            Time.Reset();
            Screen.Reset();
            Random.Reset();
            QuitRequested = false;
            SceneManagement.SceneManager.Reset();
            PlayerPrefs.Reload();
            RemoteSettings.Reload();
            InputDevice.Reset();
        }

        private static bool Kept(GameObject go)
        {
            return go.Root._template || go.Root._placeholder;
        }

        internal static void Register(GameObject go)
        {
            _gameObjects.Add(go);
        }

        internal static void Register(Component c)
        {
            _components.Add(c);
        }

        // ---- messages ----

        // A method of that name with no parameter (or, when withArg, preferably one parameter), on the class or its bases.
        internal static MethodInfo FindMethod(Type type, string name, bool withArg)
        {
            Dictionary<string, MethodInfo> byName;
            if (!_methods.TryGetValue(type, out byName))
            {
                byName = new Dictionary<string, MethodInfo>();
                _methods[type] = byName;
            }
            string key = withArg ? name + "/1" : name;
            MethodInfo method;
            if (!byName.TryGetValue(key, out method))
            {
                MethodInfo none = null;
                MethodInfo one = null;
                for (Type t = type; t != null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name != name || m.IsGenericMethodDefinition)
                        {
                            continue;
                        }
                        int count = m.GetParameters().Length;
                        if (count == 0 && none == null)
                        {
                            none = m;
                        }
                        else if (count == 1 && one == null)
                        {
                            one = m;
                        }
                    }
                }
                method = withArg ? (one ?? none) : none;
                byName[key] = method;
            }
            return method;
        }

        // Calls the message if the component's class has it; an exception is logged, as Unity does, and the loop goes on.
        internal static void Send(Component c, string name, object arg = null, bool withArg = false)
        {
            MethodInfo method = FindMethod(c.GetType(), name, withArg);
            if (method == null)
            {
                return;
            }
            try
            {
                ParameterInfo[] parameters = method.GetParameters();
                object result = method.Invoke(c, parameters.Length == 0 ? null : new[] { arg ?? DefaultOf(parameters[0].ParameterType) });
                // Any message that returns an IEnumerator is started as a coroutine here, Update
                // and LateUpdate included, whereas Unity refuses that for Update and similar
                // per-frame messages and logs an error.
                if (result is IEnumerator routine && c is MonoBehaviour mb && mb._gameObject.activeInHierarchy)
                {
                    StartCoroutine(mb, routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }

        private static object DefaultOf(Type type)
        {
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        private static bool Runs(Component c)
        {
            return !c._destroyed && c._started && c._enableSent && c.IsEnabledFlag && c._gameObject.activeInHierarchy;
        }

        private static void Broadcast(string message)
        {
            foreach (Component c in _components.ToArray())
            {
                if (FindMethod(c.GetType(), message, false) != null && Runs(c))
                {
                    Send(c, message);
                }
            }
        }

        private static void RunStarts()
        {
            foreach (Component c in _components.ToArray())
            {
                if (!c._started && !c._destroyed && c._enableSent && c.IsEnabledFlag && c._gameObject.activeInHierarchy)
                {
                    c._started = true;
                    Send(c, "Start");
                }
            }
        }

        // Brings a component's Awake/OnEnable/OnDisable state in line with its object and its enabled flag.
        internal static void Sync(Component c)
        {
            if (c._destroyed || c._gameObject._placeholder)
            {
                return;
            }
            bool active = c._gameObject.activeInHierarchy;
            if (active && !c._awoken)
            {
                c._awoken = true;
                Send(c, "Awake");
                if (c._destroyed)
                {
                    return;
                }
                active = c._gameObject.activeInHierarchy;
            }
            bool enable = active && c.IsEnabledFlag && c._awoken;
            if (enable && !c._enableSent)
            {
                c._enableSent = true;
                Send(c, "OnEnable");
            }
            else if (!enable && c._enableSent)
            {
                c._enableSent = false;
                Send(c, "OnDisable");
            }
            if (!c._gameObject.activeInHierarchy && c is MonoBehaviour mb)
            {
                StopAllCoroutines(mb);
            }
        }

        // After an object's active flag or parent changed: every component in its hierarchy, parents first.
        internal static void SyncHierarchy(GameObject go)
        {
            if (go._destroyed)
            {
                return;
            }
            foreach (Component c in go._components.ToArray())
            {
                Sync(c);
            }
            foreach (Transform child in go._transform._children.ToArray())
            {
                SyncHierarchy(child._gameObject);
            }
        }

        // ---- destroying ----

        internal static void QueueDestroy(Object obj, float delay)
        {
            _destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        private static void RunDestroyQueue()
        {
            List<KeyValuePair<Object, float>> due = _destroyQueue.FindAll(e => e.Value <= Time.time);
            _destroyQueue.RemoveAll(e => e.Value <= Time.time);
            foreach (KeyValuePair<Object, float> entry in due)
            {
                if (!entry.Key._destroyed)
                {
                    DestroyNow(entry.Key);
                }
            }
        }

        /// <summary>
        /// A Transform passed here is skipped without any message, whereas Unity refuses to destroy
        /// a Transform and logs an error.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                List<GameObject> all = new List<GameObject>();
                CollectHierarchy(go, all);
                foreach (GameObject g in all)
                {
                    foreach (Component c in g._components.ToArray())
                    {
                        if (c._enableSent)
                        {
                            c._enableSent = false;
                            Send(c, "OnDisable");
                        }
                    }
                }
                foreach (GameObject g in all)
                {
                    foreach (Component c in g._components.ToArray())
                    {
                        MarkDestroyed(c);
                    }
                    g._destroyed = true;
                    _gameObjects.Remove(g);
                }
                Transform parent = go._transform._parent;
                if (parent != null)
                {
                    parent._children.Remove(go._transform);
                }
            }
            else if (obj is Component c && !(obj is Transform))
            {
                if (c._enableSent)
                {
                    c._enableSent = false;
                    Send(c, "OnDisable");
                }
                MarkDestroyed(c);
                c._gameObject._components.Remove(c);
            }
            else if (!(obj is Transform))
            {
                obj._destroyed = true;
            }
        }

        private static void MarkDestroyed(Component c)
        {
            if (c._destroyed)
            {
                return;
            }
            if (c._awoken)
            {
                Send(c, "OnDestroy");
            }
            c._destroyed = true;
            _components.Remove(c);
            if (c is MonoBehaviour mb)
            {
                StopAllCoroutines(mb);
                CancelInvokes(mb);
            }
        }

        private static void CollectHierarchy(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go._transform._children)
            {
                CollectHierarchy(child._gameObject, all);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { _owner = owner };
            co._stack.Push(routine);
            _coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutine(Coroutine co)
        {
            if (co != null)
            {
                co._done = true;
                _coroutines.Remove(co);
            }
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in _coroutines.ToArray())
            {
                if (co._owner == (object)owner)
                {
                    StopCoroutine(co);
                }
            }
        }

        // Runs the coroutine to its next yield (nested routines first), and notes what it waits for.
        private static void Advance(Coroutine co)
        {
            co._stepFrame = Time.frameCount;
            co._wait = null;
            while (!co._done)
            {
                IEnumerator top = co._stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    StopCoroutine(co);
                    return;
                }
                if (co._done)
                {
                    return;
                }
                if (!moved)
                {
                    co._stack.Pop();
                    if (co._stack.Count == 0)
                    {
                        StopCoroutine(co);
                        return;
                    }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    co._stack.Push(nested);
                    continue;
                }
                co._wait = current;
                if (current is WaitForSeconds seconds)
                {
                    co._resumeTime = Time.time + seconds._seconds;
                }
                return;
            }
        }

        private static bool Ready(Coroutine co)
        {
            object wait = co._wait;
            if (wait is WaitForSeconds)
            {
                return Time.time >= co._resumeTime;
            }
            if (wait is Coroutine other)
            {
                return other._done;
            }
            if (wait is AsyncOperation op)
            {
                return op.isDone;
            }
            return true;
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in _coroutines.ToArray())
            {
                if (co._done)
                {
                    continue;
                }
                if (co._owner._destroyed)
                {
                    StopCoroutine(co);
                    continue;
                }
                // A coroutine waiting on WaitForEndOfFrame resumes in the second pass, after
                // LateUpdate and the per-frame coroutines, with no rendering in between; in Unity
                // it resumes after the frame has been rendered.
                bool waitsForEnd = co._wait is WaitForEndOfFrame;
                if (endOfFrame)
                {
                    if (waitsForEnd)
                    {
                        Advance(co);
                    }
                }
                else if (!waitsForEnd && co._stepFrame < Time.frameCount && Ready(co))
                {
                    Advance(co);
                }
            }
        }

        // ---- Invoke timers (game time; they go on while the object is inactive, as in Unity) ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeatRate)
        {
            _invokes.Add(new InvokeTimer { Owner = owner, Method = method, Time = Time.time + time, Repeat = repeatRate });
        }

        internal static void CancelInvokes(MonoBehaviour owner)
        {
            _invokes.RemoveAll(i => i.Owner == (object)owner);
        }

        private static void RunInvokes()
        {
            foreach (InvokeTimer timer in _invokes.ToArray())
            {
                if (!_invokes.Contains(timer) || timer.Owner._destroyed || Time.time < timer.Time)
                {
                    continue;
                }
                if (timer.Repeat > 0f)
                {
                    timer.Time += timer.Repeat;
                }
                else
                {
                    _invokes.Remove(timer);
                }
                Send(timer.Owner, timer.Method);
            }
        }
    }
}
