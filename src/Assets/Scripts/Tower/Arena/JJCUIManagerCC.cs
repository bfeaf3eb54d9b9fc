/*
 * Exposes four arena display toggles through a static Instance set in Awake. This class reads none
 * of them itself.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 竞技场 UI 显示开关
/// </summary>
public class JJCUIManagerCC : MonoBehaviour
{
    public static JJCUIManagerCC Instance;
    public Toggle 飙血toggle;
    public Toggle 吸血toggle;
    public Toggle 辐照toggle;
    public Toggle 反噬toggle;

    void Awake()
    {
        Instance = this;
    }
}
