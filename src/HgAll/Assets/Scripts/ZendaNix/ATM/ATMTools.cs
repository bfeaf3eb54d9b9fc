/*
 * Converts server-side player, tower and trade data into the client's PlayerData and list
 * structures, and computes derived numbers such as power scores, drop multipliers, trade prices,
 * ad reward ranges and enemy stats. ChangeTDClientToPlayData builds a whole PlayerData from a
 * Player, while ChangeTowerInfo and ChangeTRPoint later overwrite one tower's slots inside
 * DF.playerData. ChangeTradingsDicData fills DF.tradingsDic, and DisposeMarketIteamInfo reads
 * prices from it, so the dictionary must be filled before the market pages are rebuilt. Every
 * stored tower number is written twice: once as is, and once into its _yg partner as the same
 * value plus 999. Most methods return nothing and work by rewriting static collections.
 */
using ATM.Message;
using ChatApp.Shared;
using System;
using System.Collections.Generic;
using ZendaNix;
using UnityEngine;

namespace ATM
{
    /// <summary>
    /// The class keeps no state of its own; every method works only on its arguments and on the DF,
    /// GameData and UI singletons it reads or writes.
    /// </summary>
    public static class ATMTools
    {
        /// <summary>
        /// Maps the values 1 to 5 onto 0.8 to 1.2 in steps of 0.1. Any other input, including 0 or
        /// a negative number, falls to the default and gets 0.8, the same result as 1. For example,
        /// 4 gives 1.1.
        /// </summary>
        public static float PHTranslate(int num)
        {
            switch (num)
            {
                case 1:
                    return 0.8f;

                case 2:
                    return 0.9f;

                case 3:
                    return 1f;

                case 4:
                    return 1.1f;

                case 5:
                    return 1.2f;

                default:
                    return 0.8f;
            }
        }

        /// <summary>
        /// 计算所有属性的高度 数值大概在10000 - 80000 之间
        /// </summary>
        /// <returns></returns>
        public static double APAllNum()
        {
            // Reads the talent entry of the tower selected by GameData.tid, so that index must
            // exist in ZzTrList.
            var tid = DF.playerData.ZzTrList[GameData.tid];
            // Only the four Max talent values are added; the current values are ignored here.
            double data = tid.HpMax + tid.AtkMax + tid.AtkSPMax + tid.AtkRGMax;
            // Example: maxes of 20, 15, 10 and 5 sum to 50, and with PH at 1.2 the result is 1000
            // * 50 * 1.2 = 60000.
            return 1000d * data * DF.playerData.PH[GameData.tid];
        }

        /// <summary>
        /// Takes its four maxima from the given TowerCase, but it still multiplies by the PH of the
        /// tower selected by GameData.tid rather than by any value stored in towerCase.
        /// </summary>
        public static double APAllNum(TowerCase towerCase)
        {
            double data = towerCase.MaxHpTalent + towerCase.MaxAtkTalent + towerCase.MaxSpeedTalent + towerCase.MaxRoundTalent;
            return 1000d * data * DF.playerData.PH[GameData.tid];
        }

        /// <summary>
        /// Unlike the two overloads above, this one adds the current talent values rather than the
        /// Max values, and it takes PH from the given data instead of from DF.playerData. For
        /// example, 10 + 8 + 6 + 4 = 28 with PH 1.0 gives 28000.
        /// </summary>
        public static double XHQAPAllNum(PlayerDataXhq data)
        {
            var tid = data.ZzTr;
            double data1 = tid.Hp + tid.Atk + tid.AtkSP + tid.AtkRG;
            return 1000d * data1 * data.PH;
        }

        /// <summary>
        /// Picks one multiplier from the rank and shows it for all four drop categories. The
        /// branches are tested in order, so rank 500 matches the 500 to 1000 band first and gets
        /// 1.4, not 1.5. Rank 30 gets 2.5 and rank 1 gets 5. A rank that matches no band, such as 0
        /// or 60000, keeps the starting value of 1.
        /// </summary>
        public static void RankMessageBoxShow(int rank)
        {
            float v = 1;
            if (rank >= 500001)
            {
                v = 1;
            }
            else if (rank >= 10001 && rank <= 50000)
            {
                v = 1.1f;
            }
            else if (rank >= 5001 && rank <= 10000)
            {
                v = 1.2f;
            }
            else if (rank >= 1001 && rank <= 5000)
            {
                v = 1.3f;
            }
            else if (rank >= 500 && rank <= 1000)
            {
                v = 1.4f;
            }
            else if (rank >= 51 && rank <= 500)
            {
                v = 1.5f;
            }
            else if (rank >= 11 && rank <= 50)
            {
                v = 2.5f;
            }
            else if (rank >= 2 && rank <= 10)
            {
                v = 4;
            }
            else if (rank == 1)
            {
                v = 5;
            }
            // The same v fills all four placeholders, so the box always shows four equal rates.
            var rander = string.Format("您目前:" +
                "  挂机物品掉率 : {0} 倍 " +
                "\n鹿大师掉率 : {1} 倍 " +
                "\nGOBOSS物品掉率 : {2} 倍 " +
                "\n技能书大海掉率 : {3} 倍 \n",
                v, v, v, v);
            GameManager.Instance.OpenMessageBox(rander, 40, 1f, "普通弹窗", null);
        }

        /// <summary>
        /// 切换在线奖励界面的数据
        /// </summary>
        /// <param name="str"></param>
        public static void ChangeActivityOnlineData(string str)
        {
            // The raw string is logged before the empty check, so an empty input still leaves a
            // log line.
            Debug.Log(str);
            // An empty string returns here and leaves both DF.onlineStage and DF.actOnlineTimeList
            // as they were. A null string is not equal to string.Empty, so it passes this check.
            if (str == string.Empty)
            {
                return;
            }
            int[] ints = str.Str2IntList();
            // The list is cleared before it is refilled, so afterwards it holds only the values
            // parsed from this call's string.
            DF.onlineStage.Clear();
            for (int i = 0; i < ints.Length; i++)
            {
                DF.onlineStage.Add(ints[i]);
            }
            // The two arrays are parallel: label i goes with target seconds i. The loop runs over
            // list11's length and indexes list with the same i, so both arrays must keep the same
            // length. The targets 600, 1800, 3600 and 7200 seconds are 10 minutes, 30 minutes, 1
            // hour and 2 hours.
            var list11 = new string[] { "在线10分钟:奖励塑66: 5个", "在线30分钟:奖励初级技能书10本", "在线1小时:奖励初级丹药10颗", "在线2小时:奖励中级技能书1本" };
            var list = new int[] { 600, 1800, 3600, 7200 };
            DF.actOnlineTimeList.Clear();
            for (var i = 0; i < list11.Length; i++)
            {
                // The type is i + 1, so the four entries get types 1 to 4 in label order.
                ActivityOnlineTime activityOnlineTime = new ActivityOnlineTime
                {
                    name = list11[i],
                    type = i + 1,
                    targetTime = list[i],
                };
                DF.actOnlineTimeList.Add(activityOnlineTime);
            }
            // The panel is refreshed only when its instance exists and it is open; otherwise the
            // new data waits until the panel next reads it.
            if (ActivityPanel.Instance != null && UIManager.Instance.IsOpen(EnumUIType.ActivityPanel))
            {
                ActivityPanel.Instance.UpdateActivityInfo();
            }
        }

        public static void ChangeTowerInfo(int code, string info)
        {
        }

        /// <summary>
        /// Overwrites every stored field of one tower at index code in DF.playerData with the
        /// values from info. Each write is an indexed assignment, not an add, so code must already
        /// be a valid index in every array and list touched here, including ZzTrList and skills.
        /// </summary>
        public static void ChangeTowerInfo(int code, TowerAttr info)
        {
            PlayerData data = DF.playerData;
            data.AttRGSpot[code] = info.RoundPoints;
            data.AttSpot[code] = info.AtkPoints;
            data.AttSPSpot[code] = info.SpeedPoints;

            data.HpCur[code] = info.Hp;

            data.HpSpot[code] = info.HpPoints;
            data.Lever[code] = info.Level;
            data.SpotSurplus[code] = info.Points;
            // Each _yg slot receives the same value plus 999, so any new field written here needs
            // its partner written too.
            data.SpotSurplus_yg[code] = info.Points + 999;
            Debug.Log(" DF.playerData.SpotSurplus[code] = " + DF.playerData.SpotSurplus[code] + "   towmInfo.unUserPoint = " + info.Points);
            // The skill entry is replaced with a new TowerSkills whose towerID is code, keeping
            // towerID equal to its position in the list.
            data.skills[code] = new TowerSkills() { towerID = code, skills = info.SkillList };
            // SlotNum is stored as the tower's skill slot count; it is also used below to choose
            // the log color.
            data.SkMaxNum[code] = info.SlotNum;
            //资质
            data.ZzTrList[code] = new ZzTr
            {
                Hp = info.HpTalent,
                HpMax = info.MaxHpTalent,
                Atk = info.AtkTalent,
                AtkMax = info.MaxAtkTalent,
                AtkSP = info.SpeedTalent,
                AtkSPMax = info.MaxSpeedTalent,
                AtkRG = info.RoundTalent,
                AtkRGMax = info.MaxRoundTalent
            };
            //资质原谷
            data.ZzTrList_yg[code] = new ZzTr
            {
                Hp = info.HpTalent + 999,
                HpMax = info.MaxHpTalent + 999,
                Atk = info.AtkTalent + 999,
                AtkMax = info.MaxAtkTalent + 999,
                AtkSP = info.SpeedTalent + 999,
                AtkSPMax = info.MaxSpeedTalent + 999,
                AtkRG = info.RoundTalent + 999,
                AtkRGMax = info.MaxRoundTalent + 999,
            };

            // The stored value is PHTranslate's result, not the raw PeachHeart. For example,
            // PeachHeart 3 stores 1 here and 1000 in the _yg slot.
            data.PH[code] = PHTranslate(info.PeachHeart);//桃心
            data.PH_yg[code] = PHTranslate(info.PeachHeart) + 999;

            // Growth is narrowed to float, so very precise values lose digits here and in the _yg
            // copy.
            data.PH1[code] = (float)info.Growth;//成长
            data.PH1_yg[code] = (float)info.Growth + 999;

            //原谷数据
            data.AttRGSpot_yg[code] = info.RoundPoints + 999;
            data.AttSpot_yg[code] = info.AtkPoints + 999;
            data.AttSPSpot_yg[code] = info.SpeedPoints + 999;
            data.HpSpot_yg[code] = info.HpPoints + 999;

            // isvariation has no _yg partner, unlike the other stored fields.
            data.isvariation[code] = info.Variation;

            // Everything from here to the end of the method only writes log output and changes no
            // data.
            Debug.Log("   ============================================================");
            Debug.Log("   ============================================================");
            Debug.Log("   ============================================================");
            Debug.Log("   ============================================================");

            Debug.Log("->" + $"<color=#{Utils.资质颜色十进制(info.MaxHpTalent)}>生命 <{info.MaxHpTalent}>  </color>");
            Debug.Log("->" + $"<color=#{Utils.资质颜色十进制(info.MaxAtkTalent)}>攻击 <{info.MaxAtkTalent}>  </color>");
            Debug.Log("->" + $"<color=#{Utils.资质颜色十进制(info.MaxSpeedTalent)}>攻速 <{info.MaxSpeedTalent}>  </color>");
            Debug.Log("->" + $"<color=#{Utils.资质颜色十进制(info.MaxRoundTalent)}>范围 <{info.MaxRoundTalent}>  </color>");
            // Slot counts of 8 or more log in yellow, 6 or 7 log in white, and anything below 6
            // logs as plain text.
            if (info.SlotNum >= 8)
            {
                Debug.Log("->" + $"<color=#E8FF00>技能书 <{info.SlotNum}>  </color>");
            }
            else if (info.SlotNum >= 6)
            {
                Debug.Log("->" + $"<color=#FFFFFF>技能书 <{info.SlotNum}>  </color>");
            }
            else
            {
                Debug.Log(" info.SlotNum " + info.SlotNum);
            }

            Debug.Log(" 结束 = ============================================================");
        }

        /// <summary>
        /// 转换训话对象 到 原来的类
        /// </summary>
        /// <param name="tdClient"></param>
        /// <returns></returns>
        public static PlayerData ChangeTDClientToPlayData(ChatApp.Shared.Player tdClient)
        {
            // Builds a new PlayerData from a Player and returns it; it does not assign
            // DF.playerData. It reads TowersData[0] to [3] by fixed index, so the input needs at
            // least four towers, and any towers past the fourth are ignored. In every per-tower
            // array or list, position i comes from TowersData[i].
            PlayerData data = new PlayerData();
            data.UserID = tdClient.Username;
            data.TotalScore = tdClient.PlayerData.TotalScore;
            data.JJCScore = tdClient.RankPoint;
            data.Diamond = tdClient.PlayerData.Diamond;
            data.DataBoNum = tdClient.Layer;
            // Layer is copied into DataBoNum and, plus 999, into its _yg partner, following the
            // same pairing rule used for the tower fields.
            data.DataBoNum_yg = tdClient.Layer + 999;
            // AdsTimes is always set to 1 here and does not come from the server data.
            data.AdsTimes = 1;
            data.DataGold = tdClient.PlayerData.Gold;
            data.DieNum = tdClient.PlayerData.Death;
            data.Guide = tdClient.PlayerData.IsNeedGuide;
            data.Name = tdClient.Nickname;

            data.AttRGSpot = new int[]
            {
                tdClient.TowersData[0].RoundPoints,
                tdClient.TowersData[1].RoundPoints,
                tdClient.TowersData[2].RoundPoints,
                tdClient.TowersData[3].RoundPoints
            };
            data.AttSPSpot = new int[]
            {
                tdClient.TowersData[0].SpeedPoints,
                tdClient.TowersData[1].SpeedPoints,
                tdClient.TowersData[2].SpeedPoints,
                tdClient.TowersData[3].SpeedPoints
            };
            data.AttSpot = new int[]
            {
                tdClient.TowersData[0].AtkPoints,
                tdClient.TowersData[1].AtkPoints,
                tdClient.TowersData[2].AtkPoints,
                tdClient.TowersData[3].AtkPoints
            };
            data.HpCur = new double[]
            {
                tdClient.TowersData[0].Hp,
                tdClient.TowersData[1].Hp,
                tdClient.TowersData[2].Hp,
                tdClient.TowersData[3].Hp
            };
            data.HpSpot = new int[]
            {
                tdClient.TowersData[0].HpPoints,
                tdClient.TowersData[1].HpPoints,
                tdClient.TowersData[2].HpPoints,
                tdClient.TowersData[3].HpPoints
            };
            data.Lever = new int[]
            {
                tdClient.TowersData[0].Level,
                tdClient.TowersData[1].Level,
                tdClient.TowersData[2].Level,
                tdClient.TowersData[3].Level
            };
            data.SpotSurplus = new int[]
            {
                tdClient.TowersData[0].Points,
                tdClient.TowersData[1].Points,
                tdClient.TowersData[2].Points,
                tdClient.TowersData[3].Points
            };
            data.SpotSurplus_yg = new int[]
            {
                tdClient.TowersData[0].Points + 999,
                tdClient.TowersData[1].Points + 999,
                tdClient.TowersData[2].Points + 999,
                tdClient.TowersData[3].Points + 999
            };
            data.SkMaxNum = new int[]
            {
                tdClient.TowersData[0].SlotNum,
                tdClient.TowersData[1].SlotNum,
                tdClient.TowersData[2].SlotNum,
                tdClient.TowersData[3].SlotNum
            };
            // Each towerID is set to the entry's own position, 0 to 3, so it matches the index
            // used by ChangeTowerInfo.
            data.skills = new List<TowerSkills>()
            {
                new TowerSkills(){towerID = 0,skills = tdClient.TowersData[0].SkillList },
                new TowerSkills(){towerID = 1,skills = tdClient.TowersData[1].SkillList },
                new TowerSkills(){towerID = 2,skills = tdClient.TowersData[2].SkillList },
                new TowerSkills(){towerID = 3,skills = tdClient.TowersData[3].SkillList },
            };
            // Talent fields map as follows: HpTalent to Hp, AtkTalent to Atk, SpeedTalent to AtkSP
            // and RoundTalent to AtkRG, and each Max value goes to the matching Max field.
            data.ZzTrList = new List<ZzTr>
            {
                new ZzTr(){
                    Hp = tdClient.TowersData[0].HpTalent ,
                    HpMax = tdClient.TowersData[0].MaxHpTalent,
                    Atk = tdClient.TowersData[0].AtkTalent,
                    AtkMax = tdClient.TowersData[0].MaxAtkTalent,
                    AtkSP = tdClient.TowersData[0].SpeedTalent,
                    AtkSPMax = tdClient.TowersData[0].MaxSpeedTalent,
                    AtkRG = tdClient.TowersData[0].RoundTalent,
                    AtkRGMax = tdClient.TowersData[0].MaxRoundTalent
                },
                new ZzTr(){
                     Hp = tdClient.TowersData[1].HpTalent ,
                    HpMax = tdClient.TowersData[1].MaxHpTalent,
                    Atk = tdClient.TowersData[1].AtkTalent,
                    AtkMax = tdClient.TowersData[1].MaxAtkTalent,
                    AtkSP = tdClient.TowersData[1].SpeedTalent,
                    AtkSPMax = tdClient.TowersData[1].MaxSpeedTalent,
                    AtkRG = tdClient.TowersData[1].RoundTalent,
                    AtkRGMax = tdClient.TowersData[1].MaxRoundTalent
                },
                new ZzTr(){
                     Hp = tdClient.TowersData[2].HpTalent ,
                    HpMax = tdClient.TowersData[2].MaxHpTalent,
                    Atk = tdClient.TowersData[2].AtkTalent,
                    AtkMax = tdClient.TowersData[2].MaxAtkTalent,
                    AtkSP = tdClient.TowersData[2].SpeedTalent,
                    AtkSPMax = tdClient.TowersData[2].MaxSpeedTalent,
                    AtkRG = tdClient.TowersData[2].RoundTalent,
                    AtkRGMax = tdClient.TowersData[2].MaxRoundTalent
                },
                new ZzTr(){
                     Hp = tdClient.TowersData[3].HpTalent ,
                    HpMax = tdClient.TowersData[3].MaxHpTalent,
                    Atk = tdClient.TowersData[3].AtkTalent,
                    AtkMax = tdClient.TowersData[3].MaxAtkTalent,
                    AtkSP = tdClient.TowersData[3].SpeedTalent,
                    AtkSPMax = tdClient.TowersData[3].MaxSpeedTalent,
                    AtkRG = tdClient.TowersData[3].RoundTalent,
                    AtkRGMax = tdClient.TowersData[3].MaxRoundTalent
                }
            };
            // This is the same mapping as ZzTrList, with 999 added to all eight fields of every
            // tower.
            data.ZzTrList_yg = new List<ZzTr>
            {
                new ZzTr(){
                     Hp = tdClient.TowersData[0].HpTalent + 999,
                    HpMax = tdClient.TowersData[0].MaxHpTalent + 999,
                    Atk = tdClient.TowersData[0].AtkTalent + 999,
                    AtkMax = tdClient.TowersData[0].MaxAtkTalent+999,
                    AtkSP = tdClient.TowersData[0].SpeedTalent+999,
                    AtkSPMax = tdClient.TowersData[0].MaxSpeedTalent+999,
                    AtkRG = tdClient.TowersData[0].RoundTalent+999,
                    AtkRGMax = tdClient.TowersData[0].MaxRoundTalent+999
                },
                new ZzTr(){
                     Hp = tdClient.TowersData[1].HpTalent + 999,
                    HpMax = tdClient.TowersData[1].MaxHpTalent + 999,
                    Atk = tdClient.TowersData[1].AtkTalent + 999,
                    AtkMax = tdClient.TowersData[1].MaxAtkTalent+999,
                    AtkSP = tdClient.TowersData[1].SpeedTalent+999,
                    AtkSPMax = tdClient.TowersData[1].MaxSpeedTalent+999,
                    AtkRG = tdClient.TowersData[1].RoundTalent+999,
                    AtkRGMax = tdClient.TowersData[1].MaxRoundTalent+999
                },
                new ZzTr(){
                     Hp = tdClient.TowersData[2].HpTalent + 999,
                    HpMax = tdClient.TowersData[2].MaxHpTalent + 999,
                    Atk = tdClient.TowersData[2].AtkTalent + 999,
                    AtkMax = tdClient.TowersData[2].MaxAtkTalent+999,
                    AtkSP = tdClient.TowersData[2].SpeedTalent+999,
                    AtkSPMax = tdClient.TowersData[2].MaxSpeedTalent+999,
                    AtkRG = tdClient.TowersData[2].RoundTalent+999,
                    AtkRGMax = tdClient.TowersData[2].MaxRoundTalent+999
                },
                new ZzTr(){
                     Hp = tdClient.TowersData[3].HpTalent + 999,
                    HpMax = tdClient.TowersData[3].MaxHpTalent + 999,
                    Atk = tdClient.TowersData[3].AtkTalent + 999,
                    AtkMax = tdClient.TowersData[3].MaxAtkTalent+999,
                    AtkSP = tdClient.TowersData[3].SpeedTalent+999,
                    AtkSPMax = tdClient.TowersData[3].MaxSpeedTalent+999,
                    AtkRG = tdClient.TowersData[3].RoundTalent+999,
                    AtkRGMax = tdClient.TowersData[3].MaxRoundTalent+999
                }
            };

            // PeachHeart goes through PHTranslate, so any value outside 1 to 5 is stored as 0.8.
            data.PH = new float[]
            {
                PHTranslate(tdClient.TowersData[0].PeachHeart),
                PHTranslate(tdClient.TowersData[1].PeachHeart),
                PHTranslate(tdClient.TowersData[2].PeachHeart),
                PHTranslate(tdClient.TowersData[3].PeachHeart)
            };
            // 999 is added after the translation, so PeachHeart 5 gives 1.2 + 999 = 1000.2.
            data.PH_yg = new float[]
            {
                PHTranslate(tdClient.TowersData[0].PeachHeart)+999,
                PHTranslate(tdClient.TowersData[1].PeachHeart)+999,
                PHTranslate(tdClient.TowersData[2].PeachHeart)+999,
                PHTranslate(tdClient.TowersData[3].PeachHeart)+999
            };
            data.PH1 = new float[]
            {
                (float)tdClient.TowersData[0].Growth,
                (float)tdClient.TowersData[1].Growth,
                (float)tdClient.TowersData[2].Growth,
                (float)tdClient.TowersData[3].Growth
            };
            data.PH1_yg = new float[]
            {
                (float)tdClient.TowersData[0].Growth+999,
                (float)tdClient.TowersData[1].Growth+999,
                (float)tdClient.TowersData[2].Growth+999,
                (float)tdClient.TowersData[3].Growth+999
            };

            data.AttRGSpot_yg = new int[]
            {
                tdClient.TowersData[0].RoundPoints+999,
                tdClient.TowersData[1].RoundPoints+999,
                tdClient.TowersData[2].RoundPoints+999,
                tdClient.TowersData[3].RoundPoints+999
            };
            data.AttSPSpot_yg = new int[]
            {
                tdClient.TowersData[0].SpeedPoints +999,
                tdClient.TowersData[1].SpeedPoints +999,
                tdClient.TowersData[2].SpeedPoints +999,
                tdClient.TowersData[3].SpeedPoints +999
            };
            data.AttSpot_yg = new int[]
            {
                tdClient.TowersData[0].AtkPoints+999,
                tdClient.TowersData[1].AtkPoints+999,
                tdClient.TowersData[2].AtkPoints+999,
                tdClient.TowersData[3].AtkPoints+999
            };
            data.HpSpot_yg = new int[]
            {
                tdClient.TowersData[0].HpPoints+999,
                tdClient.TowersData[1].HpPoints+999,
                tdClient.TowersData[2].HpPoints+999,
                tdClient.TowersData[3].HpPoints+999
            };
            //未设定
            data.JJCRankNum = 100;
            // isvariation is copied without a _yg partner, matching ChangeTowerInfo.
            data.isvariation = new int[]
            {
                tdClient.TowersData[0].Variation,
                tdClient.TowersData[1].Variation,
                tdClient.TowersData[2].Variation,
                tdClient.TowersData[3].Variation
            };

            // The caller owns the new object; none of the shared state has been changed by this
            // method.
            return data;
        }

        public static void ChangeTRPoint(int towerId, int type, string info)
        {
        }

        /// <summary>
        /// Updates the unused-point count and one stat's points for a single tower. The switch
        /// fixes the layout of points: [0] is unused points, [1] HP, [2] attack, [3] speed and [4]
        /// range. Only the stat chosen by type is written; a type outside 0 to 3 updates only the
        /// unused count. The array must reach the index that is read, so type 3 needs at least five
        /// entries. Example: type 1 with {3, 10, 12, 0, 0} sets SpotSurplus to 3 and AttSpot to 12,
        /// and their _yg slots to 1002 and 1011.
        /// </summary>
        public static void ChangeTRPoint(int towerId, int type, int[] points)
        {
            PlayerData data = DF.playerData;
            data.SpotSurplus[towerId] = points[0];
            data.SpotSurplus_yg[towerId] = points[0] + 999;
            //去掉未使用点数 剩余的加进去
            switch (type)
            {
                case 0:
                    data.HpSpot[towerId] = points[1];
                    data.HpSpot_yg[towerId] = points[1] + 999;
                    break;
                case 1:
                    data.AttSpot[towerId] = points[2];
                    data.AttSpot_yg[towerId] = points[2] + 999;
                    break;
                case 2:
                    data.AttSPSpot[towerId] = points[3];
                    data.AttSPSpot_yg[towerId] = points[3] + 999;
                    break;
                case 3:
                    data.AttRGSpot[towerId] = points[4];
                    data.AttRGSpot_yg[towerId] = points[4] + 999;
                    break;
            }
        }

        /// <summary>
        /// Parses a '#'-separated string of at least seven sections into a TowerNetInfo. The
        /// sections are: [0] level, [1] five ';' ints (unused, HP, attack, speed and range points),
        /// [2] HP, [3] four ';' max talents, [4] slot count, [5] ';' skill ids or empty, and [6]
        /// four ';' current talents. int.Parse and double.Parse throw on bad text, and double.Parse
        /// follows the current culture. Example: "5#2;1;1;0;0#300#10;9;8;7#6##4;3;2;1" gives level
        /// 5, 2 unused points, hp 300, hpAptMax 10, hpApt 4 and no skills.
        /// </summary>
        public static TowerNetInfo ChangeTowerStrInfo(string info)
        {
            string[] head = info.Split('#');
            int[] ss = System.Array.ConvertAll<string, int>(head[1].Split(';'), new Converter<string, int>(int.Parse));
            // ss2 comes from section 3 and fills the ...AptMax fields.
            double[] ss2 = System.Array.ConvertAll<string, double>(head[3].Split(';'), new Converter<string, double>(double.Parse));
            // ss3 comes from section 6 and fills the current ...Apt fields, in the order HP,
            // attack, speed, range.
            double[] ss3 = System.Array.ConvertAll<string, double>(head[6].Split(';'), new Converter<string, double>(double.Parse));

            TowerNetInfo level = new TowerNetInfo()
            {
                lever = int.Parse(head[0]),
                unUserPoint = ss[0],
                hpPot = ss[1],
                attackPot = ss[2],
                speedPot = ss[3],
                rangePot = ss[4],
                hp = int.Parse(head[2]),
                hpApt = ss3[0],
                hpAptMax = ss2[0],
                attackApt = ss3[1],
                attackAptMax = ss2[1],
                attackSpeedApt = ss3[2],
                attackSpeedAptMax = ss2[2],
                rangeApt = ss3[3],
                rangeAptMax = ss2[3],
                SlotNum = int.Parse(head[4]),
                skillIds = new List<int>()

            };
            // Splitting an empty section yields one empty string, which int.Parse would reject, so
            // this check leaves skillIds as an empty list instead.
            if (head[5] != "")
            {
                int[] skills = System.Array.ConvertAll<string, int>(head[5].Split(';'), new Converter<string, int>(int.Parse));
                foreach (var item in skills)
                {
                    level.skillIds.Add(item);
                }
            }
            return level;
        }

        /// <summary>
        /// 转换 交易信息
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static List<MarketIteamInfo> ChangTradListToIteamMarketInfoList(List<TradeData> list)
        {
            var infoList = new List<MarketIteamInfo>();
            foreach (var item in list)
            {
                var info = new MarketIteamInfo();
                if (item != null)
                {
                    info.id = item.ItemId;
                    info.name = GameData.GetIteamName(item.ItemId);
                    info.info = GameData.GetIteamDesc(item.ItemId);
                    info.currentPrice = item.CurPrice;
                    info.todayPrice = item.TodayPrice;
                    info.rarity = GameData.iteamDataManager.GetData(item.ItemId).Rarity;
                }
                infoList.Add(info);
            }
            return infoList;
        }

        /// <summary>
        /// Rebuilds DF.tradingsDic from the list. When an ItemId repeats, the later entry replaces
        /// the earlier one and skips the blacklist step through continue. For a first occurrence,
        /// the item is added to DF.BlackIteamList without duplicates if either price fails
        /// CheckIntNum, and removed from it if both pass. The blacklist itself is not cleared, so
        /// an entry stays until a later call brings a valid price for that item.
        /// </summary>
        public static void ChangeTradingsDicData(List<TradeData> trading)
        {
            DF.tradingsDic.Clear();
            for (int i = 0; i < trading.Count; i++)
            {
                if (trading[i] != null)
                {
                    if (DF.tradingsDic.ContainsKey(trading[i].ItemId))
                    {
                        DF.tradingsDic.Remove(trading[i].ItemId);
                        DF.tradingsDic.Add(trading[i].ItemId, trading[i]);
                        continue;
                    }
                    else
                    {
                        if (!CheckIntNum(trading[i].CurPrice) || !CheckIntNum(trading[i].TodayPrice))
                        {
                            if (!DF.BlackIteamList.Contains(trading[i].ItemId))
                                DF.BlackIteamList.Add(trading[i].ItemId);
                        }
                        else
                        {
                            if (DF.BlackIteamList.Contains(trading[i].ItemId))
                                DF.BlackIteamList.Remove(trading[i].ItemId);
                        }
                        DF.tradingsDic.Add(trading[i].ItemId, trading[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds DF.pageMarketIteamInfo as pages of at most seven items. If DF.tradingsDic is
        /// empty, it returns with no pages at all. Every non-zero PropID from GameData must be a
        /// key in DF.tradingsDic, because the dictionary indexer throws KeyNotFoundException for a
        /// missing key. Entries with PropID 0 are skipped.
        /// </summary>
        public static void DisposeMarketIteamInfo()
        {
            DF.pageMarketIteamInfo.Clear();
            List<MarketIteamInfo> list = new List<MarketIteamInfo>();
            List<MarketIteamInfo> list1 = new List<MarketIteamInfo>();
            List<MarketIteamInfo> list2 = new List<MarketIteamInfo>();
            if (DF.tradingsDic.Count <= 0)
            {
                return;
            }
            foreach (var item in GameData.iteamDataManager.GetAllData())
            {
                if (item.PropID == 0)
                {
                    continue;
                }
                var info = new MarketIteamInfo()
                {
                    id = item.PropID,
                    rarity = item.Rarity,
                    currentPrice = DF.tradingsDic[item.PropID].CurPrice,
                    todayPrice = DF.tradingsDic[item.PropID].TodayPrice
                };
                // Language 0 uses Name and Info; any other value uses the English fields.
                if (DF.language == 0)
                {
                    info.name = item.Name;
                    info.info = item.Info;
                }
                else
                {
                    info.name = item.EnglishName;
                    info.info = item.EnglishInfo;
                }

                // Type 1 items go to list1; every other type goes to list2, which keeps the order
                // returned by GetAllData.
                if (item.Type == 1)
                {
                    list1.Add(info);
                }
                else
                {
                    list2.Add(info);
                }
            }

            // Sorts by rarity ascending. List.Sort is not stable, so items with equal rarity may
            // change their relative order.
            list1.Sort((a, b) => { return a.rarity.CompareTo(b.rarity); });

            // Final order: all non-type-1 items first, then the sorted type-1 items.
            foreach (var item in list2)
            {
                list.Add(item);
            }

            foreach (var item in list1)
            {
                list.Add(item);
            }

            // A new page is started only when the current page already holds seven items, and the
            // pending item goes onto that new page. For example, 15 items give pages of 7, 7 and
            // 1.
            var pageIteam = new MarketPageIteams();
            foreach (var item in list)
            {
                if (pageIteam.iteams.Count >= 7)
                {
                    DF.pageMarketIteamInfo.Add(pageIteam);
                    pageIteam = new MarketPageIteams();
                    pageIteam.iteams.Add(item);
                }
                else
                {
                    pageIteam.iteams.Add(item);
                }
            }
            // The last page is kept if it has items. It is also kept when list is empty, which
            // happens when every PropID was 0, so that case still yields one empty page.
            if (pageIteam.iteams.Count != 0 || list.Count == 0)
            {
                DF.pageMarketIteamInfo.Add(pageIteam);
            }
        }

        /// <summary>
        /// Splits DF.bpItemDataDic into four categories, sorts each by bangd ascending and pages
        /// them in groups of 18 into DF.backPackData[0] to [3]. Categories 1 to 3 hold type-1 items
        /// of rarity 1, 2 and 3; category 0 holds everything else. Entries with iteamID 0 are
        /// skipped.
        /// </summary>
        public static void DisposeBackPackInfo()
        {
            // Only slot 0 is checked for null before all four slots are cleared, so this code
            // assumes that whenever slot 0 exists, slots 1 to 3 exist too.
            if (DF.backPackData[0] != null)
            {
                for (var i = 0; i < 4; i++)
                {
                    DF.backPackData[i].Clear();
                }
            }
            List<IteamInfo>[] list = new List<IteamInfo>[]
            {
                new List<IteamInfo>(),
                new List<IteamInfo>(),
                new List<IteamInfo>(),
                new List<IteamInfo>()
            };
            foreach (var item in DF.bpItemDataDic.Keys)
            {
                if (DF.bpItemDataDic[item].iteamID == 0)
                    continue;
                // The item's data record is looked up three times, once each for type, rarity and
                // bangd, so the item must exist in iteamDataManager.
                var info = new IteamInfo()
                {
                    id = DF.bpItemDataDic[item].iteamID,
                    count = DF.bpItemDataDic[item].count,
                    type = GameData.iteamDataManager.GetData(DF.bpItemDataDic[item].iteamID).Type,
                    rarity = GameData.iteamDataManager.GetData(DF.bpItemDataDic[item].iteamID).Rarity,
                    bangd = GameData.iteamDataManager.GetData(DF.bpItemDataDic[item].iteamID).BangD
                };
                if (info.type == 1 && info.rarity == 1)
                {
                    if (list[1] == null)
                        list[1] = new List<IteamInfo>();
                    list[1].Add(info);
                }
                else if (info.type == 1 && info.rarity == 2)
                {
                    if (list[2] == null)
                        list[2] = new List<IteamInfo>();
                    list[2].Add(info);
                }
                else if (info.type == 1 && info.rarity == 3)
                {
                    if (list[3] == null)
                        list[3] = new List<IteamInfo>();
                    list[3].Add(info);
                }
                else
                {
                    if (list[0] == null)
                        list[0] = new List<IteamInfo>();
                    list[0].Add(info);
                }
            }
            foreach (var item in list)
            {
                // This produces an ascending order by bangd within each category.
                item.Sort((x, y) => { return x.bangd - y.bangd; });
            }
            // One page object is shared across categories. After each category it is flushed and
            // replaced, so a page never mixes categories. For example, 40 items in a category give
            // pages of 18, 18 and 4.
            var pageIteam = new PackBackPageIteam();
            for (int j = 0; j < 4; j++)
            {
                if (DF.backPackData[j] == null)
                    DF.backPackData[j] = new List<PackBackPageIteam>();
                foreach (var item in list[j])
                {
                    if (pageIteam.iteams.Count >= 18)
                    {
                        DF.backPackData[j].Add(pageIteam);
                        pageIteam = new PackBackPageIteam();
                        pageIteam.iteams.Add(item);
                    }
                    else
                    {
                        pageIteam.iteams.Add(item);
                    }
                }
                // A category with no items still gets one empty page, so every category has at
                // least one page.
                if (pageIteam.iteams.Count != 0 || list[j].Count == 0)
                {
                    DF.backPackData[j].Add(pageIteam);
                    pageIteam = new PackBackPageIteam();
                }
            }
        }
        
        /// <summary>
        /// Works the same way as DisposeBackPackInfo but reads DF.bpItemDataDicXHQ and writes
        /// DF.backPackDataXHQ. It does not set bangd and does not sort, so items keep the
        /// dictionary's enumeration order within each category.
        /// </summary>
        public static void DisposeBackPackInfoXHQ()
        {
            if (DF.backPackDataXHQ[0] != null)
            {
                for (var i = 0; i < 4; i++)
                {
                    DF.backPackDataXHQ[i].Clear();
                }
            }

            List<IteamInfo>[] list = new List<IteamInfo>[]
            {
                new List<IteamInfo>(),
                new List<IteamInfo>(),
                new List<IteamInfo>(),
                new List<IteamInfo>()
            };
            foreach (var item in DF.bpItemDataDicXHQ.Keys)
            {
                if (DF.bpItemDataDicXHQ[item].iteamID == 0)
                    continue;
                var info = new IteamInfo()
                {
                    id = DF.bpItemDataDicXHQ[item].iteamID,
                    count = DF.bpItemDataDicXHQ[item].count,
                    type = GameData.iteamDataManager.GetData(DF.bpItemDataDicXHQ[item].iteamID).Type,
                    rarity = GameData.iteamDataManager.GetData(DF.bpItemDataDicXHQ[item].iteamID).Rarity
                };
                if (info.type == 1 && info.rarity == 1)
                {
                    if (list[1] == null)
                        list[1] = new List<IteamInfo>();
                    list[1].Add(info);
                }
                else if (info.type == 1 && info.rarity == 2)
                {
                    if (list[2] == null)
                        list[2] = new List<IteamInfo>();
                    list[2].Add(info);
                }
                else if (info.type == 1 && info.rarity == 3)
                {
                    if (list[3] == null)
                        list[3] = new List<IteamInfo>();
                    list[3].Add(info);
                }
                else
                {
                    if (list[0] == null)
                        list[0] = new List<IteamInfo>();
                    list[0].Add(info);
                }
            }
            var pageIteam = new PackBackPageIteam();
            for (int j = 0; j < 4; j++)
            {
                if (DF.backPackDataXHQ[j] == null)
                    DF.backPackDataXHQ[j] = new List<PackBackPageIteam>();
                foreach (var item in list[j])
                {
                    if (pageIteam.iteams.Count >= 18)
                    {
                        DF.backPackDataXHQ[j].Add(pageIteam);
                        pageIteam = new PackBackPageIteam();
                        pageIteam.iteams.Add(item);
                    }
                    else
                    {
                        pageIteam.iteams.Add(item);
                    }
                }
                if (pageIteam.iteams.Count != 0 || list[j].Count == 0)
                {
                    DF.backPackDataXHQ[j].Add(pageIteam);
                    pageIteam = new PackBackPageIteam();
                }
            }
        }

        /// <summary>
        /// Moves the price by a factor of 0.0000051: up for any type except 2, and down for type 2.
        /// For example, 10000 becomes 10000.051, or 9999.949 for type 2. The result never goes
        /// below 1.
        /// </summary>
        public static float GetNewPrice(float currentPrice, int type)
        {
            int v = 1;
            if (type == 2) v = -1;

            float k = currentPrice + currentPrice * 0.000005f * v + currentPrice * 0.0000001f * v;
            if (k <= 1)
            {
                k = 1;
            }
            return k;
        }

        /// <summary>
        /// Returns {p1, p2} chosen by how currentPrice compares with todayPrice. Below 10% of
        /// todayPrice, p2 is 10% of current. Below 50%, p2 is 30% of current, and below 70% it is
        /// 50%. Up to 130%, both equal current. Above that, p1 becomes 1.5x, 2x, 3x or 5x current.
        /// Example: with todayPrice 100, current 40 gives {40, 12} and current 250 gives {750,
        /// 250}.
        /// </summary>
        public static int[] GetTradingPrice(float todayPrice, float currentPrice)
        {
            int[] v = new int[2];
            int p1, p2;
            if (currentPrice < todayPrice * 0.1)
            {
                p1 = (int)(currentPrice);
                p2 = (int)(currentPrice * 0.1f);
            }
            else if (currentPrice < todayPrice * 0.5)
            {
                p1 = (int)(currentPrice);
                p2 = (int)(currentPrice * 0.3f);
            }
            else if (currentPrice < todayPrice * 0.7)
            {
                p1 = (int)(currentPrice);
                p2 = (int)(currentPrice * 0.5f);
            }
            else if (currentPrice <= todayPrice * 1.3)
            {
                p1 = (int)(currentPrice);
                p2 = (int)(currentPrice);
            }
            else if (currentPrice < todayPrice * 1.7)
            {
                p1 = (int)(currentPrice * 1.5f);
                p2 = (int)(currentPrice);
            }
            else if (currentPrice < todayPrice * 2)
            {
                p1 = (int)(currentPrice * 2f);
                p2 = (int)(currentPrice);
            }
            else if (currentPrice < todayPrice * 3)
            {
                p1 = (int)(currentPrice * 3f);
                p2 = (int)(currentPrice);
            }
            else
            {
                p1 = (int)(currentPrice * 5f);
                p2 = (int)(currentPrice);
            }
            // Both values are truncated to int first and then raised to at least 1, so a price of
            // 0.4 still returns {1, 1}.
            if (p1 <= 1)
            {
                p1 = 1;
            }
            if (p2 <= 1)
            {
                p2 = 1;
            }
            v[0] = p1;
            v[1] = p2;
            return v;
        }

        /// <summary>
        /// Returns the range {1000 * 0.85^code, 3000 * 0.85^code}, truncated, which shrinks as code
        /// grows. Code 0 gives {1000, 3000} and code 2 gives {722, 2167}.
        /// </summary>
        public static int[] DiamondNumRangADS(int code)
        {
            return new int[] { (int)(1000d * Mathf.Pow(0.85f, code)), (int)(3000d * Mathf.Pow(0.85f, code)) };
        }

        /// <summary>
        /// Uses a base c of 1 unless DF.XHQ_1网络_2单机 equals 1, in which case c = 5n² + 10n with n =
        /// DataBoNum. The value x = 20c * 0.85^code + c, and the range is {0.5x, 2.5x}. Example: n
        /// = 10 gives c = 600, and with code 0 x = 12600, so the result is {6300, 31500}.
        /// </summary>
        public static int[] CoinNumRangeADS(int code)
        {
            int[] v = new int[2];
            int c = 1;
            if (DF.XHQ_1网络_2单机 == 1)
            {
                c = (DF.playerData.DataBoNum * DF.playerData.DataBoNum * 5) + 10 * DF.playerData.DataBoNum;
            }
            float x = c * 20 * Mathf.Pow(0.85f, code) + c;
            v[0] = (int)(0.5 * x);
            v[1] = (int)(2.5 * x);

            return v;
        }

        /// <summary>
        /// Builds six entries, each named from text ids 218 to 223 in order. The six parallel
        /// arrays must stay at six elements each, because the loop indexes all of them with the
        /// same i.
        /// </summary>
        public static List<BossInfo> 计算兵的属性(int c层数)
        {
            List<BossInfo> list = new List<BossInfo>();
            string[] a名 = new string[]
            {
                 Singleton<TextDataManger>.Instance.LocalLanguageDesc(218),
                 Singleton<TextDataManger>.Instance.LocalLanguageDesc(219),
                 Singleton<TextDataManger>.Instance.LocalLanguageDesc(220),
                 Singleton<TextDataManger>.Instance.LocalLanguageDesc(221),
                 Singleton<TextDataManger>.Instance.LocalLanguageDesc(222),
                 Singleton<TextDataManger>.Instance.LocalLanguageDesc(223)
            };
            int[] arr1 = new int[6];
            int[] arr2 = new int[6];
            float[] v1 = new float[] { 0.5f, 0.7f, 1.2f, 1f, 1.2f, 0.2f };
            float[] v2 = new float[] { 1.1f, 2.6f, 1.5f, 5f, 2.1f, 8f };
            float[] ms = new float[] { 1.5f, 1.8f, 1f, 2.5f, 3.5f, 2f };
            float[] x血量 = new float[] { 3f, 5f, 7f, 4f, 8f, 12f };
            float[] x攻击 = new float[] { 1f, 2f, 3f, 3f, 4f, 6f };

            // The stat scale is c = c层数² times the value returned by Utils.Get10进制_个位数. If that
            // call returned 3 for c层数 = 13, c would be 507, and the first entry would get hp
            // (int)(3 * 507) + 1 = 1522 and atk 508.
            int layer = Utils.Get10进制_个位数(c层数);
            int c = c层数 * c层数 * layer;
            // The + 1 keeps hp and atk at least 1 when c is 0.
            arr1[0] = (int)(x血量[0] * c) + 1;
            arr2[0] = (int)(x攻击[0] * c) + 1;
            arr1[1] = (int)(x血量[1] * c) + 1;
            arr2[1] = (int)(x攻击[1] * c) + 1;
            arr1[2] = (int)(x血量[2] * c) + 1;
            arr2[2] = (int)(x攻击[2] * c) + 1;
            arr1[3] = (int)(x血量[3] * c) + 1;
            arr2[3] = (int)(x攻击[3] * c) + 1;
            arr1[4] = (int)(x血量[4] * c) + 1;
            arr2[4] = (int)(x攻击[4] * c) + 1;
            arr1[5] = (int)(x血量[5] * c) + 1;
            arr2[5] = (int)(x攻击[5] * c) + 1;
            for (int i = 0; i < 6; i++)
            {
                // atksp, atkRG and moveSP come straight from the fixed arrays and do not scale
                // with c层数; only hp and atk do.
                var info = new BossInfo
                {
                    atk = arr2[i],
                    typeName = a名[i],
                    atkRG = v2[i],
                    atksp = v1[i],
                    hp = arr1[i],
                    moveSP = ms[i],
                };
                list.Add(info);
            }
            return list;
        }

        /// <summary>
        /// Returns true only for values from 1 to 214748364. Zero, negative numbers and 214748365
        /// all return false.
        /// </summary>
        public static bool CheckIntNum(int num)
        {
            if (num > 214748364 || num <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Accepts values from 0 to 214748364.7. Unlike the int overload, 0 passes here.
        /// </summary>
        public static bool CheckIntNum(float num)
        {
            if (num > 214748364.7f || num < 0 || num > 3.4028235e+37f)
            {
                return false;
            }
            return true;
        }
    }
}
