// Stand-in for the Unity engine's Resources: a path under the program's Resources folder. A
// .json, .txt or .csv file gives a TextAsset; a .prefab file names its components' types, one a
// line (an empty file is a blank placeholder), and gives a GameObject; nothing there gives null.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path)
        {
            string file = Path.Combine(root, path);
            foreach (string extension in new[] { ".json", ".txt", ".csv" })
            {
                if (File.Exists(file + extension))
                    return new TextAsset(File.ReadAllText(file + extension)) { name = Path.GetFileName(path) };
            }
            if (!File.Exists(file + ".prefab"))
                return null;

            GameObject prefab = new GameObject(Path.GetFileName(path), true);
            foreach (string typeName in File.ReadAllLines(file + ".prefab").Select(l => l.Trim()).Where(l => l.Length > 0))
                prefab.AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).First(t => t != null));
            return prefab;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }
}
