/*
 * Fills the game panel's UI Text labels with strings fetched by numeric ID from
 * TextDataManger.Instance.LocalLanguageDesc. It then builds three lists of display strings from
 * more IDs, hard-coded numbers and rich-text color tags, and stores them in DF.SignContents,
 * DF.NewPlayerGift and DF.vipInfo. All of this happens once, in Start, so every Text field and
 * every spGameOverText slot must be assigned in the Inspector before the component starts. Nothing
 * in this class reads the lists back. The VIP table holds 18 levels whose cost thresholds chain
 * from each level to the next.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GamePanelText : MonoBehaviour
{
    public Text unuserPointText;//英雄池名称:未使用点数
    public Text hpText;//英雄池名称:生命值
    public Text attText;//英雄池名称:攻击
    public Text attspText;//英雄池名称:攻击力
    public Text rangeText;//英雄池名称:攻击范围
    public Text by;
    public Text upgradeBtnText;//升级按钮文本
    public Text gameoverText;//游戏结束
    public Text guideText;//英雄池引导文本
    public Text lowXNTip;
    /// <summary>
    /// Runs once when the component starts, so the strings reflect whatever LocalLanguageDesc
    /// returns at that moment, and nothing here refreshes them afterwards. An unassigned Text
    /// reference throws a NullReferenceException at its line, which ends Start there and leaves the
    /// remaining labels and any lists not yet stored unset.
    /// </summary>
    void Start()
    {
        by.text = TextDataManger.Instance.LocalLanguageDesc(641);
        lowXNTip.text = TextDataManger.Instance.LocalLanguageDesc(880);
        //英雄池
        unuserPointText.text = TextDataManger.Instance.LocalLanguageDesc(146);
        // IDs 146 through 150 follow the same order as the five hero-pool label fields declared
        // above, one consecutive ID per field.
        hpText.text = TextDataManger.Instance.LocalLanguageDesc(147);
        attText.text = TextDataManger.Instance.LocalLanguageDesc(148);
        attspText.text = TextDataManger.Instance.LocalLanguageDesc(149);
        rangeText.text = TextDataManger.Instance.LocalLanguageDesc(150);
        upgradeBtnText.text = TextDataManger.Instance.LocalLanguageDesc(201);
        gameoverText.text = TextDataManger.Instance.LocalLanguageDesc(685);
        guideText.text = TextDataManger.Instance.LocalLanguageDesc(686);
        //游戏结束
        spGameOverText[0].text = TextDataManger.Instance.LocalLanguageDesc(687);
        // Slot i of spGameOverText receives ID 687 + i, so slot 1 gets 688 and slot 10 gets 697;
        // every slot from 0 to 10 must hold a Text.
        spGameOverText[1].text = TextDataManger.Instance.LocalLanguageDesc(688);
        spGameOverText[2].text = TextDataManger.Instance.LocalLanguageDesc(689);
        spGameOverText[3].text = TextDataManger.Instance.LocalLanguageDesc(690);
        spGameOverText[4].text = TextDataManger.Instance.LocalLanguageDesc(691);
        spGameOverText[5].text = TextDataManger.Instance.LocalLanguageDesc(692);
        spGameOverText[6].text = TextDataManger.Instance.LocalLanguageDesc(693);
        spGameOverText[7].text = TextDataManger.Instance.LocalLanguageDesc(694);
        spGameOverText[8].text = TextDataManger.Instance.LocalLanguageDesc(695);
        spGameOverText[9].text = TextDataManger.Instance.LocalLanguageDesc(696);
        spGameOverText[10].text = TextDataManger.Instance.LocalLanguageDesc(697);

        //签到
        List<string> srq = new List<string>();
        // Each sign-in entry is a red number padded inside the color tags to five characters ("  5
        // ", "  10 ", " 100 ") so the amounts line up, followed by one of IDs 434 to 439 in order.
        // The tags render as color only in a Text with rich text enabled; otherwise they show
        // literally.
        srq.Add("<color=red>  5  </color> " + TextDataManger.Instance.LocalLanguageDesc(434));
        srq.Add("<color=red>  10 </color> " + TextDataManger.Instance.LocalLanguageDesc(435));
        srq.Add("<color=red>  20 </color> " + TextDataManger.Instance.LocalLanguageDesc(436));
        srq.Add("<color=red>  30 </color> " + TextDataManger.Instance.LocalLanguageDesc(437));
        srq.Add("<color=red>  50 </color> " + TextDataManger.Instance.LocalLanguageDesc(438));
        srq.Add("<color=red> 100 </color> " + TextDataManger.Instance.LocalLanguageDesc(439));
        // The list reference itself is stored, and each run of Start builds a new list that
        // replaces the earlier one.
        DF.SignContents = srq;
        //新手礼包
        List<string> newPlayerGift = new List<string>();//新手礼包
        // Gift entries share one shape: ID 440, an orange index from 1 to 7, ID 441, then a name
        // ID inside "<< >>", a red amount and a closing ID. Entry 1 reads 440, 1, 441, 442, 10,
        // 248. Entries 2 and 5 both use name ID 443, with amounts 100 and 300. Entries 3 and 4 end
        // with 386 instead of 248.
        newPlayerGift.Add(TextDataManger.Instance.LocalLanguageDesc(440) + " <color=orange>1</color> " + TextDataManger.Instance.LocalLanguageDesc(441) + ", << " + TextDataManger.Instance.LocalLanguageDesc(442) + " >> <color=red>10</color>   " + TextDataManger.Instance.LocalLanguageDesc(248));
        newPlayerGift.Add(TextDataManger.Instance.LocalLanguageDesc(440) + " <color=orange>2</color> " + TextDataManger.Instance.LocalLanguageDesc(441) + ", << " + TextDataManger.Instance.LocalLanguageDesc(443) + " >> <color=red>100</color>  " + TextDataManger.Instance.LocalLanguageDesc(248));
        newPlayerGift.Add(TextDataManger.Instance.LocalLanguageDesc(440) + " <color=orange>3</color> " + TextDataManger.Instance.LocalLanguageDesc(441) + ", << " + TextDataManger.Instance.LocalLanguageDesc(444) + " >> <color=red>10</color>   " + TextDataManger.Instance.LocalLanguageDesc(386));
        newPlayerGift.Add(TextDataManger.Instance.LocalLanguageDesc(440) + " <color=orange>4</color> " + TextDataManger.Instance.LocalLanguageDesc(441) + ", << " + TextDataManger.Instance.LocalLanguageDesc(445) + " >> <color=red>20</color>   " + TextDataManger.Instance.LocalLanguageDesc(386));
        newPlayerGift.Add(TextDataManger.Instance.LocalLanguageDesc(440) + " <color=orange>5</color> " + TextDataManger.Instance.LocalLanguageDesc(441) + ", << " + TextDataManger.Instance.LocalLanguageDesc(443) + " >> <color=red>300</color>  " + TextDataManger.Instance.LocalLanguageDesc(248));
        newPlayerGift.Add(TextDataManger.Instance.LocalLanguageDesc(440) + " <color=orange>6</color> " + TextDataManger.Instance.LocalLanguageDesc(441) + ", << " + TextDataManger.Instance.LocalLanguageDesc(446) + " >> <color=red>20</color>   " + TextDataManger.Instance.LocalLanguageDesc(248));
        // The seventh entry drops the "<< >>" wrapper: it joins ID 447 after a plain comma, pads
        // the red 99 with four leading spaces and ends with 386.
        newPlayerGift.Add(TextDataManger.Instance.LocalLanguageDesc(440) + " <color=orange>7</color> " + TextDataManger.Instance.LocalLanguageDesc(441) + ", " + TextDataManger.Instance.LocalLanguageDesc(447) + "    <color=red>99</color>  " + TextDataManger.Instance.LocalLanguageDesc(386));


        // Stored only after all seven entries are added; if any lookup above throws, this
        // assignment is skipped and the earlier value stays.
        DF.NewPlayerGift = newPlayerGift;

        // The array has exactly 18 slots, indices 0 to 17. Each slot's lv equals its index, and
        // every slot is filled below. Each level's NextCoast equals the following level's
        // DHQCoast: level 3 has DHQCoast 300 and NextCoast 500, and level 4 has DHQCoast 500.
        // Changing one threshold therefore means editing two entries.
        VipSample[] vipInfos = new VipSample[18];
        //等级   时间系数  钻石需求  
        vipInfos[0] = new VipSample()
        {
            lv = 0,
            timeScale = 30,
            DHQCoast = 0,
            NextCoast = 10
        };
        // Each level's vipInfo list opens with ID 448 followed by the level's timeScale written as
        // minutes, here "30 min" for timeScale 30. The number in the string is typed separately
        // from the field, so both must be edited together.
        var tmp = new List<string>();
        tmp.Add(TextDataManger.Instance.LocalLanguageDesc(448) + "30 min");
        // ID 450 appears here with a zero suffix and comes before 453. Level 1's list below leaves
        // 450 out entirely and holds only 448 and 453.
        tmp.Add(TextDataManger.Instance.LocalLanguageDesc(450) + "+0次");
        tmp.Add(TextDataManger.Instance.LocalLanguageDesc(453) + "  +0%");
        vipInfos[0].vipInfo = tmp;
        // Level 1 keeps level 0's timeScale of 30. From level 2 on, timeScale rises by 60 per
        // level and equals (lv - 1) × 60, so level 9 gives 480 and level 17 gives 960.
        vipInfos[1] = new VipSample()
        {
            lv = 1,
            timeScale = 30,
            DHQCoast = 10,
            NextCoast = 100
        };
        var tmp2 = new List<string>();
        tmp2.Add(TextDataManger.Instance.LocalLanguageDesc(448) + "30 min");
        tmp2.Add(TextDataManger.Instance.LocalLanguageDesc(453) + "+0%");
        vipInfos[1].vipInfo = tmp2;
        vipInfos[2] = new VipSample()
        {
            lv = 2,
            timeScale = 60,
            DHQCoast = 100,
            NextCoast = 300
        };
        // Level 2's list adds ID 457 as a line with no appended value. Levels 3, 4 and 5 each add
        // one such standalone line, using IDs 458, 459 and 456 in that order.
        var tmp3 = new List<string>();
        tmp3.Add(TextDataManger.Instance.LocalLanguageDesc(448) + "60 min");
        tmp3.Add(TextDataManger.Instance.LocalLanguageDesc(453) + "+10%");
        tmp3.Add(TextDataManger.Instance.LocalLanguageDesc(450) + "+1");
        tmp3.Add(TextDataManger.Instance.LocalLanguageDesc(457));
        vipInfos[2].vipInfo = tmp3;
        vipInfos[3] = new VipSample()
        {
            lv = 3,
            timeScale = 120,
            DHQCoast = 300,
            NextCoast = 500
        };
        // From level 3 on, lists grow to eight or nine lines, adding IDs 449 through 454 with
        // their suffixes. Each suffix is concatenated exactly as typed, so any punctuation or
        // spacing in it appears verbatim in the displayed line.
        var tmp4 = new List<string>();
        tmp4.Add(TextDataManger.Instance.LocalLanguageDesc(448) + "120 min");
        tmp4.Add(TextDataManger.Instance.LocalLanguageDesc(458));
        tmp4.Add(TextDataManger.Instance.LocalLanguageDesc(449) + "10%");
        tmp4.Add(TextDataManger.Instance.LocalLanguageDesc(450) + "+1;");
        tmp4.Add(TextDataManger.Instance.LocalLanguageDesc(451) + "+1;");
        tmp4.Add(TextDataManger.Instance.LocalLanguageDesc(452) + "1;");
        tmp4.Add(TextDataManger.Instance.LocalLanguageDesc(453) + "10 %;");
        tmp4.Add(TextDataManger.Instance.LocalLanguageDesc(454) + "1;");
        vipInfos[3].vipInfo = tmp4;
        vipInfos[4] = new VipSample()
        {
            lv = 4,
            timeScale = 180,
            DHQCoast = 500,
            NextCoast = 1000
        };
        // Level 4 is the first list to include ID 455; from here through level 17, every list
        // contains both 449 and 455.
        var tmp5 = new List<string>();
        tmp5.Add(TextDataManger.Instance.LocalLanguageDesc(448) + "180 min");
        tmp5.Add(TextDataManger.Instance.LocalLanguageDesc(449) + "10%");
        tmp5.Add(TextDataManger.Instance.LocalLanguageDesc(459));
        tmp5.Add(TextDataManger.Instance.LocalLanguageDesc(450) + "+1");
        tmp5.Add(TextDataManger.Instance.LocalLanguageDesc(451) + "+2;");
        tmp5.Add(TextDataManger.Instance.LocalLanguageDesc(452) + "+1");
        tmp5.Add(TextDataManger.Instance.LocalLanguageDesc(453) + "10%;");
        tmp5.Add(TextDataManger.Instance.LocalLanguageDesc(454) + "2");
        tmp5.Add(TextDataManger.Instance.LocalLanguageDesc(455) + "10%");
        vipInfos[4].vipInfo = tmp5;

        vipInfos[5] = new VipSample()
        {
            lv = 5,
            timeScale = 240,
            DHQCoast = 1000,
            NextCoast = 2000
        };
        var tmp6 = new List<string>();
        tmp6.Add(TextDataManger.Instance.LocalLanguageDesc(448) + "240 min");
        tmp6.Add(TextDataManger.Instance.LocalLanguageDesc(449) + "10%");
        tmp6.Add(TextDataManger.Instance.LocalLanguageDesc(456));
        tmp6.Add(TextDataManger.Instance.LocalLanguageDesc(450) + "+1;");
        tmp6.Add(TextDataManger.Instance.LocalLanguageDesc(451) + "+2;");
        tmp6.Add(TextDataManger.Instance.LocalLanguageDesc(452) + "+2");
        tmp6.Add(TextDataManger.Instance.LocalLanguageDesc(453) + "20%;");
        tmp6.Add(TextDataManger.Instance.LocalLanguageDesc(454) + "3");
        tmp6.Add(TextDataManger.Instance.LocalLanguageDesc(455) + "10%");
        vipInfos[5].vipInfo = tmp6;

        vipInfos[6] = new VipSample()
        {
            lv = 6,
            timeScale = 300,
            DHQCoast = 2000,
            NextCoast = 3000
        };
        // From level 6 on, no standalone ID line appears, so each list has exactly eight lines:
        // 448, then 449 through 455 in that order.
        var tmp7 = new List<string>();
        tmp7.Add(TextDataManger.Instance.LocalLanguageDesc(448) + "300 min");
        tmp7.Add(TextDataManger.Instance.LocalLanguageDesc(449) + "10%");
        tmp7.Add(TextDataManger.Instance.LocalLanguageDesc(450) + "+2;");
        tmp7.Add(TextDataManger.Instance.LocalLanguageDesc(451) + "+2;");
        tmp7.Add(TextDataManger.Instance.LocalLanguageDesc(452) + "+2;");
        tmp7.Add(TextDataManger.Instance.LocalLanguageDesc(453) + "30%;");
        // The value after ID 454 rises by one per level from level 3 on and equals lv − 2: level 3
        // shows 1, level 6 shows 4 and level 17 shows 15.
        tmp7.Add(TextDataManger.Instance.LocalLanguageDesc(454) + "4");
        tmp7.Add(TextDataManger.Instance.LocalLanguageDesc(455) + "10%");
        vipInfos[6].vipInfo = tmp7;
        vipInfos[7] = new VipSample()
        {
            lv = 7,
            timeScale = 360,
            DHQCoast = 3000,
            NextCoast = 5000
        };
        var tmp8 = new List<string>();
        tmp8.Add(TextDataManger.Instance.LocalLanguageDesc(448) + "360 min");
        tmp8.Add(TextDataManger.Instance.LocalLanguageDesc(449) + "13%");
        tmp8.Add(TextDataManger.Instance.LocalLanguageDesc(450) + "+2;");
        tmp8.Add(TextDataManger.Instance.LocalLanguageDesc(451) + "+2;");
        tmp8.Add(TextDataManger.Instance.LocalLanguageDesc(452) + "+2;");
        tmp8.Add(TextDataManger.Instance.LocalLanguageDesc(453) + "30%;");
        tmp8.Add(TextDataManger.Instance.LocalLanguageDesc(454) + "5");
        tmp8.Add(TextDataManger.Instance.LocalLanguageDesc(455) + "13%");
        vipInfos[7].vipInfo = tmp8;
        vipInfos[8] = new VipSample()
        {
            lv = 8,
            timeScale = 420,
            DHQCoast = 5000,
            NextCoast = 7000
        };
        var tmp9 = new List<string>();
        tmp9.Add(TextDataManger.Instance.LocalLanguageDesc(448) + "420 min");
        tmp9.Add(TextDataManger.Instance.LocalLanguageDesc(449) + "13%");
        tmp9.Add(TextDataManger.Instance.LocalLanguageDesc(450) + "+2;");
        tmp9.Add(TextDataManger.Instance.LocalLanguageDesc(451) + "+3;");
        tmp9.Add(TextDataManger.Instance.LocalLanguageDesc(452) + "+2;");
        tmp9.Add(TextDataManger.Instance.LocalLanguageDesc(453) + "30%;");
        tmp9.Add(TextDataManger.Instance.LocalLanguageDesc(454) + "6");
        tmp9.Add(TextDataManger.Instance.LocalLanguageDesc(455) + "13%");
        vipInfos[8].vipInfo = tmp9;
        vipInfos[9] = new VipSample()
        {
            lv = 9,
            timeScale = 480,
            DHQCoast = 7000,
            NextCoast = 10000
        };
        var tmp10 = new List<string>();
        tmp10.Add(TextDataManger.Instance.LocalLanguageDesc(448) + "480 min");
        tmp10.Add(TextDataManger.Instance.LocalLanguageDesc(449) + "13%");
        tmp10.Add(TextDataManger.Instance.LocalLanguageDesc(450) + "+2;");
        tmp10.Add(TextDataManger.Instance.LocalLanguageDesc(451) + "+3;");
        tmp10.Add(TextDataManger.Instance.LocalLanguageDesc(452) + "+3;");
        // Across levels the percentage after ID 453 never decreases: 0% at levels 0 and 1, 10% at
        // level 2, 40% here at level 9 and 100% at level 17.
        tmp10.Add(TextDataManger.Instance.LocalLanguageDesc(453) + "40%;");
        tmp10.Add(TextDataManger.Instance.LocalLanguageDesc(454) + "7");
        tmp10.Add(TextDataManger.Instance.LocalLanguageDesc(455) + "13%");
        vipInfos[9].vipInfo = tmp10;
        vipInfos[10] = new VipSample()
        {
            lv = 10,
            timeScale = 540,
            DHQCoast = 10000,
            NextCoast = 15000
        };
        var tmp11 = new List<string>();
        tmp11.Add(TextDataManger.Instance.LocalLanguageDesc(448) + "540 min");
        tmp11.Add(TextDataManger.Instance.LocalLanguageDesc(449) + "17%");
        tmp11.Add(TextDataManger.Instance.LocalLanguageDesc(450) + "+2;");
        tmp11.Add(TextDataManger.Instance.LocalLanguageDesc(451) + "+3;");
        tmp11.Add(TextDataManger.Instance.LocalLanguageDesc(452) + "+4;");
        tmp11.Add(TextDataManger.Instance.LocalLanguageDesc(453) + "40%;");
        tmp11.Add(TextDataManger.Instance.LocalLanguageDesc(454) + "8");
        tmp11.Add(TextDataManger.Instance.LocalLanguageDesc(455) + "17%");
        vipInfos[10].vipInfo = tmp11;
        vipInfos[11] = new VipSample()
        {
            lv = 11,
            timeScale = 600,
            DHQCoast = 15000,
            NextCoast = 20000
        };
        var tmp12 = new List<string>();
        tmp12.Add(TextDataManger.Instance.LocalLanguageDesc(448) + "600 min");
        tmp12.Add(TextDataManger.Instance.LocalLanguageDesc(449) + "17%");
        tmp12.Add(TextDataManger.Instance.LocalLanguageDesc(450) + "+2;");
        tmp12.Add(TextDataManger.Instance.LocalLanguageDesc(451) + "+4;");
        tmp12.Add(TextDataManger.Instance.LocalLanguageDesc(452) + "+4;");
        tmp12.Add(TextDataManger.Instance.LocalLanguageDesc(453) + "50%;");
        tmp12.Add(TextDataManger.Instance.LocalLanguageDesc(454) + "9");
        tmp12.Add(TextDataManger.Instance.LocalLanguageDesc(455) + "17%");
        vipInfos[11].vipInfo = tmp12;
        vipInfos[12] = new VipSample()
        {
            lv = 12,
            timeScale = 660,
            DHQCoast = 20000,
            NextCoast = 40000,
        };
        var tmp13 = new List<string>();
        tmp13.Add(TextDataManger.Instance.LocalLanguageDesc(448) + "660 min");
        tmp13.Add(TextDataManger.Instance.LocalLanguageDesc(449) + "17%");
        tmp13.Add(TextDataManger.Instance.LocalLanguageDesc(450) + "+3;");
        tmp13.Add(TextDataManger.Instance.LocalLanguageDesc(451) + "+4;;");
        tmp13.Add(TextDataManger.Instance.LocalLanguageDesc(452) + "+4;");
        tmp13.Add(TextDataManger.Instance.LocalLanguageDesc(453) + "50%;");
        tmp13.Add(TextDataManger.Instance.LocalLanguageDesc(454) + "10");
        tmp13.Add(TextDataManger.Instance.LocalLanguageDesc(455) + "17%");
        vipInfos[12].vipInfo = tmp13;
        vipInfos[13] = new VipSample()
        {
            lv = 13,
            timeScale = 720,
            DHQCoast = 40000,
            NextCoast = 80000
        };
        var tmp14 = new List<string>();
        tmp14.Add(TextDataManger.Instance.LocalLanguageDesc(448) + "720 min");
        tmp14.Add(TextDataManger.Instance.LocalLanguageDesc(449) + "19%");
        tmp14.Add(TextDataManger.Instance.LocalLanguageDesc(450) + "+4;");
        tmp14.Add(TextDataManger.Instance.LocalLanguageDesc(451) + "+4;");
        tmp14.Add(TextDataManger.Instance.LocalLanguageDesc(452) + "+4");
        tmp14.Add(TextDataManger.Instance.LocalLanguageDesc(453) + "60%;");
        tmp14.Add(TextDataManger.Instance.LocalLanguageDesc(454) + "11");
        tmp14.Add(TextDataManger.Instance.LocalLanguageDesc(455) + "19%");
        vipInfos[13].vipInfo = tmp14;
        vipInfos[14] = new VipSample()
        {
            lv = 14,
            timeScale = 780,
            DHQCoast = 80000,
            NextCoast = 150000,
        };
        var tmp15 = new List<string>();
        tmp15.Add(TextDataManger.Instance.LocalLanguageDesc(448) + "780 min");
        tmp15.Add(TextDataManger.Instance.LocalLanguageDesc(449) + "19%");
        tmp15.Add(TextDataManger.Instance.LocalLanguageDesc(450) + "+4;");
        tmp15.Add(TextDataManger.Instance.LocalLanguageDesc(451) + "+4");
        tmp15.Add(TextDataManger.Instance.LocalLanguageDesc(452) + "+5");
        tmp15.Add(TextDataManger.Instance.LocalLanguageDesc(453) + "70%;");
        tmp15.Add(TextDataManger.Instance.LocalLanguageDesc(454) + "12");
        tmp15.Add(TextDataManger.Instance.LocalLanguageDesc(455) + "19%");
        vipInfos[14].vipInfo = tmp15;
        vipInfos[15] = new VipSample()
        {
            lv = 15,
            timeScale = 840,
            DHQCoast = 150000,
            NextCoast = 500000
        };
        var tmp16 = new List<string>();
        tmp16.Add(TextDataManger.Instance.LocalLanguageDesc(448) + "840 min");
        tmp16.Add(TextDataManger.Instance.LocalLanguageDesc(449) + "19%");
        tmp16.Add(TextDataManger.Instance.LocalLanguageDesc(450) + "+4;");
        tmp16.Add(TextDataManger.Instance.LocalLanguageDesc(451) + "+5");
        tmp16.Add(TextDataManger.Instance.LocalLanguageDesc(452) + "+5");
        tmp16.Add(TextDataManger.Instance.LocalLanguageDesc(453) + "80%;");
        tmp16.Add(TextDataManger.Instance.LocalLanguageDesc(454) + "13");
        // At level 15 the value after ID 455 (20%) first differs from the value after ID 449
        // (19%). At levels 4 to 14 the two match, for example 13% and 13% at level 8.
        tmp16.Add(TextDataManger.Instance.LocalLanguageDesc(455) + "20%");
        vipInfos[15].vipInfo = tmp16;
        vipInfos[16] = new VipSample()
        {
            lv = 16,
            timeScale = 900,
            DHQCoast = 500000,
            NextCoast = 1000000,
        };
        var tmp17 = new List<string>();
        tmp17.Add(TextDataManger.Instance.LocalLanguageDesc(448) + "900 min");
        tmp17.Add(TextDataManger.Instance.LocalLanguageDesc(449) + "21%");
        tmp17.Add(TextDataManger.Instance.LocalLanguageDesc(450) + "+5");
        tmp17.Add(TextDataManger.Instance.LocalLanguageDesc(451) + "+5");
        tmp17.Add(TextDataManger.Instance.LocalLanguageDesc(452) + "+5");
        tmp17.Add(TextDataManger.Instance.LocalLanguageDesc(453) + "90%;");
        tmp17.Add(TextDataManger.Instance.LocalLanguageDesc(454) + "14");
        tmp17.Add(TextDataManger.Instance.LocalLanguageDesc(455) + "30%");
        vipInfos[16].vipInfo = tmp17;
        // The top level has no following level, so int.MaxValue fills the NextCoast slot where
        // other levels hold the next level's DHQCoast.
        vipInfos[17] = new VipSample()
        {
            lv = 17,
            timeScale = 960,
            DHQCoast = 1000000,
            NextCoast = int.MaxValue,
        };
        var tmp18 = new List<string>();
        tmp18.Add(TextDataManger.Instance.LocalLanguageDesc(448) + "960 min");
        tmp18.Add(TextDataManger.Instance.LocalLanguageDesc(449) + "21%");
        tmp18.Add(TextDataManger.Instance.LocalLanguageDesc(450) + "+6");
        tmp18.Add(TextDataManger.Instance.LocalLanguageDesc(451) + "+6;");
        tmp18.Add(TextDataManger.Instance.LocalLanguageDesc(452) + "+6;");
        tmp18.Add(TextDataManger.Instance.LocalLanguageDesc(453) + "100%;");
        tmp18.Add(TextDataManger.Instance.LocalLanguageDesc(454) + "15");
        tmp18.Add(TextDataManger.Instance.LocalLanguageDesc(455) + "40%");
        vipInfos[17].vipInfo = tmp18;
        // Assigned last, after all 18 entries and their lists exist; an exception in any lookup
        // above leaves DF.vipInfo at its earlier value.
        DF.vipInfo = vipInfos;
    }

    /// <summary>
    /// The initializer gives 11 empty slots, but a serialized Inspector array replaces this one
    /// when the component loads. Start writes indices 0 to 10, so the serialized array needs at
    /// least 11 elements, each pointing at a Text, or Start throws at the first missing or empty
    /// slot.
    /// </summary>
    public Text[] spGameOverText = new Text[11];
}
