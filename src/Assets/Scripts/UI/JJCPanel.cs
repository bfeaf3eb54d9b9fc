/*
 * Runs the arena panel. Start wires the buttons and asks for opponents right away. SendJJCMessage
 * locks the change button for a cooldown, awaits the opponent list, sorts it into DF.JJCEnemyInfo
 * with the highest RankPoint first, and shows up to four of them. OnBattle is called from an
 * opponent row: it builds the enemy data and derived stats, then loads the PVP scene.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ChatApp.Shared;
using ATM;

public class JJCPanel : MonoBehaviour
{
    public Image jjcPanelTitle;
    public Sprite jjcPanelTitle_english;
    public Sprite jjcPanelTitle_chinese;
    public Button quiteBtn;
    public Button changeBtn;
    public Button battleRank;
    public Transform enemyGroup;
    public Transform playerInfo;
    public Text NumText;
    public Text rankText;
    /// <summary>
    /// Set in Awake; opponent rows reach the panel through it.
    /// </summary>
    public static JJCPanel Instance;
    bool SendJJCInfoReq;
    float Reqtimes;
    /// <summary>
    /// Set true by an opponent row just before OnBattle, which sets it back to false.
    /// </summary>
    public bool EDToggle;
    public int waiteTimes = 0;
    private int nextSendTickCount = Environment.TickCount;
    const int timeSpanMs = 500;
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        changeBtn.interactable = true;
        jjcPanelTitle.sprite = DF.language == 1 ? jjcPanelTitle_english : jjcPanelTitle_chinese;
      rankText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(773);
        quiteBtn.onClick.AddListener(delegate ()
        {
            UIManager.Instance.CloseUIAll();
        });
        changeBtn.onClick.AddListener(delegate ()
        {
            SendJJCMessage();
        });

      (changeBtn.transform.Find("Text")).GetComponent<Text>().text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(171);
        battleRank.onClick.AddListener(delegate ()
        {
            UIManager.Instance.OpenUICloseOthers(EnumUIType.RankingPanel);
            GameManager.Instance.SendRankListMessage();
        });

      NumText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(583) + " : " + DF.jjcNum.ToString();
        SendJJCMessage();
    }
    /// <summary>
    /// 玩家发送申请JJC跟新，服务器发送JJC对手数据
    /// </summary>
    /// 客户端发送JJC更新信息
    public async void SendJJCMessage()
    {
        changeBtn.interactable =  false;
        TimerManager.Instance.AddTimer("Change_JJC_CD", 6, delegate ()
        {
            if (changeBtn!=null)
            {
                changeBtn.interactable = true;
            }
        });
        var enemys = await NetManager.Instance.GameService.ArenaOpponents();
        if (enemys != null)
        {
            OnJJCList(enemys);
            UpdataJJCInfo(DF.JJCEnemyInfo);
            NumText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(583) + " : " + DF.jjcNum;
        }
    }
    /// <summary>
    /// 接收服务器发送的JJC信息，直接生成JJCpanel界面，从大到小排序，把强的人放上面
    /// </summary>
    /// <param name="enemys"></param>
    public void OnJJCList(ChatApp.Shared.Player[] enemys)
    {
        if(enemys.Length >= 0)
        {
            // Sorts by RankPoint with the highest first, so the strongest opponents take the top
            // rows.
            DF.JJCEnemyInfo = enemys.OrderByDescending(o => o.RankPoint).ToArray<ChatApp.Shared.Player>();
        }
    }
    /// <summary>
    /// 处理没有JJC情况
    /// </summary>
    public void DealWithNoJJCInfoList()
    {
        GameManager.Instance.CloseWaitingPanel();
        UpdataJJCInfo(new ChatApp.Shared.Player[0]);
        GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(9), 40, 1, "重新加载游戏场景", null);
    }
    /// <summary>
    /// Always refreshes the player's own row first. All opponent rows are then hidden before any
    /// are filled, so rows from an earlier list never stay visible.
    /// </summary>
    public void UpdataJJCInfo(ChatApp.Shared.Player[] info)
    {
        playerInfo.GetComponent<JJCPanel_userfulInfo>().UpdateInfo(DF.playerData);
        for (int i = 0; i < enemyGroup.childCount; i++)
        {
            enemyGroup.GetChild(i).gameObject.SetActive(false);
        }
        // Checks only the first entry for null, and stops with a HUD message before any row is
        // shown.
        if (info == null || info.Length == 0 || info[0] == null)
        {
            GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(10));
            return;
        }
        // With four or fewer entries, null entries are skipped and their rows stay hidden. With
        // more, exactly the first four are shown. In both cases enemyGroup needs a child for each
        // index used.
        if (info.Length <= 4)
        {
            for (int i = 0; i < info.Length; i++)
            {
                if (info[i] == null)
                {
                    continue;
                }
                enemyGroup.GetChild(i).GetComponent<JJCPanel_enemyInfo>().UpdateInfo(info[i]);
                enemyGroup.GetChild(i).gameObject.SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < 4; i++)
            {
                enemyGroup.GetChild(i).GetComponent<JJCPanel_enemyInfo>().UpdateInfo(info[i]);
                enemyGroup.GetChild(i).gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// 默认开启JJC
    /// </summary>
    public void IntJJCpanel()
    {
      NumText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(583) + " : " + DF.jjcNum;
    }
    public void OnBattle(ChatApp.Shared.Player data)
    {
        if (data == null)
        {
            return;
        }
        // The enemy player data must be set before DF.eDt is computed from it. The scene flag is
        // set before the load starts, and the curtain callback runs after the load.
        DF.enemyData = ATM.ATMTools.ChangeTDClientToPlayData(data);
        DF.eDt = GameData.LoadingPDtByTCP(DF.enemyData);
        EDToggle = false;
        GameManager.Instance.加载场景中阀 = true;
        GameManager.Instance.LoadScene("PVP_Panel_cc", new LoadSceneEvent(delegate () { GameManager.Instance.白云开幕式(1); }));
    }
    public void CheckJJCPanelInfoAndShow()
    {
    }
}
