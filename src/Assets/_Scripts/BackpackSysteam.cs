/*
 * Drives the backpack panel: it shows one page of the selected category from DF.backPackData in
 * the objpanel slots, with four category toggles, next and back page buttons and a quit button.
 * The shared static DF.packBackSelectNum picks the category, and the private pageNum picks the
 * page inside it. Every handler that changes either value calls UpdateBackPackPageInfo to redraw
 * the slots and then ButtonShowUpdate to refresh the page arrows. Start localizes the labels,
 * chooses the category through IntBackPackPanel and then wires the handlers, while Awake publishes
 * this component as the static instance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BackpackSysteam : MonoBehaviour
{
    /// <summary>
    /// Label texts are filled from the localized text table in Start; bpcommon may later be
    /// replaced by "Go!".
    /// </summary>
    public Text bpiteam;
    public Text bpcommon;
    public Text bpsenior;
    public Text bptop;
    public Text bpquite;
    public Text bpwarn;
    public Button quiteBtn;
    public int trID;
    public Transform objpanel;
    public static BackpackSysteam instance;
    /// <summary>
    /// Shown in place of the slots when the current page holds no items.
    /// </summary>
    public Transform warn;
    /// <summary>
    /// Parent of one Toggle per category, where child index i stands for DF.packBackSelectNum value
    /// i in UpdateTipSelect.
    /// </summary>
    public Transform tipNode;
    public Image titleText;
    public Sprite chineseBackpack;
    public Sprite englishBackpack;
    public Toggle iteam;
    public Toggle common;
    public Toggle advanced;
    public Toggle top;
    public Button nextPage;
    public Button backPage;
    /// <summary>
    /// Zero-based page inside the current category; every category change resets it to 0.
    /// </summary>
    private int pageNum = 0;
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
        // Language 0 takes the chineseBackpack title sprite, and any other value takes
        // englishBackpack.
        if (DF.language == 0)
        {
            titleText.sprite = chineseBackpack;
        }
        else
        {
            titleText.sprite = englishBackpack;
        }

        // IntBackPackPanel runs before any listener below is attached, so toggles it switches on
        // here do not reach the category handlers.
        IntBackPackPanel();
        ButtonShowUpdate();
        // Quit closes every UI through UIManager and also calls HideInterChatPanel on the chat
        // panel.
        quiteBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUIAll();
            ChatPanel.Instance.HideInterChatPanel();
        });
        nextPage.onClick.AddListener(() =>
        {
            // Pages are indexed 0 to Count-1, so with 3 pages the next button works from pages 0
            // and 1 but not from page 2.
            if (DF.backPackData[DF.packBackSelectNum].Count - 1 > pageNum)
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
        // Each category handler acts only when its own toggle turns on: it sets the shared
        // selection to its index (0 to 3), returns to page 0 and redraws.
        iteam.onValueChanged.AddListener((bool value) =>
        {
            if (value)
            {
                DF.packBackSelectNum = 0;
                pageNum = 0;
                UpdateBackPackPageInfo();
                ButtonShowUpdate();
            }
        });
        common.onValueChanged.AddListener((bool value) =>
        {
            if (value)
            {
                DF.packBackSelectNum = 1;
                pageNum = 0;
                UpdateBackPackPageInfo();
                ButtonShowUpdate();
            }
        });
        advanced.onValueChanged.AddListener((bool value) =>
        {
            if (value)
            {
                DF.packBackSelectNum = 2;
                pageNum = 0;
                UpdateBackPackPageInfo();
                ButtonShowUpdate();
            }
        });
        top.onValueChanged.AddListener((bool value) =>
        {
            if (value)
            {
                DF.packBackSelectNum = 3;
                pageNum = 0;
                UpdateBackPackPageInfo();
                ButtonShowUpdate();
            }
        });

        // Redraws again after the listeners are attached; IntBackPackPanel has already drawn this
        // same page.
        UpdateBackPackPageInfo();

        // At DataBoNum 3 with the third skill list empty, the bpiteam, bpsenior and bptop labels
        // are greyed and bpcommon shows "Go!"; only label colour and text change here, and the
        // toggles are not disabled.
        if (DF.playerData.DataBoNum == 3 && DF.playerData.skills[2].skills.Count <= 0)
        {
            bpiteam.color = new Color(0.3f, 0.3f, 0.3f);
            bpsenior.color = new Color(0.3f, 0.3f, 0.3f);
            bptop.color = new Color(0.3f, 0.3f, 0.3f);
            bpcommon.text = "Go!";
        }

        // At DataBoNum 4 with the fourth skill list empty, only the bpsenior and bptop labels are
        // greyed.
        if (DF.playerData.DataBoNum == 4 && DF.playerData.skills[3].skills.Count <= 0)
        {
            bpsenior.color = new Color(0.3f, 0.3f, 0.3f);
            bptop.color = new Color(0.3f, 0.3f, 0.3f);
        }
    }

    /// <summary>
    /// Turns on the tipNode toggle whose child index equals DF.packBackSelectNum and turns off the
    /// rest; setting isOn raises that toggle's onValueChanged only when the value actually changes.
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
    /// The arrows use the same tests as the click handlers: next is live while a later page exists,
    /// and back is live while pageNum is above 0. A blocked arrow has its Button component disabled
    /// and its image tinted black, and a live one is re-enabled and tinted white.
    /// </summary>
    private void ButtonShowUpdate()
    {
        if (DF.backPackData[DF.packBackSelectNum].Count - 1 > pageNum)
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
    /// Keeps the current category when it is not 0 and its first page has items; otherwise it takes
    /// the lowest category whose first page has items, and leaves the selection unchanged if none
    /// has any. Page 0 is read without a count check, so every category must hold at least one
    /// page. The method then redraws at page 0 but does not refresh the arrows.
    /// </summary>
    public void IntBackPackPanel()
    {
        pageNum = 0;
        if (DF.packBackSelectNum != 0 && DF.backPackData[DF.packBackSelectNum][0].iteams.Count > 0)
        {
            UpdateTipSelect();
        }
        else
        {
            for (int i = 0; i < DF.backPackData.Length; i++)
            {
                if (DF.backPackData[i][0].iteams.Count > 0)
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
    /// Hides every slot and clears its SkillBook select toggle first, so slots left from a longer
    /// page do not stay visible. An empty page shows warn and stops. Otherwise slot i shows item i,
    /// so objpanel needs at least as many children as the largest page has items.
    /// </summary>
    public void UpdateBackPackPageInfo()
    {
        for (int i = 0; i < objpanel.childCount; i++)
        {
            objpanel.GetChild(i).gameObject.SetActive(false);
            objpanel.GetChild(i).GetComponent<SkillBook>().select.isOn = false;
        }

        if (DF.backPackData[DF.packBackSelectNum][pageNum].iteams.Count == 0)
        {
            warn.gameObject.SetActive(true);
            return;
        }
        else
        {
            warn.gameObject.SetActive(false);
        }

        for (int i = 0; i < DF.backPackData[DF.packBackSelectNum][pageNum].iteams.Count; i++)
        {
            var child = objpanel.GetChild(i);
            var iteam = DF.backPackData[DF.packBackSelectNum][pageNum].iteams[i];
            child.GetComponent<SkillBook>().UpdateSkillInfo(iteam);

            // The effect marker appears only for ids in the first range when ScrUIRightPanle TrID
            // is 1 or 2, or in the second range when TrID is 3, and only while DataBoNum is at
            // most 20. For example, id 101162 with TrID 2 shows it at DataBoNum 5 and hides it at
            // DataBoNum 21.
            if ((iteam.id >= 101161 && iteam.id <= 101163 && ScrUIRightPanle.Instance.TrID == 1)
                || (iteam.id >= 101161 && iteam.id <= 101163 && ScrUIRightPanle.Instance.TrID == 2)
                || (iteam.id >= 100131 && iteam.id <= 100133 && ScrUIRightPanle.Instance.TrID == 3))
            {
                if (DF.playerData.DataBoNum <= 20)
                {
                    child.GetComponent<SkillBook>().effect.gameObject.SetActive(true);
                }
                else
                {
                    child.GetComponent<SkillBook>().effect.gameObject.SetActive(false);
                }
            }
            else
            {
                child.GetComponent<SkillBook>().effect.gameObject.SetActive(false);
            }

            child.gameObject.SetActive(true);
        }
    }
}
