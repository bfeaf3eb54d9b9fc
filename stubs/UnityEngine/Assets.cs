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
        // 检视面板给按钮连的持久监听: 点击时调用 target 物体上的 "组件.方法"
        public Node OnClick(string target, string typeDotMethod) => Set("Button.onClick", (new NodeRef(target), typeDotMethod));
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
        static Node 塔2(string name, int id) => N(name, "ScrTower2CC").Set("ScrTower2CC.TrID", id).Set("ScrTower2CC.XuLi_image", S(4));
        static Node 兵(string name) => N(name, "ScrEnemy_1CC Animator BoxCollider", N("camera_obj").Off()).Set("ScrEnemy_1CC.camera_obj", R(name + "/camera_obj"))
            .Set("ScrEnemy_1CC.hit_eff", S(4)).Set("ScrEnemy_1CC.hit_eff_死亡", S(4)).Set("ScrEnemy_1CC.Textures", S(8));
        // 背包面板: 四个页签 (道具 普通 高级 顶级) 与格子
        static Node 背包(string name, string type, Node[] 格子)
        {
            var 页签 = new[] { "iteam", "common", "advanced", "top" };
            var node = N(name, type, N("tipNode", "ToggleGroup", 页签.Select(n => N(n, "Toggle").Set("Toggle.group", R(name + "/tipNode"))).ToArray()), N("objpanel", "", 格子))
                .Set(type + ".tipNode", R(name + "/tipNode")).Set(type + ".objpanel", R(name + "/objpanel"));
            foreach (var n in 页签) node.Set(type + "." + n, R(name + "/tipNode/" + n));
            return node;
        }
        // 学技能面板: 选资质的四个开关 (血量 攻击 攻速 范围, code 1~4)
        static Node 学技能(string name, string 选资质) => N(name, name,
            N("apGroup", "ToggleGroup", new[] { "hp", "att", "fireRate", "range" }.Select((n, i) => N(n, 选资质 + " Toggle").Set(选资质 + ".code", i + 1)
                .Set(选资质 + ".select", R(name + "/apGroup/" + n)).Set("Toggle.group", R(name + "/apGroup"))).ToArray()))
            .Set(name + ".apGroup", R(name + "/apGroup"));
        // 副本图标: 看广告按钮默认隐藏 (只有绿圈在次数用完时显示)
        static Node 副本(string name, string type) => N(name, "FuBenIconInfo", N("watchADS", "Button").Off())
            .Set("FuBenIconInfo._type", type).Set("FuBenIconInfo.watchADS", R(name + "/watchADS"));
        static string 服务器 => System.Environment.GetEnvironmentVariable("GAME_SERVER_HOST") ?? "127.0.0.1";
        // 绿圈场景: 联网与单机同一张图, 单机的 XHQManageLocal 与 XHQManage 挂在同一节点 (其 Start 后跑, 本地的初始值为准)
        static Node[] 绿圈(string 管理)
        {
            Node 列(string n) => N(n, "", X(5, "t", "Text"));
            Node 选塔(string n) => N(n, "Toggle").Set("Toggle.group", R("Canvas/TownerSelectBuildPanel"));
            Node[] 路 = Enumerable.Range(0, 5).Select(i => N("p" + i).Set("RectTransform.position", new[] { new Vector3(-12, 0, 0), new Vector3(-12, 0, -6),
                new Vector3(12, 0, -6), new Vector3(12, 0, 6), new Vector3(-12, 0, 6) }[i])).ToArray();
            return new[]
            {
                N("Main Camera", "Camera").Tag("MainCamera"),
                N("EventSystem", "EventSystem"),
                N("MaskController", "MaskController"),
                N("Canvas", "Canvas GraphicRaycaster",
                    N("XHQBackPanel", "XHQBackPanel"),
                    N("XHQDataInfoManger", "XHQDataInfoManger", 列("nameList"), 列("coinNumList"), 列("peopleNumList"), 列("IntNumList"), 列("enemyNumList"))
                        .Set("XHQDataInfoManger.nameList", R("Canvas/XHQDataInfoManger/nameList")).Set("XHQDataInfoManger.coinNumList", R("Canvas/XHQDataInfoManger/coinNumList"))
                        .Set("XHQDataInfoManger.peopleNumList", R("Canvas/XHQDataInfoManger/peopleNumList")).Set("XHQDataInfoManger.IntNumList", R("Canvas/XHQDataInfoManger/IntNumList"))
                        .Set("XHQDataInfoManger.enemyNumList", R("Canvas/XHQDataInfoManger/enemyNumList")),
                    N("TownerSelectBuildPanel", "TownerSelectBuildPanel ToggleGroup", 选塔("toggle_爆").Set("Toggle.isOn", true), 选塔("toggle_魔"), 选塔("toggle_藏"), 选塔("toggle_炮"))
                        .Set("TownerSelectBuildPanel.toggle_爆", R("Canvas/TownerSelectBuildPanel/toggle_爆")).Set("TownerSelectBuildPanel.toggle_魔", R("Canvas/TownerSelectBuildPanel/toggle_魔"))
                        .Set("TownerSelectBuildPanel.toggle_藏", R("Canvas/TownerSelectBuildPanel/toggle_藏")).Set("TownerSelectBuildPanel.toggle_炮", R("Canvas/TownerSelectBuildPanel/toggle_炮")),
                    N("SampleTownInfoPanel", "SampleTownInfoPanel"),
                    N("PropertiesPanele", "PropertiesPanele").Set("PropertiesPanele.TownSkillShowPanel", R("Canvas/TownSkillShowPanelXHQ")),
                    N("TownSkillShowPanelXHQ", "TownSkillShowPanelXHQ", N("skillNode", "", X(12, "skill", "PanelSkillXHQ")), N("SkillNodeSP", "", X(12, "skill", "PanelSkillXHQ")))
                        .Set("TownSkillShowPanelXHQ.skillNode", R("Canvas/TownSkillShowPanelXHQ/skillNode")).Set("TownSkillShowPanelXHQ.SkillNodeSP", R("Canvas/TownSkillShowPanelXHQ/SkillNodeSP")),
                    N("DropSelectPanel", "DropSelectPanel", N("selectTeamNode", "", Enumerable.Range(0, 6).Select(i => N("team" + i, "DropSelectTeam", X(3, "drop", "DropItem"))).ToArray()))
                        .Set("DropSelectPanel.selectTeamNode", R("Canvas/DropSelectPanel/selectTeamNode")),
                    N("BoInfoPanel", "BoInfoPanel")),
                N("XHQManage", 管理),
                N("XHQMapCreate", "XHQMapCreate").Set("XHQMapCreate.小格子z", new[] { P("XHQMapCreate.小格子z[0]"), P("XHQMapCreate.小格子z[1]"), P("XHQMapCreate.小格子z[1]"),
                    P("XHQMapCreate.小格子z[1]"), P("XHQMapCreate.小格子z[1]"), P("XHQMapCreate.小格子z[1]") }),
                N("XHQEnemyManage", "XHQEnemyManage"),
                N("XHQEnemyCreateCC", "XHQEnemyCreateCC").Set("XHQEnemyCreateCC.EnemyObj_list", Enumerable.Repeat(P("XHQEnemyCreateCC.EnemyObj_list"), 4).ToArray()),
                N("XHQPosManage", "XHQPosManage", 路).Set("XHQPosManage.LuJing", Enumerable.Range(0, 5).Select(i => R("XHQPosManage/p" + i)).ToArray()),
                N("ScrPoolManger", "ScrPoolManger"),
                N("eff_jian__"),
            };
        }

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
                        .Set("NetPanelLocal.adsTog", true) // 带广告的渠道: 广告 SDK 替身有广告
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
                    N("ScrUILeftPanle", "ScrUILeftPanle",
                        N("CjgMiniBtn", "Button", N("CJGMiniPanel", "CJGMiniPanel", N("main", "", N("node0", "CJGMiniSample")), N("sample", "", X(6, "node", "CJGMiniSample")))
                            .Set("CJGMiniPanel.main", R("Canvas/ScrUILeftPanle/CjgMiniBtn/CJGMiniPanel/main")).Set("CJGMiniPanel.sample", R("Canvas/ScrUILeftPanle/CjgMiniBtn/CJGMiniPanel/sample"))).Off()) // 藏经阁: 20:00-20:10 的小面板
                        .Set("ScrUILeftPanle.Tr伤害统计面板", S(4)).Set("ScrUILeftPanle.CjgMiniBtn", R("Canvas/ScrUILeftPanle/CjgMiniBtn")),
                    N("ScrUIRightPanle", "ScrUIRightPanle", N("AptitudePanel", "AptitudePanel"))
                        .Set("ScrUIRightPanle.AptitudePanel", R("Canvas/ScrUIRightPanle/AptitudePanel")).Set("ScrUIRightPanle.HpCur_Image_z", S(4))
                        .Set("ScrUIRightPanle.AddPoint_Button_z", S(4)),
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
            // 竞技场 PVP_Panel_cc
            ["PVP_Panel_cc"] = new[]
            {
                N("Main Camera", "Camera").Tag("MainCamera"),
                N("Canvas", "Canvas", N("JJCUIManagerCC", "JJCUIManagerCC")),
                N("JJCManagerCC", "JJCManagerCC",
                    塔2("P_SunTower_", 0), 塔2("P_MagicTower_", 1), 塔2("P_ArrowTower_", 2), 塔2("P_CannonTower_", 3),
                    塔2("E_SunTower_", 0), 塔2("E_MagicTower_", 1), 塔2("E_ArrowTower_", 2), 塔2("E_CannonTower_", 3))
                    .Set("JJCManagerCC.pTr_z", new[] { R("JJCManagerCC/P_SunTower_"), R("JJCManagerCC/P_MagicTower_"), R("JJCManagerCC/P_ArrowTower_"), R("JJCManagerCC/P_CannonTower_") })
                    .Set("JJCManagerCC.eTr_z", new[] { R("JJCManagerCC/E_SunTower_"), R("JJCManagerCC/E_MagicTower_"), R("JJCManagerCC/E_ArrowTower_"), R("JJCManagerCC/E_CannonTower_") }),
                N("ScrPoolManger", "ScrPoolManger"),
            },
            // 心魔之路
            ["心魔之路"] = new[]
            {
                N("Main Camera", "Camera").Tag("MainCamera"),
                N("Canvas", "Canvas",
                    N("ScrBigZhuanPan", "ScrBigZhuanPan").Set("ScrBigZhuanPan.大小_奔跑图集", S(1)).Set("ScrBigZhuanPan.大小_攻击图集", S(1))),
            },
            // 绿圈 FB_xunhuanquancc, FB_xunhuanquanLocal
            ["FB_xunhuanquancc"] = 绿圈("XHQManage"),
            ["FB_xunhuanquanLocal"] = 绿圈("XHQManage XHQManageLocal"),
            // GM 工具: SpecialGMTool, 与 GM 的每个公开方法一个按钮
            ["GM"] = new[]
            {
                N("Canvas", "Canvas",
                    N("SpecialGMTool", "SpecialGMTool"),
                    N("GM", "GM", new[] { "SaveAllPlayers", "SaveAllTrades", "SaveServerData", "GetNationalConsumptionValue", "OpenRedemptionCode", "CloseRedemptionCode" }
                        .Select(m => N(m, "Button").OnClick("Canvas/GM", "GM." + m)).ToArray())),
            },
        };

        // 预制体键 (Resources 路径, 或 "类名.字段") => 节点树
        public static readonly Dictionary<string, Node> Prefabs = new Dictionary<string, Node>
        {
            ["NetPanelLocal.netTog"] = N("NetTog", "Toggle", N("Label", "Text")),
            ["NetPanelLocal.GameManger"] = N("GameManager", "GameManager GameMangerText ResManger",
                N("ChatPanel", "ChatPanel ChatText", N("towerMiniInfo", "TowerMiniInfo", N("closeBtn", "Button").OnClick("GameManager/ChatPanel/towerMiniInfo", "TowerMiniInfo.Hide")).Off(),
                    N("loopScrollRect", "LoopScrollRect").Set("LoopScrollRect.prefab", P("Prefabs/InterChatCell")),
                    N("outerLoopScrollRect", "LoopScrollRect").Set("LoopScrollRect.prefab", P("Prefabs/OuterChatCell")),
                    N("systemLoopScrollRect", "LoopScrollRect").Set("LoopScrollRect.prefab", P("Prefabs/SystemChatCell")))
                    .Set("ChatPanel.hornBtns", S(3)).Set("ChatPanel.labelBtns", S(4)).Set("ChatPanel.showTowerBtns", S(4)).Set("ChatPanel.panels", S(4))
                    .Set("ChatPanel.towerMiniInfo", R("GameManager/ChatPanel/towerMiniInfo")).Set("ChatPanel.loopScrollRect", R("GameManager/ChatPanel/loopScrollRect"))
                    .Set("ChatPanel.outerLoopScrollRect", R("GameManager/ChatPanel/outerLoopScrollRect")).Set("ChatPanel.systemLoopScrollRect", R("GameManager/ChatPanel/systemLoopScrollRect")),
                N("AudioManager", "AudioManager"),
                N("noticeboard", "", N("noticeboardText_smo", "Text"), N("noticeboardText_big", "Text"), N("closeBtn", "Button"), N("oKBtn", "Button"), N("noBtn", "Button")).Off(),
                N("victoryPanel").Off(), N("awardIteampanel", "", N("vectoryImage", "Image").Off(), N("adsX2Btn", "Button").Off(), N("okBtn_awardIteampanel", "Button")).Off(), N("waitingPanel").Off())
                .Set("GameManager.victoryPanel", R("GameManager/victoryPanel")).Set("GameManager.awardIteampanel", R("GameManager/awardIteampanel"))
                .Set("GameManager.adsX2Btn", R("GameManager/awardIteampanel/adsX2Btn")).Set("GameManager.okBtn_awardIteampanel", R("GameManager/awardIteampanel/okBtn_awardIteampanel"))
                .Set("GameManager.waitingPanel", R("GameManager/waitingPanel"))
                .Set("GameManager.vectoryImage", R("GameManager/awardIteampanel/vectoryImage"))
                .Set("GameManager.noticeboard", R("GameManager/noticeboard")).Set("GameManager.noticeboardText_smo", R("GameManager/noticeboard/noticeboardText_smo"))
                .Set("GameManager.noticeboardText_big", R("GameManager/noticeboard/noticeboardText_big")).Set("GameManager.closeBtn", R("GameManager/noticeboard/closeBtn"))
                .Set("GameManager.oKBtn", R("GameManager/noticeboard/oKBtn")).Set("GameManager.noBtn", R("GameManager/noticeboard/noBtn")),
            ["Prefabs/InterChatCell"] = N("InterChatCell", "InterChatCell Button"),
            ["Prefabs/OuterChatCell"] = N("OuterChatCell", "OuterChatCell"),
            ["Prefabs/SystemChatCell"] = N("SystemChatCell", "OuterChatCell").Set("OuterChatCell.isSystem", true),
            ["GameManager.hud"] = N("hud", "", N("text", "HudComponent")),
            ["GameManager.skillBook"] = N("skillBook", "SkillBookForAwardPanel", N("IsSelect", "Toggle")),
            // 主场景: 波次, Boss, 塔面板
            ["Prefabs/WKz_1民兵"] = 兵("WKz_1民兵"),
            ["Prefabs/WKz_2长枪"] = 兵("WKz_2长枪"),
            ["Prefabs/WKz_3弓箭"] = 兵("WKz_3弓箭"),
            ["Prefabs/WKz_4剑士"] = 兵("WKz_4剑士"),
            ["Prefabs/WKz_5锤兵"] = 兵("WKz_5锤兵"),
            ["Prefabs/WKz_6斧兵"] = 兵("WKz_6斧兵"),
            ["Prefabs/WKz_7小法"] = 兵("WKz_7小法"),
            ["Prefabs/WKz_8大法"] = 兵("WKz_8大法"),
            ["Prefabs/WKz_11轻骑兵"] = 兵("WKz_11轻骑兵"),
            ["Prefabs/WKz_12重骑兵"] = 兵("WKz_12重骑兵"),
            ["Prefabs/WKz_13法骑兵"] = 兵("WKz_13法骑兵"),
            ["Prefabs/WKz_21战车"] = 兵("WKz_21战车"),
            ["Prefabs/FloatingText_加血"] = N("FloatingText_加血", "FloatingText"),
            ["Prefabs/ThinkBoxText"] = N("ThinkBoxText", "FloatingText"),
            ["Prefabs/ChatBoxText"] = N("ChatBoxText", "FloatingText"),
            ["Prefabs/eff_jian_re"] = N("eff_jian_re", "ScrEffjianCC").Set("ScrEffjianCC.弓箭类型的数组", S(3)),
            ["UIPanel/GoBossPanel"] = N("GoBossPanel", "ScrUITanChuangPanle"),
            // 背包, 道具, 学技能
            ["UIPanel/BackPackSys"] = 背包("BackPackSys", "BackpackSysteam", X(18, "skill", "SkillBook")),
            ["UIPanel/StudySkillPanel"] = 学技能("StudySkillPanel", "SelectTrAPT"),
            // 聊天 与 设置
            ["UIPanel/SetPanel"] = N("SetPanel", "SetPanel",
                new[] { "qualityImages:hightQuality centerQuality lowQuality", "chartlet:hightchartlet centerchartlet lowchartlet", "enemyNumLv:top hight center low" }
                    .Select(g => g.Split(':')).Select(g => N(g[0], "ToggleGroup", g[1].Split(' ').Select(n => N(n, "Toggle").Set("Toggle.group", R("SetPanel/" + g[0]))).ToArray())).ToArray())
                .Set("SetPanel.qualityImages", R("SetPanel/qualityImages")).Set("SetPanel.chartlet", R("SetPanel/chartlet")).Set("SetPanel.enemyNumLv", R("SetPanel/enemyNumLv")),
            // 排行与竞技场
            ["UIPanel/RankingPanel"] = N("RankingPanel", "RankingPanel",
                N("rankInfo", "", X(5, "row", "RankingPanel_PlayerInfo")), N("userInfo", "RankingPanel_userfulInfo"), N("tabs", "ToggleGroup"),
                N("jjc_Tog", "Toggle").Set("Toggle.group", R("RankingPanel/tabs")).Set("Toggle.isOn", true),
                N("layer_Tog", "Toggle").Set("Toggle.group", R("RankingPanel/tabs")))
                .Set("RankingPanel.rankInfo", R("RankingPanel/rankInfo")).Set("RankingPanel.userInfo", R("RankingPanel/userInfo"))
                .Set("RankingPanel.jjc_Tog", R("RankingPanel/jjc_Tog")).Set("RankingPanel.layer_Tog", R("RankingPanel/layer_Tog")),
            ["UIPanel/JJCPanel"] = N("JJCPanel", "JJCPanel", N("enemyGroup", "", X(4, "enemy", "JJCPanel_enemyInfo")), N("playerInfo", "JJCPanel_userfulInfo"))
                .Set("JJCPanel.enemyGroup", R("JJCPanel/enemyGroup")).Set("JJCPanel.playerInfo", R("JJCPanel/playerInfo")),
            ["Prefabs/eff_jian_re_2"] = N("eff_jian_re_2", "ScrEffjianCC_2", N("eff_jian", "Animator")),
            ["Prefabs/FloatingText"] = N("FloatingText", "FloatingText"),
            // 交易行 与 藏经阁
            ["UIPanel/MarketPanel"] = N("MarketPanel", "MarketPanelPageVersion",
                N("markertNode_ShowPanel", "", X(7, "iteam", "Toggle MarketIteam")),
                N("backpackNode_ShowPanel", "", X(18, "book", "SkillbookForMarketBackPack")),
                N("tipNodes", "ToggleGroup", new[] { "iteam", "common", "advanced", "top" }.Select(x => N(x, "Toggle").Set("Toggle.group", R("MarketPanel/tipNodes"))).ToArray()))
                .Set("MarketPanelPageVersion.markertNode_ShowPanel", R("MarketPanel/markertNode_ShowPanel"))
                .Set("MarketPanelPageVersion.backpackNode_ShowPanel", R("MarketPanel/backpackNode_ShowPanel"))
                .Set("MarketPanelPageVersion.tipNodes", R("MarketPanel/tipNodes")).Set("MarketPanelPageVersion.iteam", R("MarketPanel/tipNodes/iteam"))
                .Set("MarketPanelPageVersion.common", R("MarketPanel/tipNodes/common")).Set("MarketPanelPageVersion.advanced", R("MarketPanel/tipNodes/advanced"))
                .Set("MarketPanelPageVersion.top", R("MarketPanel/tipNodes/top")),
            ["UIPanel/CJGPanel"] = N("CJGPanel", "CJGPanel", N("netCPNode", "", X(7, "net", "NetCJGSample")), N("playerCPNode"))
                .Set("CJGPanel.netCPNode", R("CJGPanel/netCPNode")).Set("CJGPanel.playerCPNode", R("CJGPanel/playerCPNode")),
            ["CJGPanel.cjgObject"] = N("cjgSample", "MyCJGSample", N("bg", "", N("node", "", X(13, "slot", "MyCJGSampleIteam"))),
                N("SelectNode", "", N("bpShowNode", "ToggleGroup")).Off())
                .Set("MyCJGSample.node", R("cjgSample/bg/node")).Set("MyCJGSample.bpNode", R("cjgSample/SelectNode"))
                .Set("MyCJGSample.bpShowNode", R("cjgSample/SelectNode/bpShowNode")),
            ["MyCJGSample.sample_Object"] = N("bpIcon", "CjgMySampleBPIcon Toggle").Set("CjgMySampleBPIcon.toggle", R("bpIcon")),
            // 商店 与 活动
            // UIPanel/ShopPanel 挂 ShopPanel 与 NewShopPanel: 商店由 NewShopPanel 承担, 调用方打开后即用 NewShopPanel.Instance
            ["UIPanel/ShopPanel"] = N("ShopPanel", "ShopPanel NewShopPanel",
                N("payPanel", "", X(6, "pay", "PaySample").Select((n, i) => n.Set("PaySample.index", (i + 1).ToString())).ToArray()),
                N("changePanel", "", X(6, "dh", "DHSample").Select((n, i) => n.Set("DHSample.code", i + 1)).ToArray()),
                N("startPanel", "", new[] { "freeGift", "goldenGift", "dimondGift", "dhqGift" }.Select(n => N(n, "Button StarGiftSample", N("node", "", X(4, "n", "Button")))
                    .Set("StarGiftSample.node", R("ShopPanel/startPanel/" + n + "/node"))).Append(N("rmbGift", "Button StarGift", N("paopaoNode", "", X(4, "n", "Button")))
                    .Set("StarGift.paopaoNode", R("ShopPanel/startPanel/rmbGift/paopaoNode"))).ToArray()))
                .Set("NewShopPanel.payPanel", R("ShopPanel/payPanel")).Set("NewShopPanel.changePanel", R("ShopPanel/changePanel")).Set("NewShopPanel.startPanel", R("ShopPanel/startPanel"))
                .Set("NewShopPanel.freeGift", R("ShopPanel/startPanel/freeGift")).Set("NewShopPanel.goldenGift", R("ShopPanel/startPanel/goldenGift"))
                .Set("NewShopPanel.dimondGift", R("ShopPanel/startPanel/dimondGift")).Set("NewShopPanel.dhqGift", R("ShopPanel/startPanel/dhqGift"))
                .Set("NewShopPanel.rmbGift", R("ShopPanel/startPanel/rmbGift")),
            ["NewShopPanel.dayGift"] = N("dayGift", "GiftSample"),
            ["NewShopPanel.layerGift"] = N("layerGift", "GiftSample"),
            ["NewShopPanel.infoObj"] = N("info", "VipSampleInfo"),
            ["UIPanel/ActivityPanel"] = N("ActivityPanel", "ActivityPanel",
                N("tabs", "ToggleGroup", new[] { ("skillGroupToggle", "技能书仓库"), ("cuteNewToggle", "新人嘉年华"), ("newPlayerToggle", "萌新大放送"), ("grownToggle", "成长礼包"), ("lcToggle", "累充奖励") }
                    .Select(t => N(t.Item1, "Toggle ActivityTipInfo").Set("ActivityTipInfo.toggle", R("ActivityPanel/tabs/" + t.Item1)).Set("ActivityTipInfo.type", t.Item2)).ToArray()),
                N("skillsACNode", "", N("skillsACSP", "", X(6, "ad", "activityADInfo"))),
                N("npTimeACNode", "", N("npTimeACSP", "ToggleGroup"), N("tipInfo", "ActivityTipIteamInfo")),
                N("npDataACNode", "", N("npDataACSP", "", X(7, "np", "activityNPInfo"))),
                N("JJLGiftACNode", "", N("jjlUpNode", "", X(57, "up", "Button")), N("jjlUpTextNode", "", X(57, "t", "Text")),
                    N("jjlDownNode", "", X(57, "down", "Button")), N("jjlDownTextNode", "", X(57, "t", "Text"))),
                N("CZGiftACNode", "", N("CzACSP")))
                .Set("ActivityPanel.skillGroupToggle", R("ActivityPanel/tabs/skillGroupToggle")).Set("ActivityPanel.cuteNewToggle", R("ActivityPanel/tabs/cuteNewToggle"))
                .Set("ActivityPanel.newPlayerToggle", R("ActivityPanel/tabs/newPlayerToggle")).Set("ActivityPanel.grownToggle", R("ActivityPanel/tabs/grownToggle"))
                .Set("ActivityPanel.lcToggle", R("ActivityPanel/tabs/lcToggle"))
                .Set("ActivityPanel.skillsACNode", R("ActivityPanel/skillsACNode")).Set("ActivityPanel.skillsACSP", R("ActivityPanel/skillsACNode/skillsACSP"))
                .Set("ActivityPanel.npTimeACNode", R("ActivityPanel/npTimeACNode")).Set("ActivityPanel.npTimeACSP", R("ActivityPanel/npTimeACNode/npTimeACSP"))
                .Set("ActivityPanel.npDataACNode", R("ActivityPanel/npDataACNode")).Set("ActivityPanel.npDataACSP", R("ActivityPanel/npDataACNode/npDataACSP"))
                .Set("ActivityPanel.JJLGiftACNode", R("ActivityPanel/JJLGiftACNode")).Set("ActivityPanel.jjlUpNode", R("ActivityPanel/JJLGiftACNode/jjlUpNode"))
                .Set("ActivityPanel.jjlUpTextNode", R("ActivityPanel/JJLGiftACNode/jjlUpTextNode")).Set("ActivityPanel.jjlDownNode", R("ActivityPanel/JJLGiftACNode/jjlDownNode"))
                .Set("ActivityPanel.jjlDownTextNode", R("ActivityPanel/JJLGiftACNode/jjlDownTextNode"))
                .Set("ActivityPanel.CZGiftACNode", R("ActivityPanel/CZGiftACNode")).Set("ActivityPanel.CzACSP", R("ActivityPanel/CZGiftACNode/CzACSP")),
            ["ActivityPanel.actInfo_iteam"] = N("actInfo_iteam", "ActivityIteam"),
            ["ActivityPanel.actiInfo_LC"] = N("actiInfo_LC", "activityLCInfo"),
            // 心魔之路
            ["ScrBigZhuanPan.tuScrTu"] = N("ItemJf", "ScrTu"),
            // 副本与绿圈
            ["FubenPanel.muo"] = 副本("muo", "心魔之路"),
            ["FubenPanel.cjg"] = 副本("cjg", "藏经阁"),
            ["FubenPanel.xhq"] = 副本("xhq", "绿圈"),
            ["FubenPanel.luMaster"] = 副本("luMaster", "鹿大师"),
            ["XHQMapCreate.小格子z[0]"] = N("格子", "XHXCubeClickEvent MeshRenderer"),
            ["XHQMapCreate.小格子z[1]"] = N("地面", "MeshRenderer"),
            ["XHQEnemyCreateCC.EnemyObj_list"] = N("XHQEnemy", "XHQEnemy Animator").Set("XHQEnemy.左手", S(9)).Set("XHQEnemy.右手", S(6)).Set("XHQEnemy.手臂", S(4))
                .Set("XHQEnemy.头甲", S(5)).Set("XHQEnemy.肩甲", S(2)).Set("XHQEnemy.胸甲", S(5)).Set("XHQEnemy.腿甲", S(3)).Set("XHQEnemy.Textures", S(9)),
            ["Towers/XHQSunTr1"] = N("XHQSunTr1", "XHQTower"),
            ["Towers/XHQMageTr1"] = N("XHQMageTr1", "XHQTower"),
            ["Towers/XHQArrowTr1"] = N("XHQArrowTr1", "XHQTower"),
            ["Towers/XHQCannonTr1"] = N("XHQCannonTr1", "XHQTower"),
            ["Prefabs/eff_jian_XHQ"] = N("eff_jian_XHQ", "ScrEff_paowuxian_TongYong"),
            ["UIPanel/BackPackSysXHQ"] = 背包("BackPackSysXHQ", "BackpackSysteamXHQ",
                Enumerable.Range(0, 18).Select(i => N("skill" + i, "SkillBookXHQ", N("IsSelect", "Toggle")).Set("SkillBookXHQ.select", R("BackPackSysXHQ/objpanel/skill" + i + "/IsSelect"))).ToArray()),
            ["UIPanel/StudySkillPanelXHQ"] = 学技能("StudySkillPanelXHQ", "SelectTrAPTXHQ"),
        };
    }
}
