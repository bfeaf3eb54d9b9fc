/*
 * Declares the game's shared enums for login flow, channels, towers, UI panels, shops, red dots,
 * activities, holidays, ranks, audio and object pooling, plus a scene-load delegate, a damage
 * interface and a message struct. Nothing here holds state or runs logic; other code refers to
 * these types by name or by integer value. Most enums number their members from zero in
 * declaration order, so a member's integer depends on its position. Random is aliased to
 * System.Random because UnityEngine, also imported, defines its own Random type.
 */
using UnityEngine;
using ChatApp.Server;
using ChatApp.Shared;
using SG;
using System.Security.Cryptography;
using Grpc.Core;
using MagicOnion.Client;
using MagicOnion;
using System;
using Random = System.Random;
using TFGame.Shared.Services;
using System.Timers;
using UnityEngine.UI;
using UnityEngine.Networking;
using MessagePack;
using UnityEngine.EventSystems;

#region 枚举
public enum LoadType
{
    createRole = 0,
    enterServer ,
    levelUp ,
}

// 渠道类型
public enum NetType
{
    /// <summary>
    /// InspectorName changes only the label Unity shows in the Inspector; the values stay TapTap 0,
    /// Steam 1, 内网 2, 单机 3, IOS 4.
    /// </summary>
    [InspectorName("TapTap(国内)")]
    TapTap = 0,
    [InspectorName("Steam(海外)")]
    Steam,
    内网,
    单机,
    [InspectorName("IOS(海外)")]
    IOS,
}

/// <summary>
/// 神树类型
/// </summary>
public enum TowerType
{
    /// <summary>
    /// Numbering starts at 1, so 大炮塔 is 4, and default(TowerType), which is zero, matches no
    /// member.
    /// </summary>
    太阳塔 = 1,//攻击
    魔法塔,//闪避
    弓箭塔,//速度
    大炮塔,//防御
}
/// <summary>
/// 对话框，思考，聊天
/// </summary>
public enum MsgBox
{
    think = 0,
    chat,
}
/// <summary>
/// 强化方式
/// </summary>
public enum HlTypeEnum
{
    丹药 = 0,
    经验,
}
/// <summary>
/// 排行榜选择类型
/// </summary>
public enum RankSelect
{
    JJC = 0,
    Layer,
}
/// <summary>
/// 商店选择类型
/// </summary>
public enum ShopType
{
    积分部 = 0,
    充值部,
    兑换部,
    礼包部,
    Vip部,
    办卡部,
    星辰礼包
}
public enum StartGiftType
{
    free = 0,
    coin,
    dimond,
    dhq
}
/// <summary>
/// 小红点枚举
/// </summary>
public enum ShopRedPot
{
    none = 0,//无效
    ads,
    gift,
    card,
    star
}
public enum ActivityTipName
{
    技能书仓库 = 0,
    新人嘉年华,
    在线奖励,
    萌新大放送,
    成长礼包,
    累充奖励
}
public enum ActivityRedPot
{
    none = 0,//无效
    SignDays,
    products,
    OnlineTime,
    NewPlayerGift,
    JJL,
    LC
}
public enum EnumUIType
{
    /// <summary>
    /// Because None is -1, AptitudePanel is 0 and ApTipPanel is 20; inserting a member mid-list
    /// renumbers every member after it.
    /// </summary>
    None = -1,
    AptitudePanel,
    AptitudePanelXHQ,
    BackPackSys,
    BackPackSysXHQ,
    InputMessageBox,
    JJCPanel,
    MarketPanel,
    RankingPanel,
    SetPanel,
    ShopPanel,
    ShopPanel_english,
    StudySkillPanel,
    StudySkillPanelXHQ,
    GoBossPanel,
    ActivityPanel,
    MiniItemInfoPanel,
    FubenPanel,
    VipPanel,
    CJGPanel,
    NickNamePanel,
    ApTipPanel,
}

/// <summary>
/// 特定时间段赠送充值档次
/// </summary>
public enum GiftType
{
    DayGift,
    LayerGift,
    HolidayGift,
    RangeGift,
    LockGift
}
/// <summary>
/// 副本小图标并且对应的按钮
/// </summary>
public enum FubenIcon
{
    none = 0,
    心魔之路,
    藏经阁,
    绿圈,
    鹿大师
}
/// <summary>
/// 红包雨活动的解锁次数
/// </summary>
public enum GetUnlockRedPacketTimesUI
{
    GetFreeTimes = 0,
    SkipAds
}
/// <summary>
/// 节日
/// </summary>
public enum Holiday
{
    /// <summary>
    /// Members are numbered in order, from 元旦节 at 0 to 除夕 at 43.
    /// </summary>
    元旦节 = 0,
    纪念日,
    情人节,
    妇女节,
    植树节,
    白色情人节,
    中国国医节,
    复活节,
    愚人节,
    清明节,
    劳动节,
    青年节,
    母亲节,
    护士节,
    中国学生营养日,
    世界无烟日,
    儿童节,
    全国爱眼日,
    世界献血日,
    世界防止荒漠化和干旱日,
    中国共产党诞生日,
    中国人民抗日战争纪念日,
    建军节,
    全民健身日,
    全国中小学开学日,
    中国抗日战争胜利纪念日,
    中国教师节,
    世界无车日,
    国庆节,
    健康日,
    万圣节前夕,
    平安夜,
    圣诞节,
    春节,
    元宵节,
    龙抬头,
    端午节,
    七夕,
    中元节,
    中秋节,
    重阳节,
    冬至节,
    腊八节,
    除夕
}
#region jjc枚举
/// <summary>
/// 天榜排行信息枚举
/// </summary>
public enum XHQRankInfotype
{
    Name = 0,
    Coin,
    People,
    Int,
    Enemy,
}
#endregion


#region 文字枚举
/// <summary>
/// 按钮枚举
/// </summary>
public enum BtnType
{
    none = 0,//无效的

    //签到界面
    WaitSure,
    Sure,

    waitKJ,
    KjReward,
    KjIng,
    Get,
    HadGet,
    NextTry
}
#endregion

public enum ApoolHeadType
{
    MyHead = 0,
    EvilHead,
    NpcHead
}
#region UI不同界面播放的音乐枚举
public enum AudioWho
{
    power = 0,
    start,
    jjc,
    art,
    cangjing,
    fuben,
    gongfa,
    map,
    shop
}
#endregion

public enum 视角
{
    敌人 = 0,
    高,
    中,
    低,
}

public enum QualityLayer
{
    low = 0,
    center,
    hight
}

public enum CommodityType
{
    skill = 0,
    medical,
    GoldenCoins,
    other

}

namespace SG
{
    /// <summary>
    /// 生成对象的整数类型扩充模式(DOUBLE双倍生成,INCREMENT按指定数量生成)
    /// </summary>
    public enum PoolInflationType
    {
        /// <summary>
        /// INCREMENT is 0, so it is the value of an unset PoolInflationType.
        /// </summary>
        INCREMENT,
        DOUBLE
    }
}
#endregion

#region  自定义结构
/// <summary>
/// Handlers take no arguments and return nothing, so they get no scene details.
/// </summary>
public delegate void LoadSceneEvent();//加载场景事件

public interface IDamageable
{
    /// <summary>
    /// TakeHit also carries where the hit landed and its direction, while TakeDamage carries only
    /// the amount.
    /// </summary>
    void TakeHit(float damage, Vector3 hitPoint, Vector3 hitDirection);
    void TakeDamage(float damage);
}

/// <summary>
/// 传递的消息结构
/// </summary>
public struct PlatformMessage
{
    /// <summary>
    /// Alongside MessageId there are three int and three string slots for arguments. As a struct, a
    /// PlatformMessage is copied whole on assignment; unset ints read 0 and unset strings read
    /// null.
    /// </summary>
    public int MessageId;

    public int IntParam1;
    public int IntParam2;
    public int IntParam3;

    public string StrParam1;
    public string StrParam2;
    public string StrParam3;
}
#endregion
