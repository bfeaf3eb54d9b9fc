// Stand-in for Unity: the host side of the engine (what the player's window and input would do), used by example/ and tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameSeconds = 1f / 30f;
        public static bool QuitRequested => Application.quitRequested;
        public static IReadOnlyList<string> Played => AudioSource.played;
        public static IReadOnlyList<string> OpenedUrls => Application.openedUrls;

        public static void Reset()
        {
            Loop.Reset();
            SceneManagement.SceneManager.Reset();
            Resources.Reset();
            Input.Clear();
            PlayerPrefs.Reload();
            EventSystem.current = null;
            Application.quitRequested = false;
            AudioSource.played.Clear(); Application.openedUrls.Clear();
            Loop.UseContext(); // 调用的线程就是引擎主线程: await 的后续在帧里跑
        }

        public static void Frame() => Loop.Frame();

        public static void Run(float seconds) => RunUntil(() => false, seconds);

        public static bool RunUntil(Func<bool> cond, float timeoutSeconds)
        {
            var end = Time.realtimeSinceStartup + timeoutSeconds;
            var next = Time.realtimeSinceStartup;
            while (true)
            {
                if (cond()) return true;
                if (Time.realtimeSinceStartup >= end) return false;
                var wait = next - Time.realtimeSinceStartup;
                if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
                // The schedule advances by one frame interval per pass but is never allowed to
                // fall more than one interval behind real time, so after a slow frame only a frame
                // or two run without sleeping rather than a long burst.
                next = Math.Max(next + FrameSeconds, Time.realtimeSinceStartup - FrameSeconds);
                Frame();
            }
        }

        public static GameObject Find(string path)
        {
            var parts = path.Trim('/').Split('/');
            GameObject Walk(GameObject start)
            {
                var t = start.transform;
                foreach (var part in parts.Skip(1))
                {
                    var p = part.Split('#'); // "名字#N": 同名兄弟中的第 N 个 (从 0 数)
                    t = t.children.Where(c => c.gameObject.name == p[0] && !c.destroyed).ElementAtOrDefault(p.Length > 1 ? int.Parse(p[1]) : 0);
                    if (t == null) return null;
                }
                return t.gameObject.activeInHierarchy ? t.gameObject : null;
            }
            // Active roots with a matching name are searched first; the search then falls back to
            // Loop.LiveObjects with that name, in case the first part names a non-root object.
            return Loop.roots.Where(r => r.name == parts[0] && r.activeInHierarchy).Select(Walk).FirstOrDefault(g => g != null)
                ?? Loop.LiveObjects(false).Where(g => g.name == parts[0]).Select(Walk).FirstOrDefault(g => g != null);
        }
        static GameObject Need(string path) => Find(path) ?? throw new InvalidOperationException("No active object at '" + path + "'");
        static void InContext(Action a)
        {
            var saved = SynchronizationContext.Current;
            Loop.UseContext();
            try { a(); } finally { SynchronizationContext.SetSynchronizationContext(saved); }
        }

        public static bool Click(string path)
        {
            var g = Need(path);
            var data = new PointerEventData(EventSystem.current) { position = Input.mousePosition, pointerPress = g };
            bool done = false;
            InContext(() =>
            {
                // Down handlers run only when no enabled click handler was found, and every
                // handler is called through Loop.Guard.
                foreach (var h in g.GetComponents<IPointerClickHandler>()) if (!(h is Behaviour b) || b.isActiveAndEnabled) { done = true; Loop.Guard(() => h.OnPointerClick(data)); }
                if (!done) foreach (var h in g.GetComponents<IPointerDownHandler>()) if (!(h is Behaviour b) || b.isActiveAndEnabled) { done = true; Loop.Guard(() => h.OnPointerDown(data)); }
            });
            if (!done) { MouseTarget(g); Key(KeyCode.Mouse0); } // 没有指针事件: 鼠标在它上面按下抬起 (场景里的塔由 RayManager 选中)
            return done;
        }

        public static bool Toggle(string path, bool value)
        {
            var t = Need(path).GetComponent<Toggle>() ?? throw new InvalidOperationException("No Toggle at '" + path + "'");
            if (t.isOn != value && t.IsActive() && t.interactable) InContext(() => t.isOn = value);
            return t.isOn == value;
        }

        public static void Type(string path, string text)
        {
            var f = Need(path).GetComponent<InputField>() ?? throw new InvalidOperationException("No InputField at '" + path + "'");
            if (!f.interactable) return;
            InContext(() => { f.text = text; f.onEndEdit.Invoke(f.text); });
        }

        public static void Select(string path, int index)
        {
            var d = Need(path).GetComponent<Dropdown>() ?? throw new InvalidOperationException("No Dropdown at '" + path + "'");
            if (d.interactable) InContext(() => d.value = index);
        }

        public static void Key(KeyCode key) => Input.Press(key);
        public static void MouseTarget(GameObject target) { Input.target = target; if (target) Input.mousePosition = target.transform.position; }

        public static string Tree()
        {
            var sb = new StringBuilder();
            void Dump(GameObject g, int depth)
            {
                if (!g.activeInHierarchy) return;
                sb.Append(' ', depth * 2).Append(g.name);
                foreach (var c in g.components)
                    switch (c)
                    {
                        case Text t: if (t.enabled) sb.Append(" \"").Append(t.text.Replace("\n", "\\n")).Append('"'); break;
                        case Button b: sb.Append(b.interactable ? " [button]" : " [button, disabled]"); break;
                        case Toggle tg: sb.Append(tg.isOn ? " [x]" : " [ ]"); break;
                        case InputField f: sb.Append(" [input: ").Append(f.text).Append(']'); break;
                        case Dropdown d: sb.Append(" [dropdown: ").Append(d.value < d.options.Count ? d.options[d.value].text : "").Append(']'); break;
                        case Slider s: sb.Append(" [slider: ").Append(s.value).Append(']'); break;
                    }
                sb.Append('\n');
                foreach (var ch in g.transform.children.ToArray()) Dump(ch.gameObject, depth + 1);
            }
            foreach (var r in Loop.roots.ToArray()) Dump(r, 0);
            return sb.ToString();
        }
    }
}
