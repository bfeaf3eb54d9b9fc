/*
 * Holds client-side player state in the ATM namespace. PlayerData keeps per-tower arrays of 4
 * entries, indexed by tower, plus a second set of fields with the _yg suffix. PlayerDataXhq holds
 * the same kind of fields for one tower, and Iteam pairs an item id with a count.
 */
using System.Collections.Generic;
using ATM.Message;

namespace ATM
{
    /// <summary>
    /// 客户端玩家数据 (由 ATMTools.ChangeTDClientToPlayData 从服务器数据转换而来)
    /// </summary>
    public class PlayerData
    {
        public string UserID;
        public string Name;
        public int TotalScore;
        public int JJCScore;
        public int JJCRankNum;
        //层数
        public int DataBoNum;
        public int DataBoNum_yg;
        public int AdsTimes;
        public int DieNum;
        public long Diamond;
        public long DataGold;
        //新手引导
        public bool Guide;
        //已购买的活动商品
        public Dictionary<int, int> hasBuyACIteam = new Dictionary<int, int>();

        //四个塔的数据
        public int[] AttRGSpot = new int[4];
        public int[] AttSPSpot = new int[4];
        public int[] AttSpot = new int[4];
        public int[] HpSpot = new int[4];
        /// <summary>
        /// Level per tower. ScrUIRightPanle treats 100 as the maximum.
        /// </summary>
        public int[] Lever = new int[4];
        /// <summary>
        /// Unspent points per tower. ScrUIRightPanle adds 8 per level-up and takes one per point
        /// spent through its server request.
        /// </summary>
        public int[] SpotSurplus = new int[4];
        public int[] SkMaxNum = new int[4];
        /// <summary>
        /// ScrUIRightPanle shows the variant marker only when the entry is 1.
        /// </summary>
        public int[] isvariation = new int[4];
        /// <summary>
        /// Each array has 4 entries, for tower indexes 0–3. Elsewhere index i maps to TowerType i +
        /// 1.
        /// </summary>
        public double[] HpCur = new double[4];
        //桃心
        public float[] PH = new float[4];
        //成长
        public float[] PH1 = new float[4];
        //资质
        public List<ZzTr> ZzTrList = new List<ZzTr>();
        /// <summary>
        /// A list, so its length is not fixed at 4. ScrUIRightPanle indexes it by tower ID.
        /// </summary>
        public List<TowerSkills> skills = new List<TowerSkills>();

        //原谷数据
        public int[] AttRGSpot_yg = new int[4];
        public int[] AttSPSpot_yg = new int[4];
        public int[] AttSpot_yg = new int[4];
        public int[] HpSpot_yg = new int[4];
        /// <summary>
        /// ScrUIRightPanle raises SpotSurplus_yg by the same 8 as SpotSurplus on level-up.
        /// </summary>
        public int[] SpotSurplus_yg = new int[4];
        public float[] PH_yg = new float[4];
        public float[] PH1_yg = new float[4];
        public List<ZzTr> ZzTrList_yg = new List<ZzTr>();
    }

    /// <summary>
    /// 星回潜 单个塔的数据
    /// </summary>
    public class PlayerDataXhq
    {
        public int Lever;
        public int HpSpot;
        public int AttSpot;
        public int AttSPSpot;
        public int AttRGSpot;
        public int SpotSurplus;
        public int SkMaxNum;
        public int variation;
        /// <summary>
        /// An int here, whereas PlayerData.HpCur is double.
        /// </summary>
        public int HpCur;
        public float PH;
        public ZzTr ZzTr = new ZzTr();
        public List<int> skills = new List<int>();

        //原谷数据
        public int HpSpot_yg;
        public int AttSpot_yg;
        public int AttSPSpot_yg;
        public int AttRGSpot_yg;
        public float PH_yg;
        public ZzTr ZzTr_yg = new ZzTr();
    }

    public class Iteam
    {
        public int iteamID;
        public int count;
    }
}
