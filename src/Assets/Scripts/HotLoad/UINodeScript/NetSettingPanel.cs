using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Serializable so Unity can show and save it in inspector fields.
/// </summary>
[Serializable]
public class NetInfo
{
    public NetType type;  //网络 配置类型
    public int name;//节点名 展示
    public int versions;//版本
    public string ip; //ip
    public int port;//port

    public bool 是否联网操作;
}
