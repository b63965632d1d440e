// Stand-in for the Unity engine's SceneManager: one scene, index 0, built by the builder that the
// host hands it. LoadScene destroys the scene's objects and builds the scene again.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }

        public GameObject[] GetRootGameObjects()
        {
            return GameObject.scene.ToArray();
        }
    }

    public static class SceneManager
    {
        private static Scene activeScene;

        /// <summary>
        /// Builds the scene's objects; the host sets it.
        /// </summary>
        public static Action sceneBuilder;

        public static Scene GetActiveScene()
        {
            return activeScene;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (GameObject gameObject in GameObject.scene.ToArray())
                Object.Destroy(gameObject);
            activeScene = new Scene { buildIndex = sceneBuildIndex };
            sceneBuilder();
        }
    }
}
