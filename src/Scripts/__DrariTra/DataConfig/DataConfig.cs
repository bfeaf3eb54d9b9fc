/*
 * Holds tower tuning data. DataConfig keeps static four-slot tables of per-tower increments.
 * DefaultPlayerData is an instance container of per-tower skill lists, bonuses and counts, and
 * DF.pDt and DF.eDt each hold their own copy. DefaultPlayerDataXhq is a single-value float
 * variant.
 */
using System.Collections.Generic;
using UnityEngine;

//数值统一配置
public class DataConfig
{
    /// <summary>
    /// Each _yg table equals its base table plus 999 in every slot. For slot 0, 2 + 999 = 1001 and
    /// 10 + 999 = 1009, and the speed and range pairs below follow the same offset.
    /// </summary>
    public static double[] TrUpHpAddNum = new double[4] { 2, 1, 0.7, 0.9 };
    public static double[] TrUpHpAddNum_yg = new double[4] { 1001, 1000, 999.7, 999.9 };
    public static double[] TrUpAtkAddNum = new double[4] { 10, 7, 1, 1 };
    public static double[] TrUpAtkAddNum_yg = new double[4] { 1009, 1006, 1000, 1000 };
    public static double[] TrUpAtkSPAddNum = new double[4] { 0.005, 0.02, 0.03, 0.01 };
    public static double[] TrUpAtkSPAddNum_yg = new double[4] { 999.005, 999.02, 999.03, 999.01 };
    public static double[] TrUpAtkRGAddNum = new double[4] { 0.07, 0.12, 0.16, 0.1 };
    public static double[] TrUpAtkRGAddNum_yg = new double[4] { 999.07, 999.12, 999.16, 999.1 };

    //星回潜的
    public static double[] XHQTrHP_BaseNum = new double[4] { 300, 150, 80, 100 };
    /// <summary>
    /// Holds the same four values as XHQTrHP_BaseNum but is a separate array, so editing one leaves
    /// the other unchanged.
    /// </summary>
    public static double[] XHQTrUpHpAddNum = new double[4] { 300, 150, 80, 100 };

}

/// <summary>
/// Each array and the four Sklist lists are created up front, so indexes 0–3 never reach null.
/// </summary>
public class DefaultPlayerData
{
    //技能
    public List<int>[] Sklist = new List<int>[4] { new List<int>(), new List<int>(), new List<int>(), new List<int>() };

    //幻境技能
    public List<int> HjSkList = new List<int>();


    //血量上限加成
    public double[] DataTrHpMax = new double[4] { 999, 999, 999, 999 };
    //伤害类加成
    public double[] DataTrAtt = new double[4] { 1, 1, 1, 1 };
    public double[] DataTrAttSP = new double[4] { 1, 1, 1, 1 };
    public double[] DataTrAttRG = new double[4] { 1, 1, 1, 1 };

    //永恒提升的次数
    public int[] HpMax_ygPwNum = new int[4] { 999, 999, 999, 999 };
    /// <summary>
    /// Start at 1, while HpMax_ygPwNum starts at 999.
    /// </summary>
    public int[] Att_ygPwNum = new int[4] { 1, 1, 1, 1 };
    public int[] AttSP_ygPwNum = new int[4] { 1, 1, 1, 1 };
    public int[] AttRG_ygPwNum = new int[4] { 1, 1, 1, 1 };

    //永恒提升的数值
    public double[] DataTrHpMax_yg = new double[4] { 999, 999, 999, 999 };
    //伤害类加成
    public double[] DataTrAtt_yg = new double[4] { 1, 1, 1, 1 };
    public double[] DataTrAttSP_yg = new double[4] { 1, 1, 1, 1 };
    public double[] DataTrAttRG_yg = new double[4] { 1, 1, 1, 1 };
}

/// <summary>
/// Floats without initializers start at 0. The two lists start empty.
/// </summary>
public class DefaultPlayerDataXhq
{
    //技能
    public List<int> Sklist = new List<int>();

    //幻境技能
    public List<int> HjSkList = new List<int>();


    //血量上限加成
    public float DataTrHpMax;
    //伤害类加成
    public float DataTrAtt;
    public float DataTrAttSP;
    public float DataTrAttRG;
}

/// <summary>
/// Serves as the value type of DF.CZTotal.
/// </summary>
public class tip
{
    public int index;
    public string str;
}
