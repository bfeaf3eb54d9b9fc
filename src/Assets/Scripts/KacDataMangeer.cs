/*
 * Loads KacData records from the Config/KacData XML resource into a static dictionary keyed by
 * KacID the first time GetData or GetAllData is called, and serves later calls from that cache.
 * Calling LoadIteamData again throws the cache away and parses the resource anew. The DF.language
 * flag decides which attributes fill the name, price and description, so it needs its final value
 * before the first load.
 */
using System.Collections.Generic;
using System.Xml;
using ZendaNix;
using UnityEngine;
using System.Linq;

public class KacDataMangeer
{
	// data
	private static Dictionary<int, KacData> CommodityDic;


    public static KacData GetData(int key)
    {
        if (CommodityDic == null)
        {
            LoadIteamData();
        }

        // An unknown key gives null rather than an exception, so callers must check the result.
        if (CommodityDic == null || !CommodityDic.ContainsKey(key))
        {
            return null;
        }
        return CommodityDic[key];
    }

    public static List<KacData> GetAllData()
    {
        if (CommodityDic == null)
        {
            LoadIteamData();
        }
        // Returns a new list, so callers can reorder or trim it without changing the cache.
        return new List<KacData>(CommodityDic.Values);
    }

    public static void LoadIteamData()
    {
        // The dictionary is replaced before parsing starts, so any early return below leaves it
        // empty or partly filled, not null.
        CommodityDic = new Dictionary<int, KacData>();

        TextAsset text = (TextAsset)Resources.Load("Config/KacData");
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(text.text);

        XmlNode root = doc.SelectSingleNode("KacDatas");
        if (root == null)
        {
            Debug.LogError("XmlNode is null, please check it!");
            return;
        }
        
        var node = root.ChildNodes;
        if (node.Count <= 0)
        {
            return;
        }

        // The as cast turns any child that is not an element into null, and the check below then
        // ends loading with only the entries read so far.
        foreach (var chieldNode in node.Cast<XmlNode>().Select(xmlNode => xmlNode as XmlElement))
        {
            if (chieldNode == null)
            {
                Debug.LogError("XmlElement is null, please check it!");
                return;
            }

            // Elements with any other tag name are skipped without a message.
            if (chieldNode.Name.Equals("KacData"))
            {
                KacData itemInfo = new KacData
                {
                    KacID = chieldNode.GetAttribute("KacID").Str2Int(),
                    Award = chieldNode.GetAttribute("Award").Str2IntList(),
                    Layer = chieldNode.GetAttribute("Layer").Str2Int(),
                    CDT = chieldNode.GetAttribute("CDT").Str2Int()
                };
                // A language value of 1 reads EnglishName, Price and EngInfo; any other value
                // reads Name, ChiPrice and ChiInfo.
                if (DF.language == 1)
                {
                    itemInfo.Name = chieldNode.GetAttribute("EnglishName");
                    itemInfo.Price = chieldNode.GetAttribute("Price").Str2Dob();
                    itemInfo.introduce = chieldNode.GetAttribute("EngInfo");
                }
                else
                {
                    itemInfo.Name = chieldNode.GetAttribute("Name");
                    itemInfo.Price = chieldNode.GetAttribute("ChiPrice").Str2Dob();
                    itemInfo.introduce = chieldNode.GetAttribute("ChiInfo");
                }
                // When a KacID appears twice, the first element read is kept and later ones are
                // ignored.
                if (!CommodityDic.ContainsKey(itemInfo.KacID))
                {
                    CommodityDic.Add(itemInfo.KacID, itemInfo);
                }
            }
        }
    }
}
