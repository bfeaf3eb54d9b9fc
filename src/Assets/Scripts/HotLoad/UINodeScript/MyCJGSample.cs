/*
 * Drives one saved combination row: it reads and changes the entry DF.myCJGSamples[index], pushes
 * each slot into a child MyCJGSampleIteam view, and fills a backpack picker with candidate items.
 * UpdateSampleInfo(int) chooses the entry. The no-argument UpdateSampleInfo then recomputes the
 * suo flags, may promote WaitSure to Sure, redraws the slots and sets the sure button's label and
 * state. The sure button acts on btnType: Sure opens a message box, while Get and NextTry request
 * RunLottery from the server. NetResultCheckSample marks slots whose items lie near the server's
 * items. The index field and the global DF lists are shared, so index must be set before other
 * members run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MyCJGSample : MonoBehaviour
{
    public Button up;
    public Button sureBtn;//确认按钮 ，领取按钮 ，再次按钮
    public Transform node;
    public Transform bpNode;
    public Transform bpShowNode;
    public GameObject sample_Object;
    /// <summary>
    /// Position in DF.myCJGSamples this row shows; set by UpdateSampleInfo(int) or by
    /// NetResultCheckSample.
    /// </summary>
    int index;
    /// <summary>
    /// True while a RunLottery request is awaiting, so repeated clicks do not send a second
    /// request.
    /// </summary>
    bool isGetRunLotteryProcess = false;

    void Start()
    {
        sureBtn.onClick.AddListener(() =>
        {
            CheckSureBtnUseful();
        });
        up.onClick.AddListener(()=> {
            // Hiding the picker and setting isTop stops UpdateSampleInfo(int) from reopening
            // bpNode.
            bpNode.gameObject.SetActive(false);
            CJGPanel.Instance.isTop = true;
        });
    }

    void CheckSureBtnUseful()
    {
        // Get and NextTry both run the lottery; every other state only shows a HUD text.
        switch (DF.myCJGSamples[index].btnType)
        {
            case BtnType.Sure:
                GameManager.Instance.OpenMessageBox(CheckStrCJG(), 35, 1f, "藏经阁", index);
                break;
            case BtnType.Get:
                GetRunLottery();
                break;
            case BtnType.NextTry:
                GetRunLottery();
                break;
            default:
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(425));
                break;
        }
    }

    //获取本地组合
    public async void GetBuyBookLibrary()
    {
        // Thirteen entries, matching slots 0 to 12 that ChangeSuoNum manages; copying stops at the
        // first empty slot, so slots [5,12,0,30] send 5, 12 and zeros, and 30 is not sent.
        int[] tempBookLibrary = new int[13];
        for (int i = 0; i < DF.myCJGSamples[index].cjgSamples.Count; i++)
        {
           
            if (DF.myCJGSamples[index].cjgSamples[i].iteam <= 0)
                break;
            tempBookLibrary[i] = DF.myCJGSamples[index].cjgSamples[i].iteam;
        }

        var result = await NetManager.Instance.GameService.BuyBookLibrary(tempBookLibrary);
        // Results of -100 or lower leave the UI and data untouched.
        if (result > -100)
        {
            switch (result)
            {
                case -1:
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(396));
                    break;
                case -2:
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(397));
                    break;
                case -3:
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(398));
                    
                    break;
                case -4:
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(399));
                    break;
                // Success moves the entry to waitKJ, flags every filled slot as isHave and passes
                // the full 13-entry array, zeros included, to UseItemList.
                case 1:
                    Debug.Log(" 成功购买 强势书组合 !!! ");
                    //选择成功购买藏经阁里面的 物品
                    //组合里面的所有 物品
                    DF.myCJGSamples[index].btnType = BtnType.waitKJ;
                    foreach (var item in DF.myCJGSamples[index].cjgSamples)
                    {
                        if (item.iteam > 0)
                        {
                            item.isHave = true;
                        }
                    }
                    UseItemList(tempBookLibrary);
                    UpdateSampleInfo();
                    break;
            }
            if (result != 1)
            {
                CJGPanel.Instance.GetInitSelfBookLibrary();
            }
            // Runs for every handled result: the panel list is reloaded and tjBtn is enabled only
            // when cjgNum is above zero and CJGTimeTog is on.
            CJGPanel.Instance.GetInitSelfBookLibrary();
            CJGPanel.Instance.tjBtn.interactable = DF.cjgNum > 0 && DF.CJGTimeTog;
            CJGPanel.Instance.isTop = true;
        }
    }

    public string CheckStrCJG()
    {
        // Builds text 836, each slot's item name in << >> up to the first slot with iteam 0, then
        // text 837; slots [5,12,0] give two names.
        string str = Singleton<TextDataManger>.Instance.LocalLanguageDesc(836) + " : ";
        foreach (var item in DF.myCJGSamples[index].cjgSamples)
        {
            if (item.iteam == 0)
            {
                break;
            }
            str += " << " + GameData.GetIteamName(item.iteam) + " >>  ";
        }
        str += Singleton<TextDataManger>.Instance.LocalLanguageDesc(837) + " ? ";
        return str;
    }

    //获取运作藏经阁组合后的结果
    public async void GetRunLottery()
    {
        // Re-entry guard; a click while a request is pending is ignored.
        if (isGetRunLotteryProcess)
        {
            return;
        }

        isGetRunLotteryProcess = true;

        ChatApp.Shared.LotteryResponse response;
        // The flag is cleared even when RunLottery throws; the exception then leaves this async
        // void method and the rest is skipped.
        try
        {
            response = await NetManager.Instance.GameService.RunLottery(DF.myCJGSamples[index].indexID);
        }
        finally
        {
            isGetRunLotteryProcess = false;
        }

        // A null response changes nothing, including the panel selection.
        if (response != null)
        {
            if (response.Result == 1)
            {
                // Type picks the message text and box arguments; types 1 to 4 also send a
                // broadcast, and an unlisted type shows no box but still updates state below.
                switch (response.Type)
                {
                    case 1:
                        GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(307) + response.GetVoucher + " " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(491), 30, 2f, "普通弹窗", null);
                        NetManager.Instance.SendBroadcast(3, 1);
                        break;
                    case 2:
                        GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(308) + response.GetVoucher + " " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(491), 30, 1.9f, "普通弹窗", null);
                        NetManager.Instance.SendBroadcast(3, 2);
                        break;
                    case 3:
                        GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(309) + response.GetVoucher + " " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(491), 30, 1.8f, "普通弹窗", null);
                        NetManager.Instance.SendBroadcast(6, 3);
             
                        break;
                    case 4:
                        GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(310) + response.GetVoucher + " " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(491), 30, 1.6f, "普通弹窗", null);
                        NetManager.Instance.SendBroadcast(6, 4);
                        break;
                    case 5:
                        GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(311) + response.GetVoucher + " " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(491), 30, 1.4f, "普通弹窗", null);
                        break;
                    case 6:
                        GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(312) + response.GetVoucher + " " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(491), 30, 1.3f, "普通弹窗", null);
                        break;
                    case 7:
                        GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(313) + response.GetVoucher + " " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(491), 35, 1f, "普通弹窗", null);
                        break;
                    case 8:
                        GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(884) + response.GetVoucher + " " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(491), 30, 1.4f, "普通弹窗", null);
                        break;
                    case 9:
                        GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(885) + response.GetVoucher + " " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(491), 30, 1.4f, "普通弹窗", null);
                        break;
                    case 10:
                        GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(886) + response.GetVoucher + " " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(491), 35, 1f, "普通弹窗", null);
                        break;
                }
                // The voucher count comes from the server, and the entry becomes HadGet so the
                // button is disabled.
                DF.dhqNum = response.Voucher;
                DF.myCJGSamples[index].btnType = BtnType.HadGet;
                UpdateSampleInfo();
            }
            else if (response.Result == -2)
            {
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(314));
            }
            else
            {
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(238));  // 这个组合已经不在 删除掉本地的记录
                // Any result other than 1 or -2 drops this entry locally; index now refers to the
                // entry that shifted into its place, or past the end of the list.
                DF.myCJGSamples.RemoveAt(index);
            }
            CJGPanel.Instance.UpdateMyCJGSelect();
        }
    }

    public void UseItemList(int[] list)
    {
        // Calls UseIteam once per entry, in array order.
        foreach (var item in list)
        {
            GameManager.Instance.UseIteam(item);
        }
    }

    //判断此藏经阁 是否符合出现“确定“ 按钮
    public void CheckSampleInfo()
    {
        // Acts only when index is in range and the entry is WaitSure; locked slots are ignored,
        // and any unlocked empty slot blocks promotion to Sure.
        if (DF.myCJGSamples.Count > index && DF.myCJGSamples[index].btnType == BtnType.WaitSure)
        {
            foreach (var item in DF.myCJGSamples[index].cjgSamples)
            {
                if (!item.suo)
                {
                    if (item.iteam == 0)
                    {
                        return;
                    }
                }
            }
            DF.myCJGSamples[index].btnType = BtnType.Sure;
            CJGPanel.Instance.isTop = true;
        }
    }

    //改变锁的数量
    public void ChangeSuoNum()
    {
        // Slots 6 to 12 are unlocked when their position is no greater than colorN, else they are
        // locked and emptied; slots 0 to 5 are never changed. With colorN 8, slots 6 to 8 open and
        // 9 to 12 lock, and any colorN of 5 or less locks all seven. The list needs at least 13
        // entries.
        int colorN = CheckSampleNullItem(DF.myCJGSamples[index].cjgSamples);
        for (int i = 6; i < 13; i++)
        {
            if (i <= colorN)
            {
                DF.myCJGSamples[index].cjgSamples[i].suo = false;
            }
            else
            {
                DF.myCJGSamples[index].cjgSamples[i].suo = true;
                DF.myCJGSamples[index].cjgSamples[i].iteam = 0;//上锁了 需要把物品 也弄掉
            }
        }
    }

    //往c藏经阁 中右边添加 值
    public void MoveRightSampleSelect()
    {
        // Turns on the toggle of the first empty unlocked slot; setting isOn fires that slot's
        // listener, which shows the picker and refreshes it. Nothing happens when no such slot
        // exists.
        for (int i = 0; i < node.childCount; i++)
        {
            var item = node.GetChild(i).GetComponent<MyCJGSampleIteam>();
            if (item.info.iteam == 0 && item.info.suo == false)
            {
                item.select.isOn = true;
                return;
            }
        }
    }

    //验证组合空位
    public int CheckSampleNullItem(List<CjgSample> list)
    {
        var temp = new List<int>();
        // Slot 0 is skipped; the rarity of each filled later slot is collected, and the count that
        // comes back is used by ChangeSuoNum as the highest unlocked position.
        for (int i = 1; i < list.Count; i++)
        {
            if (list[i].iteam > 0)
                temp.Add(GameData.GetIteamRarity(list[i].iteam));
        }
        int result = GameManager.Instance.Get藏经阁个数By已选SkillId(temp);
        return result;
    }
    //检查藏经阁的icon
    public bool CheckIconItemID(int itemID)
    {
        // 藏经阁上 不可用重复 ， 或者 遍历 类型 所有可用
        foreach (var item in DF.myCJGSamples[index].cjgSamples)
        {
            if (item.suo == false)
            {
                if (item.iteam == itemID)
                    return false;
            }
        }
        return true;
    }

    //循环验证可用性，
    public bool CheckIconItemID(int pos, int itemID)
    {
        // At pos only an exact match rejects, while other unlocked slots reject anything within
        // two of itemID. For itemID 100, pos holding 101 passes, but another slot holding 98
        // rejects.
        for (int i = 0; i < DF.myCJGSamples[index].cjgSamples.Count; i++)
        {
            var item = DF.myCJGSamples[index].cjgSamples[i];
            if (item.suo == false)
            {
                if (i == pos)
                {
                    if (item.iteam == itemID)
                    {
                        return false;
                    }
                }
                else
                {
                    if (item.iteam == itemID || item.iteam == itemID + 1 || item.iteam == itemID + 2 || item.iteam == itemID - 1 || item.iteam == itemID - 2)
                    {
                        return false;
                    }
                }
            }
        }
        return true;
    }

//刷新 我的藏经阁的 背包
    public void UpdateBackPackNode(int _num)
    {
        // Destroy is deferred to the end of the frame, so the loop still sees every old child.
        for (int i = 0; i < bpShowNode.childCount; i++)
        {
            Destroy(bpShowNode.GetChild(i).gameObject);
        }
        List<int> tempList = new List<int>();
        // Rarities 1, 2 and 3 are scanned in that order, so icons are grouped by rarity. Only type
        // 1 items are listed, each once, leaving out items already in an unlocked slot. Backpack
        // ids 40 (rarity 2), 10 (rarity 1) and 40 again give [10, 40].
        for (int i = 1; i < 4; i++)
        {
            foreach (var item in DF.bpItemDataDic)
            {
                if (!  tempList.Contains(item.Value.iteamID) && GameData.GetIteamType(item.Value.iteamID) == 1 && GameData.GetIteamRarity(item.Value.iteamID) == i && CheckIconItemID(item.Value.iteamID))
                {
                    tempList.Add(item.Value.iteamID);
                }
            }
        }
        foreach (var item in tempList)
        {
            GameObject obj = GameObject.Instantiate(sample_Object, bpShowNode);
            obj.transform.SetParent(bpShowNode);
            obj.transform.localScale = new Vector3(1, 1, 1);
            // _num is the slot the picked icon is for, passed on with this row's transform and
            // index.
            obj.transform.GetComponent<CjgMySampleBPIcon>().UpdateIconInfo(transform, item, index, _num);
            // Sharing the container's ToggleGroup lets only one icon be selected at a time.
            obj.GetComponent<Toggle>().group = bpShowNode.GetComponent<ToggleGroup>();
        }
    }

    //检查 当前 按钮可用性
    public void CheckBtnState()
    {
         // Expects a child named Text on the sure button.
         Text text = sureBtn.transform.Find("Text").GetComponent<Text>();
        switch (DF.myCJGSamples[index].btnType)
        {
            case BtnType.WaitSure:
                text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(828);
                sureBtn.interactable = false;
                break;
            case BtnType.Sure:
                text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(829);
                // Sure, Get and NextTry are clickable only while DF.CJGTimeTog is on; all other
                // states are disabled.
                sureBtn.interactable = DF.CJGTimeTog;
                break;
            case BtnType.waitKJ:
                text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(830);
                sureBtn.interactable = false;
                break;
            case BtnType.KjReward:
                text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(831);
                sureBtn.interactable = false;
                break;
            case BtnType.KjIng:
                text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(832);
                sureBtn.interactable = false;
                break;
            case BtnType.Get:
                text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(833);
                sureBtn.interactable = DF.CJGTimeTog;
                break;
            case BtnType.NextTry:
                text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(834);
                sureBtn.interactable = DF.CJGTimeTog;
                break;
            case BtnType.HadGet:
                text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(835);
                sureBtn.interactable = false;
                break;
            case BtnType.none:
                text.text = " ??? ";
                sureBtn.interactable = false;
                break;
        }
    }

    public void NetResultCheckSample(List<NetCjgSample> netlist, List<MyCjgSampleGroup> myList, int index)
    {
        // The parameter index shadows the field. On early return (no server items, first server
        // item not positive, index out of range or slot 0 empty) neither the field nor the view
        // changes.
        if(netlist.Count==0 || netlist[0].iteamID <=0  ||myList.Count <= index ||myList[index].cjgSamples[0].iteam<=0)
        {
            return;
        }
        myList[index].sampleResult.indexList.Clear();
        int  temp = myList[index].cjgSamples[0].iteam;
        int  tempNetItem = netlist[0].iteamID;
        
        // Slot 0 is compared only with netlist[0], within two either way: net 50 with mine 52
        // matches, 53 does not, and a match alone sets the group's isZJ.
        if (temp == tempNetItem ||temp ==tempNetItem+1 || temp == tempNetItem+2|| temp == tempNetItem-2 || temp ==tempNetItem-1)
        {
            
            myList[index].cjgSamples[0].isZJ = true;
            myList[index].sampleResult.isZJ = true;
        }

        // Each later server item marks only the first non-empty slot from 1 on that lies within
        // two of it. One slot can be matched by several server items and appear in indexList more
        // than once.
        for (int i = 1; i < netlist.Count; i++)
        {
            for (int j = 1; j < myList[index].cjgSamples.Count; j++)
            {
                int tempMy = myList[index].cjgSamples[j].iteam;
                int tempNet = netlist[i].iteamID;
                if (tempMy == 0 || tempNet == 0)
                    continue;
                if (tempMy == tempNet || tempMy == tempNet +1 || tempMy == tempNet +2 || tempMy == tempNet - 2|| tempMy ==tempNet-1)
                {
                    myList[index].cjgSamples[j].isZJ = true;
                    myList[index].sampleResult.indexList.Add(j);
                    break;
                }
            }
        }
        // Three or more slot matches also set the group's isZJ. isZJ flags are only ever set here,
        // never cleared.
        if (myList[index].sampleResult.indexList.Count >= 3)
        {
            myList[index].sampleResult.isZJ = true;
        }
        this.index = index;
        UpdateSampleInfo();
    }

    //检查藏经阁是否已经结算
    public void CheckZJGetBtnState()
    {
        // Picks Get or NextTry from the stored result, then redraws the button only, not the
        // slots.
        if (DF.myCJGSamples[index].sampleResult.isZJ)
        {
            DF.myCJGSamples[index].btnType = BtnType.Get;
        }
        else
        {
            DF.myCJGSamples[index].btnType = BtnType.NextTry;
        }
        CheckBtnState();
    }


    public void UpdateSampleInfo(int num)
    {
        index = num;
        UpdateSampleInfo();
        // The picker opens only when isTop is off and slot 0 of the entry is empty.
        if (CJGPanel.Instance.isTop == false)
        {
            bpNode.gameObject.SetActive(DF.myCJGSamples[index].cjgSamples[0].iteam == 0);
        }
    }
    //检查当前藏经阁 物品 的可用性
    public void UpdateSampleInfo()
    {
        //锁住没用藏经阁
        ChangeSuoNum();
        //检查是否可以终止 可以运作
        CheckSampleInfo();
        //文检查 Node 运作节点
        for (int i = 0; i < node.childCount; i++)
        {
            // Child views are paired with cjgSamples by position, so the entry needs at least
            // node.childCount slots.
            node.GetChild(i).GetComponent<MyCJGSampleIteam>().UpdateMyCJGIteamInfo(DF.myCJGSamples[index].cjgSamples[i], DF.myCJGSamples[index].btnType, transform, index, i) ;
        }
        //检查按钮状态
        CheckBtnState();
    }
}
