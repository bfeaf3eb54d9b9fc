/*
 * Loads an ID-to-text table from an XML TextAsset into a dictionary holding two strings per ID,
 * Chinese then English, and answers lookups from it. LocalLanguageDesc loads the table itself on
 * first use, so calling InitData beforehand is optional.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using UnityEngine;
using ZendaNix;

/// <summary>
/// 多语言文本管理类, 文本表: Resources/Config/TextData.xml
/// </summary>
public class TextDataManger : Singleton<TextDataManger>
{
    //id -> 中文, 英文
    private Dictionary<int, string[]> textDic;

    public void InitData()
    {
        textDic = new Dictionary<int, string[]>();
        var text = Resources.Load<TextAsset>("Config/TextData");
        // If the asset or the root node is missing, the dictionary stays empty but non-null, so it
        // is never reloaded and every lookup returns its ID as text; for example, 1001 gives
        // "1001".
        if (text == null)
        {
            Debug.LogError("Config/TextData is null, please check it!");
            return;
        }
        var doc = new XmlDocument();
        doc.LoadXml(text.text);
        var rootNode = doc.SelectSingleNode("TextDatas");
        if (rootNode == null)
        {
            Debug.LogError("XmlNode is null, please check it!");
            return;
        }
        foreach (var element in rootNode.ChildNodes.Cast<XmlNode>().OfType<XmlElement>())
        {
            int id = Utils.Str2Int(element.GetAttribute("ID"));
            // A repeated ID keeps the texts of the later element.
            textDic[id] = new string[] { element.GetAttribute("Chinese"), element.GetAttribute("English") };
        }
    }

    /// <summary>
    /// 根据id获得当前语言(DF.language 0中文/1英文)的文本, 没有英文时用中文, 表里没有时返回id
    /// </summary>
    public string LocalLanguageDesc(int id)
    {
        if (textDic == null)
        {
            InitData();
        }
        if (!textDic.TryGetValue(id, out var texts))
        {
            return id.ToString();
        }
        if (DF.language == 1 && !string.IsNullOrEmpty(texts[1]))
        {
            return texts[1];
        }
        return texts[0];
    }
}
