/*
 * Wraps scene loading by name: additive loads, finding the first root object with a given name in
 * a named scene (or null), and a shared set of scene names marked immortal through any object in
 * them, where repeats collapse.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Leviathan.Scenes
{
    public static class LeviathanSceneManager
    {
        public static HashSet<string> immortalScenes = new HashSet<string>();

        public static void LoadAdditiveScene(string sceneName)
        {
            SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
        }

        public static GameObject getObjectFromScene(string sceneName, string objectName)
        {
            foreach (GameObject obj in SceneManager.GetSceneByName(sceneName).GetRootGameObjects())
            {
                if (obj.name == objectName)
                {
                    return obj;
                }
            }
            return null;
        }

        public static void MarkSceneImmortalFromGameObject(GameObject obj)
        {
            immortalScenes.Add(obj.scene.name);
        }
    }
}
