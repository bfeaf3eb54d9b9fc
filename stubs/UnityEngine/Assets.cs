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
        public static Node[] X(int count, string name, string components) => Enumerable.Range(0, count).Select(i => N(name + i, components)).ToArray();
        static Node 塔(string name, int id) => N(name, "ScrTowerCC Animator BoxCollider").Tag("Tower").Set("ScrTowerCC.TrID", id)
            .Set("ScrTowerCC.XuLi_image", S(4)).Set("ScrTowerCC.Tr底座List", S(3)).Set("ScrTowerCC.待机特效List", S(2));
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
            ["GameMainPanel"] = new[]
            {
                N("Main Camera", "Camera").Tag("MainCamera"),
                N("EventSystem", "EventSystem"),
                N("Canvas", "Canvas RayManager GraphicRaycaster",
                    N("UIManageCC", "UIManageCC").Set("UIManageCC.CanvasGameo", R("Canvas")),
                    N("ScrUILeftPanle", "ScrUILeftPanle").Set("ScrUILeftPanle.Tr伤害统计面板", S(4)),
                    N("ScrUIRightPanle", "ScrUIRightPanle", N("AptitudePanel", "AptitudePanel"))
                        .Set("ScrUIRightPanle.AptitudePanel", R("Canvas/ScrUIRightPanle/AptitudePanel")).Set("ScrUIRightPanle.HpCur_Image_z", S(4)),
                    N("GamePanelText", "GamePanelText").Set("GamePanelText.spGameOverText", S(11)),
                    N("TownSkillShowPanel", "TownSkillShowPanel", N("skillNode", "", X(8, "skill", "PanelSkill")), N("skillSPNode", "", X(8, "skill", "PanelSkill")))
                        .Set("TownSkillShowPanel.skillNode", R("Canvas/TownSkillShowPanel/skillNode")).Set("TownSkillShowPanel.skillSPNode", R("Canvas/TownSkillShowPanel/skillSPNode")),
                    N("AutoStudySkill", "AutoStudySkill")),
                N("GameController", "GameController", N("FPS", "FPS"))
                    .Set("GameController.fPS", R("GameController/FPS")).Set("GameController.地面list", S(1)).Set("GameController.camera_Main", R("Main Camera")),
                N("ScrTrManageCC", "ScrTrManageCC",
                    塔("SunTower_", 0),
                    塔("MagicTower_", 1),
                    塔("ArrowTower_", 2),
                    塔("CannonTower_", 3))
                    .Set("ScrTrManageCC.Tr_z", new[] { R("ScrTrManageCC/SunTower_"), R("ScrTrManageCC/MagicTower_"), R("ScrTrManageCC/ArrowTower_"), R("ScrTrManageCC/CannonTower_") })
                    .Set("ScrTrManageCC.塔的周围兵点", S(4)),
                N("ScrEnemyManageCC", "ScrEnemyManageCC"),
                N("ScrEnemyCreateCC", "ScrEnemyCreateCC"),
                N("ScrPoolManger", "ScrPoolManger"),
                N("AdsManager", "AdsManager"),
                N("QualityAndChartletManger", "QualityAndChartletManger"),
                N("RightController", "RightController"),
                N("BtnGroupTransformContoller", "BtnGroupTransformContoller"),
                N("MaskController", "MaskController"),
            },
            // 竞技场 PVP_Panel_cc (#9)
            // 心魔之路 (#14)
            // 绿圈 FB_xunhuanquancc, FB_xunhuanquanLocal (#15)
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
            // 主场景: 波次, Boss, 塔面板 (#6)
            // 背包, 道具, 学技能 (#7)
            // 聊天 (#8) 与 设置 (#16)
            // 排行与竞技场 (#9)
            // 交易行 (#10) 与 藏经阁 (#13)
            // 商店 (#11) 与 活动 (#12)
            // 心魔之路 (#14)
            // 副本与绿圈 (#15)
        };
    }
}
