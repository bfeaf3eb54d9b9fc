/*
 * Shows and edits one tower's stats in a floating panel. UpdatePanelInfoData stores a player
 * record and its XHQTower, places the panel near the tower on screen and shows it. While the panel
 * is visible, Update calls CheckBtn about every 100 ms to redraw button states, fill bars, point
 * counts, both rankings and the damage totals. The button handlers change the shared record and
 * the global gold in DF, then call UpdateTowerPdt and CheckBtn. Start hides the panel, and only
 * UpdatePanelInfoData shows it again, after it has set the data the other methods read.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SampleTownInfoPanel : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, and a later Awake of another instance would replace it.
    /// </summary>
    public static SampleTownInfoPanel Instance;
    public Transform Point;
    public ATM.PlayerDataXhq playerDataXhq;
    /// <summary>
    /// Set only by UpdatePanelInfoData, and CheckBtn and UpdateTowerPdt read it, so it must be set
    /// before either runs.
    /// </summary>
    XHQTower xhqTr;

    #region UI
    public Button leverUpBtn;

    public Button hpMax_条Btn;   //第一项
    public Button attoo_条Btn;        //第二项
    public Button attSp_条Btn;      //第三项
    public Button attRg_条Btn;        //第四项

    public Image hpMax_条Image;
    public Image attoo_条Image;
    public Image attSp_条Image;
    public Image attRg_条Image;

    public Button hpBtn;
    public Button attBtn;
    public Button attSPBtn;
    public Button attRgeBtn;

    public Text hpMaxText;
    public Text attooText;
    public Text attSpText;
    public Text attRgText;

    public Text 回合排名;
    public Text 总排名;
    public Text 回合伤害;
    public Text 总伤害;

    public Button MainInfo;

    public Text xqBtnText;

    #endregion

    public Button QuiteBtn;

    public int TrID;
    public int trIndex;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // The four quality buttons pass index 1 to 4 in the same order as the four fill bars. They
        // do not call CheckBtn, so the bars update on the next Update tick.
        hpMax_条Btn.onClick.AddListener(() =>
        {
            Debug.Log("hpMax_条Btn");
            XHQManage.Instance.UseIteam_资质丹_完整版(playerDataXhq, 1, true);
        });

        attoo_条Btn.onClick.AddListener(() =>
        {
            Debug.Log("attoo_条Btn");
            XHQManage.Instance.UseIteam_资质丹_完整版(playerDataXhq, 2, true);
        });

        attSp_条Btn.onClick.AddListener(() =>
        {
            Debug.Log("attSp_条Btn");
            XHQManage.Instance.UseIteam_资质丹_完整版(playerDataXhq, 3, true);
        });

        attRg_条Btn.onClick.AddListener(() =>
        {
            Debug.Log("attRg_条Btn");
            XHQManage.Instance.UseIteam_资质丹_完整版(playerDataXhq, 4, true);
        });

        // The handler does no checks of its own and relies on CheckBtn to disable the button when
        // gold is short or Lever is 100 or more.
        leverUpBtn.onClick.AddListener(() =>
        {
            用自己的零头钱省最大的等级();

            CheckBtn();
        });

        hpBtn.onClick.AddListener(() =>
        {
            // Each stat button moves up to 20 spare points into the stat and its _yg counterpart.
            // With fewer left it moves all of them, so a SpotSurplus of 13 adds 13 and leaves 0.
            // The other three handlers work the same way.
            if (playerDataXhq.SpotSurplus >= 20)
            {
                playerDataXhq.HpSpot += 20;
                playerDataXhq.HpSpot_yg += 20;
                playerDataXhq.SpotSurplus -= 20;
            }
            else
            {
                playerDataXhq.HpSpot += playerDataXhq.SpotSurplus;
                playerDataXhq.HpSpot_yg += playerDataXhq.SpotSurplus;
                playerDataXhq.SpotSurplus = 0;
            }
            UpdateTowerPdt();

            CheckBtn();
        });

        attBtn.onClick.AddListener(() =>
        {
            if(playerDataXhq.SpotSurplus >= 20)
            {
                playerDataXhq.AttSpot += 20;
                playerDataXhq.AttSpot_yg += 20;
                playerDataXhq.SpotSurplus -= 20;
            }
            else
            {
                playerDataXhq.AttSpot += playerDataXhq.SpotSurplus;
                playerDataXhq.AttSpot_yg += playerDataXhq.SpotSurplus;
                playerDataXhq.SpotSurplus = 0;
            }
            UpdateTowerPdt();

            CheckBtn();
        });

        attSPBtn.onClick.AddListener(() =>
        {
            if (playerDataXhq.SpotSurplus >= 20)
            {
                playerDataXhq.AttSPSpot += 20;
                playerDataXhq.AttSPSpot_yg += 20;
                playerDataXhq.SpotSurplus -= 20;
            }
            else
            {
                playerDataXhq.AttSPSpot += playerDataXhq.SpotSurplus;
                playerDataXhq.AttSPSpot_yg += playerDataXhq.SpotSurplus;
                playerDataXhq.SpotSurplus = 0;
            }
            UpdateTowerPdt();

            CheckBtn();
        });

        attRgeBtn.onClick.AddListener(() =>
        {
            if (playerDataXhq.SpotSurplus >= 20)
            {
                playerDataXhq.AttRGSpot += 20;
                playerDataXhq.AttRGSpot_yg += 20;
                playerDataXhq.SpotSurplus -= 20;
            }
            else
            {
                playerDataXhq.AttRGSpot += playerDataXhq.SpotSurplus;
                playerDataXhq.AttRGSpot_yg += playerDataXhq.SpotSurplus;
                playerDataXhq.SpotSurplus = 0;
            }
            UpdateTowerPdt();

            CheckBtn();
        });

        MainInfo.onClick.AddListener(() =>
        {
            // Setting timeScale to 0 pauses the game while the detailed panel gets the same
            // record, ID and index.
            Time.timeScale = 0;

            Debug.Log("onClick_MainInfo");
            PropertiesPanele.Instance.UpdatePanelInfoData(playerDataXhq, TrID, trIndex);
            transform.gameObject.SetActive(false);
        });

        QuiteBtn.onClick.AddListener(() =>
        {
            transform.gameObject.SetActive(false);
            DF.XHQ范围阀 = false;
            // Restores timeScale to the value stored in XHQDataInfoManger rather than to 1.
            Time.timeScale = XHQDataInfoManger.Instance._xXum;
        });
        // Once the panel is inactive, Update stops running and the buttons can't be clicked.
        transform.gameObject.SetActive(false);

        xqBtnText.text = TextDataManger.Instance.LocalLanguageDesc(711);
    }

    /// <summary>
    /// Update refreshes only after TickCount passes this value and then moves it timeSpanMs ahead,
    /// so CheckBtn runs at most about ten times a second at any frame rate.
    /// </summary>
    int nextSendTickCount = Environment.TickCount;

    private void Update()
    {
        if (Environment.TickCount <= nextSendTickCount) return;


        CheckBtn();


        nextSendTickCount = Environment.TickCount + timeSpanMs;
    }


    const int timeSpanMs = 100;
    /// <summary>
    /// 信息面板更新 开启
    /// </summary>
    public void UpdatePanelInfoData(ATM.PlayerDataXhq _townerData,int trID, int index, Vector3 vector3, XHQTower xhqtr_)
    {
        playerDataXhq = _townerData;

        xhqTr = xhqtr_;


        TrID = trID;

        trIndex = index;


        UpdateTowerPdt();


        transform.gameObject.SetActive(true);
        // The panel is placed relative to the screen centre and moved toward it. For a 1920x1080
        // screen (h = 1) and a tower at (1500, 300), vecx = (540, -240). Because x is positive,
        // 1920/8 = 240 is subtracted, giving 300. Because y is negative, 1080/5 = 216 is added,
        // giving -24.
        var h = Screen.height / 1080f;
        Vector3 pos = Camera.main.WorldToScreenPoint(vector3);
        Vector3 vecx = new Vector3(pos.x - Screen.width / 2, pos.y - Screen.height / 2, 0);
        if (vecx.x < 0) vecx.x += 200 * h; else vecx.x -= Screen.width / 8 * h;
        if (vecx.y < 0) vecx.y += Screen.height / 5 * h; else vecx.y -= Screen.height / 5 * h;

        Point.localPosition = vecx;


        CheckBtn();
    }

    public void CheckBtn()
    {


        // The level button has three cases. Gold at or below the current level's price disables it
        // and shows the level. Enough gold at Lever 100 or more disables it and shows Max.
        // Anything else enables it.
        long gold = DF.goldXhq;
        //现在 升级所需要的价格
        if (gold <= GameData.Get升级需要的金币(playerDataXhq.Lever))
        {
            leverUpBtn.interactable = false;
            leverUpBtn.transform.Find("Text").GetComponent<Text>().text = "Lv:" + playerDataXhq.Lever;
        }
        else if (gold >= GameData.Get升级需要的金币(playerDataXhq.Lever) && playerDataXhq.Lever >= 100)
        {
            leverUpBtn.interactable = false;
            leverUpBtn.transform.Find("Text").GetComponent<Text>().text =  "Max";
        }
        else if (gold >= GameData.Get升级需要的金币(playerDataXhq.Lever) && playerDataXhq.Lever < 100)
        {
            leverUpBtn.interactable = true;
            leverUpBtn.transform.Find("Text").GetComponent<Text>().text = "Lv:" + playerDataXhq.Lever;
        }


        if (playerDataXhq.SpotSurplus > 0)
        {
            hpBtn.interactable = true;
            attBtn.interactable = true;
            attSPBtn.interactable = true;
            attRgeBtn.interactable = true;
        }
        else
        {
            hpBtn.interactable = false;
            attBtn.interactable = false;
            attSPBtn.interactable = false;
            attRgeBtn.interactable = false;
        }

        // Each bar shows current quality over its maximum. A ratio of 0 or less, or of 1 or more,
        // is drawn as a full bar.
        float value = (float)(playerDataXhq.ZzTr.Hp / playerDataXhq.ZzTr.HpMax);
        if (value <= 0 || value >= 1)
        {
            value = 1;
        }
        hpMax_条Image.fillAmount = value;
        value = (float)(playerDataXhq.ZzTr.Atk / playerDataXhq.ZzTr.AtkMax);
        if (value <= 0 || value >= 1)
        {
            value = 1;
        }
        attoo_条Image.fillAmount = value;
        value = (float)(playerDataXhq.ZzTr.AtkSP / playerDataXhq.ZzTr.AtkSPMax);
        if (value <= 0 || value >= 1)
        {
            value = 1;
        }
        attSp_条Image.fillAmount = value;
        value = (float)(playerDataXhq.ZzTr.AtkRG / playerDataXhq.ZzTr.AtkRGMax);
        if (value <= 0 || value >= 1)
        {
            value = 1;
        }
        attRg_条Image.fillAmount = value;


        //数值
        hpMaxText.text = playerDataXhq.HpSpot + "";
        attooText.text = playerDataXhq.AttSpot + "";
        attSpText.text = playerDataXhq.AttSPSpot + "";
        attRgText.text = playerDataXhq.AttRGSpot + "";


        //排名
        XHQManage.Instance.towers.Sort((XHQTower b, XHQTower a) =>
        {
            // The comparer takes (b, a) and compares a with b, so the shared XHQManage tower list
            // itself is sorted in place by round damage, highest first.
            return a.atkData_回合.CompareTo(b.atkData_回合);
        });

        // The rank is the position plus one, so the top tower gets 1, and a tower missing from the
        // list would get 0.
        int index = XHQManage.Instance.towers.IndexOf(xhqTr) + 1;
        string colorIndex = "-><color=#" + ZendaNix.Utils.根据数字1234分出颜色区分_前5有效(index) + "> " + index + " </color>";
        回合排名.text = TextDataManger.Instance.LocalLanguageDesc(712) + ":" + colorIndex + "名";

        //排序名称
        XHQManage.Instance.towers.Sort((XHQTower b, XHQTower a) =>
        {
            // This second in-place sort leaves the shared list ordered by total damage after
            // CheckBtn returns.
            return a.atkData.CompareTo(b.atkData);
        });

        index = XHQManage.Instance.towers.IndexOf(xhqTr) + 1;
        colorIndex = "-><color=#" + ZendaNix.Utils.根据数字1234分出颜色区分_前5有效(index) + "> " + index + " </color>";
        总排名.text = TextDataManger.Instance.LocalLanguageDesc(713) + ":" + colorIndex + "名";

        回合伤害.text = TextDataManger.Instance.LocalLanguageDesc(714) + ":" + ZendaNix.Utils.将数字转化kmb进(xhqTr.atkData_回合);
        总伤害.text = TextDataManger.Instance.LocalLanguageDesc(715) + ":" + ZendaNix.Utils.将数字转化kmb进(xhqTr.atkData);
    }

    public void UpdateTowerPdt()
    {
        Debug.Log("UpdateTowerPdt");

        xhqTr.UpdatePDT();
    }

    #region 牛逼点

    /// <summary>
    /// Buys one level. It first takes the price for the current Lever, read before Lever is raised,
    /// so it matches what CheckBtn compared. It then adds 4 spare points and 1 each to Lever, the
    /// four stats and their _yg counterparts.
    /// </summary>
    void 用自己的零头钱省最大的等级()
    {
        //价格
        DF.goldXhq += -GameData.Get升级需要的金币(playerDataXhq.Lever);

        playerDataXhq.SpotSurplus += 4;
        XHQDataInfoManger.Instance.刷新全局金币();


        playerDataXhq.Lever ++;

        playerDataXhq.HpSpot ++;
        playerDataXhq.AttSpot++;
        playerDataXhq.AttSPSpot++;
        playerDataXhq.AttRGSpot++;

        playerDataXhq.HpSpot_yg ++;
        playerDataXhq.AttSpot_yg++;
        playerDataXhq.AttSPSpot_yg++;
        playerDataXhq.AttRGSpot_yg++;

        UpdateTowerPdt();
    }

    /// <summary>
    /// Adds cValue levels, 4 spare points per level and cValue to each stat and _yg counterpart.
    /// The gold deducted is the single price for the current Lever. For example, a cValue of 3 adds
    /// 12 spare points and raises Lever by 3.
    /// </summary>
    void AddUpLv(int cValue)
    {

        //价格
        DF.goldXhq += -GameData.Get升级需要的金币(playerDataXhq.Lever);

        playerDataXhq.SpotSurplus += cValue * 4 ;
        XHQDataInfoManger.Instance.刷新全局金币();


        playerDataXhq.Lever += cValue;

        playerDataXhq.HpSpot += cValue;
        playerDataXhq.AttSpot += cValue;
        playerDataXhq.AttSPSpot += cValue;
        playerDataXhq.AttRGSpot += cValue;

        playerDataXhq.HpSpot_yg += cValue;
        playerDataXhq.AttSpot_yg += cValue;
        playerDataXhq.AttSPSpot_yg += cValue;
        playerDataXhq.AttRGSpot_yg += cValue;

        UpdateTowerPdt();
    }

    #endregion
}
