using ChatApp.Shared;

/// <summary>
/// Every count defaults to 0 when not set.
/// </summary>
public class GiftGoodType
{
    public GiftType type;
    public int dhqNum;
    public int coinNum;
    public int diamonNum;
    public int commonSkillBooks;
    public int hightSkillBooks;
    public int jjcNum;
    public int luMasterNum;
    public int xhqNum;

    // 六六书
    public int su66;
    public int tie66;
}


/// <summary>
/// vip 逻辑
/// </summary>
public class VipGift
{
    /// <summary>
    /// 杀怪币增幅
    /// </summary>
    public float CoinAddRT;
    /// <summary>
    /// 竞技场增加次数
    /// </summary>
    public int JJCAddNum;
    /// <summary>
    /// 星回潜的增加次数
    /// </summary>
    public int XHQAddNum;
    /// <summary>
    /// 免费次数
    /// </summary>
    public int TimeAddNum;
    /// <summary>
    /// 抽卡馆免费次数增加
    /// </summary>
    public int CJGAddNum;
    /// <summary>
    /// 六六书免费次数
    /// </summary>
    public int JSZAddNum;
    /// <summary>
    /// gao塔免费次数
    /// </summary>
    public int LuMasterAddNum;
    /// <summary>
    /// False unless set.
    /// </summary>
    public bool JJCBattle;
    /// <summary>
    /// 是否允许切换抽卡券开关
    /// </summary>
    public bool SaleGroupBtnToggle;
}
