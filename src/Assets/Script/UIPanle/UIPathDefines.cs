/*
 * Maps each EnumUIType to a prefab path under UI_PANEL and to the script type for that panel,
 * using two parallel switches. A panel type must appear in both switches to get both values. Any
 * type not listed returns an empty path and a null script type.
 */
using UnityEngine;

/// <summary>
/// 存储所有资源的路径
/// </summary>
public static class UIPathDefines
{
    public const string UI_PANEL = "UIPanel/";
    public const string UI_CONTROLS_PREFAB = "UIPrefabs/Control";
    public const string UI_SUBUI_PREFAB = "UIPrefabs/SubUI";
    public const string UI_ICON_PATH = "Icon";

    public static string GetPrefabPathByType(EnumUIType uiType)
    {
        string path = string.Empty;
        switch (uiType)
        {
            case EnumUIType.AptitudePanel:
                // The prefab path is UI_PANEL plus a name equal to the enum member.
                path = UI_PANEL + "AptitudePanel";
                break;
            case EnumUIType.BackPackSys:
                path = UI_PANEL + "BackPackSys";
                break;
            case EnumUIType.InputMessageBox:
                path = UI_PANEL + "InputMessageBox";
                break;
            case EnumUIType.JJCPanel:
                path = UI_PANEL + "JJCPanel";
                break;
            case EnumUIType.MarketPanel:
                path = UI_PANEL + "MarketPanel";
                break;
            case EnumUIType.RankingPanel:
                path = UI_PANEL + "RankingPanel";
                break;
            case EnumUIType.SetPanel:
                path = UI_PANEL + "SetPanel";
                break;
            case EnumUIType.ShopPanel:
                path = UI_PANEL + "ShopPanel";
                break;
            // The English shop has its own prefab but shares the ShopPanel script type below.
            case EnumUIType.ShopPanel_english:
                path = UI_PANEL + "ShopPanel_english";
                break;
            case EnumUIType.StudySkillPanel:
                path = UI_PANEL + "StudySkillPanel";
                break;
            case EnumUIType.GoBossPanel:
                path = UI_PANEL + "GoBossPanel";
                break;
        }
        return path;
    }
    /// <summary>
    /// 通过UI类型得到脚本类型
    /// </summary>
    /// <param name="uiType">界面类型</param>
    /// <returns>脚本类型</returns>
    public static System.Type GetUIScriptByType(EnumUIType uiType)
    {
        // Stays null for any type not handled in the switch.
        System.Type type = null;
        switch (uiType)
        {
            case EnumUIType.AptitudePanel:
                type = typeof(AptitudePanel);
                break;
            case EnumUIType.BackPackSys:
                type = typeof(BackpackSysteam);
                break;
            case EnumUIType.InputMessageBox:
                type = typeof(InputMessageBox);
                break;
            case EnumUIType.JJCPanel:
                type = typeof(JJCPanel);
                break;
            case EnumUIType.MarketPanel:
                // The script class name differs from the enum member for several entries,
                // including this one, BackPackSys and GoBossPanel, so the pairing cannot be
                // derived from names.
                type = typeof(MarketPanelPageVersion);
                break;
            case EnumUIType.RankingPanel:
                type = typeof(RankingPanel);
                break;
            case EnumUIType.SetPanel:
                type = typeof(SetPanel);
                break;
            case EnumUIType.ShopPanel:
                type = typeof(ShopPanel);
                break;
            case EnumUIType.ShopPanel_english:
                type = typeof(ShopPanel);
                break;
            case EnumUIType.StudySkillPanel:
                type = typeof(StudySkillPanel);
                break;
            case EnumUIType.GoBossPanel:
                type = typeof(ScrUITanChuangPanle);
                break;
        }
        return type;
    }
}
