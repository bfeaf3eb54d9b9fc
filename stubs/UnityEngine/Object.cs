// Stand-in for Unity: UnityEngine.Object (identity, destroyed-is-null, Instantiate, Destroy) and the script attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal bool destroyed;
        readonly int id = ++nextId;
        string _name = "";
        public virtual string name { get => _name; set => _name = value ?? ""; }
        public int GetInstanceID() => id;
        public override string ToString() => name + " (" + GetType().FullName + ")";
        public override bool Equals(object o) => o is Object b ? this == b : (o == null && destroyed);
        public override int GetHashCode() => id;
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj, float t = 0f) { if (obj) Loop.ScheduleDestroy(obj, t); }
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            // A child object here marks its root as kept across loads, whereas Unity warns that
            // DontDestroyOnLoad only works on root objects and leaves the child alone.
            if (go) go.transform.root.gameObject.dontDestroy = true;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, null, null, false);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, null, null, false);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Clone(original, parent, null, null, worldPositionStays);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, null, position, rotation, true);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Clone(original, parent, position, rotation, true);
        public static Object Instantiate(Object original) => Clone(original, null, null, null, false);
        public static Object Instantiate(Object original, Transform parent) => Clone(original, parent, null, null, false);

        static Object Clone(Object original, Transform parent, Vector3? pos, Quaternion? rot, bool worldStays)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                var o = (Object)Activator.CreateInstance(original.GetType(), true);
                // Non-GameObject objects such as ScriptableObjects get every instance field
                // copied, private and non-serialized ones included, since engine is true here;
                // Unity's instantiate copies only serialized fields.
                CopyFields(original, o, null, true);
                o.name = original.name + "(Clone)";
                return o;
            }
            var map = new Dictionary<Object, Object>();
            var order = new List<GameObject>();
            var clone = CloneTree(srcGo, map, order);
            foreach (var kv in map.ToList())
                if (kv.Key is Component c && !(c is Transform)) CopyFields(c, kv.Value, map, c.GetType().Assembly == typeof(Object).Assembly);
            clone.name = srcGo.name + "(Clone)";
            if (parent != null) clone.transform.SetParent(parent, false); else Loop.roots.Add(clone);
            if (pos.HasValue) { clone.transform.position = pos.Value; clone.transform.rotation = rot.Value; }
            else if (parent == null || worldStays) { clone.transform.position = srcGo.transform.position; clone.transform.rotation = srcGo.transform.rotation; }
            Loop.Activate(clone);
            return original is GameObject ? clone : map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<GameObject> order)
        {
            var g = new GameObject(src.name, false) { activeSelfField = src.activeSelf, tag = src.tag, layer = src.layer, placeholder = src.placeholder };
            order.Add(g);
            map[src] = g;
            Transform st = src.transform, t = g.transform;
            map[st] = t;
            t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
            if (st is RectTransform sr && t is RectTransform r) { r.sizeDelta = sr.sizeDelta; r.anchoredPosition = sr.anchoredPosition; r.pivot = sr.pivot; }
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = g;
                if (c is Behaviour b) ((Behaviour)n).enabledField = b.enabledField;
                g.components.Add(n);
                map[c] = n;
            }
            for (int i = 0; i < st.childCount; i++) { var cc = CloneTree(st.GetChild(i).gameObject, map, order); cc.transform.parentField = t; t.children.Add(cc.transform); }
            return g;
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        internal static FieldInfo[] SerializedFields(Type type, bool engine)
        {
            lock (fieldCache)
            {
                if (fieldCache.TryGetValue(type, out var fs)) return fs;
                var list = new List<FieldInfo>();
                for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (engine || ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && !typeof(Delegate).IsAssignableFrom(f.FieldType)))
                            list.Add(f);
                return fieldCache[type] = list.ToArray();
            }
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, bool engine)
        {
            foreach (var f in SerializedFields(src.GetType(), engine)) f.SetValue(dst, CopyValue(f.GetValue(src), map));
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map != null && map.TryGetValue(o, out var m) ? m : o;
                case Events.UnityEventBase e:
                    var ne = (Events.UnityEventBase)Activator.CreateInstance(e.GetType());
                    foreach (var d in e.persistent) ne.persistent.Add(Delegate.CreateDelegate(d.GetType(), CopyValue(d.Target, map), d.Method));
                    return ne;
                case Array a:
                    var na = (Array)a.Clone();
                    if (!a.GetType().GetElementType().IsValueType) for (int i = 0; i < na.Length; i++) na.SetValue(CopyValue(na.GetValue(i), map), i);
                    return na;
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var x in l) nl.Add(CopyValue(x, map));
                    return nl;
                // Any other reference value, such as an instance of a [Serializable] class or a
                // Dictionary, is shared between the original and the clone, whereas Unity's
                // serializer gives the clone its own copy of serializable class fields.
                default: return v;
            }
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type type) => Loop.AllObjects(false).FirstOrDefault(o => type.IsInstanceOfType(o));
    }


    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class InspectorNameAttribute : Attribute { public InspectorNameAttribute(string displayName) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
}
