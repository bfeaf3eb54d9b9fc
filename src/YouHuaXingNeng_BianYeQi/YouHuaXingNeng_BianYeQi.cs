/*
 * Extension methods for finding a component on a GameObject: one adds the component when it is
 * missing, the other only logs an error. Setting is an empty class.
 */
using ZendaNix;
using UnityEngine;
using Utils = ZendaNix.Utils;

public static class MethodExtension
{

    public static T GetOrAddComponent<T>(this GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        if (component == null)
        {
            component = go.AddComponent<T>();
        }
        return component;
    }

    /// <summary>
    /// Unlike GetOrAddComponent, this adds nothing and returns null when the component is missing,
    /// so callers must handle null.
    /// </summary>
    public static T GetOrDebComponentCC<T>(this GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        if (component == null)
        {
            Debug.LogError("找不到范性 t" + typeof(T));
        }
        return component;
    }
}
public class Setting
{
}
