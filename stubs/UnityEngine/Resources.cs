// Stand-in for Unity: Resources (data files next to the Game assembly, prefabs from the Assets table, blank art placeholders).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
        internal static void Reset() { cache.Clear(); Builder.templates.Clear(); }
        static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        static string FindFile(string path)
        {
            var full = Path.Combine(Root, path);
            var dir = Path.GetDirectoryName(full);
            return Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(full) + ".*").Where(f => !f.EndsWith(".meta")).OrderBy(f => f).FirstOrDefault() : null;
        }

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path) => Load(path, typeof(Object));
        public static Object Load(string path, Type systemTypeInstance)
        {
            var type = systemTypeInstance;
            if (cache.TryGetValue((path, type), out var hit) && hit) return hit;
            Object result;
            if (type == typeof(TextAsset) || type == typeof(Object))
            {
                var file = FindFile(path);
                result = file != null ? new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) } : null;
                if (result == null && type == typeof(Object)) result = Builder.Template(path);
            }
            else if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var g = Builder.Template(path);
                // A path with no template gets an empty placeholder GameObject here, which is
                // cached and reused, unlike Unity, whose Resources.Load returns null for a missing
                // asset.
                if (g == null)
                {
                    g = new GameObject(Path.GetFileName(path), false) { asset = true, placeholder = true };
                    Builder.templates[path] = g;
                }
                result = type == typeof(GameObject) ? g : g.GetComponent(type);
            }
            else result = Builder.Asset(type, Path.GetFileName(path));
            if (result != null) cache[(path, type)] = result;
            return result;
        }

        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            var dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir)) return new Object[0];
            return Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Where(f => !f.EndsWith(".meta"))
                .Select(f => Path.GetRelativePath(Root, Path.ChangeExtension(f, null)).Replace('\\', '/'))
                .Select(p => Load(p, systemTypeInstance)).Where(o => o != null).ToArray();
        }
    }
}
