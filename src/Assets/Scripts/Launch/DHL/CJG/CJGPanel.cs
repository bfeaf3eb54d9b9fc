/*
 * Drives the main draw panel: the row of published result slots under netCPNode and the player's
 * own entries under playerCPNode, both backed by shared lists on DF. GetInitLibrary fills
 * DF.CJGNetInfos, redraws the slots and then calls GetInitSelfBookLibrary. That method rebuilds
 * DF.myCJGSamples from the server history and recreates one entry view per group. Update locks
 * adding from 19:50 to 20:10 and shows a countdown, and between 19:50 and 20:00 it resets the
 * result slots. A book counts as a hit when it lies within two of a published item ID.
 */
using System;
using System.Collections.Generic;
using ChatApp.Shared;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CJGPanel : MonoBehaviour
{
    public Button xqBtn;
    public Button tjBtn;
    public Text tjBtnText;
    public Text tjTimeText;
    public Image titleText;
    public Sprite chineseCJG;
    public Sprite englishCJG;
    public Button quiteBtn;
    public Transform netCPNode;
    public GameObject cjgObject;
    public Text todayTagetTitleText;
    public Text mySelectListTitleText;
    public Transform playerCPNode;

    /// <summary>
    /// Set in Awake to this instance so other components can reach the panel.
    /// </summary>
    public static CJGPanel Instance;
    const int timeSpanMs = 1000;
    int nextSendTickCount = Environment.TickCount;

    /// <summary>
    /// Read by Update to set the pivot of playerCPNode: top (y=1) after Start or the 19:50 reset,
    /// bottom (y=0) after AddSample.
    /// </summary>
    public bool isTop = true;
    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // DF.language 0 selects the Chinese title sprite; any other value selects the English one.
        if (DF.language == 0)
        {
            titleText.sprite = chineseCJG;
        }
        else
        {
            titleText.sprite = englishCJG;
        }
        titleText.SetNativeSize();
        todayTagetTitleText.text = TextDataManger.Instance.LocalLanguageDesc(826);
        mySelectListTitleText.text = TextDataManger.Instance.LocalLanguageDesc(827);
        isTop = true;
        // Placeholders come first so DF.CJGNetInfos has one entry per child of netCPNode before
        // GetInitLibrary writes results into it by index.
        IntNetInfo();
        GetInitLibrary();
        xqBtn.onClick.AddListener(() =>
        {

            GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(334));
        });
        tjBtn.onClick.AddListener(() =>
        {
            AddSample();
        });
        quiteBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUIAll();
            ChatPanel.Instance.HideInterChatPanel();
        });

    }

    // Update is called once per frame
    void Update()
    {
        if (isTop)
        {
            playerCPNode.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 1);
        }
        else
        {
            playerCPNode.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0);
        }
        // All three times are parsed as today's wall-clock times, so the windows below repeat
        // every day.
        TimeSpan nowTime = DateTime.Now.TimeOfDay;
        TimeSpan startTime = DateTime.Parse("19:50").TimeOfDay;
        TimeSpan juTime = DateTime.Parse("20:00").TimeOfDay;
        TimeSpan addEnd = DateTime.Parse("20:10").TimeOfDay;
        // Negative until 20:10; at 20:05:00 it is -00:05:00, and the countdown shows 0:5:0.
        TimeSpan span = DateTime.Now.Subtract(DateTime.Parse("20:10"));
        // Strictly between 19:50 and 20:10 adding is closed, and DF.CJGTimeTog is cleared;
        // GetInitSelfBookLibrary reads that flag when it enables the button.
        if (nowTime > startTime && nowTime < addEnd)
        {
            DF.CJGTimeTog = false;
            tjBtn.interactable = false;
            tjBtnText.text = TextDataManger.Instance.LocalLanguageDesc(352);
            tjTimeText.gameObject.SetActive(true);
            tjTimeText.text = string.Format("{0}:{1}:{2}", Mathf.Abs(span.Hours), Mathf.Abs(span.Minutes),
                Mathf.Abs(span.Seconds));
        }
        else
        {
            // Outside the window the label shows the remaining chances, but interactable keeps
            // whatever AddSample or GetInitSelfBookLibrary last set.
            DF.CJGTimeTog = true;
            tjBtnText.text = TextDataManger.Instance.LocalLanguageDesc(490) + " X" + DF.cjgNum;
            tjTimeText.gameObject.SetActive(false);
        }
        // True only in the final second before 20:10 (span between -1 and 0 s). On those frames
        // the button is re-enabled and the history is requested again, which reclassifies groups
        // against the results.
        if(span.TotalSeconds>-1 && span.TotalSeconds < 0)
        {
            tjBtn.interactable = true;
            GetInitSelfBookLibrary();
        }
        // Everything below runs at most about once per second.
        if (Environment.TickCount <= nextSendTickCount) return;
        if (nowTime >= startTime && nowTime < juTime)
        {
            // Between 19:50 and 20:00, results that are already placeholders (first ID 0) end the
            // frame here without resetting the timer. Otherwise the slots are cleared, waitKJ
            // groups become KjReward and the list pivots back to the top.
            if (DF.CJGNetInfos.Count>0&&DF.CJGNetInfos[0].iteamID==0)
                return;
               IntNetInfo();
                ChangeRewordKJ();
            isTop = true;
        }
        nextSendTickCount = Environment.TickCount + timeSpanMs;
    }

    /// <summary>
    /// Returns true when there are no groups or any group is in KjIng.
    /// </summary>
    public bool CheckKJBtn()
    {
        if (DF.myCJGSamples.Count == 0)
        {
            return true;
        }
        else
        {
            foreach (MyCjgSampleGroup item in DF.myCJGSamples)
            {
                if (item.btnType == BtnType.KjIng)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// True when any group is in Get, HadGet or NextTry; false for an empty list.
    /// </summary>
    public bool CheckGetBtn()
    {
        foreach (MyCjgSampleGroup item in DF.myCJGSamples)
        {
            if (item.btnType == BtnType.Get||item.btnType==BtnType.HadGet|| item.btnType==BtnType.NextTry)
            {
                return true;
            }
        }
        return false;
    }
    //添加
    public void AddSample()
    {
        // With no chances left, it shows a HUD message, forces the label to X 0 and adds nothing.
        if (DF.cjgNum <= 0)
        {
            GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(411));
            tjBtnText.text = TextDataManger.Instance.LocalLanguageDesc(490)+" X 0";
            return;
        }
        // The button stays disabled until GetInitSelfBookLibrary sets it again.
        tjBtn.interactable = false;
        isTop = false;
        MyCjgSampleGroup group = new MyCjgSampleGroup();
        List<CjgSample> samples = new List<CjgSample>();
        // Builds 13 slots: indices 0–6 open and 7–12 with suo set, the same layout that
        // GetInitSelfBookLibrary builds.
        for (int i = 0; i < 13; i++)
        {
           if(i > 6)
           {
               CjgSample sample = new CjgSample() {isHave = false, isZJ = false, suo = true,iteam = 0};
               samples.Add(sample);
            }
           else
           {
               CjgSample sample = new CjgSample() { isHave = false, isZJ = false, suo = false,iteam = 0 };
               samples.Add(sample);
            }
        }
        group.cjgSamples = samples;
        group.btnType = BtnType.WaitSure;
        group.sampleResult = new CheckSampleResul()
        {
            isZJ = false,
            isGet = false,
            indexList = new List<int>()
        };
        DF.myCJGSamples.Add(group);
        tjBtnText.text = TextDataManger.Instance.LocalLanguageDesc(490)+" X " + DF.cjgNum;
        // All entry views are rebuilt, so the new group appears at index Count-1.
        UpdateMyCJGSelect();
    }

    /// <summary>
    /// Resets DF.CJGNetInfos to one placeholder per child of netCPNode, with timeNode equal to the
    /// child index and item ID 0, then redraws.
    /// </summary>
    public void IntNetInfo()
    {
        DF.CJGNetInfos.Clear();
        for (int i = 0; i < netCPNode.childCount; i++)
        {
            DF.CJGNetInfos.Add(new NetCjgSample()
            {
                isGetNetInfo = false,
                iteamID = 0,
                timeNode = i,
                hasWin = false
            });
        }
        UpdateNetCJG();
    }

    public void UpdateNetCJG()
    {
        for (int i = 0; i < netCPNode.childCount; i++)
        {
            // Needs DF.CJGNetInfos to hold at least childCount entries, which IntNetInfo provides.
            netCPNode.GetChild(i).GetComponent<NetCJGSample>().UpdateNetCJGSampleInfo(DF.CJGNetInfos[i]);
        };
    }

    public void UpdateMyCJGSelect()
    {
        for (int i = 0; i < playerCPNode.childCount; i++)
        {
            // Destroy takes effect at the end of the frame, so childCount stays stable while this
            // loop runs.
            Destroy(playerCPNode.GetChild(i).gameObject);
        }
        for (int i = 0; i < DF.myCJGSamples.Count; i++)
        {
            GameObject cjgSample =  Instantiate(cjgObject,playerCPNode);
            cjgSample.transform.SetParent(playerCPNode);
            cjgSample.transform.localScale= new Vector3(1f,1f,1f);
            // Each view receives its group's index in DF.myCJGSamples.
            cjgSample.GetComponent<MyCJGSample>().UpdateSampleInfo(i);
        }
    }

    public void UpdateMyCJGSample()
    {
        for (int i = 0; i < playerCPNode.childCount; i++)
        {
            // Refreshes the existing views in place without recreating them.
            playerCPNode.GetChild(i).GetComponent<MyCJGSample>().UpdateSampleInfo();
        }
    }

    public void CheckZJIcon()
    {
        for (int i = 0; i < playerCPNode.childCount; i++)
        {
            // Passes the child index, expecting child i to show group i as UpdateMyCJGSelect set
            // it up.
            playerCPNode.GetChild(i).GetComponent<MyCJGSample>().NetResultCheckSample(DF.CJGNetInfos, DF.myCJGSamples, i);
        };
    }

    public void ChangeKJING()
    {
        foreach (MyCjgSampleGroup item in DF.myCJGSamples)
        {
            // Both KjReward and waitKJ become KjIng; other states are kept.
            if (item.btnType == BtnType.KjReward || item.btnType == BtnType.waitKJ)
            {
                item.btnType = BtnType.KjIng;
            }
        }
    }

    public void ChangeRewordKJ()
    {
        foreach (MyCjgSampleGroup item in DF.myCJGSamples)
        {
            // Only waitKJ moves to KjReward.
            if (item.btnType == BtnType.waitKJ)
            {
                item.btnType = BtnType.KjReward;
            }
        }
    }

    public void CheckAddBtn()
    {
    }

    public int CheckNetInfo()
    {
        // Returns the index of the first slot without a result, or Count when all are filled; e.g.
        // IDs [12, 7, 0, 0] give 2.
        for (int i =0; i < DF.CJGNetInfos.Count;i++)
        {
            if(DF.CJGNetInfos[i].iteamID == 0)
            {
                return i;
            }
        }
        return DF.CJGNetInfos.Count;
    }
    
    /// <summary>
    /// Like GetInitLibrary, but it checks bounds for each index and re-checks the player's groups
    /// through CheckZJIcon instead of reloading the history.
    /// </summary>
    public async void GetKJLibrary()
    {
            int[] items = await NetManager.Instance.GameService.InitRecords();
            if (items.Length != 0)
            {
                Debug.Log("收到开奖数据");
                for (int i = 0; i < items.Length; i++)
                {
                    if (DF.CJGNetInfos.Count > i && DF.CJGNetInfos[i] != null)
                    {
                        DF.CJGNetInfos[i].isGetNetInfo = true;
                        DF.CJGNetInfos[i].iteamID = items[i];
                    }
                }

                if(DF.CJGNetInfos.Count > 0)
                {
                    Debug.Log("DF.CJGNetInfos : "+DF.CJGNetInfos[0].iteamID);
                }
                UpdateNetCJG();
                CheckZJIcon();
            }
            else
            {
                // An empty reply means no results yet, so the slots go back to placeholders.
                IntNetInfo();
            }
      }

    public async void GetInitLibrary()
    {
            // Writes the server results into DF.CJGNetInfos by index, then always calls
            // GetInitSelfBookLibrary so history matching sees the fresh IDs.
            int[] items = await NetManager.Instance.GameService.InitRecords();
            if (items.Length != 0)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    // Expects the reply to be no longer than the slot list, since the index is not
                    // checked.
                    DF.CJGNetInfos[i].isGetNetInfo = true;
                    DF.CJGNetInfos[i].iteamID = items[i];
                }
                UpdateNetCJG();
                GetInitSelfBookLibrary();
            }
            else
            {
                IntNetInfo();
                GetInitSelfBookLibrary();
            }
    }

    //获取个人历史记录初始化
    public async void GetInitSelfBookLibrary()
    {
        // The server history sets the remaining chances and replaces every local group, including
        // groups added by AddSample.
        LibraryResponse res =  await NetManager.Instance.GameService.InitPurchaseHistory();
            if (res != null)
            {
                DF.cjgNum = res.LibraryTimes;
                tjBtnText.text = TextDataManger.Instance.LocalLanguageDesc(490) + " X " + DF.cjgNum;
                // Enabled only when chances remain and the time is outside the 19:50–20:10 lock.
                tjBtn.interactable = DF.cjgNum > 0 && DF.CJGTimeTog;
                DF.myCJGSamples.Clear();
                for (int i = 0; i < res.PurchaseHistoryList.Count; i++)
                {
                    if (res.PurchaseHistoryList[i].Status != 1)
                    {
                        MyCjgSampleGroup group = new MyCjgSampleGroup();
                        group.indexID = res.PurchaseHistoryList[i].Index;
                        List<CjgSample> samples = new List<CjgSample>();
                        for (int m = 0; m < 13; m++)
                        {
                           if(m > 6)
                           {
                               CjgSample sample = new CjgSample() {isHave = false, isZJ = false, suo = true,iteam = 0};
                               samples.Add(sample);
                            }
                           else
                           {
                               CjgSample sample = new CjgSample() { isHave = false, isZJ = false, suo = false,iteam = 0 };
                               samples.Add(sample);
                            }
                        }
                        for (int j = 0; j < res.PurchaseHistoryList[i].Books.Count; j++)
                        {
                            
                            Debug.Log(j+"  id : "+res.PurchaseHistoryList[i].Books[j]);
                            // Stored books fill slots from the start, and each filled slot is
                            // unlocked.
                            samples[j].iteam = res.PurchaseHistoryList[i].Books[j];
                            samples[j].isHave = true;
                            samples[j].suo = false;
                        }
                        group.cjgSamples = samples;
                        int xx = res.PurchaseHistoryList[i].Status;
                        switch (xx)
                        {
                            case 1:
                                group.btnType = BtnType.HadGet;
                                group.sampleResult.isZJ = true;
                                group.sampleResult.isGet = true;
                                for (int k = 1; k < res.PurchaseHistoryList[i].Books.Count; k++)
                                {
                                    for (int j = 1; j < DF.CJGNetInfos.Count; j++)
                                    {
                                        int kessid = group.cjgSamples[k].iteam;
                                        int netID = DF.CJGNetInfos[j].iteamID;
                                        if (netID > 0)
                                        {
                                            if (kessid == netID || kessid == netID + 1 || kessid == netID + 2 ||
                                                kessid == netID - 1 || kessid == netID - 2)
                                            {
                                                group.cjgSamples[k].isZJ = true;
                                                group.sampleResult.indexList.Add(k);
                                                break;
                                            }
                                        }
                                    }
                                }
                                break;
                            case 2:
                                // For status 2, the first book is compared only with the first
                                // result; with result 15, any book from 13 to 17 is a hit.
                                int kid = res.PurchaseHistoryList[i].Books[0];
                                int ojid = DF.CJGNetInfos[0].iteamID;
                                if (ojid > 0 && (kid == ojid || kid == ojid + 1 || kid == ojid + 2 || kid == ojid - 2 ||
                                                 kid == ojid - 1))
                                {
                                    group.cjgSamples[0].isZJ = true;
                                    group.sampleResult.isZJ = true;
                                    group.btnType = BtnType.Get;
                                }
                                else
                                {
                                    // A zero first result means it is not drawn yet, so the group
                                    // waits (waitKJ) instead of getting NextTry.
                                    if(ojid == 0)
                                    {
                                        group.cjgSamples[0].isZJ = false;
                                        group.sampleResult.isZJ = false;
                                        group.btnType = BtnType.waitKJ;
                                    }
                                    else
                                    {
                                        group.cjgSamples[0].isZJ = false;
                                        group.sampleResult.isZJ = false;
                                        group.btnType = BtnType.NextTry;
                                    }
                                }

                                // Books from index 1 onward are checked against results from index
                                // 1 onward; each book stops at its first match and adds its index
                                // to indexList once.
                                for (int k = 1; k < res.PurchaseHistoryList[i].Books.Count; k++)
                                {
                                    for (int j = 1; j < DF.CJGNetInfos.Count; j++)
                                    {
                                        int kessid = group.cjgSamples[k].iteam;
                                        int netID = DF.CJGNetInfos[j].iteamID;
                                        if (netID > 0)
                                        {
                                            if (kessid == netID || kessid == netID + 1 || kessid == netID + 2 ||
                                                kessid == netID - 1 || kessid == netID - 2)
                                            {
                                                group.cjgSamples[k].isZJ = true;
                                                group.sampleResult.indexList.Add(k);
                                                break;
                                            }
                                        }
                                    }
                                }
                                // Three or more hits among books 1 and up make the group claimable
                                // even when book 0 missed; e.g. hits at indices 2, 4 and 5 give
                                // Get.
                                if (group.sampleResult.indexList.Count >= 3)
                                {
                                    group.sampleResult.isZJ = true;
                                    group.btnType = BtnType.Get;
                                }
                                break;
                            case 3:
                                // Status 3 waits for the draw no matter what the current results
                                // are.
                                group.btnType = BtnType.waitKJ;
                                group.sampleResult.isZJ = false;
                                group.sampleResult.isGet = false;
                                break;
                        }
                        DF.myCJGSamples.Add(group);
                    }
                }
                UpdateMyCJGSelect();
            }
            else
            {
                // A null history triggers a full reload through GetInitLibrary, which calls back
                // here, so the pair repeats while the server keeps returning null.
                GetInitLibrary();
            }
        
    }
}
