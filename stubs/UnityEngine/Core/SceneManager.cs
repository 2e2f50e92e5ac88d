// Stands in for the Unity engine's UnityEngine.SceneManagement (SceneManager, Scene, LoadSceneMode) and
// UnityEngine.AsyncOperation. Scenes are not written: loading a scene by name makes an empty scene over a few frames
// (progress stops at 0.9 while allowSceneActivation is false). Objects created belong to the active scene; unloading
// a scene destroys its objects (not those kept with DontDestroyOnLoad). Operations run one after another, advanced
// at the end of each Engine.Step.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        private bool _isDone;

        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;

        public bool isDone
        {
            get { return _isDone; }
        }

        /// <summary>
        /// Handlers run only if added before Finish; Unity instead calls a handler at once when it
        /// is added to an operation that has already completed.
        /// </summary>
        public event Action<AsyncOperation> completed;

        internal void Finish()
        {
            progress = 1f;
            _isDone = true;
            completed?.Invoke(this);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    internal class SceneRecord
    {
        public string Name;
        public bool Loaded;
    }

    public struct Scene
    {
        internal SceneRecord _record;

        public string name
        {
            get { return _record?.Name; }
        }

        public bool isLoaded
        {
            get { return _record != null && _record.Loaded; }
        }

        public override bool Equals(object other) { return other is Scene s && s._record == _record; }
        public override int GetHashCode() { return _record == null ? 0 : _record.GetHashCode(); }
    }

    public static class SceneManager
    {
        // The first scene (the host's boot scene).
        public const string BootSceneName = "Boot";

        private static readonly List<SceneRecord> _loaded = new List<SceneRecord>();
        private static readonly List<Operation> _operations = new List<Operation>();
        private static SceneRecord _active;

        internal static SceneRecord DontDestroyOnLoadScene = new SceneRecord { Name = "DontDestroyOnLoad", Loaded = true };

        private class Operation
        {
            public AsyncOperation Async = new AsyncOperation();
            public string Name;
            public SceneRecord Unload;
            public LoadSceneMode Mode;
        }

        static SceneManager()
        {
            Reset();
        }

        // Raised when a scene has been loaded (before its AsyncOperation completes).
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        internal static SceneRecord ActiveRecord
        {
            get { return _active; }
        }

        internal static void Reset()
        {
            _loaded.Clear();
            _operations.Clear();
            DontDestroyOnLoadScene = new SceneRecord { Name = "DontDestroyOnLoad", Loaded = true };
            _active = NewRecord(BootSceneName);
            _active.Loaded = true;
            _loaded.Add(_active);
        }

        private static SceneRecord NewRecord(string name)
        {
            return new SceneRecord { Name = name };
        }

        public static Scene GetActiveScene()
        {
            return new Scene { _record = _active };
        }

        public static bool SetActiveScene(Scene scene)
        {
            if (scene._record == null || !scene._record.Loaded)
            {
                return false;
            }
            _active = scene._record;
            return true;
        }

        public static Scene GetSceneByName(string name)
        {
            return new Scene { _record = _loaded.Find(s => s.Name == name) };
        }

        /// <summary>
        /// Any name is queued, with no check against a scene list; Unity logs an error and returns
        /// null for a scene that is not in the build.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            Operation op = new Operation { Name = sceneName, Mode = mode };
            _operations.Add(op);
            return op.Async;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            return UnloadSceneAsync(GetSceneByName(sceneName));
        }

        /// <summary>
        /// Unity does not allow unloading the only loaded scene, but this stub does not check for
        /// it; after such an unload no scene is loaded and the active record still points at the
        /// unloaded one.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            if (scene._record == null || !scene._record.Loaded)
            {
                return null;
            }
            Operation op = new Operation { Unload = scene._record };
            _operations.Add(op);
            return op.Async;
        }

        // Called at the end of each frame: the first pending operation moves on by one step.
        internal static void Advance()
        {
            if (_operations.Count == 0)
            {
                return;
            }
            Operation op = _operations[0];
            if (op.Unload != null)
            {
                _operations.RemoveAt(0);
                Unload(op.Unload);
                op.Async.Finish();
                return;
            }
            if (op.Async.progress < 0.9f)
            {
                op.Async.progress = Math.Min(0.9f, op.Async.progress + 0.3f);
                return;
            }
            if (!op.Async.allowSceneActivation)
            {
                return;
            }
            _operations.RemoveAt(0);
            SceneRecord record = NewRecord(op.Name);
            record.Loaded = true;
            _loaded.Add(record);
            if (op.Mode == LoadSceneMode.Single)
            {
                foreach (SceneRecord other in _loaded.ToArray())
                {
                    if (other != record)
                    {
                        Unload(other);
                    }
                }
                _active = record;
            }
            sceneLoaded?.Invoke(new Scene { _record = record }, op.Mode);
            op.Async.Finish();
        }

        private static void Unload(SceneRecord scene)
        {
            foreach (GameObject go in Engine.GameObjects.ToArray())
            {
                if (!go._destroyed && go._transform._parent == null && go._scene == scene)
                {
                    Engine.DestroyNow(go);
                }
            }
            scene.Loaded = false;
            _loaded.Remove(scene);
            if (_active == scene && _loaded.Count > 0)
            {
                _active = _loaded[0];
            }
        }
    }
}
