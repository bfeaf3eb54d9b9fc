/*
 * Data classes for tower info. TowerSkills lists one tower's skill ids. TowerNetInfo holds one
 * tower's level, points, HP, each stat's aptitude and its maximum, slot count and skill ids.
 */
using System.Collections.Generic;

namespace ATM.Message
{
    public class TowerSkills
    {
        public int towerID;
        public List<int> skills;
    }

    /// <summary>
    /// 服务器字符串格式的塔信息 (ATMTools.ChangeTowerStrInfo)
    /// </summary>
    public class TowerNetInfo
    {
        public int lever;
        public int unUserPoint;
        public int hpPot;
        public int attackPot;
        public int speedPot;
        public int rangePot;
        public int hp;
        public double hpApt;
        public double hpAptMax;
        public double attackApt;
        public double attackAptMax;
        public double attackSpeedApt;
        public double attackSpeedAptMax;
        public double rangeApt;
        public double rangeAptMax;
        public int SlotNum;
        /// <summary>
        /// Both lists, here and in TowerSkills, start as null.
        /// </summary>
        public List<int> skillIds;
    }
}
