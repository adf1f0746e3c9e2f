// Stand-in for the Unity engine (not available here): UnityEngine.SceneManagement.SceneManager.
// A scene is built by the code registered under its name in scenes; loading is done at once.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string loadedScene;

        // Destroys the current scene's objects, then builds the scene of that name.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Engine.DestroyScene();
            loadedScene = sceneName;
            Debug.Log("Loaded scene " + sceneName);
            if (scenes.TryGetValue(sceneName, out var build))
                build();
            return new AsyncOperation();
        }
    }
}
