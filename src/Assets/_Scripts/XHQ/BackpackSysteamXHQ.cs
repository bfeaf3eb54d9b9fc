/*
 * Backpack panel that reads its pages from DF.backPackDataXHQ and fills SkillBookXHQ slots, using
 * the shared DF.packBackSelectNum as the selected category and a private pageNum as the page.
 * Start localizes the labels, picks the title sprite and the category, and then wires two quit
 * buttons, the page arrows and four category toggles. Each change to the category or page is
 * followed by UpdateBackPackPageInfo and then ButtonShowUpdate. Both quit buttons restore
 * Time.timeScale from XHQDataInfoManger before control leaves the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackpackSysteamXHQ : MonoBehaviour
{
    public Text bpiteam;
    public Text bpcommon;
    public Text bpsenior;
    public Text bptop;
    public Text bpquite;
    public Text bpwarn;
    public Transform objpanel;
    public Transform warn;
    public Transform tipNode;
    public Toggle iteam;
    public Toggle common;
    public Toggle advanced;
    public Toggle top;
    public Button nextPage;
    public Button backPage;
    public Button quiteBtn;
    public Button quiteAllBtn;
    public Image title;
    public Sprite chineseTitle;
    public Sprite englishTitle;
    /// <summary>
    /// Zero-based page inside the current category; it resets to 0 on every category change.
    /// </summary>
    private int pageNum = 0;
    /// <summary>
    /// Set in Awake to the component that ran Awake last.
    /// </summary>
    public static BackpackSysteamXHQ instance;
    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        bpiteam.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(160);
        bpcommon.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(161);
        bpsenior.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(162);
        bptop.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(163);
        bpquite.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(133);
        bpwarn.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(164);
        // Language 0 takes chineseTitle, and any other value takes englishTitle.
        if (DF.language == 0)
        {
            title.sprite = chineseTitle;
        }
        else
        {
            title.sprite = englishTitle;
        }
        IntBackPackPanel();
        ButtonShowUpdate();
        // Quit closes every UI and sets Time.timeScale back to XHQDataInfoManger.Instance._xXum.
        quiteBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUIAll();
            Time.timeScale = XHQDataInfoManger.Instance._xXum;
        });
        // Quit-all closes every UI, then the PropertiesPanele UI, and then restores Time.timeScale
        // the same way.
        quiteAllBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUIAll();
            PropertiesPanele.Instance.CloseUI();
            Time.timeScale = XHQDataInfoManger.Instance._xXum;

        });
        nextPage.onClick.AddListener(() =>
        {
            // With 3 pages the next button advances from pages 0 and 1 only, since pages are
            // indexed 0 to Count-1.
            if (DF.backPackDataXHQ[DF.packBackSelectNum].Count - 1 > pageNum)
            {
                pageNum++;
                UpdateBackPackPageInfo();
                ButtonShowUpdate();
            }
        });
        backPage.onClick.AddListener(() =>
        {
            if (pageNum > 0)
            {
                pageNum--;
                UpdateBackPackPageInfo();
                ButtonShowUpdate();
            }
        });
        // These handlers do not test value, so each one runs, logs and resets to page 0 whether
        // its toggle turns on or off; the last toggle whose value changes decides
        // DF.packBackSelectNum.
        iteam.onValueChanged.AddListener((bool value) =>
        {
            Debug.Log("DF.packBackSelectNum  0");
            DF.packBackSelectNum = 0;
            pageNum = 0;
            UpdateBackPackPageInfo();
            ButtonShowUpdate();
        });
        common.onValueChanged.AddListener((bool value) =>
        {
            Debug.Log("DF.packBackSelectNum  1");
            DF.packBackSelectNum = 1;
            pageNum = 0;
            UpdateBackPackPageInfo();
            ButtonShowUpdate();
        });
        advanced.onValueChanged.AddListener((bool value) =>
        {
            Debug.Log("DF.packBackSelectNum  2");
            DF.packBackSelectNum = 2;
            pageNum = 0;
            UpdateBackPackPageInfo();
            ButtonShowUpdate();
        });
        top.onValueChanged.AddListener((bool value) =>
        {
            Debug.Log("DF.packBackSelectNum  3");
            DF.packBackSelectNum = 3;
            pageNum = 0;
            UpdateBackPackPageInfo();
            ButtonShowUpdate();
        });

        // Redraws once more after the listeners are attached; IntBackPackPanel has already drawn
        // page 0.
        UpdateBackPackPageInfo();
    }

    /// <summary>
    /// Switches on the tipNode child whose index equals DF.packBackSelectNum and switches off the
    /// others; an isOn change raises that toggle's onValueChanged.
    /// </summary>
    public void UpdateTipSelect()
    {
        for (int i = 0; i < tipNode.childCount; i++)
        {
            if (DF.packBackSelectNum == i)
            {
                tipNode.GetChild(i).GetComponent<Toggle>().isOn = true;
            }
            else
            {
                tipNode.GetChild(i).GetComponent<Toggle>().isOn = false;
            }
        }
    }

    /// <summary>
    /// Next stays live while a later page exists and back stays live while pageNum is above 0. A
    /// blocked arrow gets its Button component disabled and a black tint.
    /// </summary>
    private void ButtonShowUpdate()
    {
        if (DF.backPackDataXHQ[DF.packBackSelectNum].Count - 1 > pageNum)
        {
            nextPage.enabled = true;
            nextPage.image.color = Color.white;
        }
        else
        {
            nextPage.enabled = false;
            nextPage.image.color = Color.black;
        }

        if (pageNum > 0)
        {
            backPage.enabled = true;
            backPage.image.color = Color.white;
        }
        else
        {
            backPage.enabled = false;
            backPage.image.color = Color.black;
        }
    }

    /// <summary>
    /// Keeps a non-zero category whose first page has items; otherwise it scans from category 0 and
    /// takes the first one whose first page has items. The scan stops at the first null or
    /// page-less category and leaves the selection unchanged, so categories after it are never
    /// reached. The method always returns to page 0 and redraws.
    /// </summary>
    public void IntBackPackPanel()
    {
        pageNum = 0;
        if (DF.packBackSelectNum != 0 && DF.backPackDataXHQ[DF.packBackSelectNum].Count > 0 && DF.backPackDataXHQ[DF.packBackSelectNum][0].iteams.Count > 0)
        {
            UpdateTipSelect();
        }
        else
        {
            for (int i = 0; i < DF.backPackDataXHQ.Length; i++)
            {
                if (DF.backPackDataXHQ[i] == null || DF.backPackDataXHQ[i].Count == 0)
                {
                    break;;
                }
                if (DF.backPackDataXHQ[i][0].iteams.Count > 0)
                {
                    DF.packBackSelectNum = i;
                    UpdateTipSelect();
                    break;
                }
            }
        }

        UpdateBackPackPageInfo();
    }

    /// <summary>
    /// Each slot is hidden and its child named "IsSelect" has its Toggle cleared before the refill.
    /// A category with no pages, or an empty page, shows warn and stops. Slot i takes item i, so
    /// objpanel needs as many children as a page can hold.
    /// </summary>
    public void UpdateBackPackPageInfo()
    {
        for (int i = 0; i < objpanel.childCount; i++)
        {
            objpanel.GetChild(i).gameObject.SetActive(false);
            objpanel.GetChild(i).Find("IsSelect").GetComponent<Toggle>().isOn = false;
        }

        if (DF.backPackDataXHQ[DF.packBackSelectNum].Count == 0 || DF.backPackDataXHQ[DF.packBackSelectNum][pageNum].iteams.Count == 0)
        {
            warn.gameObject.SetActive(true);
            return;
        }
        else
        {
            warn.gameObject.SetActive(false);
        }

        for (int i = 0; i < DF.backPackDataXHQ[DF.packBackSelectNum][pageNum].iteams.Count; i++)
        {
            var child = objpanel.GetChild(i);
            var iteam = DF.backPackDataXHQ[DF.packBackSelectNum][pageNum].iteams[i];
            child.GetComponent<SkillBookXHQ>().UpdateSkillInfo(iteam);

            // The effect marker shows only for ids in the first range when PropertiesPanele TrID
            // is 1 or 2, or in the second range when TrID is 3, and only while DataBoNum is at
            // most 20.
            if ((iteam.id >= 101161 && iteam.id <= 101163 && PropertiesPanele.Instance.TrID == 1)
                || (iteam.id >= 101161 && iteam.id <= 101163 && PropertiesPanele.Instance.TrID == 2)
                || (iteam.id >= 100131 && iteam.id <= 100133 && PropertiesPanele.Instance.TrID == 3))
            {
                if (DF.XHQ_1网络_2单机 == 2)
                {
                    DF.playerData = new();
                    DF.playerData.DataBoNum = 1;
                }
                if (DF.playerData.DataBoNum <= 20)
                {
                    child.GetComponent<SkillBookXHQ>().effect.gameObject.SetActive(true);
                }
                else
                {
                    child.GetComponent<SkillBookXHQ>().effect.gameObject.SetActive(false);
                }
            }
            else
            {
                child.GetComponent<SkillBookXHQ>().effect.gameObject.SetActive(false);
            }

            child.gameObject.SetActive(true);
        }
    }
}
