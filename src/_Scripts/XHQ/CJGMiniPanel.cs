/*
 * Keeps the shared lists DF.CJGNetInfos (server entries) and DF.myCJGSamples (the player's
 * records) in step with the server and displays the first seven server entries. GetInitLibrary
 * runs at Start and then about every 10 seconds from Update. When InitRecords returns ids, it
 * rebuilds DF.CJGNetInfos padded to seven entries, and GetInitSelfBookLibrary then fetches the
 * purchase history and rebuilds DF.myCJGSamples. That chain ends in CheckMiniRewardShowWin, which
 * marks matches and redraws through UpdateNetCJG. Throughout, a number matches a server id when
 * the id is positive and the two differ by at most 2.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CJGMiniPanel : MonoBehaviour
{
    public static CJGMiniPanel instance; 
    public Transform main;
    public Transform sample;
    /// <summary>
    /// TickCount mark, in milliseconds, after which Update fetches again; because it starts at
    /// construction time, an early Update fetches once more soon after Start.
    /// </summary>
    private int nextSendTickCount = System.Environment.TickCount;
    /// <summary>
    /// 隔多久发送一次
    /// </summary>
    private const int timeSpanMs = 10 * 1000;
    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        GetInitLibrary();
    }

    private void Update()
    {
        // The next mark is set when the fetch starts, not when it completes, because
        // GetInitLibrary returns at its first await.
        if (System.Environment.TickCount <= nextSendTickCount) return;
        GetInitLibrary();
        nextSendTickCount = System.Environment.TickCount + timeSpanMs;
    }

    /// <summary>
    /// Returns true when no server entry has a positive id, and also when the list is empty.
    /// </summary>
    private bool CheckNetOriginalData() 
    {
        for (int i = 0; i < DF.CJGNetInfos.Count; i++) 
        {
            if (DF.CJGNetInfos[i].iteamID>0) 
            {
                return false;
            }
        }
        return true;
    }


    /// <summary>
    /// Replaces the server list with seven placeholders whose timeNode runs from 0 to 6.
    /// </summary>
    private void InitNetData() 
    {
        DF.CJGNetInfos.Clear();
        for (int i = 0; i < 7; i++)
        {
            DF.CJGNetInfos.Add(new NetCjgSample() { isGetNetInfo = false, iteamID = 0, timeNode = i, hasWin = false });
        }
    }

    public void IntNetInfo() 
    {
        InitNetData();
        UpdateNetCJG();
    }

    /// <summary>
    /// Entry 0 goes to main's first child and entries 1 to 6 go to sample's first six children, so
    /// a non-empty list must hold at least seven entries; an empty list leaves the display
    /// unchanged.
    /// </summary>
    public void UpdateNetCJG() 
    {
        if (DF.CJGNetInfos.Count >0) 
        {
            main.GetChild(0).GetComponent<CJGMiniSample>().UpdateNetCJGSampleInfo(DF.CJGNetInfos[0]);
            for (int i = 0; i < 6; i++)
            {
                sample.GetChild(i).GetComponent<CJGMiniSample>().UpdateNetCJGSampleInfo(DF.CJGNetInfos[i + 1]);
            }
        }
    }


    /// <summary>
    /// This is async void, so callers cannot await it. An empty reply leaves DF.CJGNetInfos as it
    /// was and skips the history fetch. A non-empty reply rebuilds the list in reply order with
    /// isGetNetInfo set and pads it to seven entries; for example, 4 ids give server entries 0 to 3
    /// plus placeholders with timeNode 4, 5 and 6.
    /// </summary>
    public async void GetInitLibrary()
    {
        int[] result = await NetManager.Instance.GameService.InitRecords();
        
        if (result.Length>0) 
        {
            Debug.Log("GetInitLibrary");
            DF.CJGNetInfos.Clear();
            for (int i = 0; i < result.Length; i++)
            {
                NetCjgSample temp = new ();
                temp.isGetNetInfo = true;
                temp.iteamID = result[i];
                DF.CJGNetInfos.Add(temp);
            }

            if (result.Length < 7)
            {
                for (int j = result.Length; j < 7; j++)
                {
                    DF.CJGNetInfos.Add(new NetCjgSample() { isGetNetInfo = false, iteamID = 0, timeNode = j, hasWin = false });
                }
            }

            GetInitSelfBookLibrary();
        }
      
        
    }


    /// <summary>
    /// Compares every record in DF.myCJGSamples with the server list and sets hasWin on each server
    /// entry that any record matches. hasWin is only set here, so an entry keeps it until the list
    /// is rebuilt. Entry 0 is read directly, so the list must not be empty.
    /// </summary>
    public void CheckMiniRewardShowWin() 
    {
        foreach (var myBook in DF.myCJGSamples)
        {
            // Slot 0 of a record is checked only against server entry 0; for example, server id 50
            // accepts 48 through 52.
            if (DF.CJGNetInfos[0].iteamID > 0 && (myBook.cjgSamples[0].iteam == (DF.CJGNetInfos[0].iteamID) || myBook.cjgSamples[0].iteam == (DF.CJGNetInfos[0].iteamID) + 1 || myBook.cjgSamples[0].iteam == (DF.CJGNetInfos[0].iteamID) + 2 || myBook.cjgSamples[0].iteam == (DF.CJGNetInfos[0].iteamID) - 1 || myBook.cjgSamples[0].iteam == (DF.CJGNetInfos[0].iteamID) - 2))
            {
                DF.CJGNetInfos[0].hasWin = true;
            }

            // Slots from 1 up are checked against every server entry from 1 up, whatever their
            // position.
            for (int i = 1; i < myBook.cjgSamples.Count; i++)
            {
                for (int j = 1; j < DF.CJGNetInfos.Count; j++)
                {
                    if (DF.CJGNetInfos[j].iteamID > 0 && (myBook.cjgSamples[i].iteam == (DF.CJGNetInfos[j].iteamID) || myBook.cjgSamples[i].iteam == (DF.CJGNetInfos[j].iteamID) + 1 || myBook.cjgSamples[i].iteam == (DF.CJGNetInfos[j].iteamID) + 2 || myBook.cjgSamples[i].iteam == (DF.CJGNetInfos[j].iteamID) - 1 || myBook.cjgSamples[i].iteam == (DF.CJGNetInfos[j].iteamID) - 2))
                    {
                        DF.CJGNetInfos[j].hasWin = true;
                    }
                }
            }

        }
        UpdateNetCJG();
    }

    /// <summary>
    /// A null reply starts over at GetInitLibrary, which calls back here after it gets ids.
    /// Otherwise LibraryTimes goes to DF.cjgNum, and DF.myCJGSamples is rebuilt with one group per
    /// record whose Status is not 1. CheckMiniRewardShowWin then runs. The matching reads
    /// DF.CJGNetInfos, which GetInitLibrary fills before calling here.
    /// </summary>
    public async void GetInitSelfBookLibrary() 
    {
        var result = await NetManager.Instance.GameService.InitPurchaseHistory();
        if (result!=null)
        {
            
            DF.cjgNum = result.LibraryTimes;
            DF.myCJGSamples.Clear();

            for (int i = 0; i < result.PurchaseHistoryList.Count; i++)
            {
                if (result.PurchaseHistoryList[i].Status != 1)
                {
                    MyCjgSampleGroup temp = new();
                    temp.indexID = result.PurchaseHistoryList[i].Index;

                    List<CjgSample> tempList = new();

                    // Every group gets 13 slots: slots 0 to 6 start unlocked (suo false) and slots
                    // 7 to 12 start locked.
                    for (int j = 0; j < 13; j++)
                    {
                        if (j > 6)
                        {
                            var cjgSample = new CjgSample() { isHave = false, isZJ = false, suo = true, iteam = 0 };
                            tempList.Add(cjgSample);
                        }
                        else
                        {
                            var cjgSample = new CjgSample() { isHave = false, isZJ = false, suo = false, iteam = 0 };
                            tempList.Add(cjgSample);
                        }
                    }

                    // Book j fills slot j and marks it held and unlocked, so a record can hold at
                    // most 13 books.
                    for (int j = 0; j < result.PurchaseHistoryList[i].Books.Count; j++)
                    {
                        tempList[j].iteam = result.PurchaseHistoryList[i].Books[j];
                        tempList[j].isHave = true;
                        tempList[j].suo = false;
                    }

                    temp.cjgSamples = tempList;

                    switch (result.PurchaseHistoryList[i].Status)
                    {
                        case 1:
                            temp.btnType = BtnType.HadGet;
                            temp.sampleResult.isZJ = true;
                            temp.sampleResult.isGet = true;
                            for (int j = 1; j < result.PurchaseHistoryList[i].Books.Count; j++)
                            {
                                for (int k = 1; k < DF.CJGNetInfos.Count; k++)
                                {
                                    int selfIteamID = temp.cjgSamples[j].iteam;
                                    int netIteamID = DF.CJGNetInfos[k].iteamID;
                                    if (netIteamID > 0)
                                    {
                                        if (selfIteamID == (netIteamID) || selfIteamID == (netIteamID) + 1 || selfIteamID == (netIteamID) + 2 || selfIteamID == (netIteamID) - 2 || selfIteamID == (netIteamID) - 1)
                                        {
                                            temp.cjgSamples[j].isZJ = true;
                                            temp.sampleResult.indexList.Add(j);
                                            break;
                                        }
                                    }
                                }
                            }
                            break;

                        case 2:
                            // For Status 2, slot 0 alone gives Get when it matches server entry 0;
                            // otherwise a zero id at entry 0 gives waitKJ, and any other id gives
                            // NextTry.
                            int selefResultIteamID = result.PurchaseHistoryList[i].Books[0];
                            int netInfoIteamID = DF.CJGNetInfos[0].iteamID;
                            if (netInfoIteamID > 0 && (selefResultIteamID == netInfoIteamID || selefResultIteamID == (netInfoIteamID) + 1 || selefResultIteamID == (netInfoIteamID) + 2 || selefResultIteamID == (netInfoIteamID) - 2 || selefResultIteamID == (netInfoIteamID) - 1))
                            {
                                temp.cjgSamples[0].isZJ = true;
                                temp.sampleResult.isZJ = true;
                                temp.btnType = BtnType.Get;
                            }
                            else
                            {
                                if (netInfoIteamID == 0)
                                {
                                    temp.cjgSamples[0].isZJ = false;
                                    temp.sampleResult.isZJ = false;
                                    temp.btnType = BtnType.waitKJ;
                                }
                                else
                                {
                                    temp.cjgSamples[0].isZJ = false;
                                    temp.sampleResult.isZJ = false;
                                    temp.btnType = BtnType.NextTry;
                                }
                            }

                            // Each slot from 1 up is compared with server entries from 1 up; the
                            // first match marks the slot isZJ, records its index and ends the
                            // inner loop, so each slot is counted once.
                            for (int j = 1; j < result.PurchaseHistoryList[i].Books.Count; j++)
                            {
                                for (int k = 1; k < DF.CJGNetInfos.Count; k++)
                                {
                                    int selfIteamID = temp.cjgSamples[j].iteam;
                                    int netIteamID = DF.CJGNetInfos[k].iteamID;
                                    if (netIteamID > 0)
                                    {
                                        if (selfIteamID == (netIteamID) || selfIteamID == (netIteamID) + 1 || selfIteamID == (netIteamID) + 2 || selfIteamID == (netIteamID) - 2 || selfIteamID == (netIteamID) - 1)
                                        {
                                            temp.cjgSamples[j].isZJ = true;
                                            temp.sampleResult.indexList.Add(j);
                                            break;
                                        }
                                    }
                                }
                            }

                            // Three or more matching slots also give Get, overriding waitKJ or
                            // NextTry. For example, books [10, 20, 30, 40, 60] against server ids
                            // [0, 21, 29, 41, ...] match at slots 1, 2 and 3, which gives Get even
                            // though entry 0 gave waitKJ.
                            if (temp.sampleResult.indexList.Count >= 3)
                            {
                                temp.sampleResult.isZJ = true;
                                temp.btnType = BtnType.Get;
                            }

                            break;
                        // Status 3 gives waitKJ without a match; any other status that reaches the
                        // switch leaves btnType as the new group had it.
                        case 3:
                            temp.btnType = BtnType.waitKJ;
                            temp.sampleResult.isZJ = false;
                            temp.sampleResult.isGet = false;
                            break;
                    }

                    DF.myCJGSamples.Add(temp);
                }
            }

            CheckMiniRewardShowWin();
        }     
        else
        {
            GetInitLibrary();
        }

    }
}
