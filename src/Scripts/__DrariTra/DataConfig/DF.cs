/*
 * Acts as one global store for client state: settings flags, feature unlock limits, player and
 * opponent data, paging counters, shop tables and per-mode tallies. DF has no methods and no
 * instances. Every member is a public static field, so any script reads and writes the same values
 * directly, and no order of calls is enforced. Static initializers set the starting values. Fields
 * without an initializer start at 0, false or null until some caller assigns them. Many arrays
 * have four slots that share the same index across arrays. backPackData's four slots start null,
 * but backPackDataXHQ's start as empty lists. DH_Shop, Pay_Shop and both price lists each hold six
 * entries.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ATM;
using ChatApp.Shared;
using PlayerData = ATM.PlayerData;
using UnityEngine.UI;

/// <summary>
/// Its values persist across scene loads and last for the life of the process, because nothing is
/// stored per instance.
/// </summary>
public class DF
{
    /// <summary>
    /// noticeTog starts false. webStr and notice have no initializer, so they stay null until
    /// assigned.
    /// </summary>
    public static bool noticeTog = false;
    public static string webStr;
    public static string notice;
    //广告开启
    public static bool adsTog = false;

    #region 等级限制数据
    //集市
    public static Limit marketLt = new Limit() { vip = 0, layer = 0 };

    //商店
    public static Limit shopLt = new Limit() { vip = 0, layer = 0 };

    //活动
    public static Limit activityLt = new Limit() { vip = 0, layer = 0 };

    //副本
    public static Limit fubenLt = new Limit() { vip = 0, layer = 0 };

    //心魔
    public static Limit xinmoLt = new Limit() { vip = 0, layer = 0 };

    //抽卡馆
    public static Limit cjgLt = new Limit() { vip = 0, layer = 0 };
    
    //幻境
    public static Limit xhqLt = new Limit() { vip = 0, layer = 0 };
    
    //高塔-gao
    public static Limit lumasterLt = new Limit() { vip = 0, layer = 0 };

    //竞技场
    public static Limit jjcLt = new Limit() { vip = 0, layer = 0 };
    //排行榜
    public static Limit rankLt = new Limit() { vip = 0, layer = 0 };
    #endregion

    #region 直接内置数据
    //充值说明
    public static Dictionary<int, tip> CZTotal = new Dictionary<int, tip>();
    /// <summary>
    /// Both dictionaries are keyed by int with string values and start empty. Nothing here fills
    /// them.
    /// </summary>
    public static Dictionary<int, string> jjlUpData = new Dictionary<int, string>();
    public static Dictionary<int, string> jjlDownData = new Dictionary<int, string>();
    #endregion 直接内置数据
    #region 临时判断
    /// <summary>
    /// 游戏广告跳过
    /// </summary>
    public static bool isSkip = false;
    /// <summary>
    /// Until set, MiniItemPosition is Vector3.zero and MiniItemID is 0.
    /// </summary>
    public static Vector3 MiniItemPosition;
    public static int MiniItemID;

    //幻境观看视频的次数
    public static int watchXHQAdsCount = 0;
    /// <summary>
    /// 初开始类型
    /// </summary>
    public static int STARTsAMPLE=0;

    //记录玩家开始礼包状态
    public static ChargeState scAward;
    //无限制下的开始礼包倒计时
    public static bool refuseStartGiftBtnLeftTime = false;

    /// <summary>
    /// 时间戳节点
    /// </summary>
    public static DateTime timeNode;

    /// <summary>
    /// Both start at 0.
    /// </summary>
    public static int payID;
    public static int SignData;
    /// <summary>
    /// 是否初始化平台成功
    /// </summary>
    public static bool SDKInitResult = false;
    /// <summary>
    /// QQGroup starts null, unlike ExInfo below, which starts as String.Empty.
    /// </summary>
    public static string QQGroup;
    //广告按钮是否可点击
    public static bool IsCanClick = false;
    //广告是否准备好
    public static bool IsCanLeChenVideo = false;
    //玩家额外信息
    public static string ExInfo = String.Empty;
    //是否为管理员
    public static bool IsAdmin = false;
    //签到阶段
    public static List<int> SignStage = new List<int>();
    /// <summary>
    /// 是否已经同意UI面板
    /// </summary>
    public static bool agreeXY = false;
    //第一次进入阶段记录
    public static bool first2Layer = false;
    #endregion 临时判断
    
    //当前玩家数据
    public static PlayerData playerData = new PlayerData();
    //战斗对手数据
    public static PlayerData enemyData;

    #region 玩家当前关卡相关数据
    /// <summary>
    /// 用于计时的时间戳
    /// </summary>
    public static double totalTime;

    /// <summary>
    /// 当前所在排位 、全排位总数
    /// </summary>
    public static int curNP;
    /// <summary>
    /// Defaults to 0, like curNP.
    /// </summary>
    public static int totalNP;

    /// <summary>
    /// 道具上限
    /// </summary>
    public static int ArenaItemLimit;
    #endregion 玩家当前关卡相关数据

    #region 玩家数据
    /// <summary>
    /// 在线人数
    /// </summary>
    public static int totalNetPlayerNum;

    /// <summary>
    /// 高塔战斗最大层数-gao
    /// </summary>
    public static int LuMasterLeftTimes;

    /// <summary>
    /// 幻境战斗最大层数
    /// </summary>
    public static int XHQLeftTimes;
    /// <summary>
    /// 重置古兰顿的费用
    /// </summary>
    public static long DHQCoast;
    /// <summary>
    /// vip等级   -1时不是vip
    /// </summary>
    public static int VipLv;

    /// <summary>
    /// Defaults to 0.
    /// </summary>
    public static int SignTimeScale;

    /// <summary>
    /// 周卡月卡数据
    /// </summary>
    public static List<BundleResponse> ACGifts = new List<BundleResponse>();
    #endregion 玩家数据

    #region 默认道具数值
    //游戏模式中/角色中/技能数值
    public static DefaultPlayerData pDt = new DefaultPlayerData();
    //游戏模式中/敌人中/技能数值,只用做塔的血量计算使用
    public static DefaultPlayerData eDt = new DefaultPlayerData();
    #endregion

    #region 广告数据集
    //广告数量
    public static int adsNum;
    /// <summary>
    /// Starts at 0. AdsType below starts at 1, not 0.
    /// </summary>
    public static long dhqNum;
    //广告类型
    public static int AdsType = 1;
    #endregion 广告数据集

    #region 抽卡馆数据集
    //注视怪物?
    public static bool 摄像机是否处于怪物视角 = false;
    //注视哪只怪物？
    public static int 摄像机处于几号怪物 = -1;
    /// <summary>
    /// cjgNum starts at 1 and CJGTimeTog starts true. The camera fields above start at false and
    /// -1.
    /// </summary>
    public static int cjgNum = 1;
    public static bool CJGTimeTog = true;
    //抽卡馆当前发现简介
    public static List<NetCjgSample> CJGNetInfos = new List<NetCjgSample>();
    //我的抽卡馆当前发现简介
    public static List<MyCjgSampleGroup> myCJGSamples = new List<MyCjgSampleGroup>();
    #endregion 抽卡馆数据集

    #region 集市|背包相关的区域对象 数据集
    /// <summary>
    /// 背包拥有的道具
    /// </summary>
    public static Dictionary<int, Iteam> bpItemDataDic = new Dictionary<int, Iteam>();

    /// <summary>
    /// 幻境背包数据
    /// </summary>
    public static Dictionary<int, Iteam> bpItemDataDicXHQ = new Dictionary<int, Iteam>();

    /// <summary>
    /// 用于搜索背包单独使用的数据记录
    /// </summary>
    public static List<int> iteams = new List<int>();

    /// <summary>
    /// 战斗中最近的10次掉落组
    /// </summary>
    public static List<int[]> dropGroupList = new List<int[]>();

    /// <summary>
    /// 正在集市里出售的物品,未出售的物品由由背包对象管理
    /// </summary>
    public static Dictionary<int, TradeData> tradingsDic = new Dictionary<int, TradeData>();
    #endregion 集市|背包相关的区域对象 数据集

    #region 主场景属性值、判断区域
    /// <summary>
    /// 击杀敌人记录
    /// </summary>
    public static int[] DataTrDeathEnemy = new int[4];
    /// <summary>
    /// 计算阵亡金额
    /// </summary>
    public static long[] DataTrAttValue = new long[4];
    /// <summary>
    /// 背包临时数据
    /// </summary>
    public static List<PackBackPageIteam>[] backPackData = new List<PackBackPageIteam>[4];

    //幻境背包
    public static List<PackBackPageIteam>[] backPackDataXHQ = new List<PackBackPageIteam>[4] { new List<PackBackPageIteam>(), new List<PackBackPageIteam>(), new List<PackBackPageIteam>(), new List<PackBackPageIteam>() };

    #region 集市数据集
    //集市可用数据集 临时使用
    public static List<MarketPageIteams> pageMarketIteamInfo = new List<MarketPageIteams>();

    //集市当前在第几页
    public static int marketPanelIteamPage = 1;
    //网络集市当前在第几页
    public static int netMarketPanelIteamPage = 1;

    //集市可显示项是否还有下一页
    public static bool isHasNextPage_market = true;
    //集市是否有上一页
    public static bool isHasBackPage_market = true;
    //是否已经加载过一次交易集市数据
    public static bool isHasTradeListData = false;
    #endregion 集市数据集

    //自动学习
    public static bool isAutoStudy = false;
    /// <summary>
    /// Starts at 0 and is paired with isAutoStudy above.
    /// </summary>
    public static int autoStudyTownID = 0;


    //竞技场对手信息
    public static Player[] JJCEnemyInfo= new Player[0];
    /// <summary>
    /// 运行背包中用于显示用的索引值
    /// </summary>
    public static int packBackSelectNum;


    //排行榜当前选择
    public static RankSelect rankSelect = RankSelect.JJC;


    //竞技场第几页
    public static int JJCPageNum = 1;
    /// <summary>
    /// Both start at 1, the same first page as JJCPageNum.
    /// </summary>
    public static int netJJCpage = 1;
    public static int netJJCMaxpage = 1;

    //高塔第几页
    public static int LayerPageNum = 1;

    /// <summary>
    /// Starts at 1, matching LayerPageNum.
    /// </summary>
    public static int netLayerPageNum = 1;

    /// <summary>
    /// Starts at 1, so at first the current page already equals the maximum.
    /// </summary>
    public static int netLayerMaxPageNum = 1;

    //竞技场排名
    public static int jjcNum;
    //竞技场分数 
    public static long jjcScore;
    //竞技场每日免费票数量
    public static int jjcTicktsUNum;

    //友谊宝数量         
    public static int FHBNum;
    //是否使用友谊宝
    public static bool UseFHB = false;

    // 在线平台活动时间信息列表
    public static List<ActivityOnlineTime> actOnlineTimeList = new List<ActivityOnlineTime>();

    //比赛结束
    public static bool PVPOver;
    #endregion 集市|背包相关的区域对象 数据集

    #region 玩家行为数据

    //累计在线时间    
    public static float onLineTime;
    //累计阶段
    public static List<int> onlineStage = new List<int>();


    #region 参数项数据
    /// <summary>
    /// All of these effect switches start on except Eff_小兵高显, which starts off.
    /// </summary>
    public static bool Eff_伤害文字_阀 = true;
    /// <summary>
    /// Starts true.
    /// </summary>
    public static bool Eff_阀 = true;
    /// <summary>
    /// Starts true.
    /// </summary>
    public static bool Eff_飙血特效 = true;
    /// <summary>
    /// Starts true.
    /// </summary>
    public static bool Eff_飙血特效_fps = true;
    /// <summary>
    /// Starts true.
    /// </summary>
    public static bool Eff_弓箭高渲染 = true;
    /// <summary>
    /// Starts true.
    /// </summary>
    public static bool Eff_模型高显 = true;
    /// <summary>
    /// The only effect switch in this group that starts false.
    /// </summary>
    public static bool Eff_小兵高显 = false;
    /// <summary>
    /// The sound switch starts on.
    /// </summary>
    public static bool HZ_音效开关 = true;
    /// <summary>
    /// Eff_小兵数量 starts at 3 and 屏幕射击旋转值 starts at 2.
    /// </summary>
    public static int Eff_小兵数量 = 3;
    public static int 屏幕射击旋转值 = 2;



    //是否没有新手引导
    public static bool 需要新手提示没有引导的阀 = false;
    //画质等级
    public static int HZ_画质等级 = 2;

    /// <summary>
    /// Starts false.
    /// </summary>
    public static bool 此账号已封号 = false;

    #endregion 参数项数据
    /// <summary>
    /// 0度防御倒计时
    /// </summary>
    public static float 零度防御倒计时 = 0;
    /// <summary>
    /// All three GoBoos flags start false, and so does GoBosskTog below.
    /// </summary>
    public static bool GoBoos时期_准备阀 = false;
    public static bool GoBoos时期阀 = false;
    public static bool GoBoos结算请求 = false;
    //加载主菜单
    public static bool GoBosskTog = false;

    /// <summary>
    /// Starts true.
    /// </summary>
    public static bool 刘海偏移开关 = true;

    /// <summary>
    /// 已经领取了的项目---3连签到
    /// </summary>
    public static int _MoeSinIndex = 0;
    /// <summary>
    /// 已经领取的编号
    /// </summary>
    public static List<int> _MoeSinRewardedList = new List<int>();

    #endregion 玩家行为数据

    #region 内部版本管理
    //游戏版本
    public static int GameVersoin = 83;

    /// <summary>
    /// 0,0 保存的版本号均在8位数以下
    /// 客户端 = 0
    /// </summary>
    public static int NetVersoin = 0;

    /// <summary>
    /// 0,0
    /// </summary>
    public static int NetBugNum = 0;

    #endregion 内部版本管理
    #region 过滤道具
    /// <summary>
    /// Starts empty. Nothing here fills it.
    /// </summary>
    public static List<int> BlackIteamList = new List<int>();
    #endregion 过滤道具

    #region 系统字符主体
    /// <summary>
    /// 语言类型
    /// 0-简体
    /// 1-英语
    /// </summary>
    public static int language = 0;
    /// <summary>
    /// 资源文件路径
    /// </summary>
    public static string xmlPath = "Config";
    /// <summary>
    /// effectPath, enemyPath, audioPath and iconPath are fixed folder names next to xmlPath.
    /// adControlName starts as an empty string.
    /// </summary>
    public static string effectPath = "Effects";
    public static string enemyPath = "Enemys";
    public static string audioPath = "Audio";
    public static string iconPath = "Icon";
    public static string adControlName = "";
    #endregion 系统字符主体

    /// <summary>
    /// 是否允许自动切换行动
    /// </summary>
    public static bool IsAutoChangeScene = true;

    /// <summary>
    /// Both start at 0.
    /// </summary>
    public static int takeType = 0;
    public static int PropertySelect = 0;

    //星回潜现金
    public static long goldXhq = 100;
    /// <summary>
    /// Four slots start at 0, sized to match the other per-tower arrays.
    /// </summary>
    public static int[] 已建造塔x的数量Xhq = new int[4];

    /// <summary>
    /// Starts at 0.
    /// </summary>
    public static int XHQ加持允许场内最大敌人数=0;

    /// <summary>
    /// These counters and record values all start at 0. XHQ游戏可执行阀 starts true.
    /// </summary>
    public static int 金币怪次数 = 0;
    public static int 技能怪次数 = 0;
    public static long Xhq单回合最高伤害 = 0;
    public static int Xhq单回合最高伤害的塔 = 0;
    public static int Xhq总掉落技能书数量 = 0;
    public static int Xhq_使用技能书数量 = 0;
    /// <summary>
    /// Starts true.
    /// </summary>
    public static bool XHQ游戏可执行阀 = true;

    //范围指示阀 默认显示
    public static bool XHQ范围阀 = true;
    /// <summary>
    /// Both start true, like XHQ范围阀.
    /// </summary>
    public static bool XHQ特效阀 = true;
    public static bool XHQ伤害文字阀 = true;

    //游戏速度
    public static int XHQ游戏速度 = 1;

    /// <summary>
    /// Starts at 1.
    /// </summary>
    public static int XHQ_1网络_2单机 = 1;

     /// <summary>
     /// XHQ_利息总和 and XHQ_当前波_怪物血量 start at 1, not 0. XHQ_当前波_怪物减伤 is a double that starts at 0.
     /// </summary>
     public static long XHQ_利息总和 = 1;
     public static long XHQ_当前波_怪物血量 = 1;
     public static double XHQ_当前波_怪物减伤 = 0;

    /// <summary>
    /// Four int slots, all starting at 0, sized to match bd_准备往塔上加死亡补丁数字.
    /// </summary>
    public static int[] bd_记录秒死亡的 = new int[4];

    /// <summary>
    /// 四个塔将要得到的属性加成
    /// </summary>
    public static int[] bd_准备往塔上加死亡补丁数字 = new int[4];


    //小兵血量倍数
    public static float 小兵血量倍数 = 1;


    /// <summary>
    /// Each of the four arrays starts at 1 in every slot. A value multiplied by them is unchanged
    /// until a slot is edited, so 200 × 1 stays 200.
    /// </summary>
    public static float[] 某塔血量修改 = new float[] { 1, 1, 1, 1 };
    public static float[] 某塔攻击修改 = new float[] { 1, 1, 1, 1 };
    public static float[] 某塔攻速修改 = new float[] { 1, 1, 1, 1 };
    public static float[] 某塔范围修改 = new float[] { 1, 1, 1, 1 };



    //幻境排行榜数据
    //记录幻境排行榜数据
    public static List<XHQRankInfo> xhqInfos = new List<XHQRankInfo>();

    /// <summary>
    /// Both string lists start empty.
    /// </summary>
    public static List<string> SignContents = new List<string>();
    public static List<string> NewPlayerGift = new List<string>();
    /// <summary>
    /// 签到奖励
    /// </summary>
    public static List<int> SignDays = new List<int> { 3, 5, 7, 10, 15, 25 };
    /// <summary>
    /// 钻石商店部分
    /// </summary>
    public static List<int> DH_Shop = new List<int> { 1000, 6000, 30000, 98000, 320000, 648000 };

    /// <summary>
    /// 人民币商店部分
    /// </summary>
    public static List<int> Pay_Shop = new List<int> { 60, 200, 800, 2000, 2500, 6000 };
    /// <summary>
    /// 本地化区分
    /// </summary>
    public static List<float> Price_Shop_Chinese = new List<float> { 6, 30, 98, 198, 328, 648 };
    /// <summary>
    /// 本地化区分
    /// </summary>
    public static List<float> Price_Shop_English = new List<float> { 0.99f, 4.99f, 12.99f, 29.99f, 39.99f, 89.99f };
    /// <summary>
    /// Defaults to 0.
    /// </summary>
    public static int RewardType;

    /// <summary>
    /// 是否已经领取了第2层的爱心礼包
    /// </summary>
    public static bool IsTakeLayerGift = false;

    /// <summary>
    /// 是否已经领处理竞技场的爱心礼包
    /// </summary>
    public static bool IsTakeJJCGift = false;
    /// <summary>
    /// 充值信息及数据
    /// </summary>
    public static Product[] productList = new Product[0];
    /// <summary>
    /// vip说明信息及数据
    /// </summary>
    public static VipSample[] vipInfo = new VipSample[0];

    /// <summary>
    /// lcData and jjlData, like starData and monthCardData below, stay null until assigned.
    /// </summary>
    public static RechargeResponse lcData;
    public static GeneralTokenResponse jjlData;
    /// <summary>
    /// 新手礼包持久状态
    /// </summary>
    public static NewBundleResponse starData;

    //月卡
    public static MonthlyCardResponse monthCardData;
}
