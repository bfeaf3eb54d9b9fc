/*
 * Shows and edits the stats of one PlayerDataXhq picked by UpdatePanelInfoData. Each change edits
 * that shared object: level-ups, spending or refunding stat points, skill books and aptitude
 * potions. After it, pdt is rebuilt through GameData.LoadingPDtXhq_ByTCP, pushed to the matching
 * tower by UpdateTowerPdt, and redrawn by 刷新塔的各项属性. A held add-point button is driven by
 * 按下_加点press阀, Update and 松手_加点press阀, which repeat single-point adds at shrinking intervals.
 * SetGold sets the upgrade button's state, and Language sets the texts and name sprites.
 */
using System;
using System.Collections.Generic;
using ATM;
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;

public class PropertiesPanele : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to whichever instance woke last; other scripts reach the
    /// panel through it.
    /// </summary>
    public static PropertiesPanele Instance;

    [Header("所有塔通用UI")]
    public Button quiteBtn;
    public Button 外挂;

    /// <summary>
    /// The twelve border objects come in three rows of four; 修改边框颜色 activates exactly one per row,
    /// picked by TrID 0 to 3.
    /// </summary>
    public GameObject BkUp_Sun_Image;
    public GameObject BkUp_Mof_Image;
    public GameObject BkUp_Arr_Image;
    public GameObject BkUp_Pao_Image;

    public GameObject BkLeft_Sun_Image;
    public GameObject BkLeft_Mof_Image;
    public GameObject BkLeft_Arr_Image;
    public GameObject BkLeft_Pao_Image;
    
    public GameObject BkDown_Sun_Image;
    public GameObject BkDown_Mof_Image;
    public GameObject BkDown_Arr_Image;
    public GameObject BkDown_Pao_Image;

    /// <summary>
    /// Each name Image gets its Chinese or English sprite in Language; 修改边框颜色 decides which of the
    /// four is visible.
    /// </summary>
    public Image Group_1_Name_Sun_Image;
    public Sprite chineseSun;
    public Sprite englishSun;
    public Image Group_1_Name_Mof_Image;
    public Sprite chineseMof;
    public Sprite englishMof;
    public Image Group_1_Name_Arr_Image;
    public Sprite chineseArr;
    public Sprite englishArr;
    public Image Group_1_Name_Pao_Image;
    public Sprite chinesePao;
    public Sprite englishPao;
    public Text Group_1_GoldCoin;


    public Text Group_2_LvVl_Text;
    public Text Group_2_UpLvNeedCion_Text;
    public Button Group_2_UpLv_Button;

    public Text Group_3_NotUsePoint_Text;

    public Text HpPoint_Text;
    public Image HpPonitImage;
    public Image HpAddPoint_Button;//加点按钮

    public Text AtkPoint_Text;
    public Image AtkPonitImage;
    public Image AtkAddPoint_Button;

    public Text AtkSpPoint_Text;//攻速加点
    public Image AtkSpPonitImage;
    public Image AtkSpAddPoint_Button;

    public Text AtkRgPoint_Text; //范围加点
    public Image AtkRgPonitImage;
    public Image AtkRgAddPoint_Button;


    public Transform TownSkillShowPanel;
    public Transform AptitudePanel;
    public Image 金币池子FillA;

    [HideInInspector]
    public int TrID;         //塔id
    [HideInInspector]
    public int trIndex;

    //加点press阀
    private Boolean 加点press阀 = false;
    //加点的类型
    private int 加点类型press;
    //统计当前这一次加了多少点
    private int 加点累计加了多少点 = 0;
    //当前塔的对象属性
    [HideInInspector]
    public PlayerDataXhq townerData;

    /// <summary>
    /// Derived stats of townerData; every redraw reads HP, attack, attack speed and range from
    /// here, so it must be rebuilt after each change to townerData and before the redraw.
    /// </summary>
    DefaultPlayerDataXhq pdt;


    public Text by;
    public Text unuserPointText;
    public Text hpText;
    public Text attText;
    public Text attspText;
    public Text rangeText;
    public Text upgradeBtnText;


    void Awake()
    {
        // No guard against a second instance; the latest Awake overwrites the reference.
        Instance = this;
    }


    /// <summary>
    /// Binds the panel to one tower: stores the data and ids, rebuilds pdt, pushes it to the tower,
    /// then shows the panel and redraws it. pdt must be set before 刷新塔的各项属性 because the redraw
    /// reads its stat fields.
    /// </summary>
    public void UpdatePanelInfoData(PlayerDataXhq _townerData, int trID,int index)
    {
        townerData = _townerData;
        TrID = trID;
        trIndex = index;

        // Recomputed from the passed data, so stats left from a previously shown tower are not
        // reused.
        pdt = GameData.LoadingPDtXhq_ByTCP(townerData, TrID);

        UpdateTowerPdt();

        // Start deactivates the panel on its first run, so a call made before that first Start
        // would end up hidden again.
        transform.gameObject.SetActive(true);

        SetLevelNeedCion(GameData.Get升级需要的金币(townerData.Lever));

        修改边框颜色();

        刷新塔的各项属性();
    }



    void Start()
    {
        // Applies the wide-screen offset once; later screen changes are not rechecked here.
        CheckTransform();

        Group_2_UpLv_Button.onClick.AddListener(()=>{
            Debug.Log("点击了升级按钮  当前第 " + TrID + " 号塔 ");
            AddUpLv(1);
        });

        // Closing restores Time.timeScale from XHQDataInfoManger.Instance._xXum after all UI is
        // closed.
        quiteBtn.onClick.AddListener(()=>{
            CloseUI();
            UIManager.Instance.CloseUIAll();
            Time.timeScale = (float)XHQDataInfoManger.Instance._xXum;            
            });

        transform.gameObject.SetActive(false);

        外挂.onClick.AddListener(()=>
        {
            Debug.Log("点击了外挂");

            //刷新3个iteam含goldcoin
            for(int i =0;i<10;i++)
            {
                DropSelectPanel.Instance.AddNewDropGroup(XHQManage.Instance.随机掉落3个物品(3));
                GameData.IteamDataAnalysisXHQ(500013,true);
                GameData.IteamDataAnalysisXHQ(500012,true);
            }


        });

        Language();
    }


    //宽屏 UI兼容处理。
    public void CheckTransform()
    {
        // Half of the width beyond a 1.8 aspect ratio, split again between two sides. Example:
        // 2400x1080 gives (2400 - 1944) / 4 = 114.
        float 上下留边 = (float)(Screen.width - Screen.height * 1.8) / 4;

        // Only wider than 1.8:1 and only when DF.刘海偏移开关 is on; otherwise the panel is reset to
        // zero offset and the mask width to 0.
        if ((float)Screen.width / Screen.height > 1.8 && DF.刘海偏移开关)
        {
            // 针对就留左边就好，右边会被虚拟摇杆 覆盖住。
            Debug.LogWarning(transform.GetComponent<RectTransform>().anchoredPosition);
            // Shifts the panel left by the computed margin, e.g. to (-114, 0) for 2400x1080, and
            // gives the same width to MaskController.
            transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(-上下留边, 0);
            Debug.LogWarning(transform.GetComponent<RectTransform>().anchoredPosition);

            MaskController.instance.UpdateWight(上下留边);
        }
        else
        {            
            transform.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            MaskController.instance.UpdateWight(0);

        }
        

    }


    public void CloseUI()
    {
        transform.gameObject.SetActive(false);
    }

    /// <summary>
    /// Levels up by cValue. Gold is not checked here; the button's interactable state set in
    /// SetGold is what gates the click.
    /// </summary>
    void AddUpLv(int cValue)
    {

        // The cost is read for the level before the increment, so upgrading from level 5 charges
        // Get升级需要的金币(5).
        DF.goldXhq += -GameData.Get升级需要的金币(townerData.Lever);
        // Each level grants 4 unspent points plus one point to each of the four stats, mirrored
        // into the _yg copies. Example with cValue 1: level 5 to 6, SpotSurplus +4, each stat +1.
        townerData.SpotSurplus += cValue * 4;
        XHQDataInfoManger.Instance.刷新全局金币();


        townerData.Lever += cValue;

        townerData.HpSpot += cValue;
        townerData.AttSpot += cValue;
        townerData.AttSPSpot += cValue;
        townerData.AttRGSpot += cValue;

        townerData.HpSpot_yg += cValue;
        townerData.AttSpot_yg += cValue;
        townerData.AttSPSpot_yg += cValue;
        townerData.AttRGSpot_yg += cValue;

        // Rebuild stats before pushing them to the tower and before the redraw reads pdt.
        pdt = GameData.LoadingPDtXhq_ByTCP(townerData, TrID);
        UpdateTowerPdt();

        刷新塔的各项属性();

    }

    double 加点加速度 = 1f;
    private float 加速度CD = 1f;

    /// <summary>
    /// Runs only while a point button is held. Each time the check on the "加点press阀" key reports a
    /// value above zero it waits; otherwise it clears the key, halves 加速度CD and adds one more
    /// point.
    /// </summary>
    void Update()
    {
        if (!加点press阀)
            return;

        // The interval passed in shrinks each repeat (1, 0.5, 0.25, 0.125 ...), so holding longer
        // adds points faster.
        if (ZendaNix.Utils.GetTimeDicByKey("加点press阀", 加速度CD, "剩余时间百分比") > 0f)
            return;

        // Deleting the key lets the next check start over with the new, halved 加速度CD.
        ZendaNix.Utils.GetTimeDicByKey("加点press阀", 1f, "删除key");

        加速度CD = 加速度CD / 2f;

        加点加速度 = 加点加速度 + Time.deltaTime * 2;
        Debug.Log("++++  加点加速度 = " + 加点加速度 + "   Time.deltaTime = " + Time.deltaTime);
        加点_按住(TrID, 加点类型press);

        刷新塔的各项属性();

    }


    /// <summary>
    /// Called on press with the stat type (0 HP, 1 attack, 2 attack speed, 3 range). It resets the
    /// interval to 1 and adds one point at once, so a short tap still counts; Update handles the
    /// repeats.
    /// </summary>
    public void 按下_加点press阀(int c加点的类型)
    {
		
        加点类型press = c加点的类型;
        //开启阀门
        加点press阀 = true;
        //初始化加速度CD;
        加速度CD = 1;
        // Reset so every new press starts again from the slowest interval.
        加点加速度 = 1f;
        //执行一发
        加点_按住(TrID, 加点类型press);

        刷新塔的各项属性();
        //累计从1开始
        加点累计加了多少点 = 1;
    }

    /// <summary>
    /// Stops Update's repeats and removes the key its check uses, so the next press begins without
    /// a leftover entry.
    /// </summary>
    public void 松手_加点press阀()
    {
        //关闭阀门
        加点press阀 = false;
        ZendaNix.Utils.GetTimeDicByKey("加点press阀", 1f, "删除key");

        Debug.Log("加点累计加了多少点 = " + 加点累计加了多少点);
        if (加点累计加了多少点 > 0)
        {
            Debug.Log("加点累计加了多少点: " + 加点累计加了多少点);
        }

    }


    public void ShowAptitudePanel(bool isShow)
    {
        AptitudePanel.gameObject.SetActive(isShow);
    }



    //更新金币UI
    public void SetGold(long cValue)
    {
        //update UI
        Group_1_GoldCoin.text = Utils.将数字转化kmb进(cValue);
        // With no bound tower or level 0 only the gold text is updated and the button is left
        // unchanged.
        if (townerData == null || townerData.Lever == 0)
        {
            return;
        }

        //升级按钮取消高亮检测
        if (cValue <= GameData.Get升级需要的金币(townerData.Lever))
        {
            Group_2_UpLv_Button.interactable = false;
            upgradeBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(113);

        }
        else if (cValue >= GameData.Get升级需要的金币(townerData.Lever) && townerData.Lever >= 100)
        {
            Group_2_UpLv_Button.interactable = false;
            upgradeBtnText.text = "Max";
        }
        else if (cValue >= GameData.Get升级需要的金币(townerData.Lever) && townerData.Lever < 100)
        {
            Group_2_UpLv_Button.interactable = true;
            upgradeBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(201);

        }
    }


    //更新等级 UI
    public void SetLevel(int cValue)
    {
        Group_2_LvVl_Text.text = "LV:" + cValue;
    }

    //更新需要的金币 UI
    public void SetLevelNeedCion(int cValue)
    {
        Group_2_UpLvNeedCion_Text.text = Utils.将数字转化kmb进((long)cValue);
    }

    /// <summary>
    /// Spends one unspent point on HP if any remain; with SpotSurplus at 0 or below nothing
    /// changes, not even the running count. The same rules hold for the three methods that follow.
    /// </summary>
    void AddHpSpot(int cID, int cValue)
    {
        if (townerData.SpotSurplus <= 0)
            return;

        加点累计加了多少点++;


        townerData.HpSpot += cValue;
        townerData.HpSpot_yg += cValue;//我临时增加的2个参数。
        // The point leaves SpotSurplus after the stat and its _yg copy both rise, keeping stats
        // plus surplus constant.
        townerData.SpotSurplus += -cValue;

        pdt = GameData.LoadingPDtXhq_ByTCP(townerData, TrID);
        UpdateTowerPdt();
        刷新塔的各项属性();

    }


    void AddAttSpot(int cID, int cValue)
    {
        Debug.Log("执行_AttSpot方法 塔的id = " + cID);
        if (townerData.SpotSurplus <= 0)
            return;

        加点累计加了多少点++;


        townerData.AttSpot += cValue;
        townerData.AttSpot_yg += cValue;
        townerData.SpotSurplus += -cValue;


        pdt = GameData.LoadingPDtXhq_ByTCP(townerData, TrID);
        UpdateTowerPdt();
        刷新塔的各项属性();
    }

    void AddAttSPSpot(int cID, int cValue)
    {
        Debug.Log("执行_AttSPSpot方法 塔的id = " + cID);
        if (townerData.SpotSurplus <= 0)
            return;

        加点累计加了多少点++;


        townerData.AttSPSpot += cValue;
        townerData.AttSPSpot_yg += cValue;
        townerData.SpotSurplus += -cValue;

        pdt = GameData.LoadingPDtXhq_ByTCP(townerData, TrID);
        UpdateTowerPdt();
        刷新塔的各项属性();
    }

    void AddAttRGSpot(int cID, int cValue)
    {
        Debug.Log("执行_AttRGSpot方法 塔的id = " + cID);
        if (townerData.SpotSurplus <= 0)
            return;

        加点累计加了多少点++;


        townerData.AttRGSpot += cValue;
        townerData.AttRGSpot_yg += cValue;
        townerData.SpotSurplus += -cValue;


        pdt = GameData.LoadingPDtXhq_ByTCP(townerData, TrID);
        UpdateTowerPdt();
        刷新塔的各项属性();
    }

    /// <summary>
    /// Routes a press type to one of the four add methods with a value of 1; any type outside 0 to
    /// 3 adds nothing. cID is only used in log text.
    /// </summary>
    void 加点_按住(int cID, int c加点类型)
    {
        if (c加点类型 == 0)
        {
            AddHpSpot(cID, 1);
        }
        else if (c加点类型 == 1)
        {
            AddAttSpot(cID, 1);
        }
        else if (c加点类型 == 2)
        {
            AddAttSPSpot(cID, 1);
        }
        else if (c加点类型 == 3)
        {
            AddAttRGSpot(cID,1);
        }

    }


    //更新当前tower HP数值
    public void SetHPUI(float cValue)
    {
        //update UI
        HpPoint_Text.text = ((int)cValue).ToString();
    }



    public void Set4个塔的HPCurUI(double[] cValue)
    {
    }
    //更新当前tower ATK数值
    public void SetAttUI(float cValue)
    {
        //update UI
        AtkPoint_Text.text = ((int)cValue).ToString();
    }

    //更新当前tower ATKSPEED数值
    public void SetAttSPUI(float cValue)
    {
        // Shows cValue times 100, with more decimals for small values. Example: 0.0625 gives 6.25,
        // 0.5 gives 50.0 and 1.5 gives 150, each truncated rather than rounded.
        if ((int)(cValue * 1000) <= 100)
        {
            AtkSpPoint_Text.text = ((int)(cValue * 10000) / 100f).ToString();
        }
        else if ((int)(cValue * 100) <= 100)
        {
            AtkSpPoint_Text.text = ((int)(cValue * 1000) / 10f).ToString();
        }
        else
        {
            AtkSpPoint_Text.text = ((int)(cValue * 100)).ToString();
        }
    }

    //更新当前tower ATKRANGE数值
    public void SetAttRGUI(float cValue)
    {
        // The first three branches show cValue times 100 with three, two or one decimals as the
        // value grows. Example: 0.5 gives 50, 5 gives 500 and 50 gives 5000. Above 100 the last
        // branch shows (int)(cValue * 1000), e.g. 200 gives 200000.
        if ((int)(cValue * 10000) <= 10000)
        {
            AtkRgPoint_Text.text = ((int)(cValue * 100000) / 1000f).ToString();
        }
        else if ((int)(cValue * 1000) <= 10000)
        {
            AtkRgPoint_Text.text = ((int)(cValue * 10000) / 100f).ToString();
        }
        else if ((int)(cValue * 100) <= 10000)
        {
            AtkRgPoint_Text.text = ((int)(cValue * 1000) / 10f).ToString();
        }
        else
        {
            AtkRgPoint_Text.text = ((int)(cValue * 1000)).ToString();
        }
        
    }

    //更新当前tower 未使用点数的数值
    public void SetNotUsePointUI(int cValue)
    {
        //update UI
        Group_3_NotUsePoint_Text.text = cValue.ToString();

        //未使用点数等于0时，手动变更按钮状态，手动变更图片亮度。
        bool isZero = cValue <= 0 ? true : false;
        // Disabling the four Image components turns the add buttons off once no unspent points
        // remain, and turns them back on when points return.
        HpAddPoint_Button.enabled = !isZero;
        AtkAddPoint_Button.enabled = !isZero;
        AtkSpAddPoint_Button.enabled = !isZero;
        AtkRgAddPoint_Button.enabled = !isZero;

        //图片变灰
        float ImageAlpha = 0.2f;
        // 0.2 alpha dims the stat icons at zero or fewer points; full alpha otherwise.
        if (!isZero)
        {
            ImageAlpha = 1f;
        }

        HpPonitImage.color = new Color(255, 255, 255, ImageAlpha);
        AtkPonitImage.color = new Color(255, 255, 255, ImageAlpha);
        AtkSpPonitImage.color = new Color(255, 255, 255, ImageAlpha);
        AtkRgPonitImage.color = new Color(255, 255, 255, ImageAlpha);

    }


    public void 修改边框颜色()
    {

        // TrID 0 to 3 each activate one border set and one name image and hide the other three;
        // any other TrID leaves all of them as they were.
        switch (TrID)
        {

            case 0:
                {
                    BkUp_Sun_Image.SetActive(true);
                    BkUp_Mof_Image.SetActive(false);
                    BkUp_Arr_Image.SetActive(false);
                    BkUp_Pao_Image.SetActive(false);

                    BkLeft_Sun_Image.SetActive(true);
                    BkLeft_Mof_Image.SetActive(false);
                    BkLeft_Arr_Image.SetActive(false);
                    BkLeft_Pao_Image.SetActive(false);

                    BkDown_Sun_Image.SetActive(true);
                    BkDown_Mof_Image.SetActive(false);
                    BkDown_Arr_Image.SetActive(false);
                    BkDown_Pao_Image.SetActive(false);



                    Group_1_Name_Sun_Image.gameObject.SetActive(true);
                    Group_1_Name_Mof_Image.gameObject.SetActive(false);
                    Group_1_Name_Arr_Image.gameObject.SetActive(false);
                    Group_1_Name_Pao_Image.gameObject.SetActive(false);


                }
                break;
            case 1:
                {
                    BkUp_Sun_Image.SetActive(false);
                    BkUp_Mof_Image.SetActive(true);
                    BkUp_Arr_Image.SetActive(false);
                    BkUp_Pao_Image.SetActive(false);

                    BkLeft_Sun_Image.SetActive(false);
                    BkLeft_Mof_Image.SetActive(true);
                    BkLeft_Arr_Image.SetActive(false);
                    BkLeft_Pao_Image.SetActive(false);

                    BkDown_Sun_Image.SetActive(false);
                    BkDown_Mof_Image.SetActive(true);
                    BkDown_Arr_Image.SetActive(false);
                    BkDown_Pao_Image.SetActive(false);




                    Group_1_Name_Sun_Image.gameObject.SetActive(false);
                    Group_1_Name_Mof_Image.gameObject.SetActive(true);
                    Group_1_Name_Arr_Image.gameObject.SetActive(false);
                    Group_1_Name_Pao_Image.gameObject.SetActive(false);
                }
                break;
            case 2:
                {
                    BkUp_Sun_Image.SetActive(false);
                    BkUp_Mof_Image.SetActive(false);
                    BkUp_Arr_Image.SetActive(true);
                    BkUp_Pao_Image.SetActive(false);

                    BkLeft_Sun_Image.SetActive(false);
                    BkLeft_Mof_Image.SetActive(false);
                    BkLeft_Arr_Image.SetActive(true);
                    BkLeft_Pao_Image.SetActive(false);

                    BkDown_Sun_Image.SetActive(false);
                    BkDown_Mof_Image.SetActive(false);
                    BkDown_Arr_Image.SetActive(true);
                    BkDown_Pao_Image.SetActive(false);



                    Group_1_Name_Sun_Image.gameObject.SetActive(false);
                    Group_1_Name_Mof_Image.gameObject.SetActive(false);
                    Group_1_Name_Arr_Image.gameObject.SetActive(true);
                    Group_1_Name_Pao_Image.gameObject.SetActive(false);
                }
                break;
            case 3:
                {
                    BkUp_Sun_Image.SetActive(false);
                    BkUp_Mof_Image.SetActive(false);
                    BkUp_Arr_Image.SetActive(false);
                    BkUp_Pao_Image.SetActive(true);

                    BkLeft_Sun_Image.SetActive(false);
                    BkLeft_Mof_Image.SetActive(false);
                    BkLeft_Arr_Image.SetActive(false);
                    BkLeft_Pao_Image.SetActive(true);

                    BkDown_Sun_Image.SetActive(false);
                    BkDown_Mof_Image.SetActive(false);
                    BkDown_Arr_Image.SetActive(false);
                    BkDown_Pao_Image.SetActive(true);


                    Group_1_Name_Sun_Image.gameObject.SetActive(false);
                    Group_1_Name_Mof_Image.gameObject.SetActive(false);
                    Group_1_Name_Arr_Image.gameObject.SetActive(false);
                    Group_1_Name_Pao_Image.gameObject.SetActive(true);
                }
                break;

        }

    }


    void 战场上_刷新塔攻击的范围初始化()
    {

    }

    void 战场上_刷新塔攻击的范围特效()
    {

    }


    //刷新金币UI
    public void 刷新UI金币()
    {
        // Redraws gold and upgrade button state from DF.goldXhq.
        SetGold(DF.goldXhq);

    }

    public void UpdateTowerPdt()
    {
        // Requires a tower in XHQManage.Instance.towers whose PlayerDataXhq equals townerData by
        // ==; if none matches, Find returns null and the call throws.
        XHQManage.Instance.towers.Find(t => t.PlayerDataXhq == townerData).UpdatePDT();
    }

    public void 刷新资质()
    {
        StudySkillPanelXHQ.instance.UpdateStudyPanelZz(townerData);
    }

    //外部调用 刷新方法
    public void 刷新塔的各项属性(PlayerDataXhq townerData)
    {
        Language();

        //刷新 psd约定的内容
        SetNotUsePointUI(townerData.SpotSurplus); //刷新 未使用的天赋点
        by.gameObject.SetActive(townerData.variation == 1); //刷新 是否变异
        XHQDataInfoManger.Instance.刷新全局金币();
        SetLevel(townerData.Lever);
        SetLevelNeedCion(GameData.Get升级需要的金币(townerData.Lever));
        SetHPUI(pdt.DataTrHpMax);
        SetAttUI(pdt.DataTrAtt);
        SetAttSPUI(pdt.DataTrAttSP);
        SetAttRGUI(pdt.DataTrAttRG);

        if (AptitudePanelXHQ.instance != null)
            AptitudePanelXHQ.instance.UpdateAptitudePanel(townerData);


        TownSkillShowPanel.GetComponent<TownSkillShowPanelXHQ>().UpdateTowerSkillSolt(townerData);
        // TrID must be a valid index into GameData.塔的介绍; literal backslash-n pairs in the text
        // become real line breaks for both the default info and the shown info.
        string temp = GameData.塔的介绍[TrID];

        TownSkillShowPanel.GetComponent<TownSkillShowPanelXHQ>().默认信息 = temp.Replace("\\n", "\n");
        TownSkillShowPanel.GetComponent<TownSkillShowPanelXHQ>().Info.text = temp.Replace("\\n", "\n");
        // Skill slots are drawn only when the data has a skill list; a null list skips just that
        // step.
        if (townerData.skills != null)
        {
            List<int> n = townerData.skills;
            TownSkillShowPanel.GetComponent<TownSkillShowPanelXHQ>().UpdatePanelInfo(townerData, n);
        }

        修改边框颜色();

        // Panels are refreshed only if UIManager reports them open and their instance exists, so
        // closed panels are not touched.
        if (UIManager.Instance.IsOpen(EnumUIType.StudySkillPanelXHQ) && StudySkillPanelXHQ.instance != null)
        {
            StudySkillPanelXHQ.instance.CheckStudyPanelInfo();
            StudySkillPanelXHQ.instance.UpdateStudyPanelZz(townerData);
        }

        if (UIManager.Instance.IsOpen(EnumUIType.BackPackSysXHQ) && BackpackSysteamXHQ.instance != null)
        {
            BackpackSysteamXHQ.instance.UpdateBackPackPageInfo();
        }
    }
    //内部调用
    public void 刷新塔的各项属性()
    {
        //刷新 psd约定的内容
        SetNotUsePointUI(townerData.SpotSurplus); //刷新 未使用的天赋点
        by.gameObject.SetActive(townerData.variation == 1); //刷新 是否变异
        XHQDataInfoManger.Instance.刷新全局金币();
        SetLevel(townerData.Lever);
        SetLevelNeedCion(GameData.Get升级需要的金币(townerData.Lever));
        SetHPUI(pdt.DataTrHpMax);
        SetAttUI(pdt.DataTrAtt);
        SetAttSPUI(pdt.DataTrAttSP);
        SetAttRGUI(pdt.DataTrAttRG);

        if (AptitudePanelXHQ.instance != null)
            AptitudePanelXHQ.instance.UpdateAptitudePanel(townerData);



        TownSkillShowPanel.GetComponent<TownSkillShowPanelXHQ>().UpdateTowerSkillSolt(townerData);
        string temp = GameData.塔的介绍[TrID];
        
        TownSkillShowPanel.GetComponent<TownSkillShowPanelXHQ>().默认信息 = temp.Replace("\\n", "\n");
        TownSkillShowPanel.GetComponent<TownSkillShowPanelXHQ>().Info.text = temp.Replace("\\n", "\n");
        if (townerData.skills != null)
        {
            List<int> n = townerData.skills;
            TownSkillShowPanel.GetComponent<TownSkillShowPanelXHQ>().UpdatePanelInfo(townerData, n);
        }

        修改边框颜色();

        if (UIManager.Instance.IsOpen(EnumUIType.StudySkillPanelXHQ) && StudySkillPanelXHQ.instance != null)
        {
            StudySkillPanelXHQ.instance.CheckStudyPanelInfo();
            StudySkillPanelXHQ.instance.UpdateStudyPanelZz(townerData);
        }

        if (UIManager.Instance.IsOpen(EnumUIType.BackPackSysXHQ) && BackpackSysteamXHQ.instance != null)
        {
            BackpackSysteamXHQ.instance.UpdateBackPackPageInfo();
        }
    }

    #region 背包-道具-资質藥剂使用

    /// <summary>
    /// 使用道具
    /// </summary>
    /// <param name="skillid"></param>
    public void UseIteamXHQ(int skillid)
    {

        // Unknown ids are ignored. At a count of 1 the entry is removed and the skill panel is
        // told, instead of being left at 0; above 1 the count drops by one.
        if (!DF.bpItemDataDicXHQ.ContainsKey(skillid))
            return;
        if (DF.bpItemDataDicXHQ[skillid].count == 1)
        {
            DF.bpItemDataDicXHQ.Remove(skillid);
            if (StudySkillPanelXHQ.instance != null)
                StudySkillPanelXHQ.instance.NoIteam(skillid);
        }
        else
        {
            DF.bpItemDataDicXHQ[skillid].count--;
        }

        // The backpack view is rebuilt after every use, whichever branch ran.
        ATMTools.DisposeBackPackInfoXHQ();
        BackpackSysteamXHQ.instance.UpdateBackPackPageInfo();
    }

    /// <summary>
    /// 习得技能书
    /// </summary>
    /// <param name="townerData"></param>
    /// <param name="skillid"></param>
    /// <param name="isTip"></param>
    public void StudySkillBook(PlayerDataXhq townerData, int skillid, bool isTip)
    {
        // The result is taken as a slot index 0 to 11 or 666; only those consume the item and
        // apply the book, and any other value shows text 381 and keeps the item.
        int result = XHQManage.Instance.使用了一个道具<int>(townerData, skillid);
        if ((result >= 0 && result < 12) || result == 666)
        {
            // The item is used up before the skill is applied.
            UseIteamXHQ(skillid);
            UseSkillBookXHQ(result, skillid, isTip);
        }
        else
        {
            GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(381));//目标技能已达上限!
        }

    }

    public void UseSkillBookXHQ(int resultID, int skillid, bool isTip)
    {
        // 666 appends the book's skill as a new entry in townerData.skills.
        if (resultID == 666)
        {
            townerData.skills.Add(GameData.iteamDataManager.GetData(skillid).SkillID);
        }
        else
        {
            // Same skill already in that slot: nothing changes, and only a message is shown when
            // isTip is set.
            if (townerData.skills[resultID] == GameData.iteamDataManager.GetData(skillid).SkillID)
            {
                if (isTip)
                {
                    GameManager.Instance.OpenMessageBox("<color=#9B30FFff>" + GameData.GetIteamName(skillid) + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(79), 40, 1f, "普通弹窗");//神秘的力量将这绑技能书修改为了自己
            }
            }
            else
            {
                if (isTip)
                {
                    GameManager.Instance.OpenMessageBox("<color=#9B30FFff>" + GameData.GetIteamName(skillid) + "</color> " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(77) + "<color=#00ffffff>" + GameData.GetSkillName(townerData.skills[resultID]) + "</color> ", 40, 1f, "普通弹窗");//技能从" " 变更为
                }
                
                // Otherwise the slot's skill is replaced; the message is built before this line so
                // it can still name the old skill.
                townerData.skills[resultID] = GameData.iteamDataManager.GetData(skillid).SkillID;
            }
        }

        // Stats are rebuilt and redrawn on every path, including the no-change one.
        pdt = GameData.LoadingPDtXhq_ByTCP(townerData, TrID);
        UpdateTowerPdt();


        刷新塔的各项属性();
    }

    /// <summary>
    /// 四种资质药剂使用
    /// </summary>
    /// <param name="AddNum"></param>
    /// <param name="selectAp"></param>
    /// <param name="pdtXhq"></param>
    /// <param name="是否是通过背包使用"></param>
    public void UseAptitudeMedicine(double AddNum, int selectAp, PlayerDataXhq pdtXhq, bool 是否是通过背包使用 = true)
    {
        ZzTr temp_yg = pdtXhq.ZzTr_yg;
        ZzTr temp = pdtXhq.ZzTr;
        
        // An AddNum of 0 does nothing at all, not even a redraw.
        if (AddNum != 0)
        {
            // selectAp 1 HP, 2 attack, 3 attack speed, 4 range; other values change nothing but
            // still rebuild and redraw.
            switch (selectAp)
            {
                case 1:
                    // The HUD shows AddNum times 1000 with two decimals, e.g. 0.005 shows 5.00.
                    // Each case adds AddNum to one field of both ZzTr and ZzTr_yg.
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(87) + "  <color=#325EFFff> " + (1000 * AddNum).ToString("F2") + " </color> " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(91));
                    temp.Hp += AddNum;
                    temp_yg.Hp += AddNum;
                    Debug.Log("temp.Hp = " + temp.Hp + "  temp_yg.Hp = " + temp_yg.Hp);
                    break;
                case 2:
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(88) + "  <color=#325EFFff> " + (1000 * AddNum).ToString("F2") + " </color> " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(91));
                    temp.Atk += AddNum;
                    temp_yg.Atk += AddNum;
                    Debug.Log("temp.Atk = " + temp.Atk + "  temp_yg.Atk = " + temp_yg.Atk);
                    break;
                case 3:
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(89) + "  <color=#325EFFff> " + (1000 * AddNum).ToString("F2") + " </color> " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(91));
                    temp.AtkSP += AddNum;
                    temp_yg.AtkSP += AddNum;
                    Debug.Log("temp.AtkSP = " + temp.AtkSP + "  temp_yg.AtkSP = " + temp_yg.AtkSP);
                    break;
                case 4:
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(90) + "  <color=#325EFFff> " + (1000 * AddNum).ToString("F2") + " </color> " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(91));
                    temp.AtkRG += AddNum;
                    temp_yg.AtkRG += AddNum;
                    Debug.Log("temp.AtkRG = " + temp.AtkRG + "  temp_yg.AtkRG = " + temp_yg.AtkRG);
                    break;
            }


            // pdt is rebuilt from the passed object, yet TrID still comes from the field.
            pdt = GameData.LoadingPDtXhq_ByTCP(pdtXhq, TrID);

            // The tower is updated only for backpack use; the redraw happens either way.
            if (是否是通过背包使用)
                UpdateTowerPdt();

            刷新塔的各项属性(pdtXhq);
        }

    }

    #endregion



    #region 属性重置功能

    /// <summary>
    /// Refunds num points from one stat (1 HP, 2 attack, 3 attack speed, 4 range) back to
    /// SpotSurplus, lowering the _yg copy too.
    /// </summary>
    public void UseRollBackMedicine(int num, int selectID)
    {
        Debug.Log("UseRollBackMedicine ");
        switch (selectID)
        {
            case 1:
                // Too few points in the stat returns at once without a redraw. Example: HpSpot 3,
                // num 5 leaves everything unchanged; HpSpot 5, num 3 leaves 2 and adds 3 to
                // SpotSurplus.
                if (townerData.HpSpot < num)
                {
                    return;
                }
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(391) + num + Singleton<TextDataManger>.Instance.LocalLanguageDesc(393));
                townerData.SpotSurplus += num;
                townerData.HpSpot -= num;
                townerData.HpSpot_yg -= num;
                break;
            case 2:
                if (townerData.AttSpot < num)
                {
                    return;
                }
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(392) + num + Singleton<TextDataManger>.Instance.LocalLanguageDesc(393));
                townerData.SpotSurplus += num;
                townerData.AttSpot -= num;
                townerData.AttSpot_yg -= num;
                break;
            case 3:
                if (townerData.AttSPSpot < num)
                {
                    return;
                }
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(394) + num + Singleton<TextDataManger>.Instance.LocalLanguageDesc(393));
                townerData.SpotSurplus += num;
                townerData.AttSPSpot -= num;
                townerData.AttSPSpot_yg -= num;
                break;
            case 4:
                if (townerData.AttRGSpot < num)
                {
                    return;
                }
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(395) + num + Singleton<TextDataManger>.Instance.LocalLanguageDesc(393));
                townerData.SpotSurplus += num;
                townerData.AttRGSpot -= num;
                townerData.AttRGSpot_yg -= num;
                break;
        }
        // Any other selectID changes nothing but still rebuilds and redraws.
        pdt = GameData.LoadingPDtXhq_ByTCP(townerData, TrID);
        UpdateTowerPdt();
        刷新塔的各项属性();
    }

    #endregion

    /// <summary>
    /// Sets all static labels from the language table and the upgrade text back to 201. SetGold may
    /// replace that text on its next call.
    /// </summary>
    void Language()
    {
        by.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(641);
        unuserPointText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(146);
        hpText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(147);
        attText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(148);
        attspText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(149);
        rangeText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(150);
        upgradeBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(201);
        // 0 picks the Chinese name sprites; every other value picks the English ones.
        if (DF.language == 0)
        {
            Group_1_Name_Sun_Image.sprite = chineseSun;
            Group_1_Name_Mof_Image.sprite = chineseMof;
            Group_1_Name_Arr_Image.sprite = chineseArr;
            Group_1_Name_Pao_Image.sprite = chinesePao;
        }
        else
        {
            Group_1_Name_Pao_Image.sprite = englishPao;
            Group_1_Name_Arr_Image.sprite = englishArr;
            Group_1_Name_Sun_Image.sprite = englishSun;
            Group_1_Name_Mof_Image.sprite = englishMof;
        }
    }

}
