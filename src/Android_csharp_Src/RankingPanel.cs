/*
 * Shows a paged leaderboard with two categories, arena (JJC) and layer, five rows per page. The
 * toggles pick the category in DF.rankSelect and fetch it, and the next and previous buttons move
 * DF.JJCPageNum or DF.LayerPageNum and schedule a request. Each reply passes through
 * CheckRankInfoAndShow and IntRankList to UpdateInfo, which fills the rankInfo rows and, for
 * arena, the player's own row in userInfo. The DF.net* fields hold what the server last returned.
 */
using ATM;
using System;
using System.Collections.Generic;
using ChatApp.Shared;
using UnityEngine;
using UnityEngine.UI;

public class RankingPanel : MonoBehaviour
{
    public Image rankPanelTitle;
    public Sprite rankPanelTitle_english;
    public Sprite rankPanelTitle_chinese;
    public Transform rankInfo;
    public Transform userInfo;
    public Button quiteBtn;
    public Button over;
    public Button back;
    public Text scroeOrLayer;
    public Toggle jjc_Tog;
    public Text jjcLabel;
    public Toggle layer_Tog;
    public Text layerLabelText;

    public Text nameTitleText, townerTitleText;
    /// <summary>
    /// The last non-empty list received; only read inside IntRankList.
    /// </summary>
    private List<Player> _netInfo;
    public static RankingPanel instance;

    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        scroeOrLayer.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(500);
        nameTitleText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(501);
        townerTitleText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(502);
        jjcLabel.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(854);
        layerLabelText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(855);
        if (DF.language == 1)
        {
            rankPanelTitle.sprite = rankPanelTitle_english;
        }
        else
        {
            rankPanelTitle.sprite = rankPanelTitle_chinese;
        }
        rankPanelTitle.SetNativeSize();
        quiteBtn.onClick.AddListener(() => { UIManager.Instance.CloseUIAll(); });
        over.onClick.AddListener(() =>
        {
            // Moves forward only while both the requested page and the last served page are below
            // the server's page count, so a click cannot run past the pages the server reported.
            if (DF.rankSelect == RankSelect.JJC && DF.JJCPageNum < DF.netJJCMaxpage && DF.netJJCpage < DF.netJJCMaxpage)
            {
                DF.JJCPageNum++;
                // CancelInvoke followed by Invoke restarts a 0.3 second timer, so several quick
                // clicks send one request for the final page number. Invoke finds the method by
                // its name string, so the method must keep this exact name.
                CancelInvoke("SendJJCRankListReq");
                Invoke("SendJJCRankListReq", 0.3f);
            }
            else if (DF.rankSelect == RankSelect.Layer && DF.LayerPageNum < DF.netLayerMaxPageNum && DF.netLayerPageNum< DF.netLayerMaxPageNum)
            {
                DF.LayerPageNum++;
                CancelInvoke("SendLayerRankListReq");
                Invoke("SendLayerRankListReq", 0.3f);
            }

        });
        back.onClick.AddListener(() =>
        {
            // Going back mirrors going forward, with page 1 as the floor for both counters.
            if (DF.rankSelect == RankSelect.JJC && DF.JJCPageNum > 1 && DF.netJJCpage > 1)
            {
                DF.JJCPageNum--;
                CancelInvoke("SendJJCRankListReq");
                Invoke("SendJJCRankListReq", 0.3f);
            }
            else if (DF.rankSelect == RankSelect.Layer && DF.LayerPageNum > 1 && DF.netLayerPageNum > 1)
            {
                DF.LayerPageNum--;
                CancelInvoke("SendLayerRankListReq");
                Invoke("SendLayerRankListReq", 0.3f);
            }
        });

        jjc_Tog.onValueChanged.AddListener((bool value) =>
        {
            // Each toggle colours its own label: white while selected, yellow otherwise.
            if (value) { jjcLabel.color = Color.white; }
            else { jjcLabel.color = Color.yellow; }
            // A request is sent only when the category actually changes, so selecting the active
            // tab again does not refetch.
            if (value && DF.rankSelect != RankSelect.JJC)
            {
                scroeOrLayer.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(500);
                DF.rankSelect = RankSelect.JJC;
                SendJJCRankListReq();
            }
        });
        layer_Tog.onValueChanged.AddListener((bool value) =>
        {
            if (value) { layerLabelText.color = Color.white; }
            else { layerLabelText.color = Color.yellow; }
            if (value && DF.rankSelect != RankSelect.Layer)
            {
                scroeOrLayer.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(838);
                DF.rankSelect = RankSelect.Layer;
                SendLayerRankListReq();
            }
        });
    }
   
    private async void SendJJCRankListReq()
    {
        PageModel resultjjc = await NetManager.Instance.GameService.ArenaLeaderBoards(DF.JJCPageNum);
        // The reply is dropped if the panel closed while waiting. The served PageIndex then
        // overwrites the requested page, which keeps both counters in step.
        if (resultjjc != null && UIManager.Instance.IsOpen(EnumUIType.RankingPanel))
        {
            List<Player> result = resultjjc.Players;
            DF.netJJCpage = resultjjc.PageIndex;
            DF.JJCPageNum = resultjjc.PageIndex;
            DF.netJJCMaxpage = resultjjc.TotalPage;
            // Next is hidden from page 12 on, even when the server reports HasNext true; layer
            // mode does the same from page 4.
            if (DF.JJCPageNum >= 12) { over.gameObject.SetActive(false); }
            else over.gameObject.SetActive(resultjjc.HasNext);
            back.gameObject.SetActive(resultjjc.HasPrev);
            CheckRankInfoAndShow(result, resultjjc.PageIndex);
        }
    }
    private async void SendLayerRankListReq()
    {
        PageModel resultjjc = await NetManager.Instance.GameService.LayerLeaderBoards(DF.LayerPageNum);
        if (resultjjc != null&& UIManager.Instance.IsOpen(EnumUIType.RankingPanel))
        {
            DF.netLayerPageNum = resultjjc.PageIndex;
            DF.LayerPageNum = resultjjc.PageIndex;
            DF.netLayerMaxPageNum = resultjjc.TotalPage;
            if (DF.LayerPageNum >= 4) { over.gameObject.SetActive(false); }
            else over.gameObject.SetActive(resultjjc.HasNext);
            back.gameObject.SetActive(resultjjc.HasPrev);
            CheckRankInfoAndShow(resultjjc.Players, resultjjc.PageIndex);
        }
    }
    /// <summary>
    /// Clears every row by passing an empty list, resets DF.rankSelect to JJC, and opens a message
    /// box with text entry 9.
    /// </summary>
    public void DealWithNoRankInfoList()
    {
        Debug.Log(" DealWithNoRankInfoList ");
        GameManager.Instance.CloseWaitingPanel();
        IntRankList(new List<Player>(), 1);
        DF.rankSelect = RankSelect.JJC;
        GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(9), 40, 1, "重新加载游戏场景");

    }
    public void CheckRankInfoAndShow(List<Player> data,int page)
    {
        GameManager.Instance.CloseWaitingPanel();
        Debug.Log(" ==  CheckRankInfoAndShow");
        IntRankList(data,page);
    }
    public void IntRankList(List<Player> data,int page)
    {
        // All rows are hidden first, so rows left from a longer earlier page do not stay visible.
        for ( int i = 0; i < rankInfo.childCount; i++)
        {
            rankInfo.GetChild(i).gameObject.SetActive(false);
        }
        // An empty page also hides both paging buttons, overriding what the request handler just
        // set.
        if (data == null|| data.Count == 0)
        {
            back.gameObject.SetActive(false);
            over.gameObject.SetActive(false);
            GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(10));
        }
        else
        {
            _netInfo = data;
            List<Player> newRankList = new List<Player>();
            // At most the first five players are kept, one per row; a list of 8 shows entries 0 to
            // 4.
            if (data.Count <= 5)
            {
                for (int i = 0; i < data.Count; i++)
                    newRankList.Add(_netInfo[i]);
            }
            else
            {
                for (int i = 0; i < 5; i++)
                    newRankList.Add(_netInfo[i]);
            }
             
            UpdateInfo(newRankList,page);
        }
    }
    public void UpdateInfo(List<Player> info,int page)
    {
        if (DF.rankSelect == RankSelect.JJC)
        {
            userInfo.gameObject.SetActive(true);
            userInfo.GetComponent<RankingPanel_userfulInfo>().UpdateInfo(DF.playerData);
        }
        else
        {
            userInfo.gameObject.SetActive(false);
        }
        // Assumes rankInfo has at least five children; only the first five are used.
        for (int i = 0; i < 5; i++)
        {
            rankInfo.GetChild(i).gameObject.SetActive(false);
        }
        if (info == null || info.Count == 0)
        {
            GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(405));
            return;
        }
        for (int i = 0; i < info.Count; i++)
        {
            rankInfo.GetChild(i).gameObject.SetActive(true);
            // Rank is the position across all pages: page 3, i = 0 gives 5 * (3 - 1) + 0 + 1 = 11.
            rankInfo.GetChild(i).GetComponent<RankingPanel_PlayerInfo>().rank.text = (5 * (page - 1) + i+1).ToString();
            rankInfo.GetChild(i).GetComponent<RankingPanel_PlayerInfo>().UpdateInfo(info[i]);
        }
    }
   
}
