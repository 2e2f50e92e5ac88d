/*
 * Runs scene changes as coroutines that pass through a scene named "Load". "Load" is loaded
 * additively first, then the target is loaded additively behind it with activation held until
 * progress reaches 0.9. After that, "Load" is unloaded and the target is made active. The static
 * Loading and LoadPercent are shared by all three coroutines, so a display can poll LoadPercent
 * and later calls can wait on Loading.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoadManager : Singleton<SceneLoadManager>
{
    public delegate void SceneLoadBegin(bool isGameScene);
    public event SceneLoadBegin OnSceneLoadBegin;
    public delegate void SceneLoadComplete(bool isGameScene);
    public event SceneLoadComplete OnSceneLoadComplete;

    /// <summary>
    /// Static, so it reflects a load started through any instance. LoadScene skips entirely while
    /// it is true, whereas LoadAdditiveScene and UnloadScene wait for it to clear.
    /// </summary>
    public static bool Loading { get; private set; }
    public static float LoadPercent { get; private set; }

    private static AsyncOperation LoadOperation { get; set; }
    private static AsyncOperation UnloadOperation { get; set; }

    /// <summary>
    /// Must be driven as a coroutine; while Loading is true it ends at once, loads nothing and
    /// raises no events.
    /// </summary>
    public IEnumerator LoadScene(string levelToLoad, bool isGameScene = false)
    {
        if (!Loading)
        {
            LoadPercent = 0;
            Scene currentScene = SceneManager.GetActiveScene();
            Loading = true;

            LoadOperation = SceneManager.LoadSceneAsync("Load", LoadSceneMode.Additive);
            LoadOperation.allowSceneActivation = true;

            while (!LoadOperation.isDone)
            {
                yield return null;
            }

            if (LoadOperation.isDone)
            {
                // The scene captured before "Load" was added is unloaded here, so "Load" stays on
                // screen while the old scene goes away.
                UnloadOperation = SceneManager.UnloadSceneAsync(currentScene);

                while (!UnloadOperation.isDone)
                {
                    yield return null;
                }

                // Raised after the old scene is gone but before the target scene starts loading.
                if (OnSceneLoadBegin != null)
                    OnSceneLoadBegin(isGameScene);

                LoadOperation = SceneManager.LoadSceneAsync(levelToLoad, LoadSceneMode.Additive);
                LoadOperation.allowSceneActivation = false;

                LoadPercent = 0;

                // While allowSceneActivation is false, Unity holds progress at 0.9, so this loop
                // reports LoadPercent from 0 up to just under 0.9.
                while (LoadOperation.progress < 0.9f)
                {
                    LoadPercent = LoadOperation.progress;
                    yield return null;
                }

                LoadOperation.allowSceneActivation = true;

                while (!LoadOperation.isDone)
                {
                    LoadPercent = LoadOperation.progress;
                    yield return null;
                }
                LoadPercent = LoadOperation.progress;
                if (LoadOperation.isDone)
                {
                    UnloadOperation = SceneManager.UnloadSceneAsync("Load");

                    while (!UnloadOperation.isDone)
                    {
                        yield return null;
                    }

                    // Loading is cleared before InitializeGame and OnSceneLoadComplete run, so
                    // their handlers can start another LoadScene.
                    SceneManager.SetActiveScene(SceneManager.GetSceneByName(levelToLoad));
                    Loading = false;

                    if(isGameScene)
                        Singleton<GDGameManager>.Instance.InitializeGame();

                    if (OnSceneLoadComplete != null)
                    {
                        OnSceneLoadComplete(isGameScene);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unlike LoadScene, this waits for a running load to finish instead of skipping. It leaves the
    /// current scenes loaded and raises no events.
    /// </summary>
    public IEnumerator LoadAdditiveScene(string levelToLoad)
    {

        while(Loading == true)
        {
            yield return null;
        }

        LoadPercent = 0;
        Loading = true;

        LoadOperation = SceneManager.LoadSceneAsync("Load", LoadSceneMode.Additive);
        LoadOperation.allowSceneActivation = true;

        while (!LoadOperation.isDone)
        {
            yield return null;
        }

        if (LoadOperation.isDone)
        {
            LoadOperation = SceneManager.LoadSceneAsync(levelToLoad, LoadSceneMode.Additive);
            LoadOperation.allowSceneActivation = false;

            LoadPercent = 0;

            while (LoadOperation.progress < 0.9f)
            {
                LoadPercent = LoadOperation.progress;
                yield return null;
            }

            LoadOperation.allowSceneActivation = true;

            while (!LoadOperation.isDone)
            {
                LoadPercent = LoadOperation.progress;
                yield return null;
            }
            LoadPercent = LoadOperation.progress;
            if (LoadOperation.isDone)
            {
                UnloadOperation = SceneManager.UnloadSceneAsync("Load");

                while (!UnloadOperation.isDone)
                {
                    yield return null;
                }

                SceneManager.SetActiveScene(SceneManager.GetSceneByName(levelToLoad));
                Loading = false;
            }
        }
    }

    public IEnumerator UnloadScene(string levelToUnload)
    {
        while(Loading == true)
        {
            yield return null;
        }

        // If the last LoadOperation is still in progress, the unload is skipped and the coroutine
        // ends without unloading anything.
        if (LoadOperation == null || LoadOperation.isDone)
        {
            UnloadOperation = SceneManager.UnloadSceneAsync(levelToUnload);

            while (!UnloadOperation.isDone)
            {
                yield return null;
            }
        }
    }
}
