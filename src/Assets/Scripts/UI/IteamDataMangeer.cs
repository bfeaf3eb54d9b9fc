/*
 * Parses the Config/IteamData XML resource into IteamData records and serves them by key. Two
 * managers read the same file: IteamDataMangeer keys records by PropID and SkillDataMangeer keys
 * them by SkillID. Each one loads lazily on its first GetData or GetAllData call. Parsing reads
 * every attribute of each IteamData element under the IteamDatas root.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Xml;
using System;
using ZendaNix;

/// <summary>
/// One row of the XML config, holding every attribute read from an IteamData element. Both managers
/// create the same kind of record.
/// </summary>
public class IteamData
{
    /// <summary>
    /// 装备ID
    /// </summary>
    public int PropID { get; set; }
    /// <summary>
    /// 技能ID
    /// </summary>
    public int SkillID { get; set; }
    /// <summary>
    /// 装备名字
    /// </summary>
    public string Name { get; set; }
    /// <summary>
    /// 装备icon
    /// </summary>
    public string Icon { get; set; }
    /// <summary>
    /// 类型（0装备/1技能)
    /// </summary>
    public int Type { get; set; }
    /// <summary>
    /// 品质
    /// </summary>
    public int Rarity { get; set; }
    /// <summary>
    /// 绑定
    /// </summary>
    public int BangD { get; set; }
    /// <summary>
    /// 信息
    /// </summary>
    public string Info { get; set; }
    /// <summary>
    /// 英文信息
    /// </summary>
    public string EnglishInfo { get; set; }
    /// <summary>
    /// 英文名称
    /// </summary>
    public string EnglishName { get; set; }
}
/// <summary>
/// 装备管理类。
/// </summary>
public class IteamDataMangeer
{
    /// <summary>
    /// Null until the first load; after that it is filled only by LoadIteamData.
    /// </summary>
    private Dictionary<int, IteamData> iteamDic;
    /// <summary>
    /// 根据KEY获得装备数据。
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public IteamData GetData(int key)
    {
        if (iteamDic == null)
        {
            LoadIteamData();
        }
        if (iteamDic == null || !iteamDic.ContainsKey(key))
        {
            return null;
        }
        return iteamDic[key];
    }
    /// <summary>
    /// Returns a new list each call, so callers can change it without affecting the stored records.
    /// </summary>
    public List<IteamData> GetAllData()
    {
        if (iteamDic == null)
        {
            LoadIteamData();
        }
        return new List<IteamData>(iteamDic.Values);
    }
    /// <summary>
    /// Replaces the dictionary with a new one at the start, so calling it again reloads the whole
    /// file instead of adding to it.
    /// </summary>
    public void LoadIteamData()
    {
        iteamDic = new Dictionary<int, IteamData>();
        var text = Resources.Load("Config/IteamData") as TextAsset;
        var doc = new XmlDocument();
        doc.LoadXml(text.text);
        var rootNode = doc.SelectSingleNode("IteamDatas");
        if (rootNode == null)
        {
            Debug.LogError("XmlNode is null, please check it!");
            return;
        }
        var childs = rootNode.ChildNodes;
        if (childs.Count <= 0)
        {
            return;
        }
        // Each child node is cast with "as XmlElement", so a non-element child such as a comment
        // becomes null. At the first one, an error is logged and loading stops, keeping only the
        // records added so far.
        foreach (var element in childs.Cast<XmlNode>().Select(node => node as XmlElement))
        {
            if (element == null)
            {
                Debug.LogError("XmlElement is null, please check it!");
                return;
            }
            // Child elements with any other name are skipped.
            if (element.Name.Equals("IteamData"))
            {
                var data = new IteamData()
                {
                    PropID = Utils.Str2Int(element.GetAttribute("PropID")),
                    SkillID = Utils.Str2Int(element.GetAttribute("SkillID")),
                    Type = Utils.Str2Int(element.GetAttribute("Type")),
                    Rarity = Utils.Str2Int(element.GetAttribute("Rarity")),
                    BangD = Utils.Str2Int(element.GetAttribute("BangD")),
                    Name = element.GetAttribute("Name"),
                    Icon = element.GetAttribute("Icon"),
                    Info = element.GetAttribute("Info"),
                    EnglishInfo = element.GetAttribute("EnglishInfo"),
                    EnglishName = element.GetAttribute("EnglishName")
                };
                // When two elements share a PropID, the first one read is kept and later ones are
                // ignored.
                if (!iteamDic.ContainsKey(data.PropID))
                {
                    iteamDic.Add(data.PropID, data);
                }
            }
        }

    }

}

/// <summary>
/// 技能数据管理类。
/// </summary>
public class SkillDataMangeer
{
    /// <summary>
    /// Holds the same records as the item manager, keyed by SkillID instead of PropID.
    /// </summary>
    private Dictionary<int, IteamData> skillDic;
    /// <summary>
    /// 根据KEY获得技能数据。
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public IteamData GetData(int key)
    {
        if (skillDic == null)
        {
            LoadIteamData();
        }
        if (skillDic == null || !skillDic.ContainsKey(key))
        {
            return null;
        }
        return skillDic[key];
    }
    public List<IteamData> GetAllData()
    {
        if (skillDic == null)
        {
            LoadIteamData();
        }
        return new List<IteamData>(skillDic.Values);
    }
    /// <summary>
    /// Reads the same resource the same way as the item manager, differing only in the dictionary
    /// key.
    /// </summary>
    public void LoadIteamData()
    {
        skillDic = new Dictionary<int, IteamData>();
        var text = Resources.Load("Config/IteamData") as TextAsset;
        var doc = new XmlDocument();
        doc.LoadXml(text.text);
        var rootNode = doc.SelectSingleNode("IteamDatas");
        if (rootNode == null)
        {
            Debug.LogError("XmlNode is null, please check it!");
            return;
        }
        var childs = rootNode.ChildNodes;
        if (childs.Count <= 0)
        {
            return;
        }
        foreach (var element in childs.Cast<XmlNode>().Select(node => node as XmlElement))
        {
            if (element == null)
            {
                Debug.LogError("XmlElement is null, please check it!");
                return;
            }
            if (element.Name.Equals("IteamData"))
            {
                var data = new IteamData()
                {
                    PropID = Utils.Str2Int(element.GetAttribute("PropID")),
                    SkillID = Utils.Str2Int(element.GetAttribute("SkillID")),
                    Type = Utils.Str2Int(element.GetAttribute("Type")),
                    Rarity = Utils.Str2Int(element.GetAttribute("Rarity")),
                    BangD = Utils.Str2Int(element.GetAttribute("BangD")),
                    Name = element.GetAttribute("Name"),
                    Icon = element.GetAttribute("Icon"),
                    Info = element.GetAttribute("Info"),
                    EnglishInfo = element.GetAttribute("EnglishInfo"),
                    EnglishName = element.GetAttribute("EnglishName")
                };
                // When two elements share a SkillID, the first one read is kept and later ones are
                // ignored.
                if (!skillDic.ContainsKey(data.SkillID))
                {
                    skillDic.Add(data.SkillID, data);
                }
            }
        }

    }

}
