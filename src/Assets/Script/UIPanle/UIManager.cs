/*
 * Opens and closes UI prefabs keyed by EnumUIType, keeping one tracked instance per type in
 * openUIs. OpenUI resolves a prefab path and an optional component type, instantiates the prefab
 * under the canvas and records it; CloseUI destroys the object and forgets it. IsOpen treats an
 * entry whose object was destroyed elsewhere as closed, so OpenUI then creates a fresh one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 界面管理: 按 EnumUIType 打开/关闭界面预制体
/// </summary>
public class UIManager : Singleton<UIManager>
{
    private readonly Dictionary<EnumUIType, GameObject> openUIs = new Dictionary<EnumUIType, GameObject>();

    public bool IsOpen(EnumUIType uiType)
    {
        // A destroyed UnityEngine.Object converts to false, so a stale entry reads as closed.
        return openUIs.TryGetValue(uiType, out GameObject ui) && ui;
    }

    /// <summary>
    /// 打开界面: 预制体放在画布下, 没有定义路径/脚本的界面按枚举名找
    /// </summary>
    public void OpenUI(EnumUIType uiType)
    {
        if (IsOpen(uiType))
        {
            return;
        }
        string path = UIPathDefines.GetPrefabPathByType(uiType);
        if (string.IsNullOrEmpty(path))
        {
            path = UIPathDefines.UI_PANEL + uiType;
        }
        // Falls back to a type whose name equals the enum name, matched case-insensitively. If
        // none is found, no component is added.
        Type script = UIPathDefines.GetUIScriptByType(uiType) ?? Type.GetType(uiType.ToString(), false, true);
        GameObject canvas = UIManageCC.Instance ? UIManageCC.Instance.CanvasGameo : GameObject.Find("Canvas");
        // The canvas comes from UIManageCC when it exists, else from a scene object named Canvas.
        // If neither is found, the prefab is placed at the root.
        GameObject ui = Object.Instantiate(Resources.Load<GameObject>(path), canvas ? canvas.transform : null);
        if (script != null && ui.GetComponent(script) == null)
        {
            ui.AddComponent(script);
        }
        openUIs[uiType] = ui;
    }

    public void OpenUICloseOthers(EnumUIType uiType)
    {
        CloseUIAll();
        OpenUI(uiType);
    }

    public void CloseUI(EnumUIType uiType)
    {
        if (openUIs.TryGetValue(uiType, out GameObject ui))
        {
            if (ui)
            {
                Object.Destroy(ui);
            }
            openUIs.Remove(uiType);
        }
    }

    public void CloseUIAll()
    {
        // Keys are copied first because CloseUI removes entries while the loop runs.
        foreach (EnumUIType uiType in new List<EnumUIType>(openUIs.Keys))
        {
            CloseUI(uiType);
        }
    }
}
