// Stand-in for Unity: the scene and prefab table that replaces the engine's scene/prefab files (data only).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // 一个节点: 名字, 组件类型名 (空格分隔), 子节点, 是否激活, 序列化值 ("类型.字段" => 值)
    public sealed class Node
    {
        public readonly string Name;
        public readonly string[] Components;
        public readonly Node[] Children;
        public bool Active = true;
        public string TagName = "Untagged";
        public readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        public Node(string name, string components, Node[] children)
        {
            Name = name;
            Components = (components ?? "").Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
            Children = children ?? new Node[0];
        }
        public Node Off() { Active = false; return this; }
        public Node Tag(string tag) { TagName = tag; return this; }
        public Node Set(string typeDotField, object value) { Values[typeDotField] = value; return this; }
    }
    public sealed class NodeRef { public readonly string Path; public NodeRef(string path) { Path = path; } }
    public sealed class PrefabRef { public readonly string Key; public PrefabRef(string key) { Key = key; } }
    public sealed class Sized { public readonly int Count; public Sized(int count) { Count = count; } }

    public static class Assets
    {
        public static Node N(string name, string components = "", params Node[] children) => new Node(name, components, children);
        public static NodeRef R(string path) => new NodeRef(path);
        public static PrefabRef P(string key) => new PrefabRef(key);
        public static Sized S(int count) => new Sized(count);
        public static Dictionary<string, object> O(params (string, object)[] kv) => kv.ToDictionary(x => x.Item1, x => x.Item2);
        static string 服务器 => System.Environment.GetEnvironmentVariable("GAME_SERVER_HOST") ?? "127.0.0.1";

        // 场景名 => 根节点
        public static readonly Dictionary<string, Node[]> Scenes = new Dictionary<string, Node[]>
        {
            ["Start_ATM_local"] = new[]
            {
                N("Main Camera", "Camera").Tag("MainCamera"),
                N("Canvas", "Canvas",
                    N("NetPanelLocal", "NetPanelLocal", N("togSNode", "ToggleGroup"))
                        .Set("NetPanelLocal.togSNode", R("Canvas/NetPanelLocal/togSNode"))
                        .Set("NetPanelLocal.LoginPanel", R("Canvas/LoginPanel"))
                        .Set("NetPanelLocal.types", new[]
                        {
                            O(("type", "TapTap"), ("versions", 83), ("ip", ""), ("port", 0), ("是否联网操作", false)),
                            O(("type", "TapTap"), ("versions", 83), ("ip", 服务器), ("port", 6666), ("是否联网操作", true)),
                        }),
                    N("LoginPanel", "LoginUI LoginUIText"),
                    N("LanguageSelect", "LanguageSelect Dropdown").Set("LanguageSelect.language", R("Canvas/LanguageSelect")),
                    N("NetLinkLogoController", "NetLinkLogoController")),
            },
        };

        // 预制体键 (Resources 路径, 或 "类名.字段") => 节点树
        public static readonly Dictionary<string, Node> Prefabs = new Dictionary<string, Node>
        {
            ["NetPanelLocal.netTog"] = N("NetTog", "Toggle", N("Label", "Text")),
            ["NetPanelLocal.GameManger"] = N("GameManager", "GameManager GameMangerText ResManger",
                N("ChatPanel", "ChatPanel ChatText", N("towerMiniInfo", "TowerMiniInfo"))
                    .Set("ChatPanel.hornBtns", S(3)).Set("ChatPanel.labelBtns", S(4)).Set("ChatPanel.showTowerBtns", S(4)).Set("ChatPanel.panels", S(4))
                    .Set("ChatPanel.towerMiniInfo", R("GameManager/ChatPanel/towerMiniInfo")),
                N("AudioManager", "AudioManager")),
            ["GameManager.hud"] = N("hud", "", N("text", "HudComponent")),
            ["GameManager.skillBook"] = N("skillBook", "SkillBookForAwardPanel", N("IsSelect", "Toggle")),
        };
    }
}
