/*
 * Loads shop entries from the Resources XML at Config/CommodityData into a static dictionary keyed
 * by CdyID and answers lookups from it. GetData and GetAllData load lazily on first use. After
 * that, the cache keeps the names and prices for whichever DF.language was set at load time, until
 * LoadIteamData runs again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using UnityEngine;
using ZendaNix;
public class CommodityData
{
    public int CdyID;
    public string Name;
    public double Price;
    public int Award;
}
public class CommodityDataMangeer
{

    static Dictionary<int, CommodityData> CommodityDic;

    /// <summary>
    /// 根据 CdyID  来拿到 CommodityData
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static CommodityData GetData(int key)
    {
        if (CommodityDic==null)
        {
            LoadIteamData();
        }
        // Returns null for any id not found in the file.
        if (CommodityDic==null||!CommodityDic.ContainsKey(key))
        {
            return null;
        }
        else
        {
            return CommodityDic[key];
        }
    }
    /// <summary>
    /// 获得所有的 CommodityDic 数据
    /// </summary>
    /// <returns></returns>
    public static List<CommodityData> GetAllData()
    {
        if (CommodityDic ==null)
        {
            LoadIteamData();
        }
        // Returns a new list, so callers may add or remove entries without touching the cache.
        return new List<CommodityData>(CommodityDic.Values);
    }
    /// <summary>
    /// 加载的时候进行数据的储存
    /// </summary>
    public static void LoadIteamData()
    {
        // The dictionary is replaced before parsing, so a reload drops all earlier entries even if
        // parsing then stops early.
        CommodityDic = new Dictionary<int, CommodityData>();
        TextAsset branchTv = (TextAsset)Resources.Load("Config/CommodityData");
        XmlDocument branchDoc = new XmlDocument();
        branchDoc.LoadXml(branchTv.text);
        XmlNode branchRoot = branchDoc.SelectSingleNode("CommodityDatas");
        if (branchRoot == null)
        {
            Debug.LogError("XmlNode is null, please check it!");
            return;
        }
        XmlNodeList branchList = branchRoot.ChildNodes;
        if (branchList.Count > 0)
        {
            foreach (XmlElement element in Enumerable.Select(Enumerable.Cast<XmlNode>(branchList), node => node as XmlElement))
            {
                // A child that is not an element, such as a comment node, becomes null here and
                // ends the whole load; entries read before it stay in the cache.
                if (element == null)
                {
                    Debug.LogError("XmlElement is null, please check it!");
                    return;
                }
                if (element.Name.Equals("CommodityData"))
                {
                    CommodityData data = new CommodityData()
                    {
                        CdyID=Utils.Str2Int(element.GetAttribute("CdyID")),
                        Award= Utils.Str2Int(element.GetAttribute("Award"))
                    };
                    // Language 1 reads EnglishName with Price, and any other value reads Name with
                    // ChiPrice.
                    if (DF.language==1)
                    {
                        data.Name= element.GetAttribute("EnglishName");
                        data.Price = Utils.Str2Dob(element.GetAttribute("Price"));
                    }
                    else
                    {
                        data.Name = element.GetAttribute("Name");
                        data.Price = Utils.Str2Dob(element.GetAttribute("ChiPrice"));
                    }                
                    // With duplicate CdyID values the first entry wins and later ones are skipped.
                    if (!CommodityDic.ContainsKey(data.CdyID))
                    {
                        CommodityDic.Add(data.CdyID, data);
                    }
                }          
            }
        }
    }
}
