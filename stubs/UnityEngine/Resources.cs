// Stand-in for the Unity engine (not available here): UnityEngine.Resources, reading the files of
// the Resources folder that the game ships beside the build's output.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        // The path has no extension; null when no file has that name.
        public static T Load<T>(string path) where T : TextAsset, new()
        {
            var full = Path.Combine(Root, path);
            var file = Directory.GetFiles(Path.GetDirectoryName(full), Path.GetFileName(full) + ".*").FirstOrDefault();
            return file == null ? null : new T { name = Path.GetFileName(full), text = File.ReadAllText(file) };
        }

        public static T[] LoadAll<T>(string path) where T : Sprite, new()
        {
            return Directory.GetFiles(Path.Combine(Root, path), "*.png")
                .Select(f => new T { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
        }
    }
}
