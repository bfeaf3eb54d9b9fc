using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using MagicOnion.Client;
using UnityEngine;
using UnityEngine.UI;

namespace ZendaNix
{
    public static class Utils
    {
        /// <summary>
        /// 时间整理方法
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns></returns>
        public static bool RemoveTimeDicByKey(string keyName)
        {
            try
            {
                if (TimeDic.ContainsKey(keyName))
                {
                    TimeDic.Remove(keyName);
                    return true;
                }
            }
            catch (Exception ex)
            {
            }

            return false;
        }

        /// <summary>
        /// 正则筛选，英文+数字,用于帐号名筛选
        /// </summary>
        public static bool IsMatchID(string userID)
        {
            Regex reg = new Regex(@"^[a-zA-Z][a-zA-Z0-9_]{4,15}$");
            return reg.IsMatch(userID);
        }
        
        /// <summary>
        /// 正则筛选，英文+数字,用于密码筛选
        /// </summary>
        public static bool IsMatchPwd(string password)
        {
            Regex reg = new Regex(@"^[a-zA-Z]\w{5,17}$");
            return reg.IsMatch(password);
        }

        public static bool IsMatchName(string userName)
        {
            userName = userName.Trim();
            if (userName.Length > 16)
                return false;
            else if (userName.Length < 1)
                return false;
            return true;
        }

        //区分类型， int
        public static int GetR(int min, int max)
        {
            if (min > max)
            {
                int temp = min;
                min = max;
                max = temp;
            }

            return UnityEngine.Random.Range(min, max);
        }

        /// <summary>
        ///这是一个把一百 切成4段的算法 取整数
        /// </summary>
        /// <returns></returns>
        public static int[] BreakOneHundredToList()
        {
            int[] ls = new int[9];

            System.Random ra1 = new System.Random(DateTime.Now.Millisecond);
            for (int i = 0; i < 9; i++)
            {
                ls[i] = ra1.Next(100);
            }

            Array.Sort(ls);

            int[] lsC = new int[4];
            for (int i = 0; i < 4; i++)
            {
                if (i == 0)
                {
                    lsC[i] = ls[i];
                }
                else if (i == 3)
                {
                    lsC[i] = 100 - ls[i - 1];
                }
                else
                {
                    lsC[i] = ls[i] - ls[i - 1];
                }
            }

            return lsC;
        }


        /// <summary>
        /// 随机四个数字,数值范围0----100.
        /// </summary>
        /// <returns></returns>
        public static int[] 随机4个数字()
        {
            int[] ls = new int[4];

            ls[0] = GetR(0, 100);
            ls[1] = GetR(0, 100);
            ls[2] = GetR(0, 100);
            ls[3] = GetR(0, 100);

            for (int e = 0; e < 200; e++)
            {
                for (int i = 0; i < 4; i++)
                {
                    int cShu = ls[0] + ls[1] + ls[2] + ls[3];
                    if (cShu < 50)
                    {
                        ls[i] = ls[i] * 2;
                    }
                    else if (cShu > 200)
                    {
                        ls[i] = ls[i] / 2;
                    }
                    else if (cShu > 100 && ls[i] > 0)
                    {
                        ls[i]--;
                    }
                    else if (cShu < 100 && ls[i] < 0)
                    {
                        ls[i]++;
                    }
                    else if (cShu == 100)
                    {
                        return ls;
                    }
                }
            }

            UnityEngine.Debug.Log("异常_____随机4个数字");
            return ls;
        }


        /// <summary>
        /// 随机4个数字
        /// </summary>
        /// <returns></returns>
        public static int[] 随机4个数字_2()
        {
            int[] ls = new int[4];
            ls[0] = GetR(0, 100);

            for (int i = 1; i < 4; i++)
            {
                int last = 100 - ls.Sum();
                ls[i] = GetR(0, last);
            }

            if (ls.Sum() < 100)
            {
                int cLian = 100 - ls.Sum();
                ls[GetR(0, 4)] += cLian;
            }

            UnityEngine.Debug.Log("ls_随机四个数 之和 = " + ls.Sum());
            return ls;
        }


        /// <summary>
        /// 随机4个数字
        /// </summary>
        /// <returns></returns>
        public static int[] 随机4个数字_3()
        {
            int[] ls = new int[4];

            for (int e = 0; e < 999; e++)
            {
                if (ls.Sum() > 100)
                {
                    ls[GetR(0, 4)] -= GetR(0, 100);
                }
                else if (ls.Sum() < 100)
                {
                    ls[GetR(0, 4)] += GetR(0, 100);
                }
                else
                {
                    UnityEngine.Debug.Log("i = " + e);
                    UnityEngine.Debug.Log("ls_随机四个数 之和 = " + ls.Sum() +
                                          "  ls_随机四个数[0]=" + ls[0] +
                                          "  ls_随机四个数[1]=" + ls[1] +
                                          "  ls_随机四个数[2]=" + ls[2] +
                                          "  ls_随机四个数[3]=" + ls[3]
                    );
                    return ls;
                }
            }

            UnityEngine.Debug.Log("ls_随机四个数 之和 = " + ls.Sum() +
                                  "  ls_随机四个数[0]=" + ls[0] +
                                  "  ls_随机四个数[1]=" + ls[1] +
                                  "  ls_随机四个数[2]=" + ls[2] +
                                  "  ls_随机四个数[3]=" + ls[3]
            );
            return ls;
        }


        /// <summary>
        /// 注意不是物种兵种，兵种类型
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public static int GetR兵种(int min, int max)
        {
            if (min > max)
            {
                int temp = min;
                min = max;
                max = temp;
            }

            if (max >= 3)
            {
                float cValue = GetR(0, 1f);
                if (cValue >= 0.9f)
                {
                    return 2;
                }
                else if (cValue >= 0.75f)
                {
                    return 1;
                }

                return 0;
            }
            else if (max >= 2)
            {
                float cValue = GetR(0, 1f);
                if (cValue >= 0.9f)
                {
                    return 1;
                }

                return 0;
            }

            return UnityEngine.Random.Range(min, max);
        }

        /// <summary>
        /// 注意不是物种兵种，兵种类型
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public static int GetR盾弓法(int min, int max)
        {
            if (min > max)
            {
                int temp = min;
                min = max;
                max = temp;
            }

            if (max >= 4)
            {
                float cValue = GetR(0f, 1);
                if (cValue >= 0.8f)
                {
                    return GetR(6, 9);
                }
                else if (cValue >= 0.6f)
                {
                    return 5;
                }
                else if (cValue >= 0.4f)
                {
                    return GetR(1, 5);
                }

                return 0;
            }
            else if (max >= 3)
            {
                float cValue = GetR(0f, 1);
                if (cValue >= 0.8f)
                {
                    return 5;
                }
                else if (cValue >= 0.5f)
                {
                    return GetR(1, 5);
                }

                return 0;
            }
            else if (max >= 2)
            {
                float cValue = GetR(0f, 1);
                if (cValue >= 0.7f)
                {
                    return GetR(1, 5);
                }

                return 0;
            }

            return 0;
        }


        public static float GetRandomFloatValue(float minFloat = 0, float maxFloat = 1f)
        {
            int hashCode = Guid.NewGuid().GetHashCode();
            System.Random ran = new System.Random(hashCode);
            int RandKey = ran.Next((int) (minFloat * 1000), (int) (maxFloat * 1000));
            return (float) Math.Round((RandKey / 1000f), 4);
        }

        public static int Range(int minValue, int maxValue)
        {
            int hashCode = Guid.NewGuid().GetHashCode();
            System.Random ran = new System.Random(hashCode);
            if (minValue > maxValue)
                return ran.Next(maxValue, minValue);
            return ran.Next(minValue, maxValue);
        }


        public static List<T> 乱序List<T>(List<T> list)
        {
            System.Random random = new System.Random();

            List<T> newList = new List<T>();
            foreach (var item in list)
            {
                newList.Insert(random.Next(newList.Count + 1), item);
            }

            return newList;
        }

        /// <summary>
        /// 不带线性增强的- 正负1
        /// </summary>
        /// <returns></returns>
        public static int GetR()
        {
            var cShu = UnityEngine.Random.Range(1, 100);
            if (cShu >= 50)
            {
                cShu = 1;
            }
            else
            {
                cShu = -1;
            }

            return cShu;
        }


        /// <summary>
        /// 有线性增强,没有负数 - 老版本 废弃
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public static float GetR_线性增强(float min,
            float max)
        {
            if (min > max)
            {
                float temp = min;
                min = max;
                max = temp;
            }

            return UnityEngine.Random.Range((int) (min * 10000), (int) (max * 10000)) / 10000f;
        }


        public static float GetR(float min,
            float max)
        {
            if (min > max)
            {
                float temp = min;
                min = max;
                max = temp;
            }

            return UnityEngine.Random.Range((int) (min * 10000), (int) (max * 10000)) / 10000f;
        }


        public static int GetMin(int[] cshu)
        {
            int min = 9999999;
            for (int i = 0; i < cshu.Length; i++)
            {
                if (cshu[i] <= min)
                {
                    min = cshu[i];
                }
            }

            return min;
        }


        public static double GetMin(double[] cshu)
        {
            float min = 9999999f;
            for (int i = 0; i < cshu.Length; i++)
            {
                if (cshu[i] <= min)
                {
                    min = (float) cshu[i];
                }
            }

            return min;
        }


        public static int GetMaxID(int[] cshu)
        {
            int result = 1;
            int minShu = -9999999;

            for (int i = 0; i < cshu.Length; i++)
            {
                if (cshu[i] > minShu)
                {
                    minShu = cshu[i];
                    result = i;
                }
            }

            return result;
        }


        public static int GetMinID(int[] cshu)
        {
            int result = 1;
            int minShu = 9999999;

            for (int i = 0; i < cshu.Length; i++)
            {
                if (cshu[i] <= minShu)
                {
                    minShu = cshu[i];
                    result = i;
                }
            }

            return result;
        }


        public static int GetMinID(float[] cshu)
        {
            int result = 1;
            float minShu = 9999999f;

            for (int i = 0; i < cshu.Length; i++)
            {
                if (cshu[i] <= minShu)
                {
                    minShu = cshu[i];
                    result = i;
                }
            }

            return result;
        }


        public static int GetMinID(List<float> cshu)
        {
            int result = 1;
            float minShu = 9999999f;

            for (int i = 0; i < cshu.Count; i++)
            {
                if (cshu[i] <= minShu)
                {
                    minShu = cshu[i];
                    result = i;
                }
            }

            return result;
        }

        /// <summary>
        /// 获取c导出个数个不重复的数
        /// </summary>
        /// <param name="c导出个数"></param>
        /// <param name="c黑名单"></param>
        /// <param name="cMin"></param>
        /// <param name="cMax"></param>
        /// <returns></returns>
        public static List<int> GetR几个不同的整数(int c导出个数, List<int> c黑名单,
            int cMin,
            int cMax)
        {
            List<int> cList导出的数 = new List<int>();

            for (int i = c导出个数,
                _ = 0; _ < i; _++)
            {
                int cShu = GetR(cMin, cMax);
                bool c在黑名单 = false;
                for (int e = 0; e < c黑名单.Count; e++)
                {
                    if (cShu == c黑名单[e])
                    {
                        c在黑名单 = true;
                        i++;
                        break;
                    }
                }

                if (!c在黑名单 && cList导出的数.Contains(cShu))
                {
                    i++;
                }
                else if (!c在黑名单)
                {
                    cList导出的数.Add(cShu);
                }

                if (i >= 999)
                {
                    break;
                }
            }

            return cList导出的数;
        }


        public static KeyValuePair<int, float> GetMinID(Dictionary<int, float> cshu)
        {
            KeyValuePair<int, float> result = new KeyValuePair<int, float>();
            float minShu = 9999999f;

            foreach (KeyValuePair<int, float> keyValue in cshu)
            {
                if (keyValue.Value <= minShu)
                {
                    result = keyValue;
                    minShu = keyValue.Value;
                }
            }

            return result;
        }

        public static int[] GetRoundfunction(int cX0, int cY0, int cr)
        {
            int[] ls = new int[cr * 2 + 1];

            return ls;
        }


        /// <summary>
        /// 这是一个取以CR为半径的圆上随机点算法
        /// </summary>
        /// <param name="cr"></param>
        /// <returns></returns>
        public static float[] GetRoundfunction(int cr)
        {
            float[] result = new float[2];

            float cRX = GetR(-cr, cr);
            float cRY = (int) Math.Sqrt(cr * cr - cRX * cRX);

            result[0] = cRX;
            result[1] = cRY * GetR();

            return result;
        }

        public static float[] Get每个关卡刷兵随机坐标点(int 关卡, int Type)
        {
//主界面
            if (关卡 >= 0 && 关卡 <= 10)
            {
                return new[] {GetR(-12f, 12f), GetR(25f, 80f)};
            }
//世界

            if (关卡 > 10)
            {
                return new[] {GetR(-8f, 8f), GetR(1f, 2f)};
            }
            //洞穴
            else if (关卡 < 20 && 关卡 >= 10)
            {
                float c大小 = 50f;
                if (Type == 1)
                {
                    c大小 = 15f;
                }

                if (GetYFbyBl(0.2f))
                {
                    return new[] {GetR(0f, 10f), GetR(-c大小, 0f)};
                }
                else
                {
                    return new[] {GetR(0f, c大小), GetR(0f, c大小)};
                }
            }
            //矿井
            else if (关卡 < 30 && 关卡 >= 20)
            {
                if (GetYFbyBl(0.5f))
                {
                    return new[] {GetR(-9.5f, 7.2f), GetR(+17, +57)};
                }
                else
                {
                    if (GetYFbyBl(0.5f))
                    {
                        return new[] {GetR(-45.5f, -18.5f), GetR(-2.5f, 2)};
                    }
                    else
                    {
                        return new[] {GetR(18.5f, 45.5f), GetR(-2.5f, 2f)};
                    }
                }
            }


            //BOSS
            return new[] {GetR(4f, 5f), GetR(4f, 5f)};
        }


        /// <summary>
        /// 这是一个取以CR为半径的圆上随机点算法
        /// </summary>
        /// <param name="cr"></param>
        /// <returns></returns>
        public static float[] GetRoundfunction(float cr, int c随机范围)
        {
            float[] result = new float[2];

            float cRX = GetR(-cr, cr);
            float cRY = (int) Math.Sqrt(cr * cr - cRX * cRX);
            if (c随机范围 <= 0)
            {
                c随机范围 = 1;
            }

            result[0] = cRX * GetR(1f, c随机范围);
            result[1] = cRY * GetR() * GetR(1f, c随机范围);

            return result;
        }


        public static int 膨胀1_1000(int c值)
        {
            int cAdd = 0;

            if (c值 <= 10)
            {
                return c值;
            }
            else if (c值 <= 50)
            {
                cAdd = c值 - 10;
                cAdd = (int) (cAdd * 1.5f);
                return c值 + cAdd + GetR(-10, 10);
            }
            else if (c值 <= 100)
            {
                cAdd = c值 - 10;
                cAdd = (int) (cAdd * 2f);
                return c值 + cAdd + GetR(-15, 15);
            }
            else
            {
                cAdd = c值 - 10;
                cAdd = (int) (cAdd * 2.5f);
                return c值 + cAdd + GetR(-20, 20);
            }
        }


        /// <summary>
        /// 显示  红色为1 绿色为两种，暂定前六阶有效
        /// </summary>
        /// <param name="cNum"></param>
        /// <returns></returns>
        public static string 根据数字1234分出颜色区分_前5有效(int cNum)
        {
            if (cNum <= 1)
            {
                return "FF0000";
            }
            else if (cNum == 2)
            {
                return "E8FF00";
            }
            else if (cNum == 3)
            {
                return "00AAFF";
            }
            else if (cNum == 4)
            {
                return "00FF5F";
            }
            else if (cNum == 5)
            {
                return "00FFF7";
            }
            else
            {
                return "FFFFFF";
            }
        }

        public static string 将数字转化kmb进(long cValue)
        {
            if (cValue <= 10000)
            {
                return (cValue + "");
            }
            else if (cValue <= 100000)
            {
                return ((long) (cValue / 100f) / 10f) + Singleton<TextDataManger>.Instance.LocalLanguageDesc(187);
            }
            else if (cValue <= 1000000)
            {
                return ((long) (cValue / 1000f) / 10f) + Singleton<TextDataManger>.Instance.LocalLanguageDesc(900);
            }
            else if (cValue <= 10000000)
            {
                return ((long) (cValue / 100000f) / 10f) + Singleton<TextDataManger>.Instance.LocalLanguageDesc(22);
            }
            else if (cValue <= 100000000)
            {
                return ((long) (cValue / 1000000f) / 10f) + Singleton<TextDataManger>.Instance.LocalLanguageDesc(901);
            }
            else if (cValue <= 1000000000000)
            {
                return ((long) (cValue / 10000000f) / 10f) + Singleton<TextDataManger>.Instance.LocalLanguageDesc(188);
            }
            else if (cValue <= 100000000000000000)
            {
                return ((long) (cValue / 1000000000000f) / 100f) +
                       Singleton<TextDataManger>.Instance.LocalLanguageDesc(189);
            }

            return cValue + "";
        }


        public static string 将数字转化kmb进(float cValue)
        {
            if (cValue <= 10000)
            {
                return ((int) cValue + "");
            }
            else if (cValue <= 1000000)
            {
                return ((long) (cValue / 100f) / 10f) + Singleton<TextDataManger>.Instance.LocalLanguageDesc(187);
            }
            else if (cValue <= 1000000000)
            {
                return ((long) (cValue / 100000f) / 10f) + Singleton<TextDataManger>.Instance.LocalLanguageDesc(22);
            }
            else if (cValue <= 100000000000)
            {
                return ((long) (cValue / 10000000f) / 10f) + Singleton<TextDataManger>.Instance.LocalLanguageDesc(188);
            }
            else if (cValue <= 100000000000000000)
            {
                return ((long) (cValue / 1000000000000f) / 100f) +
                       Singleton<TextDataManger>.Instance.LocalLanguageDesc(189);
            }

            return cValue + "";
        }


        public static string 将数字转化kmb进(string cString)
        {
            long cValue = long.Parse(cString);
            if (cValue <= 10000)
            {
                return (cValue + "");
            }
            else if (cValue <= 1000000)
            {
                return ((long) (cValue / 100f) / 10f) + Singleton<TextDataManger>.Instance.LocalLanguageDesc(187);
            }
            else if (cValue <= 100000000)
            {
                return ((long) (cValue / 10000f) / 100f) + Singleton<TextDataManger>.Instance.LocalLanguageDesc(22);
            }
            else if (cValue <= 10000000000)
            {
                return ((long) (cValue / 10000000f) / 100f) + Singleton<TextDataManger>.Instance.LocalLanguageDesc(188);
            }
            else if (cValue <= 100000000000000)
            {
                return ((long) (cValue / 10000000000f) / 100f) +
                       Singleton<TextDataManger>.Instance.LocalLanguageDesc(189);
            }

            return cValue + "";
        }

        /// <summary>
        /// 将秒数转化为00_00格式的倒计时
        /// </summary>
        /// <param name="c秒"></param>
        /// <returns></returns>
        public static string 将秒数转化为00_00格式的倒计时(float c秒)
        {
            int c分 = (int) (c秒 / 60f);
            int c秒2 = (int) (c秒 - 60 * c分);

            string cStr分 = "00";
            string cStr秒 = "00";

            if (c分 < 10)
            {
                cStr分 = ("0" + c分);
            }
            else
            {
                cStr分 = (c分 + "");
            }

            if (c秒2 < 10)
            {
                cStr秒 = ("0" + c秒2);
            }
            else
            {
                cStr秒 = (c秒2 + "");
            }

            if (c秒2 < 0)
            {
                return "00:00";
            }

            return cStr分 + ":" + cStr秒;
        }


        /// <summary>
        /// 例如Get10_100_1000(1)要变成10,  Get10_100_1000(2)则是100  1,2都是输入一个大小int
        /// </summary>
        /// <param name="cValue"></param>
        /// <returns></returns>
        public static int Get10_100_1000(int cValue)
        {
            string cStr = "1";
            for (int i = 0; i < cValue - 1; i++)
            {
                cStr += "0";
            }

            return Convert.ToInt32(cStr);
        }


        /// <summary>
        /// 这里，输入任意数字，只要算出最高一位的数值，然后 剩余的数全部变成零，返回值就可让下拉框增加一个依次保留有效数字的选项
        /// </summary>
        /// <param name="c数字"></param>
        /// <returns></returns>
        public static int 保留一串数字的最大位数(int c数字)
        {
            for (int i = 1000000000; i >= 10; i /= 10)
            {
                if (c数字 / i >= 1)
                {
                    return c数字 / i * i;
                }
            }

            return 1;
        }

        public static int Get10进制_个位数(int cValue)
        {
            for (int i = 1000; i >= 0; i--)
            {
                if (cValue >= 10 * i)
                {
                    return (i + 1);
                }
            }

            return 1;
        }


        public static float Get飙血的bl(float cReduceHp, long HpMax)
        {
            float cBl = 1;

            if (cReduceHp / HpMax >= 2f)
            {
                cBl = 1.2f;
            }
            else if (cReduceHp / HpMax >= 1f)
            {
                cBl = 1.1f;
            }
            else if (cReduceHp / HpMax >= 0.8f)
            {
                cBl = 0.99f;
            }
            else if (cReduceHp / HpMax >= 0.6f)
            {
                cBl = 0.95f;
            }
            else if (cReduceHp / HpMax >= 0.4f)
            {
                cBl = 0.9f;
            }
            else if (cReduceHp / HpMax >= 0.3f)
            {
                cBl = 0.89f;
            }
            else if (cReduceHp / HpMax >= 0.2f)
            {
                cBl = 0.88f;
            }
            else if (cReduceHp / HpMax >= 0.1f)
            {
                cBl = 0.85f;
            }
            else
            {
                cBl = 0.8f;
            }

            if (HpMax <= 5)
            {
                cBl = 1; //0.34如果hp变成0.2倍，本对象还会产生突变飙血，循环， 为了避免这个情况，加特殊值
            }

            return cBl;
        }


        /// <summary>
        /// 例如666666 ，要变成 3
        /// </summary>
        /// <param name="c数字串"></param>
        /// <returns></returns>
        public static int Get一串6位数的个位数(int c数字串)
        {
            for (int i = 0;
                i < 100000;
                i++)
            {
                c数字串 = c数字串 - 10;
                if (c数字串 < 10)
                {
                    return c数字串;
                }
            }

            return 1;
        }


        public static Dictionary<string, float> TimeDic = new Dictionary<string, float>();

        /// <summary>
        /// 功能：用 字典存储 时间块，比start开启的携程差别 是他会随着 你cd时间 设置为1秒，就一直处于改状态，而不是运行一次取消一次， 还有就是第一次使用将取 设定值。 默认时间为1秒
        /// </summary>
        /// <param name="ckey">检测的ID</param>
        /// <param name="ctimer">参数等待时间</param>
        /// <param name="cstring"></param>
        /// <returns></returns>
        public static float GetTimeDicByKey(string ckey = "", float ctimer = 1f,
            string cstring = "时间")
        {
            if (cstring  == "是否存在key")
            {
                if (TimeDic.ContainsKey(ckey))
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            
            if (cstring == "删除key")
            {
                if (TimeDic.ContainsKey(ckey))
                {
                    TimeDic.Remove(ckey);
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            
            if (TimeDic.ContainsKey(ckey))
            {
                if (cstring == "强制True")
                {
                    TimeDic[ckey] = Time.time - ctimer;
                    return 0;
                }

//____________________________________________检测时候通过
                if (Time.time - TimeDic[ckey] < ctimer)
                {
                    if (cstring == "剩余时间百分比")
                    {
                        return (ctimer - (Time.time - TimeDic[ckey])) / ctimer;
                    }
                    else
                    {
                        return ctimer - (Time.time - TimeDic[ckey]);
                    }
                }
                else if (cstring == "反击")
                {
                    TimeDic[ckey] = TimeDic[ckey] - 9999;
                }
                else if (cstring == "倒计时")
                {
                    if (ctimer - (Time.time - TimeDic[ckey]) <= 0)
                    {
                        TimeDic.Remove(ckey);
                        return -1;
                    }
                }

                return ctimer - (Time.time - TimeDic[ckey]);
            }
            else //___________________第一次加载
            {
                if (ckey == "每一波敌人的CD") //这里没啥用，正常cd3秒发车，第二次没有，那么 取  剩余时间百分比
                {
                    TimeDic.Add(ckey, Time.time - 0);
                }
                else
                {
                    TimeDic.Add(ckey, Time.time);
                }

                if (cstring == "剩余时间百分比")
                {
                    return 1;
                }

                return ctimer;
            }
        }


        /// <summary>
        /// 获取一个修辞词
        /// </summary>
        /// <returns></returns>
        public static string Get修饰词()
        {
            string cStr = "";
            switch (GetR(1, 10))
            {
                case 1:
                    cStr = "危险";
                    break;
                case 2:
                    cStr = "快乐";
                    break;
                case 3:
                    cStr = "艰难";
                    break;
                case 4:
                    cStr = "阻碍";
                    break;
                case 5:
                    cStr = "愉快";
                    break;
                case 6:
                    cStr = "敌人";
                    break;
                case 7:
                    cStr = "恐惧";
                    break;
                case 8:
                    cStr = "未知";
                    break;
                case 9:
                    cStr = "虚假";
                    break;
                case 10:
                    cStr = "童年";
                    break;
                case 11:
                    cStr = "兴奋";
                    break;
                case 12:
                    cStr = "萌芽的敌人";
                    break;
            }

            return cStr;
        }

        public static bool YFBeRG(int lsInt, int min, int max)
        {
            if (lsInt >= min && lsInt <= max)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 是否含有等级 技能
        /// </summary>
        /// <param name="lsInt"></param>
        /// <param name="min"></param>
        /// <returns></returns>
        public static bool YFHaveSkId(int lsInt, int min)
        {
            if (lsInt >= min && lsInt <= min + 2)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        public static bool YFHaveSkId(int lsInt, List<int> skillList)
        {
            for (int i = 0; i < skillList.Count; i++)
            {
                if (skillList[i] >= lsInt - 2 && skillList[i] <= lsInt + 2)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 精确技能
        /// </summary>
        /// <param name="lsInt"></param>
        /// <param name="skillList"></param>
        /// <returns></returns>
        public static bool YFHaveSk_JuTiId(int lsInt, List<int> skillList)
        {
            for (int i = 0; i < skillList.Count; i++)
            {
                if (lsInt == skillList[i])
                {
                    return true;
                }
            }

            return false;
        }


        public static int YFHaveSk_Sum(int lsInt, List<int> skillList)
        {
            int cSum = 0;

            for (int i = 0; i < skillList.Count; i++)
            {
                if (lsInt == skillList[i])
                {
                    cSum++;
                }
            }

            return cSum;
        }

        public static int YFHaveSk_不分高低_Sum(int lsInt, List<int> skillList)
        {
            int cSum = 0;

            for (int i = 0; i < skillList.Count; i++)
            {
                if (skillList[i] >= lsInt - 4 && skillList[i] <= lsInt + 4)
                {
                    cSum++;
                }
            }

            return cSum;
        }

        public static int[] 含有某技能低中高分别个数(int lsInt, List<int> skillList)
        {
            int[] cSum = new int[3];

            for (int i = 0; i < 3; i++)
            {
                for (int e = 0; e < skillList.Count; e++)
                {
                    if (lsInt + i == skillList[e])
                    {
                        cSum[i]++;
                    }
                }
            }

            return cSum;
        }

        public static float[] 某技能每个等级分别得系数(int lsInt, List<int> skillList, float[] ls系数)
        {
            float[] cSum = new float[3];

            for (int i = 0; i < 3; i++)
            {
                for (int e = 0; e < skillList.Count; e++)
                {
                    if (lsInt + i == skillList[e])
                    {
                        cSum[i]++;
                    }
                }
            }

            for (int i = 0; i < 3; i++)
            {
                cSum[i] = Mathf.Pow(ls系数[i], cSum[i]);
            }

            return cSum;
        }

        public static float 某技能每个等级概率乘法之和_单位1类型(int lsInt, List<int> skillList,
            float[] ls系数)
        {
            float[] cSum = new float[3];

            for (int i = 0; i < 3; i++)
            {
                for (int e = 0; e < skillList.Count; e++)
                {
                    if (lsInt + i == skillList[e])
                    {
                        cSum[i]++;
                    }
                }
            }

            for (int i = 0; i < 3; i++)
            {
                cSum[i] = (1 - Mathf.Pow(1 - ls系数[i], cSum[i]));
            }

            return cSum[0] + cSum[1] + cSum[2];
        }


        /// <summary>
        /// 单位我1类型
        /// </summary>
        /// <param name="lsInt"></param>
        /// <param name="skillList"></param>
        /// <param name="ls系数"></param>
        /// <returns></returns>
        public static float 某技能每个等级系数之合_单位1形(int lsInt, List<int> skillList,
            float[] ls系数)
        {
            float[] cSum = new float[3];

            for (int i = 0; i < 3; i++)
            {
                for (int e = 0; e < skillList.Count; e++)
                {
                    if (lsInt + i == skillList[e])
                    {
                        cSum[i]++;
                    }
                }
            }

            for (int i = 0; i < 3; i++)
            {
                cSum[i] = Mathf.Pow(ls系数[i], cSum[i]);
                if (cSum[i] == 1)
                {
                    cSum[i] = 0;
                }
            }

            return cSum[0] + cSum[1] + cSum[2];
        }


        /// <summary>
        /// 单位我1类型,所有系数为乘法结算也为乘法 单位1类型
        /// </summary>
        /// <param name="lsInt"></param>
        /// <param name="skillList"></param>
        /// <param name="ls系数"></param>
        /// <returns></returns>
        public static float 某技能每个等级系数之合_所有系数为乘法结算也为乘法单位1类型(int lsInt, List<int> skillList,
            float[] ls系数, bool c是否受到多本书降低效果 =false)
        {
            float[] cSum = new float[3];

            for (int i = 0; i < 3; i++)
            {
                for (int e = 0; e < skillList.Count; e++)
                {
                    if (lsInt + i == skillList[e])
                    {
                        cSum[i]++;
                    }
                }
            }

            for (int i = 0; i < 3; i++)
            {
                if (c是否受到多本书降低效果 && cSum[i] > 0)
                {
                    for (int e = 0; e < 12; e++)
                    {
                        if (cSum[i] <= e)
                        {
                            cSum[i] = 1 + (cSum[i] * 0.2f);
                            break;
                        }
                    }
                }

                cSum[i] = Mathf.Pow(ls系数[i], cSum[i]);
            }

            return cSum[0] * cSum[1] * cSum[2];
        }

        public static float 某技能每个等级系数之合(int lsInt, List<int> skillList, params float[] ls系数)
        {
            float[] cSum = new float[3];

            for (int i = 0; i < 3; i++)
            {
                for (int e = 0; e < skillList.Count; e++)
                {
                    if (lsInt + i == skillList[e])
                    {
                        cSum[i]++;
                    }
                }
            }

            for (int i = 0; i < 3; i++)
            {
                cSum[i] = cSum[i] * ls系数[i];
            }

            return cSum[0] + cSum[1] + cSum[2];
        }


        /// <summary>
        /// 某技能每个等级_加持属性类型_系数之合
        /// </summary>
        /// <param name="lsInt"></param>
        /// <param name="skillList"></param>
        /// <param name="ls系数"></param>
        /// <returns></returns>
        public static float 某技能每个等级_加持属性类型_系数之合(int lsInt, List<int> skillList,
            float[] ls系数)
        {
            float[] cSum = new float[3];

            for (int i = 0; i < 3; i++)
            {
                for (int e = 0; e < skillList.Count; e++)
                {
                    if (lsInt + i == skillList[e])
                    {
                        cSum[i]++;
                    }
                }
            }

            for (int i = 0; i < 3; i++)
            {
                cSum[i] = (ls系数[i] - 1) * cSum[i];
            }

            return 1f + cSum[0] + cSum[1] + cSum[2];
        }


        /// <summary>
        /// 十进制颜色码
        /// </summary>
        /// <returns></returns>
        public static string 资质颜色十进制(double cNum)
        {
            if (cNum >= 2.8f - 0.0000000001f)
            {
                return "FF0000";
            }
            else if (cNum >= 2.2f - 0.0000000001f)
            {
                return "E8FF00";
            }
            else if (cNum >= 1.8f - 0.0000000001f)
            {
                return "FFFFFF";
            }
            else
            {
                return "808080";
            }
        }


        /// <summary>
        /// 个数为3，数值为level,函数最多计算到3个相同的技能
        /// </summary>
        /// <returns></returns>
        public static int GetSkLv(int lsInt, List<int> skillList)
        {
            int result = 1;

            for (int i = 0; i < skillList.Count; i++)
            {
                if (skillList[i] >= lsInt && skillList[i] <= lsInt + 2)
                {
                    if (skillList[i] == lsInt + 2)
                    {
                        result = 3;
                    }
                    else if (skillList[i] == lsInt + 1)
                    {
                        if (result < 2)
                        {
                            result = 2;
                        }
                    }
                }
            }

            return result;
        }


        public static int GetSkId(int lsInt, List<int> skillList)
        {
            for (int i = 0; i < skillList.Count; i++)
            {
                if (skillList[i] >= lsInt && skillList[i] <= lsInt + 2)
                {
                    return skillList[i];
                }
            }

            return 0;
        }


        /// <summary>
        /// 根据等级获取加成 缩 小 的  比例
        /// </summary>
        /// <param name="lv"></param>
        /// <returns></returns>
        public static float GetBlByLv(int lv)
        {
            if (lv == 3)
            {
                return 1.25f;
            }
            else if (lv == 2)
            {
                return 1.1f;
            }
            else
            {
                return 1.05f;
            }
        }


        /// <summary>
        /// 根据等级获取加成 缩 小 的 比例
        /// </summary>
        /// <param name="lv"></param>
        /// <returns></returns>
        public static float GetBlByLv(int lv, float[] cBlBiao)
        {
            if (lv == 3)
            {
                return cBlBiao[2];
            }
            else if (lv == 2)
            {
                return cBlBiao[1];
            }
            else
            {
                return cBlBiao[0];
            }
        }


        /// <summary>
        /// 用于概率计算
        /// </summary>
        /// <param name="cfloat"></param>
        /// <returns></returns>
        public static bool GetYFbyBl(float cfloat)
        {
            if (cfloat >= GetR(0f, 1f))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 用于概率计算得三个int0 1 2 , 具体值为 .33 .66 1
        /// </summary>
        /// <returns></returns>
        public static int GetInt3Index()
        {
            float cfloat = GetR(0f, 1f);
            if ((0.33) >= cfloat)
            {
                return 0;
            }
            else if ((0.66) >= cfloat && cfloat > (0.33))
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }


        /// <summary>
        /// 获取 除去字符串中的数组
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string RemoveNumber(string key)
        {
            return Regex.Replace(key, @"\d", "");
        }

        /// <summary>
        /// 获取 除去字符串中非的数组
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string RemoveNotNumber(string key)
        {
            return Regex.Replace(key, "[^\\d]*", "");
        }


        public static int Get字符串字节数(string cString)
        {
            return Encoding.Default.GetBytes(cString).Length;
        }


        /// <summary>
        /// 将字符串转换为数值列表
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns></returns>
        public static List<int> Str2IntListNew(string str)
        {
            if (string.IsNullOrEmpty(str))
                return new List<int>();

            return str.Split(';').Select(Str2Int).ToList();
        }


        public static int Str2Int(this string str)
        {
            if (!string.IsNullOrEmpty(str))
            {
                return Convert.ToInt32(str);
            }

            return 0;
        }


        /// <summary>
        /// 将字符串转换为数值
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns></returns>
        public static int[] Str2IntList(this string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return new int[] { };
            }

            return Array.ConvertAll(str.Split(';'), int.Parse);
        }

        /// <summary>
        /// 将字符串转换为数值
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns></returns>
        public static double Str2Dob(this string str)
        {
            if (!string.IsNullOrEmpty(str))
            {
                return Convert.ToDouble(str);
            }

            return 0;
        }


        /// <summary>
        /// 在整个层级节点下面寻找子对象
        /// </summary>
        /// <param name="_target">Target.</param>
        /// <param name="_childName">Child name.</param>
        public static Transform FindDeepChild(Transform _target, string _childName)
        {
            Transform cChild = _target.transform.Find(_childName);
            if (cChild != null)
            {
                return cChild;
            }

            foreach (Transform children in _target.transform)
            {
                cChild = FindDeepChild(children, _childName);
                if (cChild != null)
                {
                    return cChild;
                }
            }

            return null;
        }

        public static T FindInParents<T>(GameObject go) where T : Component
        {
            if (go == null) return null;
#if UNITY_FLASH
		object comp = go.GetComponent<T>();
#else
            T comp = go.GetComponent<T>();
#endif

            if ((UnityEngine.Object) comp != null) return comp;

            for (Transform t = go.transform.parent; t != null && comp == null; t = t.parent)
#if UNITY_FLASH
			comp = t.gameObject.GetComponent<T>() as T;
#else
                comp = t.gameObject.GetComponent<T>();
#endif
            return comp;
        }


        /// <summary>
        /// 删除List中重复的项  1,2,3,4,1,1  变为 2,3,4
        /// </summary>
        /// <param name="cList"></param>
        /// <returns></returns>
        public static List<int> 删除list里面重复的数据(List<int> cList)
        {
            List<int> cList新的 = new List<int>();

            for (int i = 0; i < cList.Count; i++)
            {
                for (int a = 0; a < cList.Count; a++)
                {
                    if (cList[i] == cList[a] && i != a)
                    {
                        cList新的.Add(cList[i]);
                    }
                }
            }

            for (int i = cList.Count - 1; i >= 0; i--)
            {
                for (int a = 0; a < cList新的.Count; a++)
                {
                    if (cList[i] == cList新的[a])
                    {
                        cList.Remove(cList[i]);
                        break;
                    }
                }
            }

            return cList;
        }


        /// <summary>
        /// 前面的参数比例决定 参数系数
        /// </summary>
        /// <returns></returns>
        public static float 飙血检测应该飙多大(int 扣得血, int 最大血量)
        {
            float 比例 = 扣得血 / (float) 最大血量;

            if (比例 >= 0.8f)
            {
                return 3.5f;
            }
            else if (比例 >= 0.5f)
            {
                return 2.5f;
            }
            else if (比例 >= 0.3f)
            {
                return 2f;
            }
            else if (比例 >= 0.2f)
            {
                return 1.8f;
            }
            else if (比例 >= 0.1f)
            {
                return 1.5f;
            }
            else
            {
                return 1.2f;
            }
        }


        /// <summary>
        /// 非常重要，从 1加的点 膨胀到 该加多少  此方程膨胀到3.6042932万美元
        /// </summary>
        /// <param name="c点"></param>
        /// <returns></returns>
        public static int 加点膨胀(int c点)
        {
            if (c点 <= 10)
            {
                c点 = c点 * 3;
                c点 = c点 + 2;
            }
            else if (c点 <= 19)
            {
                c点 = 30 + (c点 - 10);
                c点 = c点 + 1;
            }
            else if (c点 <= 30)
            {
                c点 = c点 * 2;
            }
            else
            {
                c点 = 60 + (c点 - 30);
            }

            return c点;
        }
    }
}
