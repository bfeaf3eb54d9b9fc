/*
 * Sets up the pre-boss confirmation dialogue. Start fills the labels with localized text, picks
 * the title sprite from DF.language, and offers a choice of how much of item 500031 to spend,
 * sized by the current layer and the stock in DF.bpItemDataDic. The three toggles write SelectNum
 * as tier 0, 1 or 2, matching labels showing zero, one unit and two units. Yes runs 关闭YesNo and
 * sends SelectNum through ScrUILeftPanle.SendGoBossReq; Yes, No and the panel button all re-show
 * awardBtnPanel and close every UI 0.2 s later.
 */
using System.Collections;
using System.Collections.Generic;
using ATM;
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;

public class ScrUITanChuangPanle : MonoBehaviour
{
    public static ScrUITanChuangPanle Instance;
    public Image bosslistTitle;
    public Sprite bosslistTitle_chinese;
    public Sprite bosslistTitle_english;
    public GameObject YesNoPanle;
    public Button YNPanle;
    public Button YesBtn;
    public Button NoBtn;
    public Transform FHBSelect;
    public Toggle IsUseFHB2Tgl;
    public Text DoubleFHB;
    public Toggle IsUseFHB1Tgl;
    public Text SingleFHB;
    public Toggle IsUseFHB0Tgl;
    public Text ZeroFHB;
    //复活币选择，需要几个
    private int SelectNum;
    public Animator YesNoAnaimator;
    public Text bosslist_type;
    public Text bosslist_atk;
    public Text bosslist_movsp;
    public Text bosslist_atksp;
    public Text bosslist_hp;
    public Text bosslist_dis;
    public Text bosslist_yes;
    public Text bosslist_no;
    public Text fuhuobiTitle;
    public Text dieClear;
    public Text reduceSelect;
    public Text dieReduce;
    private ScrEnemyManageCC enemyManager;

    protected void Awake()
    {
        Instance = this;
    }
    private void Start()
    {
        DF.UseFHB = false;
        SelectNum = 0;
        fuhuobiTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(384);
        dieClear.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(642);
        reduceSelect.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(643);
        dieReduce.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(644);
        // Only value 1 picks bosslistTitle_english; every other value gets bosslistTitle_chinese.
        if (DF.language == 1)
        {
            bosslistTitle.sprite = bosslistTitle_english;
        }
        else
        {
            bosslistTitle.sprite = bosslistTitle_chinese;
        }
        enemyManager = ScrEnemyManageCC.Instance;
        YesNoAnaimator = YesNoPanle.transform.GetComponent<Animator>();
        bosslist_yes.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(214) + Singleton<TextDataManger>.Instance.LocalLanguageDesc(215);
        bosslist_no.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(216) + Singleton<TextDataManger>.Instance.LocalLanguageDesc(217);
        bosslist_type.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(203);
        bosslist_atk.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(204);
        bosslist_movsp.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(205);
        bosslist_atksp.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(206);
        bosslist_hp.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(207);
        bosslist_dis.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(208);
        // Each listener acts only when its toggle turns on, so a toggle switching off never
        // overwrites SelectNum.
        IsUseFHB2Tgl.onValueChanged.AddListener((value) => { if (value) { SelectNum = 2; } });
        IsUseFHB1Tgl.onValueChanged.AddListener((value) => { if (value) { SelectNum = 1; } });
        IsUseFHB0Tgl.onValueChanged.AddListener((value) => { if (value) { SelectNum = 0; } });

        // Unit per tier grows with layer: 1 below 90, 2 from 90 to 179, 3 from 180. Below 90 any
        // entry for item 500031 shows the choice; above that the count must reach 2 or 3,
        // otherwise the toggles are hidden and SelectNum stays 0.
        if (DF.playerData.DataBoNum < 90)
        {
            if (DF.bpItemDataDic.ContainsKey(500031))
            {
                FHBToggle(true);
                UpdateFHBNum(1);
                MainSelectFHB(1);
            }
            else
            {
                FHBToggle(false);
            }
        }
        else if (DF.playerData.DataBoNum < 180)
        {
            if (DF.bpItemDataDic.ContainsKey(500031) && DF.bpItemDataDic[500031].count >= 2)
            {
                FHBToggle(true);
                UpdateFHBNum(2);
                MainSelectFHB(2);
            }
            else
            {
                FHBToggle(false);
            }
        }
        else
        {
            if (DF.bpItemDataDic.ContainsKey(500031) && DF.bpItemDataDic[500031].count >= 3)
            {
                FHBToggle(true);
                UpdateFHBNum(3);
                MainSelectFHB(3);
            }
            else
            {
                FHBToggle(false);
            }
        }
        // 关闭YesNo runs before the request goes out with the current SelectNum.
        YesBtn.onClick.AddListener(delegate ()
        {
            Debug.Log("1>>>点击了_Yes");
            关闭YesNo();
            ScrUILeftPanle.Instance.SendGoBossReq(SelectNum);            
            ScrUILeftPanle.Instance.awardBtnPanel.gameObject.SetActive(true);
            StartCoroutine(删除UI());
        });
        // Tapping the panel or No closes without a request and without 关闭YesNo's camera change.
        YNPanle.onClick.AddListener(delegate ()
        {
            ScrUILeftPanle.Instance.awardBtnPanel.gameObject.SetActive(true);
            StartCoroutine(删除UI());
        });
        NoBtn.onClick.AddListener(delegate ()
        {
            ScrUILeftPanle.Instance.awardBtnPanel.gameObject.SetActive(true);
            StartCoroutine(删除UI());
        });
    }
    /// <summary>
    /// Shows or hides the whole group and sets all three toggles' interactable alike; MainSelectFHB
    /// then locks the tiers the stock cannot cover.
    /// </summary>
    private void FHBToggle(bool _bool)
    {
        FHBSelect.gameObject.SetActive(_bool);
        IsUseFHB2Tgl.gameObject.SetActive(_bool);
        IsUseFHB1Tgl.gameObject.SetActive(_bool);
        IsUseFHB0Tgl.gameObject.SetActive(_bool);
        IsUseFHB2Tgl.interactable = _bool;
        IsUseFHB1Tgl.interactable = _bool;
        IsUseFHB0Tgl.interactable = _bool;  
    }
    /// <summary>
    /// Labels read 0, singleNum and 2*singleNum followed by text 790, e.g. singleNum 3 gives 0, 3
    /// and 6.
    /// </summary>
    private void UpdateFHBNum(int singleNum)
    {
        ZeroFHB.text = (0).ToString() + Singleton<TextDataManger>.Instance.LocalLanguageDesc(790);
        DoubleFHB.text = (singleNum * 2).ToString() + Singleton<TextDataManger>.Instance.LocalLanguageDesc(790);
        SingleFHB.text = (singleNum).ToString() + Singleton<TextDataManger>.Instance.LocalLanguageDesc(790);
    }
    /// <summary>
    /// Picks the highest tier the stock affords: with singleNum 2, a count of 5 passes 5 &gt;= 4
    /// for tier 2; a count of 3 gives tier 1 and locks tier 2; a count of 1 gives tier 0 and locks
    /// tiers 1 and 2.
    /// </summary>
    private void MainSelectFHB(int singleNum)
    {
        if (DF.bpItemDataDic.ContainsKey(500031))
        {
            if(DF.bpItemDataDic[500031].count >= 2 * singleNum)
            {
                IsUseFHB2Tgl.isOn = true;
                SelectNum = 2;
            }
            else if(DF.bpItemDataDic[500031].count >= singleNum)
            {
                IsUseFHB1Tgl.isOn = true;
                SelectNum = 1;
                IsUseFHB2Tgl.interactable = false;
            }
            else
            {
                IsUseFHB0Tgl.isOn = true;
                SelectNum = 0;
                IsUseFHB2Tgl.interactable = false;
                IsUseFHB1Tgl.interactable = false;
            }
        }
        else
        {
            IsUseFHB0Tgl.isOn = true;
            SelectNum = 0;
            IsUseFHB2Tgl.interactable = false;
            IsUseFHB1Tgl.interactable = false;
        }
    }
    /// <summary>
    /// Runs on this component, so deactivating the dialogue before 0.2 s passes stops CloseUIAll
    /// from running.
    /// </summary>
    private IEnumerator 删除UI()
    {
        // 关键动画播完的时间
        yield return new WaitForSeconds(0.2f);
        // 2 关闭UI
        UIManager.Instance.CloseUIAll();
    }
    /// <summary>
    /// Calling the close flow with 3 turns off any enemy camera, restores the main camera and
    /// passes 3 to Camera_拉.
    /// </summary>
    private void 关闭YesNo()
    {
        ScrUILeftPanle.Instance.hightViewPoint.isOn = true;
        YesNoAnaimator.SetInteger("YesNo", 0);
        UIManageCC.Instance.关闭UI动画_流程(3);
    }
}
