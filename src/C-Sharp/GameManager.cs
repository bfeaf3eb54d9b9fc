/*
 * Keeps one persistent GameManager that owns the shared UI overlays (message box, HUD toasts,
 * award, victory and settlement panels, black-screen text, cloud transition). It turns player
 * actions into awaited calls on NetManager.Instance.GameService and writes each response back into
 * DF fields and the backpack dictionary. Scene changes go through LoadScene: it stores a callback,
 * plays the closing clouds and starts an async load whose activation Update releases once the
 * cloud animation has played through; Update then runs the callback, which usually zeroes
 * per-tower counters and calls 白云开幕式. Most request handlers switch on a Result code, where
 * negative values show a HUD message and success updates items and refreshes panels. Shared panel
 * buttons are rewired on every open, so the most recent caller decides what they do.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ATM;
using ATMTools = ATM.ATMTools;

/// <summary>
/// Lives across scene loads and is reached through the static Instance by other scripts and by its
/// own methods. Many handlers are async void, so callers cannot await them, and their UI updates
/// happen whenever the server reply arrives.
/// </summary>
public class GameManager : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake and never cleared. Code in this class mixes Instance.X and direct
        /// calls; both reach the same object as long as only one GameManager exists.
        /// </summary>
        public static GameManager Instance;

        public Transform noticeboard;
        public GameObject noticeboardText_smo;
        public GameObject noticeboardText_big;
        public Button closeBtn;
        public Button oKBtn;
        public Button noBtn;
        public Transform hudNode;
        public GameObject hud;
        public GameObject victoryPanel;
        public Text victoryText;
        public Transform netTip;
        public Text textTip;
        /// <summary>
        /// Set to true by every scene-loading path and by 白云闭幕式. It is cleared only in 删除白云预制件, and
        /// only when GameController.Instance exists. BackStartPanel will not start a load while it
        /// is true.
        /// </summary>
        public bool 加载场景中阀;
        public Text coinsNum;
        public Text diamondsNum;
        public Transform showViewPoint;
        public GameObject skillBook;
        public Transform awardIteampanel;
        public Button okBtn_awardIteampanel;
        public Button adsX2Btn;
        public Transform waitingPanel;
        public Text openmessageTip;
        public Text loadingText;
        public Image vectoryImage;
        public Transform 结算界面;
        public GameObject 黑屏文字Obj;
        public Animator 黑屏文字Ant;
        public Text 黑屏Text;
        public Button 黑屏文字Btn;
        /// <summary>
        /// Set by the 黑屏文字Btn click listener. Open黑屏TextCC polls it to end its wait early and
        /// resets it to false when it finishes, so a click before the next black-screen text has no
        /// lasting effect.
        /// </summary>
        public bool 黑屏文字点击Btn后的状态阀;
        public Button 结算界面_retryBtn;
        public Button 结算界面_nextBtn;
        public Text 结算界面_内容;
        public Transform BY_Animation;

        /// <summary>
        /// Lets the 交易行 confirm button send only one trade at a time. It becomes false after a
        /// SendTrade call, and Update turns it back to true when the "trade" entry in
        /// ZendaNix.Utils reports a remaining percentage above zero; Update then deletes that
        /// entry.
        /// </summary>
        private bool TradeToggle = true;

        public Button 全服广播公告Btn;
        public Text 全服广播公告Text;
        private int 随机广播Id = 0;
        /// <summary>
        /// Counts clicks on the broadcast button. It is incremented before each send, so the first
        /// message carries 1.
        /// </summary>
        private int 广播累计次数 = 0;

        /// <summary>
        /// Filled by OpenMessageBox in the 禁言面板 case from obj as string (null when obj is not a
        /// string). CloseForbiddenChatPanel reads it when OK is pressed.
        /// </summary>
        string _username;
        /// <summary>
        /// A new GUID string is created in Awake. Because the object persists, the value stays the
        /// same for the whole run and is passed to the login-register call in OnLeChenLogin.
        /// </summary>
        public string ContextId = string.Empty;
        public string CurrentPlatform = string.Empty;

        /// <summary>
        /// Re-entry guards. Each is set before its await and cleared in a finally block, so a
        /// second call made while a request is pending returns at once, and the flag is cleared
        /// even if the awaited call throws.
        /// </summary>
        private bool isTakeSkillBookProcess;
        private bool isExchangeBundlesProcess;
        
        /// <summary>
        /// Non-null only while a load started by the LoadScene coroutine is pending. Update watches
        /// it and sets it back to null after running the callback once.
        /// </summary>
        private AsyncOperation asyn;
        /// <summary>
        /// Holds only one callback. A second LoadScene call before the first load finishes replaces
        /// it, so only the later callback runs.
        /// </summary>
        private LoadSceneEvent OnLoadScene;
        private int barProgress;
        
        public Animator whiteCloudsAnimator;

        /// <summary>
        /// Filled by the ShowVictory overloads and read by the victory button listener. When all
        /// three are zero or empty, the button returns to the game scene directly; otherwise it
        /// opens the award panel as type 6.
        /// </summary>
        private long tempGetCoin;
        private long tempGetDimond;
        private Dictionary<int, int> tempItemsDic;
        /// <summary>
        /// Guard for DoubleAwardAds, used in the same way as the two flags above.
        /// </summary>
        private bool isBossEndAgainProcess;

        /// <summary>
        /// Found by name in Start. ShowOriginalPanel reactivates it after a failed login.
        /// </summary>
        public GameObject originalPanel;

        /// <summary>
        /// Runs before Start. The statics and the persistent object must exist before other scripts
        /// call GameManager.Instance.
        /// </summary>
        void Awake()
        {
            Instance = this;
            // Keeps this object alive across scene loads. LoadScene depends on this, because the
            // load coroutine and the Update check that completes the load both run on this object.
            DontDestroyOnLoad(this);
            ContextId = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Wires the persistent panel buttons once. Start runs only once per component, and the
        /// object is never destroyed by scene changes, so these listeners are never added twice.
        /// </summary>
        void Start()
        {
            // GameObject.Find returns only active objects, so NetPanelLocal must be active when
            // Start runs for originalPanel to be set.
            originalPanel = GameObject.Find("NetPanelLocal");
            tempGetCoin = 0;
            tempGetDimond = 0;
            tempItemsDic = new Dictionary<int, int>();
            openmessageTip.text = TextDataManger.Instance.LocalLanguageDesc(133);

            // With runInBackground true, Update, coroutines and the repeating HeartBeat invoke
            // keep running while the app has lost focus, on platforms that honor the setting.
            // NeverSleep keeps the screen on.
            Application.runInBackground = true;
            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            // Sends the broadcast text to every other client through NetManager. The counter is
            // increased first, so the text reports how many times this client has pressed the
            // button.
            全服广播公告Btn.onClick.AddListener(() =>
            {
                Debug.Log("1点击了喊话____" + 全服广播公告Text.text + " 交流群:100200300__群号:100200300_ 广播累计次数=" + 广播累计次数);

                广播累计次数++;
                NetManager.Instance.SendMessageExceptSelfAsync("_______" + 全服广播公告Text.text + "__交流群:100200300__群号:100200300  广次=" + 广播累计次数 + "_______");
                Debug.Log("2点击了喊话____" + 全服广播公告Text.text);
            });

            // Restores timeScale and hides the settlement panel before deciding the next step.
            // When DF.XHQ_1网络_2单机 is 1, the result goes to the server; otherwise the local scene
            // is reloaded.
            结算界面_nextBtn.onClick.AddListener(delegate { 
                Instance.ContinueGame();
                结算界面.gameObject.SetActive(false);
                if (DF.XHQ_1网络_2单机 == 1)
                {
                    
                    // Threshold is boNum_yg minus boNum_yg_suiji plus 5. For example, with
                    // boNum_yg 120 and boNum_yg_suiji 100 the limit is 25, so a boNum of 30 calls
                    // FreezeAC(10). The send below still happens afterwards.
                    if (XHQEnemyManage.Instance.boNum > (XHQEnemyManage.Instance.boNum_yg - XHQEnemyManage.Instance.boNum_yg_suiji + 5))
                    {
                        Debug.LogError("外挂处理 = 10绿圈");
                        Instance.FreezeAC(10);
                    }
                    // boNum is capped at 800 before it is sent. A value of 950 is stored back as
                    // 800 and sent as 800.
                    if (XHQEnemyManage.Instance.boNum >= 800)
                    {
                        XHQEnemyManage.Instance.boNum = 800;
                    }
                    SendXHQNetMessage(XHQEnemyManage.Instance.boNum);
                    
                }
                else
                {
                    Instance.GotoXHQLocalScence();
                }

            });
            // Only raises the flag. Open黑屏TextCC notices it on its next poll and closes the text
            // early.
            黑屏文字Btn.onClick.AddListener(delegate 
            {
                黑屏文字点击Btn后的状态阀 = true;

            });
            // The retry button reloads the main game scene in network mode and the local mode
            // scene otherwise. Both paths reset timeScale first.
            结算界面_retryBtn.onClick.AddListener(delegate { 
                Instance.ContinueGame();
                结算界面.gameObject.SetActive(false);

                if (DF.XHQ_1网络_2单机 == 1)
                {
                    BackGameScence();
                }
                else
                {
                    Instance.GotoXHQLocalScence();
                }

            });
            结算界面.gameObject.SetActive(false);

            
            // The victory panel's child must be named "button". The guide-tip flag passed to
            // BackGameScenceNPGudeTip is true only for layers 5, 8 and 20.
            victoryPanel.transform.Find("button").GetComponent<Button>().onClick.AddListener(delegate
            {
                Debug.Log("点击了ui_胜利Btn= ");
                victoryPanel.SetActive(false);
              
                // All three temp values are zero or empty after the one-argument ShowVictory, so
                // that overload always returns straight to the game scene.
                if (tempGetCoin == 0 && tempGetDimond == 0 && tempItemsDic.Count == 0)
                {
                    BackGameScenceNPGudeTip((DF.playerData.DataBoNum == 5 || DF.playerData.DataBoNum == 8 || DF.playerData.DataBoNum == 20));
                }
                else
                {
                    AwardIteam(6, tempGetCoin, tempGetDimond, tempItemsDic, true);
                }
               
            });

            // Starts after 5 seconds and repeats every 5 seconds. InvokeRepeating runs on scaled
            // time, so it pauses while timeScale is 0.
            InvokeRepeating("HeartBeat", 5, 5);
        }

        /// <summary>
        /// Sends only while connected. The discard operator drops the task, so a failed heartbeat
        /// is never observed here.
        /// </summary>
        private void HeartBeat()
        {
            if (NetManager.Instance.IsConnected)
                _ = NetManager.Instance.GatewayService.HeartBeat();
        }

        /// <summary>
        /// Asks the server for the total score.
        /// </summary>
        public async void GetTotalScore()
        {
            int resp = await NetManager.Instance.GameService.TurntableInit();
            // Any negative response counts as failure and keeps the previous TotalScore. Zero is
            // accepted.
            if (resp >= 0)
            {
                DF.playerData.TotalScore = resp;
            }
        }

        /// <summary>
        /// Runs every frame. It resets the trade gate and completes pending scene loads.
        /// </summary>
        void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (EventSystem.current)
                {
                    EventSystem.current.IsPointerOverGameObject();
                }
            }
            // The same "trade" key is read with the 剩余时间百分比 mode and then deleted with the 删除key
            // mode. Each timer entry therefore reopens TradeToggle at most once.
            if (ZendaNix.Utils.GetTimeDicByKey("trade", 0.5f, "剩余时间百分比") > 0)
            {
                TradeToggle = true;
                ZendaNix.Utils.GetTimeDicByKey("trade", 0.5f, "删除key");
            }
            
            // No load is pending, so nothing below applies.
            if (asyn == null)
                return;

            // Scene activation is held until the cloud animator's layer-0 state reaches
            // normalizedTime 1, which means one full play. The new scene therefore appears only
            // after the closing clouds have played through.
            if (whiteCloudsAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
            {
                asyn.allowSceneActivation = true;
            }

            // With allowSceneActivation false, Unity holds the operation near 0.9 progress and
            // isDone stays false, so this runs only after the release above. Setting asyn to null
            // makes the callback run once.
            if (asyn.isDone)
            {
                OnLoadScene?.Invoke();
                asyn = null;
            }
        }
        /// <summary>
        /// Always asks for page 1 and resets DF.JJCPageNum to 1 before the request.
        /// </summary>
        public async void SendRankListMessage()
        {
            DF.JJCPageNum = 1;
            ChatApp.Shared.PageModel playerinfos = await NetManager.Instance.GameService.ArenaLeaderBoards(DF.JJCPageNum);
            // The reply is applied only if RankingPanel is still open when it arrives; otherwise
            // it is dropped. Page values come from the reply, and the next and previous buttons
            // follow HasNext and HasPrev.
            if (playerinfos != null)
            {
                if (UIManager.Instance.IsOpen(EnumUIType.RankingPanel))
                {
                    var players = playerinfos.Players;
                    DF.netJJCpage = playerinfos.PageIndex;
                    DF.JJCPageNum = playerinfos.PageIndex;
                    DF.netJJCMaxpage = playerinfos.TotalPage;
                    DF.rankSelect = RankSelect.JJC;
                    RankingPanel.instance.CheckRankInfoAndShow(players, playerinfos.PageIndex);
                    RankingPanel.instance.over.gameObject.SetActive(playerinfos.HasNext);
                    RankingPanel.instance.back.gameObject.SetActive(playerinfos.HasPrev);
                    return;
                }
            }
        }

        /// <summary>
        /// Copies the view count, rewarded stages and view days from the ad-init reply. A null
        /// reply leaves the old values.
        /// </summary>
        public async void AdsStart()
        {
            var info = await NetManager.Instance.GameService.InitPangolin();
            if (info != null)
            {
                DF.adsNum = info.Views;
                DF.SignStage = info.Rewarded;
                DF.SignData = info.ViewDays;
            }
        }

        /// <summary>
        /// Sends the capped count and maps negative results to error sounds and messages.
        /// </summary>
        private async void SendXHQNetMessage(int BoNum)
        {
            ChatApp.Shared.GreenCircleResponse resp = await NetManager.Instance.GameService.GreenCircleEnd(BoNum);
            // Results -1, -2 and -3 each pair the same error sound with a different localized
            // text.
            switch (resp.Result)
            {

                case -1:
                    AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等", 1f, 1f);
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(353));
                    break;
                case -2:
                    AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等", 1f, 1f);
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(372));
                    break;
                case -3:
                    AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等", 1f, 1f);
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(105));
                    break;
                // Every other result, including 0, counts as success and goes to GetXHQGift.
                default:
                    //更新UI
                    GetXHQGift(resp.GreenCircleTimes, resp.ItemDic);

                    break;
            }
        }

        /// <summary>
        /// Also called with pushed data. It closes the waiting panel if shown and stores the
        /// remaining count before anything else, so the left panel shows the new count.
        /// </summary>
        public void GetXHQGift(int time, Dictionary<int, int> itemDic)
        {
            if (waitingPanel.gameObject.activeSelf)
            {
                CloseWaitingPanel();
            }

            // The server's count replaces the local value instead of adjusting it.
            DF.XHQLeftTimes = time;

            if (ScrUILeftPanle.Instance != null)
            {
                ScrUILeftPanle.Instance.FubenState();
            }

            // Items are added to the backpack first, then shown. Type 3 sends this to the
            // Dictionary overload of AwardIteam, whose OK button calls BackGameScence.
            if (itemDic != null && itemDic.Count > 0)
            {
                BackPackAddIteamList(itemDic);
                AwardIteam(3, 0, 0, itemDic, false);
            }
            else
            {
                // The type argument comes from localized text, so the OK button behavior depends
                // on that text matching one of OpenMessageBox's case labels.
                OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(348), 35, 1f, TextDataManger.Instance.LocalLanguageDesc(349));
            }
        }

        /// <summary>
        /// Resets timeScale to 1 when the panel opens, so any pause is lifted while the text is
        /// shown.
        /// </summary>
        public void 结算界面ShowText(string str) {
            结算界面.gameObject.SetActive(true);
            Instance.ContinueGame();
            结算界面_内容.text = str;
        }
        

        /// <summary>
        /// Loads a full player snapshot. The order matters: DF.playerData is converted first, so
        /// the LoadingPDtByTCP call below works on the new data.
        /// </summary>
        public void GetPlayerData(ChatApp.Shared.Player tdClient)
        {
            DF.jjcNum = tdClient.BattleData.ArenaTimes;
            DF.jjcScore = tdClient.RankPoint;
            // The backpack dictionary is rebuilt from the player's item list before
            // ATMTools.DisposeBackPackInfo runs on it.
            DF.playerData = ATMTools.ChangeTDClientToPlayData(tdClient);
            GameData.UpdateBPDic(tdClient.PlayerData.ItemDic);
            ATMTools.DisposeBackPackInfo();
            // DF.pDt is recomputed from the new player data. The rest of this class repeats this
            // call whenever tower stats or items change.
            DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
            DF.LuMasterLeftTimes = tdClient.BattleData.LuMasterTimes;      //玩家剩余鹿大师名额
            DF.XHQLeftTimes = tdClient.BattleData.GreenCircleTimes;        //玩家剩余下魂区名额
            if (ScrUILeftPanle.Instance != null)
            {
                ScrUILeftPanle.Instance.FubenState();
            }
        }

        /// <summary>
        /// Shows the voucher reward text, then copies the new ad and voucher counters and refreshes
        /// the shop panel.
        /// </summary>
        public void OnAdsOver(ChatApp.Shared.PangolinEndResponse result)
        {
            string gift = TextDataManger.Instance.LocalLanguageDesc(20) + " " + result.GetVoucher + " " + TextDataManger.Instance.LocalLanguageDesc(491);
            OpenMessageBox(gift, 50);
            if (ScrUILeftPanle.Instance != null)
            {
                ScrUILeftPanle.Instance.FubenState();
            }
            ATMTools.DisposeBackPackInfo();
            ScrUIRightPanle.Instance.刷新UI金币();
            // The DF values are written before the NewShopPanel refreshes below, so those
            // refreshes read the new counts.
            DF.SignData = result.ViewDays;
            DF.adsNum = result.Views;
            DF.dhqNum = result.Voucher;
            NewShopPanel.Instance.UpdateMoshiNumText();
            NewShopPanel.Instance.UpdateDHQNum();
            NewShopPanel.Instance.CheckJQBPanelBtn();
            NewShopPanel.Instance.InitAd();
        }

        /** 
         *  处理吃药后的数据
         *  apNum   吃药后的值
         *  trID    塔的ID
         *  iteamID 吃药的道具ID
         */
        public void OnMedicine(double apNum, int trID, int iteamID, int selectAp)
        {
            // An apNum of 0 means nothing was applied, and the item is kept. Otherwise one item is
            // consumed before the stat changes.
            if (apNum != 0)
            {
                //生效后删除道具
                UseIteam(iteamID);
                // The HUD shows the change multiplied by 1000 with two decimals. For example, Hp
                // 0.5 becoming 0.512 shows 12.00. Only the Atk case wraps the value in Math.Abs,
                // so the other cases can show a negative number. In every case the mirror field is
                // set to apNum plus 999.
                switch (selectAp)
                {
                    case 1:
                        // The difference is computed before the assignment below, so it uses the
                        // old Hp value.
                        ShowHUD(TextDataManger.Instance.LocalLanguageDesc(87) + "  <color=#325EFFff> " + (1000 * (apNum - DF.playerData.ZzTrList[trID].Hp)).ToString("F2") + " </color> " + TextDataManger.Instance.LocalLanguageDesc(91));
                        DF.playerData.ZzTrList[trID].Hp = apNum;
                        // Writes the mirror value, which stays apNum plus 999.
                        DF.playerData.ZzTrList_yg[trID].Hp = apNum + 999;

                        break;
                    case 2:
                        ShowHUD(TextDataManger.Instance.LocalLanguageDesc(88) + "  <color=#325EFFff> " + Math.Abs(1000 * (apNum - DF.playerData.ZzTrList[trID].Atk)).ToString("F2") + " </color> " + TextDataManger.Instance.LocalLanguageDesc(91));
                        DF.playerData.ZzTrList[trID].Atk = apNum;
                        DF.playerData.ZzTrList_yg[trID].Atk = apNum + 999;
                        break;
                    case 3:
                        ShowHUD(TextDataManger.Instance.LocalLanguageDesc(89) + "  <color=#325EFFff> " + (1000 * (apNum - DF.playerData.ZzTrList[trID].AtkSP)).ToString("F2") + " </color> " + TextDataManger.Instance.LocalLanguageDesc(91));
                        DF.playerData.ZzTrList[trID].AtkSP = apNum;
                        DF.playerData.ZzTrList_yg[trID].AtkSP = apNum + 999;
                        break;
                    case 4:
                        ShowHUD(TextDataManger.Instance.LocalLanguageDesc(90) + "  <color=#325EFFff> " + (1000 * (apNum - DF.playerData.ZzTrList[trID].AtkRG)).ToString("F2") + " </color> " + TextDataManger.Instance.LocalLanguageDesc(91));
                        DF.playerData.ZzTrList[trID].AtkRG = apNum;
                        DF.playerData.ZzTrList_yg[trID].AtkRG = apNum + 999;
                        break;
                }
                // Runs for every nonzero apNum, including a selectAp outside 1 to 4, where the
                // item is consumed but no stat changes.
                DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
                ScrUIRightPanle.Instance.刷新塔的各项属性();
            }
        }

        /// <summary>
        /// Reloads GameMainPanel. The callback runs once, after the scene has activated.
        /// </summary>
        public void BackGameScence(bool lowPlayerTog = false)
        {
            Instance.ContinueGame();
            加载场景中阀 = true;
            LoadScene("GameMainPanel", () =>
            {
                // The flag is cleared before scheduling, so only the first return after it is set
                // shows the tip. The tip appears 35 seconds of scaled time later.
                if (DF.需要新手提示没有引导的阀)
                {
                    DF.需要新手提示没有引导的阀 = false;
                    Invoke("NewPlayerTip",35);
                }
                
                // DF.DataTrAttValue and DF.DataTrDeathEnemy must each hold at least 4 elements.
                // Slots 0 to 3 are zeroed on every return.
                for (int index = 0; index < 4; index++)
                {
                    DF.DataTrAttValue[index] = 0;
                    DF.DataTrDeathEnemy[index] = 0;
                }
                白云开幕式();
            });
        }

        /// <summary>
        /// Each scene load calls this first because Invoke timers and WaitForSeconds use scaled
        /// time. With timeScale 0, the 删除白云预制件 invoke and the black-screen coroutine would never
        /// advance.
        /// </summary>
        public void ContinueGame()
        {
            Time.timeScale = 1;
        }
        /// <summary>
        /// Called only through Invoke with its name as a string, so renaming it silently stops the
        /// tip. The text stays up for at most 22.5 seconds (see Open黑屏TextCC).
        /// </summary>
        private void NewPlayerTip() {
            Debug.LogWarning("0_没有强制的引导,试试耐心发掘游戏的乐趣,希望你不要打开攻略,那就剧透了哈哈哈");
            StartCoroutine(Open黑屏TextCC(TextDataManger.Instance.LocalLanguageDesc(316), 15));
        }
        /// <summary>
        /// Sets red-dot counters before loading: layer 5 sets the market counter, 8 the shop,
        /// activity and cjg counters, 10 the fuben counter, and 20 the pvp and rank counters.
        /// </summary>
        public void BackGameScenceNPGudeTip(bool ShowTogs = false) {
            
            // Each check compares against the current DF.playerData.DataBoNum, so only the
            // matching layer's buttons are marked.
            if (DF.playerData.DataBoNum == 5) { RedPotManger.marketBtnNum = 1; }
            if (DF.playerData.DataBoNum == 8) { 
                RedPotManger.shopBtnNum = 1;
                RedPotManger.activityBtnNum = 1;
                RedPotManger.cjgBtnNum = 1;
            }
            if (DF.playerData.DataBoNum == 10) { RedPotManger.fubenBtnNum = 1; }
            if (DF.playerData.DataBoNum == 20) { 
                RedPotManger.pvpBtnNum = 1;
                RedPotManger.rankBtnNum = 1;
            }
            // Called before the load, so it reads ScrUILeftPanle.Instance from the scene being
            // left. The check is repeated after the load for the new scene.
            if ( ScrUILeftPanle.Instance.CheckJJLGift()){
                RedPotManger.activityBtnNum = 1;
            }

            Instance.ContinueGame();
            加载场景中阀 = true;
            // The callback runs after activation, so ScrUILeftPanle.Instance there belongs to the
            // newly loaded scene.
            LoadScene("GameMainPanel", () =>
            {
                Debug.Log("成功切换场景");
                for (int index = 0; index < 4; index++)
                {
                    DF.DataTrAttValue[index] = 0;
                    DF.DataTrDeathEnemy[index] = 0;
                }
                白云开幕式();
                // The 30-second black-screen text appears only once, because DF.first2Layer is
                // cleared right after. DoubleAwardAds sets it again when the reply's layer is 5.
                if (DF.first2Layer)
                {
                    StartCoroutine(Open黑屏TextCC(TextDataManger.Instance.LocalLanguageDesc(327), 30));
                }
                DF.first2Layer = false;
                ScrUILeftPanle.Instance.开关按钮摆动组(ShowTogs);

                // Sets the activity counter to 2 and adds a JJL red-dot type to the new scene's
                // list.
                if (ScrUILeftPanle.Instance.CheckJJLGift())
                {
                    RedPotManger.activityBtnNum = 2;
                    ScrUILeftPanle.Instance.ActivityRedPotType.Add(ActivityRedPot.JJL);
                }
  
            });
        }

        /**
         * 掉落后触发
         */
        public void OnDrop(int itemID)
        {
            // -1 is the only id treated as invalid. Any other id, including 0, is passed to
            // GameData.IteamDataAnalysis.
            if (itemID != -1)
            {
                GameData.IteamDataAnalysis(itemID);
            }
            else
            {
                Debug.Log("数据异常!!!!!");
            }

        }

        /** 
         * 显示等待界面
         */
        public void ShowWaitingPanel()
        {
            waitingPanel.gameObject.SetActive(true);
        }

        /** 
         * 关闭等待界面
         */
        public void CloseWaitingPanel()
        {
            waitingPanel.gameObject.SetActive(false);
        }
        /// <summary>
        /// Sets DF.此账号已封号 on every call, even when it returns early below.
        /// </summary>
        public void FreezeAC(float 封号延迟 = 10)
        {
            DF.此账号已封号 = true;

            // The 30-second "FreezeAC" timer works as a lock. While it has time left, further
            // calls do not schedule another Freeze.
            if (TimerManager.Instance.GetTimerLeft("FreezeAC") > 0) {
                return;
            }
            TimerManager.Instance.AddTimer("FreezeAC", 30, delegate
            {
                
            });
            // Float Random.Range includes both ends, so with the default of 10 the Freeze request
            // goes out between 0 and 10 seconds later.
            float 封号延迟时间 = UnityEngine.Random.Range(0,封号延迟);
            TimerManager.Instance.AddTimer("Freeze",封号延迟时间, delegate
            {
                Freeze();
            });
        }

        /// <summary>
        /// Only a server result of 2 leads to the start scene.
        /// </summary>
        public async void Freeze() {
            int result = await NetManager.Instance.GameService.Freeze();
            if (result == 2)
            {
                // Int Random.Range excludes its upper bound, so FreezeBackSTPanel runs 10 to 59
                // seconds later on scaled time.
                Invoke("FreezeBackSTPanel", UnityEngine.Random.Range(10,60));
            }
        }
        /// <summary>
        /// Rebuilds DF.ACGifts from the bundle list. The list is cleared after the await, so it
        /// keeps its old content while the request is pending.
        /// </summary>
        public async void GetNetGifts()
        {
            ChatApp.Shared.BundleResponse[] infos = await NetManager.Instance.GameService.InitBundles();
            // An empty reply leaves the list empty and skips the shop refresh.
            DF.ACGifts.Clear();
            if (infos.Length > 0)
            {
                foreach (ChatApp.Shared.BundleResponse item in infos)
                {
                    DF.ACGifts.Add(item);
                }
                if (NewShopPanel.Instance != null)
                {
                    NewShopPanel.Instance.UpdatGiftContent();
                }
            }
        }
        /// <summary>
        /// A null reply leaves the previous reward list and day index unchanged.
        /// </summary>
        public async void SendGetDayStageGift() {
            ChatApp.Shared.InitCuteNewResponse res = await NetManager.Instance.GameService.InitCuteNew();
            if (res != null)
            {
                DF._MoeSinRewardedList = res.RewardList;
                DF._MoeSinIndex = res.Days;
            }
        }
        
        /// <summary>
        /// Unlike BackStartPanel, it does not check 加载场景中阀 before loading.
        /// </summary>
        public void FreezeBackSTPanel() {
            加载场景中阀 = true;
            //冻结账号执行
            LoadScene("Start_ATM_local", () =>
            {
                白云开幕式();
                // Both branches show the notice after the start scene has loaded and the clouds
                // have started to open. The fixed-text branch uses the one-argument overload, so
                // every button only closes the box.
                if (DF.adsTog)
                {
                    OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(297) + DF.playerData.UserID + TextDataManger.Instance.LocalLanguageDesc(299) + DF.QQGroup, 40);
                }
                else
                {
                    OpenMessageBox("服务器巡逻客户端端口号: (" + DF.playerData.UserID + ") +出现高风险数据  已将您离开游戏,本次操作未封IP,未封设备,已将账号临时冻结 ,请咨询客服反馈申诉");
                }
            });
        }

        /// <summary>
        /// Ignored while another load is marked as running. 删除白云预制件 clears the mark only when a
        /// GameController exists in the scene.
        /// </summary>
        public void BackStartPanel()
        {
            if (!Instance.加载场景中阀)
            {
                Instance.加载场景中阀 = true;
                LoadScene("Start_ATM_local", () =>
                {
                    Debug.Log("成功切换场景");
                    白云开幕式();
                });
            }
        }

        /// <summary>
        /// Result -1 and -2 each show their own message; every other value shows a third message.
        /// </summary>
        private async void ForbiddenChat(string evilName, int type)
        {
            int resp = await NetManager.Instance.GameService.ChatForbidden(evilName, type);
            if (resp == -1)
            {
                ShowHUD(TextDataManger.Instance.LocalLanguageDesc(373));
            }
            else if (resp == -2)
            {
                ShowHUD(TextDataManger.Instance.LocalLanguageDesc(374));
            }
            else
            {
                ShowHUD(TextDataManger.Instance.LocalLanguageDesc(375));
            }
        }

        /**
         * 进入弹窗
         * cCount 当为064时 为57, 否则为50
         * 066固定为50
         * 025固定为35
         * 活动中心57
         */
        public void OpenMessageBox(string str, int sizi ,float num = 1 ,string type = "普通弹窗", object obj = null)
        {
            // Null or empty text returns and leaves the panel as it was. This is the one-button
            // layout: noBtn is hidden below.
            if (string.IsNullOrEmpty(str))
                return;
            // Up to 90 characters go to the big text object and longer text goes to the small one.
            // Only the chosen object is active, and sizi sets its font size.
            if (str.Length <= 90)
            {
                noticeboardText_smo.SetActive(false);
                Text text = noticeboardText_big.transform.GetComponent<Text>();
                text.text = str;
                text.fontSize = sizi;
                noticeboardText_big.SetActive(true);
            }
            else
            {
                noticeboardText_big.SetActive(false);
                Text text = noticeboardText_smo.transform.GetComponent<Text>();
                text.text = str;
                text.fontSize = sizi;
                noticeboardText_smo.SetActive(true);
            }
            // num scales the whole panel in x and y. The value stays on the panel until a later
            // call sets a new one.
            noticeboard.localScale = new Vector3(num, num, 1f);
            noticeboard.gameObject.SetActive(true);
            // Both buttons are cleared, and closeBtn always gets CloseMessageBoxPanel first. Cases
            // that add another close listener therefore hide the box and also run their own
            // action.
            closeBtn.onClick.RemoveAllListeners();
            oKBtn.onClick.RemoveAllListeners();
            closeBtn.onClick.AddListener(CloseMessageBoxPanel);
            noBtn.gameObject.SetActive(false);
            // A type that matches no case leaves the OK button with no listener.
            switch (type)
            {
                // The name stored here is sent with type 1 when OK is pressed.
                case "禁言面板":
                    _username = obj as string;
                    oKBtn.onClick.AddListener(CloseForbiddenChatPanel);
                    break;
                case "普通弹窗":
                    oKBtn.onClick.AddListener(CloseMessageBoxPanel);
                    break;
                case "通知面板":
                    // The OK button hides the box and reloads the main game scene.
                    oKBtn.onClick.AddListener(delegate
                    {
                        noticeboard.gameObject.SetActive(false);
                        BackGameScence();
                    });
                    break;
                case "版本校验":
                    oKBtn.onClick.AddListener(delegate
                    {
                        noticeboard.gameObject.SetActive(false);
                        Debug.Log("退出");
                        Application.Quit();
                    });
                    closeBtn.onClick.AddListener(delegate
                    {
                        noticeboard.gameObject.SetActive(false);
                        Debug.Log("退出");
                        Application.Quit();
                    });
                    break;
                case "返回登录场景":
                    oKBtn.onClick.AddListener(delegate
                    {
                        noticeboard.gameObject.SetActive(false);
                        BackStartPanel();
                    });
                    closeBtn.onClick.AddListener(delegate
                    {
                        noticeboard.gameObject.SetActive(false);
                        BackStartPanel();
                    });
                    break;
                case "当前账号已在别处登陆":
                    oKBtn.onClick.AddListener(delegate
                    {
                        noticeboard.gameObject.SetActive(false);
                        BackStartPanel();
                    });
                    closeBtn.onClick.AddListener(delegate
                    {
                        noticeboard.gameObject.SetActive(false);
                        Debug.Log("退出");
                        Application.Quit();
                    });
                    break;
                case "挑战失败":
                    oKBtn.onClick.AddListener(delegate
                    {
                        noticeboard.gameObject.SetActive(false);
                        BackGameScence();
                    });
                    closeBtn.onClick.AddListener(delegate
                    {
                        noticeboard.gameObject.SetActive(false);
                        BackGameScence();
                    });
                    break;
                // The 0.3-second "buyOrSaleBtn" timer limits how fast OK can be pressed. A press
                // while it runs shows a HUD message and leaves the box open.
                case "交易行":
                    oKBtn.onClick.AddListener(delegate
                    {
                        // The timer is started on a successful press, so only the next 0.3 seconds
                        // are blocked.
                        if (TimerManager.Instance.GetTimerLeft("buyOrSaleBtn") <= 0)
                        {
                            TimerManager.Instance.AddTimer("buyOrSaleBtn", 0.3f, delegate
                            {

                            });
                        }
                        else
                        {
                            ShowHUD(TextDataManger.Instance.LocalLanguageDesc(376));
                            return;
                        }

                        // obj must be a MarketSendInfo. A null obj returns with the box still
                        // visible.
                        if (obj == null)
                            return;

                        MarketSendInfo info = (MarketSendInfo)obj;
                        int itemId = info.iteamID;
                        int _type = info.type;
                        int _count = info.count;

                        noticeboard.gameObject.SetActive(false);
                        // Only one trade passes until Update reopens TradeToggle. The market panel
                        // below is refreshed in both branches.
                        if (TradeToggle)
                        {
                            Debug.Log("+++发送OnTrade+++  _iteamId=" + itemId + "  _type=" + _type + "  _count=" + _count);
                            SendTrade(itemId, _type, _count);
                            TradeToggle = false;
                        }
                        else
                        {
                            ShowHUD(TextDataManger.Instance.LocalLanguageDesc(115));
                        }
                        MarketPanelPageVersion.Instance.CloseIteamSelect();
                        MarketPanelPageVersion.Instance.IntInfoPanel();
                        MarketPanelPageVersion.Instance.UpdateButtonIsUseful();
                    });
                    break;
                // Nothing is sent here. OK only recomputes stats and the backpack view.
                case "吃药":
                    oKBtn.onClick.AddListener(delegate
                    {
                        DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
                        ScrUIRightPanle.Instance.刷新塔的各项属性();
                        ATMTools.DisposeBackPackInfo();
                        noticeboard.gameObject.SetActive(false);
                    });
                    break;
                case "重新加载游戏场景":
                    oKBtn.onClick.AddListener(delegate
                    {
                        noticeboard.gameObject.SetActive(false);
                        BackGameScence();
                    });
                    closeBtn.onClick.AddListener(delegate
                    {
                        noticeboard.gameObject.SetActive(false);
                        BackGameScence();
                    });
                    break;
                // Both buttons finish the boss fight, so closing the box cannot skip OnBossOver.
                case "GoBoss激活码":
                    oKBtn.onClick.AddListener(delegate
                    {
                        noticeboard.gameObject.SetActive(false);
                        ScrEnemyManageCC.Instance.OnBossOver();
                    });
                    closeBtn.onClick.AddListener(delegate
                    {
                        noticeboard.gameObject.SetActive(false);
                        ScrEnemyManageCC.Instance.OnBossOver();
                    });
                    break;
                case "购买商品":
                    oKBtn.onClick.AddListener(delegate
                    {
                        noticeboard.gameObject.SetActive(false);
                        Debug.LogWarning("购买商品 : " + ((CommodityData)obj)?.Name);
                    });
                    break;
                case "购买礼包":
                    oKBtn.onClick.AddListener(delegate
                    {
                        noticeboard.gameObject.SetActive(false);
                        Debug.LogWarning("购买礼包 : " + ((KacData)obj)?.Name);
                    });
                    break;
                // obj is expected to be the int array {tower id, item id} built by
                // CheckSkillBookNetType. The cast happens when OK is pressed.
                case "66确认":
                    oKBtn.onClick.AddListener(delegate
                    {
                        // The box is hidden before the null check, so a null array just closes it.
                        int[] value = (int[])obj;
                        noticeboard.gameObject.SetActive(false);
                        if (value != null)
                        {
                            Debug.Log("***66确认*******" + value[0] + "  " + value[1]);
                            SendTakeSixSixMessage(value[0], value[1]);
                        }
                        Debug.Log("===================");
                    });
                    break;
                // obj holds {product id, count}. A null obj returns with the box still open.
                case "活动商品":
                    oKBtn.onClick.AddListener(delegate
                    {
                        if (obj == null)
                            return;
                        int[] value = (int[])obj;
                        SendBuyActivityProduct(value[0], value[1]);
                        noticeboard.gameObject.SetActive(false);
                    });
                    break;
                case "我的塔防广告":
                    oKBtn.onClick.AddListener(delegate
                    {
                        noticeboard.gameObject.SetActive(false);
                        Application.OpenURL(@"https://www.taptap.com/app/YOUR_APP_ID");
                    });
                    break;

                // Starts group selling only when the market panel is open. Its info panel is
                // re-initialised either way.
                case "批量出售":
                    oKBtn.onClick.AddListener(delegate
                    {
                        noticeboard.gameObject.SetActive(false);

                        if (UIManager.Instance.IsOpen(EnumUIType.MarketPanel))
                        {
                            MarketPanelPageVersion.Instance.SaleGroupTip.gameObject.SetActive(true);
                            MarketPanelPageVersion.Instance.isStartGroupSale = true;
                        }
                        MarketPanelPageVersion.Instance.IntInfoPanel();
                    });
                    break;

                case "广告提示Unity":
                    oKBtn.onClick.AddListener(delegate
                    {
                        noticeboard.gameObject.SetActive(false);
                    });
                    closeBtn.onClick.AddListener(delegate
                    {
                        noticeboard.gameObject.SetActive(false);
                    });
                    break;
                case "广告提示Yomob":
                    oKBtn.onClick.AddListener(delegate
                    {
                        noticeboard.gameObject.SetActive(false);
                    });
                    closeBtn.onClick.AddListener(delegate
                    {
                        noticeboard.gameObject.SetActive(false);
                    });
                    break;

                // Loads the FB_xunhuanquancc scene with the same per-tower reset and cloud opening
                // that the other scene loads use.
                case "XHQ":
                    oKBtn.onClick.AddListener(delegate
                    {
                        noticeboard.gameObject.SetActive(false);

                        加载场景中阀 = true;
                        LoadScene("FB_xunhuanquancc", () =>
                        {
                            Debug.Log("成功切换场景");
                            for (int index = 0; index < 4; index++)
                            {
                                DF.DataTrAttValue[index] = 0;
                                DF.DataTrDeathEnemy[index] = 0;
                            }

                            白云开幕式();
                        });
                    });
                    break;

                // obj is unboxed as the int exchange code. The box is hidden before the null
                // check.
                case "发送兑换申请":
                    oKBtn.onClick.AddListener(delegate {
                        noticeboard.gameObject.SetActive(false);
                        
                        if (obj == null)
                            return;
                        
                        SendNetDHPanel((int)obj);

                    });
                    closeBtn.onClick.AddListener(delegate {
                        noticeboard.gameObject.SetActive(false);
                    });
                    break;
                // Exchanges the score with mode 2. 积分兑换魔石 then reloads the game scene.
                case "心魔之路特殊兑换退出":
                    oKBtn.onClick.AddListener(delegate {
                        noticeboard.gameObject.SetActive(false);
                        积分兑换魔石(2);
                    });
                    closeBtn.onClick.AddListener(delegate {
                        noticeboard.gameObject.SetActive(false);
                    });
                    break;
                case "商店礼包":
                    // SendGetGiftGoods starts the 5-second "AcGift" timer after a failed exchange.
                    // While it runs, OK shows a message and keeps the box open.
                    oKBtn.onClick.AddListener(delegate
                    {
                        if (TimerManager.Instance.GetTimerLeft("AcGift") <= 0)
                        {
                            noticeboard.gameObject.SetActive(false);
                            if (obj == null)
                                return;
                            SendGetGiftGoods((ChatApp.Shared.BundleResponse)obj);
                        }
                        else
                        {
                            ShowHUD(TextDataManger.Instance.LocalLanguageDesc(376));
                        }
                    });
                    closeBtn.onClick.AddListener(delegate
                    {
                        noticeboard.gameObject.SetActive(false);
                    });
                    break;
                // obj is the child index under CJGPanel.Instance.playerCPNode whose MyCJGSample
                // performs the purchase.
                case "藏经阁":
                    oKBtn.onClick.AddListener(delegate {
                        noticeboard.gameObject.SetActive(false);
                        CJGPanel.Instance.playerCPNode.GetChild((int)obj).GetComponent<MyCJGSample>().GetBuyBookLibrary();
                    });
                    closeBtn.onClick.AddListener(delegate {
                        noticeboard.gameObject.SetActive(false);
                    });
                    break;
                // A null obj sets the level to 1. The value is saved under PlayerPrefs key
                // "EnemyNumLevel", and the game scene is reloaded.
                case "同屏小兵数量":
                    oKBtn.onClick.AddListener(delegate
                    {
                        noticeboard.gameObject.SetActive(false);
                        if (obj != null)
                        {
                            DF.Eff_小兵数量 = (int)obj;
                        }
                        else {
                            DF.Eff_小兵数量 = 1;
                        }
                        // Saved before the reload, so the new scene can read it.
                        PlayerPrefs.SetInt("EnemyNumLevel", DF.Eff_小兵数量);
                        BackGameScence();
                    });
                    closeBtn.onClick.AddListener(delegate
                    {
                        noticeboard.gameObject.SetActive(false);
                    });
                    break;
            }
        }

        /** 
         * 普通弹窗
         */
        public void OpenMessageBox(string str, string type = "普通弹窗")
        {
            // The two-button layout. The text always goes to the big text object at size 50,
            // whatever its length.
            if (string.IsNullOrEmpty(str))
                return;
            noticeboard.gameObject.SetActive(true);
            noticeboardText_smo.SetActive(false);
            Text text = noticeboardText_big.transform.GetComponent<Text>();
            text.text = str;
            text.fontSize = 50;
            noticeboardText_big.SetActive(true);
            noBtn.gameObject.SetActive(true);
            oKBtn.gameObject.SetActive(true);
            noBtn.onClick.RemoveAllListeners();
            oKBtn.onClick.RemoveAllListeners();
            // Unmatched types, including the default "普通弹窗", make all three buttons just close the
            // box.
            switch (type)
            {
                // OK disconnects and quits. No and close close every UI through UIManager and then
                // the box.
                case "退出游戏":
                    oKBtn.onClick.AddListener(delegate ()
                    {
                        CloseClient();
                    });
                    noBtn.onClick.AddListener(delegate ()
                    {
                        UIManager.Instance.CloseUIAll();
                        CloseMessageBoxPanel();
                    });
                    closeBtn.onClick.AddListener(delegate
                    {
                        UIManager.Instance.CloseUIAll();
                        CloseMessageBoxPanel();
                    });
                    break;
                // No returns to the start scene, and OK and close both quit through CloseClient.
                case "乐辰SDK":
                    noBtn.onClick.AddListener(delegate ()
                    {
                        BackStartPanel();
                    });
                    oKBtn.onClick.AddListener(delegate ()
                    {
                        CloseMessageBoxPanel();
                        CloseClient();
                    });
                    closeBtn.onClick.AddListener(delegate
                    {
                        CloseClient();
                    });
                    break;
                default:
                    oKBtn.onClick.AddListener(CloseMessageBoxPanel);
                    noBtn.onClick.AddListener(CloseMessageBoxPanel);
                    closeBtn.onClick.AddListener(CloseMessageBoxPanel);
                    break;
            }
        }


        //新手
        public IEnumerator Open黑屏TextCC(string cStr,float c关闭时间) {
            // Two fixed 1.5-second steps come first. Then up to c关闭时间 × 10 waits of c关闭时间 / 100
            // seconds, so the longest wait is c关闭时间² / 10 seconds: 15 gives 150 × 0.15 = 22.5 s,
            // and 30 gives 300 × 0.3 = 90 s.
            黑屏文字Obj.SetActive(true);
            黑屏文字Ant.Play("黑屏Text", 0, 0f);
            黑屏Text.text = cStr;
            AudioManager.Instance.PlayAudioEffect("各种三元后续", 1f, 1f);
            yield return new WaitForSeconds(1.5f);
            AudioManager.Instance.PlayAudioEffect("心魔_最后一个选中声音", 2f, 1f);
            yield return new WaitForSeconds(1.5f);
            黑屏文字Btn.interactable = true;
            // The click flag is checked once per wait step, so a click ends the text within one
            // step.
            for (int i = 0; i < c关闭时间*10; i++) {
                if (黑屏文字点击Btn后的状态阀) {
                    break;
                }
                yield return new WaitForSeconds(c关闭时间 / 100);
            }
            // The close animation gets 1 second before the object is hidden and the button and
            // flag are reset for the next call.
            AudioManager.Instance.PlayAudioEffect("点击_任意非ui区域", 2f, 1f);
            黑屏文字Ant.Play("黑屏Off_Text", 0, 0f);
            yield return new WaitForSeconds(1f);
            黑屏文字Obj.SetActive(false);
            黑屏文字Btn.interactable = false;
            黑屏文字点击Btn后的状态阀 = false;
        }

        /// <summary>
        /// Awaits the disconnect before quitting.
        /// </summary>
        public async void CloseClient()
        {
            await NetManager.Instance.DisconnectAsync();
            // Invoke uses scaled time, so the quit runs 0.2 seconds later only while timeScale is
            // above zero.
            Invoke("InvokeQuit", 0.2f);
        }

        public void InvokeQuit()
        {
            Application.Quit();
        }

        /// <summary>
        /// num is the new total. The bracket is found with the old DF.DHQCoast, so callers must
        /// call this before storing the new total. For example, a bracket with lv 2, DHQCoast 100
        /// and NextCoast 300, a current total of 150 and num 320 gives VipLv 3.
        /// </summary>
        public void CheckVipAddChange(long num)
        {
            foreach (var item in DF.vipInfo)
            {
                // Picks the first entry whose range from DHQCoast up to (not including) NextCoast
                // contains the current total. The level rises by at most one step, even when num
                // passes several brackets.
                if (item.NextCoast > DF.DHQCoast && item.DHQCoast <= DF.DHQCoast)
                {
                    if (num >= item.NextCoast)
                    {
                        DF.VipLv = item.lv + 1;
                        DF.SignTimeScale = item.timeScale;

                        UpdateGameData();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the level from the bracket holding the current total. If no entry matches, VipLv
        /// and SignTimeScale stay unchanged.
        /// </summary>
        public void UpdatekVipLv()
        {
            foreach (var item in DF.vipInfo)
            {
                if (item.NextCoast > DF.DHQCoast && item.DHQCoast <= DF.DHQCoast)
                {
                    DF.VipLv = item.lv;
                    DF.SignTimeScale = item.timeScale;
                    return;
                }
            }
        }

        /// <summary>
        /// 各系统界面打开的条件等级
        /// </summary>
        public async void LayerConfig()
        {
            // Loads the layer and VIP limits for each feature.
            var gameConfig = await NetManager.Instance.GameService.DefaultConfig();
            // A negative activity layer is treated as an invalid config, and all ten limits are
            // kept. Otherwise every limit is replaced.
            if (gameConfig.Activity.Layer >= 0)
            {
                DF.marketLt = new Limit() { layer = gameConfig.Market.Layer, vip = gameConfig.Market.VipLevel };
                DF.shopLt = new Limit() { layer = gameConfig.Shop.Layer, vip = gameConfig.Shop.VipLevel };
                DF.activityLt = new Limit() { layer = gameConfig.Activity.Layer, vip = gameConfig.Activity.VipLevel };
                DF.fubenLt = new Limit() { layer = gameConfig.FuBen.Layer, vip = gameConfig.FuBen.VipLevel };
                DF.xinmoLt = new Limit() { layer = gameConfig.XinMo.Layer, vip = gameConfig.XinMo.VipLevel };
                DF.cjgLt = new Limit() { layer = gameConfig.Cjg.Layer, vip = gameConfig.Cjg.VipLevel };
                DF.xhqLt = new Limit() { layer = gameConfig.Xhq.Layer, vip = gameConfig.Xhq.VipLevel };
                DF.lumasterLt = new Limit() { layer = gameConfig.LuMaster.Layer, vip = gameConfig.LuMaster.VipLevel };
                DF.jjcLt = new Limit() { layer = gameConfig.Jjc.Layer, vip = gameConfig.Jjc.VipLevel };
                DF.rankLt = new Limit() { layer = gameConfig.Rank.Layer, vip = gameConfig.Rank.VipLevel };
            }
        }

        /// <summary>
        /// Copies the daily counters from the server. A null reply changes nothing.
        /// </summary>
        public async void UpdateGameData()
        {
            var updateResponse = await NetManager.Instance.GameService.Update();
            if (updateResponse != null)
            {
                DF.LuMasterLeftTimes = updateResponse.LuMasterTimes;
                DF.XHQLeftTimes = updateResponse.GreenCircleTimes;
                DF.jjcNum = updateResponse.ArenaTimes;   //玩家剩余竞技场次数
                DF.IsTakeLayerGift = updateResponse.IsPullDownLayerDiamond; //玩家层数奖励状态
                DF.IsTakeJJCGift = updateResponse.IsPullDownRankGold;   //玩家排行榜奖励状态
                DF.ArenaItemLimit = updateResponse.TicketLimitTimes;   //玩家竞技场额外门票次数
                DF.cjgNum = updateResponse.LibraryTimes;   //剩余藏经阁次数
                // Fixed at 30 here. XHQWatchAdsCount and WatchADSXhqNum overwrite it with server
                // values.
                DF.watchXHQAdsCount = 30;   // 每日观看下魂区可以获得次数的广告数
                DF.timeNode = System.DateTime.Now;
                // The trade list is reloaded only while the market panel is open.
                if (UIManager.Instance.IsOpen(EnumUIType.MarketPanel))
                {
                    if (MarketPanelPageVersion.Instance != null)
                    {
                        MarketPanelPageVersion.Instance.GetNetTradeList();
                    }
                }
            }
        }

        public void GSShow()
        {
            OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(333), 40);
        }

        /** 
         * 根据道具ID判断道具类型进行相应处理
         */
        public void CheckSkillBookNetType(int skillid, int selectAp)
        {
            // Items not in DF.bpItemDataDic send no request.
            if (!DF.bpItemDataDic.ContainsKey(skillid))
            {
                DF.bpItemDataDic.Remove(skillid);
                return;
            }
            if (ScrUIRightPanle.Instance.加点press阀) {
                return;
            }

            // Type 1 learns a skill book. Type 2 picks the action from the item id family. Other
            // types fall through to the refresh below.
            switch (GameData.GetIteamType(skillid))
            {
                case 1:     //学习技能书
                    SendTakeSkillBookMessage(GameData.tid, skillid, true);
                    break;
                case 2:     //使用道具
                    switch (skillid)
                    {
                        case 500003:
                        case 500002:
                        case 500001:
                        case 500006:
                        case 500007:
                        case 500008:    //66天赋石
                            // Condition order: tower level 1 without variation sends directly;
                            // otherwise level 1 with 500003, or any 500008, sends directly. A
                            // variated tower with any other id asks with text 335, and everything
                            // else asks with 227. For example, a level-2, non-variated tower using
                            // 500001 gets the 227 box.
                            if (DF.playerData.Lever[GameData.tid] == 1 && DF.playerData.isvariation[GameData.tid] != 1)
                            {
                                SendTakeSixSixMessage(GameData.tid, skillid);
                            }
                            else if (DF.playerData.Lever[GameData.tid] == 1 && skillid == 500003 || skillid == 500008)
                            {
                                SendTakeSixSixMessage(GameData.tid, skillid);
                            }
                            else if (DF.playerData.isvariation[GameData.tid] == 1 && skillid != 500003 && skillid != 500008)
                            {
                                OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(335), 40, 1f, "66确认", new int[] { GameData.tid, skillid });
                            }
                            else
                            {
                                OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(227), 40, 1f, "66确认", new int[] { GameData.tid, skillid });
                            }

                            break;
                        case 500013:
                        case 500012:
                        case 500011:
                        case 500016:
                        case 500017:
                        case 500018:    //药水
                            SendTakeMessage(3, GameData.tid, selectAp, skillid);
                            break;
                        case 500023:
                        case 500022:
                        case 500021:
                        case 500026:
                        case 500027:
                        case 500028:    //jjc门票
                            // At most 3 extra tickets. DF.ArenaItemLimit increases only on a
                            // successful reply in SendTakeJJCTicket.
                            if (DF.ArenaItemLimit < 3)
                            {
                                SendTakeJJCTicket(skillid);
                            }
                            else
                            {
                                ShowHUD(TextDataManger.Instance.LocalLanguageDesc(336));
                            }
                            break;
                        case 500041:    //变异卷轴
                            BYSend(skillid);
                            break;
                        case 500053:
                        case 500052:     
                        case 500051:    
                        case 500056:
                        case 500057:
                        case 500058:    //属性洗点
                            SendTakePropertyWash(GameData.tid, skillid, selectAp);
                            break;
                        case 600061:
                        case 600041:
                        case 600021:
                        case 600026:
                        case 600046:
                        case 600066:    //化蛟神术,鸩羽天书,青鸾秘典,藏经裂变,武林秘籍,飞升玉符
                            SendStudyMedicineMessage(GameData.tid, skillid);
                            break;
                    }
                    break;
            }
            // The requests above are async void, so these lines run right away on the data from
            // before the reply. The success handlers refresh again when their replies arrive.
            DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
            GetTotalScore();
            ScrUIRightPanle.Instance.刷新塔的各项属性();
        }

        /// <summary>
        /// Result values from -1 to -3 are errors. Any other value is the new arena count.
        /// </summary>
        public async void SendTakeJJCTicket(int iteamID)
        {
            int resp = await NetManager.Instance.GameService.TakeTicket(iteamID);
            switch (resp)
            {
                case -1:    //数据异常
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(353));
                    break;
                case -2:    //该门票使用已达上限
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(337));
                    DF.NetBugNum++;      //客户端数据错误次数
                    break;
                case -3:    //背包道具不足
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(342));
                    break;
                // Success covers every value other than -1, -2 and -3, including 0.
                default:    //使用成功
                    UseIteam(iteamID);
                    // The gain is computed before DF.jjcNum is overwritten. For example, going
                    // from 5 to 8 shows 3.
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(338) + (resp - DF.jjcNum) + TextDataManger.Instance.LocalLanguageDesc(339));
                    DF.jjcNum = resp;
                    DF.ArenaItemLimit++;
                    break;
            }
        }

        /// <summary>
        /// Uses GameData.tid as the target tower. The stats are recomputed after every result.
        /// </summary>
        public async void BYSend(int skillid)
        {
            int resp = await NetManager.Instance.GameService.Variation(GameData.tid);
            switch (resp)
            {
                // The animation and broadcast play only when the tower was not already variated.
                // The item is consumed in both cases.
                case 1:     //使用成功
                    if (DF.playerData.isvariation[GameData.tid] != 1)
                    {
                        StartBYAnimation();
                        NetManager.Instance.SendBroadcast(11, GameData.tid);
                    }
                    DF.playerData.isvariation[GameData.tid] = 1;
                    UseIteam(skillid);
                    AudioManager.Instance.PlayAudioEffect("变异提示", 1, 1);
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(340));
                    break;
                case -1:    //数据异常
                    Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(353), 35);
                    break;
                case -2:
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(342));
                    break;
                case -3:
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(341));
                    break;
            }
            // Also runs after error results and unknown codes, so the stats view always matches
            // DF.playerData.
            DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
            ScrUIRightPanle.Instance.刷新塔的各项属性();
        }

        /// <summary>
        /// DF.takeType is set before the guard, so even a skipped call changes it.
        /// </summary>
        public async void SendTakeSkillBookMessage(int _townID, int _iteamID, bool _isTip)
        {
            // Set before the guard below, so a skipped call still overwrites it.
            DF.takeType = 2;
            if (isTakeSkillBookProcess)
            {
                return;
            }

            // A second call while a request is pending returns without sending.
            isTakeSkillBookProcess = true;
            ChatApp.Shared.TakeSkillBookResponse resp;
            try
            {
                resp = await NetManager.Instance.GameService.TakeSkillBook(_iteamID, _townID);
            }
            finally
            {
                isTakeSkillBookProcess = false;
            }

            // A null reply counts as a failure. The whole local stack of the item is dropped
            // through ClearItem, and DF.NetBugNum is increased.
            if (resp == null)
            {
                AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等", 1, 1);
                Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(296), 35);
                ClearItem(_iteamID);
                DF.NetBugNum++;      //客户端数据错误次数
            }
            else
            {
                UseIteam(_iteamID);     //使用该道具
                List<int> skillIds = new List<int>();
                foreach (var value in resp.SkillIds)
                {
                    skillIds.Add(value);
                }

                // When _isTip is true, the new skill list goes to StudySkillPanel if it exists.
                // When false, it is written straight into the tower's skills and the stats are
                // recomputed.
                if (_isTip)
                {
                    if (StudySkillPanel.instance != null)
                    {
                        StudySkillPanel.instance.IsStudy(skillIds,_townID);
                    }
                }
                else
                {
                    DF.playerData.skills[_townID].skills = skillIds;
                    DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
                    ScrUIRightPanle.Instance.刷新塔的各项属性();
                }
            }
        }

        /// <summary>
        /// Results -1 and -2 drop the local item stack and count an error; 1 applies the new tower
        /// attributes. Other values do nothing.
        /// </summary>
        public async void SendTakeSixSixMessage(int _townID, int _iteamID)
        {
            DF.takeType = 1;
            ChatApp.Shared.Take66Response resp = await NetManager.Instance.GameService.Take66Async(_iteamID, _townID);
            // The Result value decides which branch below runs.
            int num = resp.Result;
            switch (num)
            {
                case -1:    //道具无法判断来源
                    AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等", 1, 1);
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(353));
                    ClearItem(_iteamID);
                    DF.NetBugNum++;      //客户端数据错误次数
                    break;
                case -2:    //背包道具不足
                    AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等", 1, 1);
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(342));
                    ClearItem(_iteamID);
                    DF.NetBugNum++;
                    break;
                case 1:     //正常使用
                    UseIteam(_iteamID);     //使用该道具
                    // The animation and broadcast 10 play only when this reply first sets the
                    // variation and the tower was not variated before.
                    if (DF.playerData.isvariation[GameData.tid] != 1)
                    {
                        if (resp.TowerAttr.Variation == 1)
                        {
                            StartBYAnimation();
                            NetManager.Instance.SendBroadcast(10, GameData.tid);
                        }
                    }
                    ATMTools.ChangeTowerInfo(_townID, resp.TowerAttr);
                    IsUpdateTalent(DF.playerData, _iteamID);

                    // Message tiers by ATMTools.APAllNum: above 8000 up to 9000 posts a system
                    // message. Above 9000 up to 10000 either sends broadcast 4, when
                    // ZendaNix.Utils.GetYFbyBl(0.2f) is true, or posts to both world and system
                    // chat. Above 10000 sends broadcast 1. For example, 9500 takes the middle
                    // tier; 8000 or less sends nothing.
                    double APAll23333 = ATMTools.APAllNum();
                    if (8000 < APAll23333 && APAll23333 <= 9000)
                    {
                        string g____23333 = "<color=#FFB90F>" + TextDataManger.Instance.LocalLanguageDesc(493) + "：</color>";
                        string world = "<color=#76EE00>" + g____23333 + "</color>" + TextDataManger.Instance.LocalLanguageDesc(859) + DF.playerData.Name + TextDataManger.Instance.LocalLanguageDesc(860) + "<color=#FFFC00>" + TextDataManger.Instance.LocalLanguageDesc(475) + "</color>" + TextDataManger.Instance.LocalLanguageDesc(861);
                        ChatPanel.Instance.SystemMessageHandle(world);
                    }
                    else if (9000 < APAll23333 && APAll23333 <= 10000)
                    {
                        if (ZendaNix.Utils.GetYFbyBl(0.2f))
                        {
                            NetManager.Instance.SendBroadcast(4, 0);
                        }
                        else
                        {
                            string g____23333 = "<color=#FFB90F>" + TextDataManger.Instance.LocalLanguageDesc(493) + "：</color>";
                            string world = "<color=#76EE00>" + g____23333 + "</color>" + TextDataManger.Instance.LocalLanguageDesc(859) + DF.playerData.Name + TextDataManger.Instance.LocalLanguageDesc(860) + "<color=#FFFC00>" + TextDataManger.Instance.LocalLanguageDesc(476) + "</color>" + TextDataManger.Instance.LocalLanguageDesc(861);
                            ChatPanel.Instance.WorldMessageHandle(world);
                            ChatPanel.Instance.SystemMessageHandle(world);
                        }
                    }
                    else if (APAll23333 > 10000)
                    {
                        NetManager.Instance.SendBroadcast(1, 0);
                    }

                    // The aptitude panel shows from VIP 5 or on layer 4. Layer 4 also turns on its
                    // swing effect.
                    ScrUIRightPanle.Instance.AptitudePanel.gameObject.SetActive(DF.VipLv >= 5 || DF.playerData.DataBoNum == 4);
                    if (DF.playerData.DataBoNum == 4)
                    {
                        ScrUIRightPanle.Instance.Aptitude摆动开启阀 = true;
                    }

                    break;
            }
        }

        /// <summary>
        /// Results -1 and -2 drop the local stack and count an error. Only 1 consumes the item and
        /// applies the new points.
        /// </summary>
        public async void SendTakePropertyWash(int _townID, int _iteamID, int _Property)
        {
            DF.takeType = 4;
            ChatApp.Shared.WashDanResponse resp = await NetManager.Instance.GameService.TaskWashDan(_iteamID, _townID, _Property);

            switch (resp.Result)
            {
                case -1:
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(353));
                    ClearItem(_iteamID);
                    DF.NetBugNum++;      //客户端数据错误次数
                    break;
                case -2:
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(342));
                    ClearItem(_iteamID);
                    DF.NetBugNum++;      //客户端数据错误次数
                    break;
                case 1:
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(344));
                    UseIteam(_iteamID);
                    // Applied before the recompute, so DF.pDt includes the new points.
                    ChangeTrPropertyPoint(resp, _townID);
                    DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
                    ScrUIRightPanle.Instance.刷新塔的各项属性();
                    break;
            }
        }

        /// <summary>
        /// Result -1 shows a specific message only for 600021, 600041 and 600061; the other ids are
        /// only logged. -2 drops the local stack.
        /// </summary>
        public async void SendStudyMedicineMessage(int _town, int _iteamID)
        {
            int resp = await NetManager.Instance.GameService.TakePowerGrid(_town, _iteamID);
            switch (resp)
            {
                // The matching item id decides which localized message opens.
                case -1:
                    Debug.Log("数据异常!");
                    if (_iteamID == 600021)
                    {
                        OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(331), 50);
                    }
                    if (_iteamID == 600041)
                    {
                        OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(346), 50);
                    }
                    if (_iteamID == 600061)
                    {
                        OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(347), 50);
                    }

                    break;
                case -2:
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(342));
                    ClearItem(_iteamID);
                    Debug.Log("道具数量不足!");
                    break;
                // Any of the three ids appends skill 11162 to the tower before the item is
                // consumed.
                case 1:
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(345));
                    Debug.Log("使用成功!");
                    if (_iteamID == 600021)
                    {
                        DF.playerData.skills[_town].skills.Add(11162);//化蛟神术
                    }
                    if (_iteamID == 600041)
                    {
                        DF.playerData.skills[_town].skills.Add(11162);//鸩羽天书
                    }
                    if (_iteamID == 600061)
                    {
                        DF.playerData.skills[_town].skills.Add(11162);//青鸾秘典
                    }
                    UseIteam(_iteamID);
                    break;
            }
            DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
            ScrUIRightPanle.Instance.刷新塔的各项属性();
        }

        /// <summary>
        /// Results -1 and -2 drop the local stack. Every other result goes to OnMedicine, which
        /// ignores a value of 0.
        /// </summary>
        public async void SendTakeMessage(int _type, int _townID, int _apID, int _iteamID)
        {
            DF.takeType = _type;
            ChatApp.Shared.TakeMedicineResponse resp = await NetManager.Instance.GameService.TakeMedicine(_iteamID, _townID, _apID);
            switch (resp.Result)
            {
                case -2:
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(342));
                    ClearItem(_iteamID);
                    break;
                case -1:
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(353));
                    ClearItem(_iteamID);
                    break;
                // resp.Double is the new stat value, and _apID picks the stat inside OnMedicine.
                default:
                    //正常处理
                    OnMedicine(resp.Double, _townID, _iteamID, _apID);
                    break;
            }
        }
        
        /// <summary>
        /// Removes the whole entry, whatever its count. The backpack page refreshes whenever the
        /// panel instance exists.
        /// </summary>
        public void ClearItem(int item)
        {
            if (DF.bpItemDataDic.ContainsKey(item))
            {
                DF.bpItemDataDic.Remove(item);
            }
            ATMTools.DisposeBackPackInfo();
            if (BackpackSysteam.instance != null)
            {
                BackpackSysteam.instance.UpdateBackPackPageInfo();
            }
        }

        /// <summary>
        /// Ids of 0 or less and ids not in the backpack are ignored.
        /// </summary>
        public void UseIteam(int skillid)
        {
            if (skillid > 0 && DF.bpItemDataDic.ContainsKey(skillid))
            {
                // A count of 1 removes the entry and tells StudySkillPanel the item is gone.
                // Otherwise the count drops by one, for example 3 to 2. The page refreshes only
                // while the backpack UI is open.
                if (DF.bpItemDataDic[skillid].count == 1)
                {
                    DF.bpItemDataDic.Remove(skillid);
                    if (StudySkillPanel.instance != null)
                    {
                        StudySkillPanel.instance.NoIteam();
                    }
                }
                else
                {
                    DF.bpItemDataDic[skillid].count--;
                }
                ATMTools.DisposeBackPackInfo();
                if (BackpackSysteam.instance != null && UIManager.Instance.IsOpen(EnumUIType.BackPackSys))
                {
                    BackpackSysteam.instance.UpdateBackPackPageInfo();
                }
            }
        }

        /// <summary>
        /// A non-null playerData recomputes stats. A null one gives the item back: one is added to
        /// an existing entry, or a new entry with count 1 is created.
        /// </summary>
        public void IsUpdateTalent(ATM.PlayerData playerData, int skillid)
        {
            if (playerData != null)  //学习成功或者使用66成功返
            {
                DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10f);
                ScrUIRightPanle.Instance.刷新塔的各项属性();
            }
            else
            {
                // Raises the count of an existing entry instead of creating a second one.
                if (DF.bpItemDataDic.ContainsKey(skillid))
                {
                    DF.bpItemDataDic[skillid].count++;
                }
                else
                {
                    DF.bpItemDataDic.Add(skillid, new ATM.Iteam() { iteamID = skillid, count = 1});
                }
            }
            ATMTools.DisposeBackPackInfo();
            BackpackSysteam.instance.UpdateBackPackPageInfo();
        }

        

        /// <summary>
        /// Points always replaces the remaining points. AttrType 1 to 4 picks the Hp, Atk, AtkSP or
        /// AtkRG spot array. Each mirror is set to the value plus 999, and other AttrType values
        /// change only the remaining points.
        /// </summary>
        public void ChangeTrPropertyPoint(ChatApp.Shared.WashDanResponse info, int trID)
        {
            DF.playerData.SpotSurplus[trID] = info.Points;
            DF.playerData.SpotSurplus_yg[trID] = info.Points+999;
                // The case number decides which spot array receives the new points.
                switch (info.AttrType)
                {
                    case 1:     //Hp
                        DF.playerData.HpSpot[trID] = info.AttrPoints;
                        DF.playerData.HpSpot_yg[trID] = info.AttrPoints + 999;
                        break;
                    case 2:     //Atk
                        DF.playerData.AttSpot[trID] = info.AttrPoints;
                        DF.playerData.AttSpot_yg[trID] = info.AttrPoints + 999;
                        break;
                    case 3:     //Sp
                        DF.playerData.AttSPSpot[trID] = info.AttrPoints;
                        DF.playerData.AttSPSpot_yg[trID] = info.AttrPoints + 999;
                        break;
                    case 4:     //Rg
                        DF.playerData.AttRGSpot[trID] = info.AttrPoints;
                        DF.playerData.AttRGSpot_yg[trID] = info.AttrPoints + 999;
                        break;
                }
        }

        
        /// <summary>
        /// A second call while an exchange is pending returns at once.
        /// </summary>
        public async void SendGetGiftGoods(ChatApp.Shared.BundleResponse info)
        {
            if (isExchangeBundlesProcess)
            {
                return;
            }
            isExchangeBundlesProcess = true;
            ChatApp.Shared.ExchangeResponse resp;
            try
            {
                resp = await NetManager.Instance.GameService.ExchangeBundles(info.Id);
            }
            finally
            {
                isExchangeBundlesProcess = false;
            }
            // Any non-null reply reloads the bundle list, whatever the result.
            if (resp != null)
            {
                GetNetGifts();
                switch (resp.Result)
                {
                    case -1:   //数据异常
                        ShowHUD(TextDataManger.Instance.LocalLanguageDesc(362));
                        break;
                    case -2:  //限时礼包到期
                        ShowHUD(TextDataManger.Instance.LocalLanguageDesc(363));
                        break;
                    case -3:   //金币不足
                        ShowHUD(TextDataManger.Instance.LocalLanguageDesc(364));
                        break;
                    case 1:     //成功
                        ShowHUD(TextDataManger.Instance.LocalLanguageDesc(365));
                        GetGiftETC(resp);
                        break;
                }
                // Every result other than 1, including unlisted ones, starts the 5-second "AcGift"
                // timer that blocks the 商店礼包 OK button.
                if (resp.Result != 1)
                {
                    TimerManager.Instance.AddTimer("AcGift", 5, delegate
                    {

                    });
                }
            }
        }

        /// <summary>
        /// 处理活动获得等数据
        /// </summary>
        public void GetGiftETC(ChatApp.Shared.ExchangeResponse info)
        {
            // Builds one summary string and adds gold, dungeon counts and arena counts to the DF
            // values. The diamond gain appears only in the text, because Diamond is then replaced
            // by the absolute total.
            string str = "";
            if (info.Gold > 0)
            {
                str += TextDataManger.Instance.LocalLanguageDesc(5) + info.Gold;
                DF.playerData.DataGold += info.Gold;
            }
            if (info.LuMasterTimes > 0)
            {
                if (RedPotManger.fubenBtnNum == 0) { RedPotManger.fubenBtnNum = 1; }
                str += TextDataManger.Instance.LocalLanguageDesc(589) + info.LuMasterTimes;
                DF.LuMasterLeftTimes += info.LuMasterTimes;
            }
            if (info.GreenCircleTimes > 0)
            {
                if (RedPotManger.fubenBtnNum == 0) { RedPotManger.fubenBtnNum = 1; }
                str += TextDataManger.Instance.LocalLanguageDesc(590) + info.GreenCircleTimes;
                DF.XHQLeftTimes += info.GreenCircleTimes;
            }
            if (info.ArenaTimes > 0)
            {
                if (RedPotManger.pvpBtnNum == 0) { RedPotManger.pvpBtnNum = 1; }
                str += TextDataManger.Instance.LocalLanguageDesc(591) + info.ArenaTimes;
                DF.jjcNum += info.ArenaTimes;
            }
            if (info.GetDiamond > 0)
            {
                str += TextDataManger.Instance.LocalLanguageDesc(6) + info.GetDiamond;
            }
            foreach (var value in info.ItemDic)
            {
                str = str + TextDataManger.Instance.LocalLanguageDesc(20) + GameData.GetIteamName(value.Key) + " " + value.Value + TextDataManger.Instance.LocalLanguageDesc(248);
                if (DF.bpItemDataDic.ContainsKey(value.Key))
                {
                    DF.bpItemDataDic[value.Key].count += value.Value;
                }
                else
                {
                    DF.bpItemDataDic.Add(value.Key, new ATM.Iteam() { iteamID = value.Key, count = value.Value });
                }
            }
            // Diamond and Voucher are absolute totals from the server, not amounts to add.
            DF.playerData.Diamond = (long)info.Diamond;
            DF.dhqNum = (int)info.Voucher;
            // Runs before DF.DHQCoast is replaced, because the VIP bracket is found with the old
            // total.
            CheckVipAddChange(info.AllCostVoucher);
            DF.DHQCoast = info.AllCostVoucher;
            NewShopPanel.Instance.UpdateMoshiNumText();
            NewShopPanel.Instance.UpdateDHQNum();
            ATMTools.DisposeBackPackInfo();
            OpenMessageBox(str, 50);
        }

        /// <summary>
        /// Results -1 and -2 only show messages. The shop counters refresh after every result.
        /// </summary>
        public async void SendNetDHPanel(int code)
        {
            ChatApp.Shared.ConvertResponse resp = await NetManager.Instance.GameService.VoucherConvert(code);
            switch (resp.Result)
            {
                case -1:
                    AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等", 1, 1);
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(353)); // "兑换失败,客户端数据异常" 
                    break;
                case -2:
                    AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等", 1, 1);
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(355)); // "兑换次数已用完，无法兑换"
                    break;
                default:
                    // The gain is shown as the new total minus the old Diamond, so it is computed
                    // before Diamond is overwritten. The VIP check also runs before DHQCoast
                    // changes.
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(377) + (resp.Diamond - DF.playerData.Diamond) + TextDataManger.Instance.LocalLanguageDesc(21)); // "兑换成功，获得了" +  魔石
                    CheckVipAddChange(resp.AllCostVoucher);
                    DF.playerData.Diamond = (long)resp.Diamond;
                    DF.dhqNum = (int)resp.Voucher;
                    DF.DHQCoast = resp.AllCostVoucher;
                    break;
            }
            NewShopPanel.Instance.UpdateMoshiNumText();
            NewShopPanel.Instance.UpdateDHQNum();
        }

        /// <summary>
        /// The local purchase record is emptied before the request.
        /// </summary>
        public async void GetHasBuyACItemList()
        {
            if (DF.playerData.hasBuyACIteam.Count >= 0)
            {
                DF.playerData.hasBuyACIteam.Clear();
            }
            else
            {
                DF.playerData.hasBuyACIteam = new Dictionary<int, int>();
            }

            // A null reply therefore leaves the record empty rather than stale.
            var info = await NetManager.Instance.GameService.LoadProductLimit();
            if (info != null)
            {
                DF.playerData.hasBuyACIteam = info;
            }
        }

        /** 
         * 购买活动商品
         */
        public async void SendBuyActivityProduct(int id, int num)
        {
            // Products are matched by comparing v.Amount with id, and only the first match is
            // changed.
            ChatApp.Shared.ProductResponse resp = await NetManager.Instance.GameService.Product(id, num);
            switch (resp.Result)
            {
                case -1:    //数据异常
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(366));
                    foreach (var v in DF.productList)
                    {
                        // Result -1 destroys the timer named by that product's ItemId.
                        if (v.Amount == id)
                        {
                            TimerManager.Instance.Destroy(v.ItemId.ToString());
                            break;
                        }
                    }
                    break;
                case -2:    //余额不足
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(354));
                    DF.NetBugNum++;      //客户端数据错误次数
                    break;
                // Result -3 sets LeftNum to 0 so the product shows as sold out.
                case -3:    //已达购买上限
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(367));
                    foreach (var v in DF.productList)
                    {
                        if (v.Amount == id)
                        {
                            v.LeftNum = 0;
                            break;
                        }
                    }
                    break;
                // Result -4 records the product as bought up to its LimitTimes.
                case -4:    //此商品已被购买过且该商品无法叠加
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(368));
                    foreach (var v in DF.productList)
                    {
                        if (v.Amount == id)
                        {
                            if (DF.playerData.hasBuyACIteam.ContainsKey(v.Amount))
                            {
                                DF.playerData.hasBuyACIteam[v.Amount] = v.LimitTimes;
                            }
                            else
                            {
                                DF.playerData.hasBuyACIteam.Add(v.Amount, v.LimitTimes);
                            }
                            break;
                        }
                    }
                    break;
                // On success, Diamond is set from the reply, LeftNum drops by num and the record
                // and backpack each rise by num. For example, LeftNum 5 and num 2 give 3.
                default:    //成功
                    DF.playerData.Diamond = resp.Diamond;
                    foreach (var v in DF.productList)
                    {
                        if (v.Amount == id)
                        {
                            v.LeftNum -= num;
                            if (DF.playerData.hasBuyACIteam.ContainsKey(v.Amount))
                            {
                                DF.playerData.hasBuyACIteam[v.Amount] += num;
                            }
                            else
                            {
                                DF.playerData.hasBuyACIteam.Add(v.Amount, num);
                            }
                            if (DF.bpItemDataDic.ContainsKey(v.ItemId))
                            {
                                DF.bpItemDataDic[v.ItemId].count += num;
                            }
                            else
                            {
                                DF.bpItemDataDic.Add(v.ItemId, new ATM.Iteam() { iteamID = v.ItemId, count = num });
                            }
                            ATMTools.DisposeBackPackInfo();
                            break;
                        }
                    }
                    ShowHUD(TextDataManger.Instance.LocalLanguageDesc(369));
                    break;
            }
            ActivityPanel.Instance.UpdateActivityInfo();
            ActivityTipIteamInfo.Instance.UpdateText();
        }

        /** 
         * 发送物品交易
         */
        public async void SendTrade(int itemId, int type, int count)
        {
            // An id of 0 or an item with an empty name sends nothing.
            if (GameData.GetIteamName(itemId) == string.Empty || itemId == 0)
            {
                return;
            }

            // Type 1 buys and type 2 sells. Other types send nothing. The raw reply and count go
            // to the market panel's OnTrade.
            switch (type)
            {
                case 1:
                    ChatApp.Shared.PriceModel resp1 = await NetManager.Instance.GameService.TradingBankBuy(itemId, count);
                    MarketPanelPageVersion.Instance.OnTrade(type, itemId, resp1,count);
                    break;
                case 2:
                    ChatApp.Shared.PriceModel resp2 = await NetManager.Instance.GameService.TradingBankSell(itemId, count);
                    MarketPanelPageVersion.Instance.OnTrade(type, itemId, resp2,count);
                    break;
            }
        }

        /// <summary>
        /// 显示获得物品面板
        /// </summary>
        public void AwardPanel(List<int> gifts)
        {
            // The reward type is added to DF.SignStage even when gifts is empty. Type 5 makes the
            // award panel's OK only close it.
            DF.SignStage.Add(DF.RewardType);
            if (ActivityPanel.Instance != null)
            {
                if (UIManager.Instance.IsOpen(EnumUIType.ActivityPanel))
                {
                    ActivityPanel.Instance.UpdateInfoData();
                }
            }
            if (gifts.Count != 0)
            {
                BackPackAddIteamList(gifts);
                AwardIteam(5, 0, 0, gifts, false);
            }
        }
        public void AwardPanel(Dictionary<int, int> gifts)
        {
            // Same as the list version but takes item counts. Items are added to the backpack
            // before the award panel shows them.
            DF.SignStage.Add(DF.RewardType);
            if (ActivityPanel.Instance != null)
            {
                if (UIManager.Instance.IsOpen(EnumUIType.ActivityPanel))
                {
                    ActivityPanel.Instance.UpdateInfoData();
                }
            }
            if (gifts.Count != 0)
            {
                BackPackAddIteamList(gifts);
                AwardIteam(5, 0, 0, gifts, false);
            }
        }
        

        /// <summary>
        /// 背包增加道具列表
        /// </summary>
        public void BackPackAddIteamList(List<int> items)
        {
            // Null or empty input does nothing.
            if (items != null)
            {
                if (items.Count == 0)
                {
                    return;
                }
                // Each list element adds one item. For example, [7, 7, 9] adds 2 to item 7 and 1
                // to item 9.
                for (int i = 0; i < items.Count; i++)
                {
                    if (DF.bpItemDataDic.ContainsKey(items[i]))
                    {
                        DF.bpItemDataDic[items[i]].count++;
                    }
                    else
                    {
                        DF.bpItemDataDic.Add(items[i], new ATM.Iteam() { iteamID = items[i], count = 1 });
                    }
                }
                ATMTools.DisposeBackPackInfo();
            }
        }

        /// <summary>
        /// 背包增加道具列表
        /// </summary>
        public void BackPackAddIteamList(Dictionary<int, int> items)
        {
            // Each value is added to the existing count, or a new entry is created with that
            // count.
            if (items != null)
            {
                if (items.Count == 0)
                {
                    return;
                }
                foreach (var item in items)
                {
                    if (DF.bpItemDataDic.ContainsKey(item.Key))
                    {
                        DF.bpItemDataDic[item.Key].count += item.Value;
                    }
                    else
                    {
                        DF.bpItemDataDic.Add(item.Key, new ATM.Iteam() { iteamID = item.Key, count = item.Value });
                    }
                }
                ATMTools.DisposeBackPackInfo();
            }
        }

        public void CloseMessageBoxPanel()
        {
            noticeboard.gameObject.SetActive(false);
        }

        /// <summary>
        /// Sends the name stored by the 禁言面板 case with type 1, then hides the box.
        /// </summary>
        void CloseForbiddenChatPanel()
        {
            ForbiddenChat(_username, 1);
            noticeboard.gameObject.SetActive(false);
        }

        //确定按钮 OnClick
        public void MessageBoxPanel_OkOnclik()
        {
            Debug.Log("OK");
            noticeboard.gameObject.SetActive(false);
        }

        /// <summary>
        /// Null or empty text is ignored. Each call spawns its own toast under hudNode, so toasts
        /// stack.
        /// </summary>
        public void ShowHUD(string str)
        {
           if (string.IsNullOrEmpty(str))
            return;
            hudNode.gameObject.SetActive(true);
            // Spawned under hudNode with scale one and no rotation, so the toast keeps the node's
            // layout.
            GameObject obj = GameObject.Instantiate(hud, hudNode);
            obj.transform.SetParent(hudNode);
            obj.transform.localScale = Vector3.one;
            obj.transform.localRotation = Quaternion.identity;
            obj.GetComponentInChildren<HudComponent>().Str = str;
            // Each toast schedules its own check after 3 seconds of scaled time.
            Invoke("CloseHUDPanel", 3f);
        }

        /// <summary>
        /// Hides the node only when no toast children remain at the time of the check.
        /// </summary>
        void CloseHUDPanel()
        {
            if (hudNode.childCount == 0)
            {
                hudNode.gameObject.SetActive(false);
            }
        }

        public void shouNetConectTip(string str)
        {
            netTip.gameObject.SetActive(true);
            textTip.text = str;
        }

        public void CloseNetConectTip()
        {
            netTip.gameObject.SetActive(false);
        }

        /// <summary>
        /// Shows the variation animation for 2 seconds of scaled time.
        /// </summary>
        public void StartBYAnimation()
        {
            BY_Animation.gameObject.SetActive(true);
            AudioManager.Instance.PlayAudioEffect("变异提示", 1, 1);
            Invoke("CloseBYAnimation", 2f);
        }

        public void CloseBYAnimation()
        {
            BY_Animation.gameObject.SetActive(false);
        }

        /// <summary>
        /// Order: unpause, store the callback, start the closing clouds (which also sets 加载场景中阀),
        /// then start the load.
        /// </summary>
        public void LoadScene(string sceneName, LoadSceneEvent lse)
        {
            Instance.ContinueGame();
            OnLoadScene = lse;
            白云闭幕式();
            StartCoroutine(LoadScene(sceneName));
        }
        /// <summary>
        /// Loads FB_xunhuanquanLocal with the standard per-tower reset and cloud opening.
        /// </summary>
        public void GotoXHQLocalScence()
        {
            加载场景中阀 = true;
            LoadScene("FB_xunhuanquanLocal", () =>
            {
                Debug.Log("成功切换场景");
                for (int index = 0; index < 4; index++)
                {
                    DF.DataTrAttValue[index] = 0;
                    DF.DataTrDeathEnemy[index] = 0;
                }

                白云开幕式();
            });
        }

        /// <summary>
        /// Waits for the end of the frame before requesting the load. The coroutine survives the
        /// scene change because this object persists.
        /// </summary>
        IEnumerator LoadScene(string sceneName)
        {
            yield return new WaitForEndOfFrame();
            // Activation is held back here and released in Update when the cloud animation has
            // finished.
            asyn = SceneManager.LoadSceneAsync(sceneName);
            asyn.allowSceneActivation = false;
            yield return asyn;
        }

        /**
         * 隐藏白云动画
         */
        public void HideWhiteClouds()
        {
            // Plays the opening clouds and hides them after 2 seconds. Unlike 白云开幕式, it does not
            // reset any game state.
            if (!whiteCloudsAnimator.gameObject.activeSelf)
            {
                whiteCloudsAnimator.gameObject.SetActive(true);
            }
            whiteCloudsAnimator.SetInteger("Type", 1);
            Invoke("Invoke_HideWhiteClouds", 2f);
        }

        void Invoke_HideWhiteClouds()
        {
            whiteCloudsAnimator.gameObject.SetActive(false);
        }

        /// <summary>
        /// Starts the closing clouds before a scene load.
        /// </summary>
        public void 白云闭幕式(float c播放速度 = 1f)
        {
            if (ChatPanel.Instance != null)
            {
                // A zero scale hides the chat button without deactivating it.
                ChatPanel.Instance.chatPanelBtn.transform.localScale = Vector3.zero;
            }
            加载场景中阀 = true;
            if (!whiteCloudsAnimator.transform.gameObject.activeSelf)
            {
                whiteCloudsAnimator.transform.gameObject.SetActive(true);
                // Type 2 and the speed are set only when the animator was inactive. If the clouds
                // are already showing, the current animation keeps playing.
                whiteCloudsAnimator.SetInteger("Type",2);
                whiteCloudsAnimator.speed = c播放速度;
            }
        }

        /// <summary>
        /// Opens the clouds and resets the boss, victory and wave state for the new scene.
        /// </summary>
        public void 白云开幕式(float c播放速度 = 1f) {
            whiteCloudsAnimator.gameObject.SetActive(true);
            whiteCloudsAnimator.SetInteger("Type", 1);
            whiteCloudsAnimator.speed = c播放速度;
            adsX2Btn.interactable = true;
            if (GameController.Instance != null)
            {
                GameController.Instance.使某地形打开(DF.playerData.DataBoNum);
            }
            DF.GoBoos时期阀 = false;
            DF.GoBoos时期_准备阀 = false;
            DF.GoBoos结算请求 = false;
            if (UIManageCC.Instance != null) {
                UIManageCC.Instance.ui_胜利界面已经打开阀 = false;
            }
            if (ScrEnemyManageCC.Instance != null) { 
                ScrEnemyManageCC.Instance.当前刷波类型 = 0;
                ScrEnemyManageCC.Instance.每波敌人数量.Clear();
            }
            // The delay equals c播放速度 in seconds: 1.5 gives 1.5 s, even though the animation itself
            // plays faster at that speed.
            Invoke("删除白云预制件", 1f*c播放速度);
        }

        /// <summary>
        /// Hides the clouds once they have opened.
        /// </summary>
        public void 删除白云预制件() {
            whiteCloudsAnimator.gameObject.SetActive(false);
            if (GameController.Instance != null)
            {
                // In a scene without GameController.Instance, 加载场景中阀 stays true, and
                // BackStartPanel will not load.
                加载场景中阀 = false;
            }
            if (DF.PVPOver)
            {
                DF.PVPOver = false;
            }
        }

        /// <summary>
        /// Clears the temp rewards, so the victory button returns straight to the game scene.
        /// </summary>
        public void ShowVictory(string str)
        {
            victoryPanel.SetActive(true);
            victoryText.text = str;
            tempGetCoin = 0;
            tempGetDimond = 0;
            tempItemsDic = new Dictionary<int, int>();
        }

        /// <summary>
        /// Stores the given dictionary reference itself, so later changes to it are visible when
        /// the victory button is pressed.
        /// </summary>
        public void ShowVictory(string str,long getCoin , long getDiamond , Dictionary<int, int> iteams)
        {
            victoryPanel.SetActive(true);
            victoryText.text = str;
            tempGetCoin = getCoin;
            tempGetDimond = getDiamond;
            tempItemsDic = iteams;
        }
        /// <summary>
        /// Boss击败后触发
        /// </summary>
        /// <param name="type">type = 5 活动掉落等奖励 其他值返回游戏场景</param>
        /// <param name="getCoin">掉落的金币总值</param>
        /// <param name="getDiamond">掉落的魔石总值</param>
        /// <param name="iteams">掉落的道具</param>
        /// <param name="isHasAdsBtn">是否显示广告翻倍按钮</param>
        public void AwardIteam(int type, long getCoin, long getDiamond, List<int> iteams, bool isHasAdsBtn = false)
        {
            // Shows gold and diamonds as given. Old icons are destroyed first; Destroy is
            // deferred, so childCount stays stable during the loop.
            awardIteampanel.gameObject.SetActive(true);
            coinsNum.text = getCoin.ToString();
            diamondsNum.text = getDiamond.ToString();
            // The ad button shows only when both isHasAdsBtn and DF.adsTog are true. A click
            // disables it until 白云开幕式 re-enables it.
            adsX2Btn.gameObject.SetActive(isHasAdsBtn && DF.adsTog);
            for (int i = 0; i < showViewPoint.childCount; i++)
            {
                Destroy(showViewPoint.GetChild(i).gameObject);
            }
            adsX2Btn.onClick.RemoveAllListeners();
            adsX2Btn.onClick.AddListener(delegate {
                Debug.Log("看广告");
                adsX2Btn.interactable = false;
                DF.AdsType = 3;
                CheckMovieTicket();
            });
            okBtn_awardIteampanel.onClick.RemoveAllListeners();
            // Any type except 5 shows the victory image and makes OK return to the game scene.
            // Type 5 only closes the panel.
            if (type != 5)
            {
                vectoryImage.gameObject.SetActive(true);
                okBtn_awardIteampanel.onClick.AddListener(delegate
                {
                    awardIteampanel.gameObject.SetActive(false);
                    BackGameScence();
                });
            }
            else
            {
                vectoryImage.gameObject.SetActive(false);
                okBtn_awardIteampanel.onClick.AddListener(delegate {
                    awardIteampanel.gameObject.SetActive(false);
                });
            }
            if (iteams.Count == 0)
                return;
            // Groups duplicate ids. For example, [7, 7, 9] gives two icons with counts 2 and 1,
            // and rarity and type come from the item data table.
            Dictionary<int, IteamInfo> tempDic = new Dictionary<int, IteamInfo>();
            for (int i = 0; i < iteams.Count; i++)
            {
                if (tempDic.ContainsKey(iteams[i]))
                {
                    tempDic[iteams[i]].count++;
                }
                else
                {
                    IteamData iteamtmp = GameData.iteamDataManager.GetData(iteams[i]);
                    tempDic.Add(iteams[i], new IteamInfo() { count = 1, id = iteams[i], rarity = iteamtmp.Rarity, type = iteamtmp.Type });
                }
            }
            foreach (var v in tempDic)
            {
                GameObject no = Instantiate(skillBook, showViewPoint.transform.position, Quaternion.identity);
                no.transform.SetParent(showViewPoint);
                no.transform.localScale = new Vector3(1f, 1f, 1f);
                no.GetComponent<SkillBookForAwardPanel>().UpdateSkillInfo(v.Value);
                no.transform.Find("IsSelect").GetComponent<Toggle>().isOn = false;
                no.transform.Find("IsSelect").GetComponent<Toggle>().enabled = false;
            }
        }

        /// <summary>
        /// Same layout as the list version, but counts come from the dictionary and OK follows
        /// three rules.
        /// </summary>
        public void AwardIteam(int type, long getCoin, long getDiamond, Dictionary<int, int> iteams, bool isHasAdsBtn = false)
        {
            awardIteampanel.gameObject.SetActive(true);
            coinsNum.text = getCoin.ToString();
            diamondsNum.text = getDiamond.ToString();
            adsX2Btn.gameObject.SetActive(isHasAdsBtn && DF.adsTog);
            for (int i = 0; i < showViewPoint.childCount; i++)
            {
                Destroy(showViewPoint.GetChild(i).gameObject);
            }
            adsX2Btn.onClick.RemoveAllListeners();
            adsX2Btn.onClick.AddListener(delegate {
                Debug.Log("看广告");
                adsX2Btn.interactable = false;
                DF.AdsType = 3;
                CheckMovieTicket();
            });
            okBtn_awardIteampanel.onClick.RemoveAllListeners();
            // Type 6 returns through the guide-tip path (flag true for layers 5, 8 and 20). Type 5
            // only closes the panel. Any other type, such as 3 from GetXHQGift, calls
            // BackGameScence.
            if (type == 6)
            {
                vectoryImage.gameObject.SetActive(true);
                okBtn_awardIteampanel.onClick.AddListener(delegate {
                    awardIteampanel.gameObject.SetActive(false);
                    BackGameScenceNPGudeTip((DF.playerData.DataBoNum == 5 || DF.playerData.DataBoNum == 8 || DF.playerData.DataBoNum == 20));
                });
            }
            else if (type == 5)
            {
                vectoryImage.gameObject.SetActive(false);
                okBtn_awardIteampanel.onClick.AddListener(delegate {
                    awardIteampanel.gameObject.SetActive(false);
                });
            }
            else {
                vectoryImage.gameObject.SetActive(true);
                okBtn_awardIteampanel.onClick.AddListener(delegate
                {
                    awardIteampanel.gameObject.SetActive(false);
                    BackGameScence();

                });
            }
            if (iteams.Count == 0)
                return;

            foreach (var v in iteams)
            {
                GameObject no = Instantiate(skillBook, showViewPoint.transform.position, Quaternion.identity);
                no.transform.SetParent(showViewPoint);
                no.transform.localScale = new Vector3(1f, 1f, 1f);
                var iteamdata = GameData.iteamDataManager.GetData(v.Key);
                // Items without data still get an icon, but its info is never filled.
                if (iteamdata != null) { 
                no.GetComponent<SkillBookForAwardPanel>().UpdateSkillInfo(new IteamInfo() { id = v.Key, count = v.Value, rarity = iteamdata.Rarity, type = iteamdata.Type });
                }
                 no.GetComponent<SkillBookForAwardPanel>().select.isOn = false;
                no.GetComponent<SkillBookForAwardPanel>().select.enabled = false;
            }
        }

        /// <summary>
        /// A second call while the request is pending returns.
        /// </summary>
        public async void DoubleAwardAds(int type)
        {
            if (isBossEndAgainProcess)
            {
                return;
            }
            isBossEndAgainProcess = true;
            ChatApp.Shared.BossEndResponse resp;
            try
            {
                resp = await NetManager.Instance.GameService.BossEndAgain(DF.isSkip);
            }
            finally
            {
                isBossEndAgainProcess = false;
            }

            // Result -1 shows a message and stops.
            if (resp.Result == -1)
            {
                ShowHUD("客户端数据异常, 奖励不存在");
                return;
            }

            // Gold, diamonds and layer are absolute values from the reply, and the layer mirror is
            // set to the layer plus 999.
            DF.playerData.DataGold = resp.Gold;
            DF.playerData.Diamond = resp.Diamond;
            DF.playerData.DataBoNum = resp.Layer;
            DF.playerData.DataBoNum_yg = resp.Layer + 999;
            if (resp.Layer == 5)
            {
                DF.first2Layer = true;
            }
            // Reward items are added to the backpack once, at their real counts.
            BackPackAddIteamList(resp.ItemDic);
            // Item 500031 gets its count set, not increased, to FhbAmount. A value of 0 or less
            // removes it.
            if (resp.FhbAmount > 0)
            {
                if (DF.bpItemDataDic.ContainsKey(500031))
                {
                    DF.bpItemDataDic[500031].count = resp.FhbAmount;
                }
                else
                {
                    DF.bpItemDataDic.Add(500031, new ATM.Iteam() { iteamID = 500031, count = resp.FhbAmount });
                }
            }
            else if (resp.FhbAmount <= 0){
                if (DF.bpItemDataDic.ContainsKey(500031))
                {
                    DF.bpItemDataDic.Remove(500031);
                }
            }
            ATMTools.DisposeBackPackInfo();
            // Only the display is doubled. For example, GetGold 150 shows 300, while DataGold
            // already came from resp.Gold.
            Dictionary<int, int> temp = new Dictionary<int, int>();
            if (resp.ItemDic.Count > 0)
            {
                foreach (var v in resp.ItemDic)
                {
                    temp.Add(v.Key, v.Value * 2);
                }
            }
            // Type 6 makes the award panel's OK return through the guide-tip path.
            AwardIteam(6, resp.GetGold * 2, resp.GetDiamond * 2, temp, false);
        }
        
        /// <summary>
        /// 根据卡片的序列和，计算可生成的藏经阁的个数
        /// </summary>
        /// <param name="cSkill阶"></param>
        /// <returns></returns>
        public int Get藏经阁个数By已选SkillId(List<int> cSkill阶) {
            // An empty list gives the base of 6.
            if (cSkill阶.Count == 0) {
                return 6;
            }
            int 导出个数 = 6;
            int 阶数大于1 = 0;
            int[] 阶数个数 = new int[4];//阶数+1 共存储4 数值
            for (int i = 0; i < cSkill阶.Count; i++) {
                // Any tier outside 1 to 3 gives 6 at once.
                if (cSkill阶[i] <= 0 || cSkill阶[i] >= 4) {
                    return 6;
                }
                if (cSkill阶[i] == 1)
                {
                    阶数个数[1] += 1;
                }
                else if (cSkill阶[i] == 2)
                {
                    阶数大于1 += 1;
                    阶数个数[2] += 1;
                }
                else if (cSkill阶[i] == 3)
                {
                    阶数大于1 += 1;
                    阶数个数[3] += 1;
                }
            }
            // At least 4 cards of tier 2 or 3 add one.
            if (阶数大于1 >= 4)
            {
                导出个数 += 1;
            }
            // For i from 1 to 7, every 2 tier-3 cards add one (up to 7) and every 4 tier-2 cards
            // add one (up to 7). For example, [3, 3, 3, 2, 2, 2, 2, 1] gives 6 + 1 + 1 + 1 = 9.
            for (int i = 1; i < 8; i++)
            {
                if (阶数个数[3] >= 2 * i)
                {
                    导出个数 += 1;
                }
                if (阶数个数[2] >= 4 * i)
                {
                    导出个数 += 1;
                }
            }
            // The result is capped at 12.
            if (导出个数 >= 12)
            {
                导出个数 = 12;
            }
            return 导出个数;
        }
        /// <summary>
        /// Sends the whole DF.playerData.TotalScore with the chosen mode. The diamond total comes
        /// back absolute, the score is zeroed and the game scene is reloaded.
        /// </summary>
        public async void 积分兑换魔石(int c兑换方式 = 1) {
            long ChangeAmount = await NetManager.Instance.GameService.ConvertDiamond(DF.playerData.TotalScore, c兑换方式);
            DF.playerData.Diamond = ChangeAmount;
            DF.playerData.TotalScore = 0;
            BackGameScence();
        }

        /// <summary>
        /// 判断该数量是否会用户多买 从服务器获取的值为准
        /// </summary>
        /// <param name="cSkill阶"></param>
        /// <param name="c购买个数"></param>
        /// <returns></returns>
        private bool Get藏经阁是否正确数量(List<int> cSkill阶,int c购买个数) {
            // Uses the same count as Get藏经阁个数By已选SkillId, but an invalid tier returns false. An
            // empty list counts as 6 and is not returned early.
            int 导出个数 = 6;
            int 阶数大于1 = 0;
            int[] 阶数个数 = new int[4];//阶数+1 共存储4 数值
            for (int i = 0; i < cSkill阶.Count; i++)
            {
                if (cSkill阶[i] <= 0 || cSkill阶[i] >= 4) {
                    return false;
                }
                if (cSkill阶[i] == 1)
                {
                    阶数个数[1] += 1;
                }
                else if (cSkill阶[i] == 2)
                {
                    阶数大于1 += 1;
                    阶数个数[2] += 1;
                }
                else if (cSkill阶[i] == 3)
                {
                    阶数大于1 += 1;
                    阶数个数[3] += 1;
                }
                
            }
            if (阶数大于1 >= 4)
            {
                导出个数 += 1;
            }
            for (int i = 1; i < 8; i++)
            {
                if (阶数个数[3] >= 2 * i)
                {
                    导出个数 += 1;
                }
                if (阶数个数[2] >= 4 * i)
                {
                    导出个数 += 1;
                }
            }
            UnityEngine.Debug.Log("ls_导出个数 = " + 导出个数);
            if (导出个数 >= 12)
            {
                导出个数 = 12;
            }
            // Allowed only up to the computed count. With the nine from the example above, buying
            // 10 returns false.
            if (c购买个数 > 导出个数)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A null reply keeps the current DF.cjgNum.
        /// </summary>
        public async void GetcjgLeftNum()
        {
            var info = await NetManager.Instance.GameService.InitPurchaseHistory();
            if (info != null)
            {
                DF.cjgNum = info.LibraryTimes;
            }
        }

        /// <summary>
        /// A null reply is ignored. Otherwise the reward is applied and the activity panel, if
        /// present, is updated.
        /// </summary>
        public async void GetLCGift(int num)
        {
            var info = await NetManager.Instance.GameService.ConvertRecharge(num);
            if (info != null)
            {
                CheckGetSCGift(info);
                if (ActivityPanel.Instance != null)
                {
                    ActivityPanel.Instance.UpdateLCPanel(info);
                }
            }
        }
        /// <summary>
        /// Only result 1 grants coin and items. DF.scAward is copied from ChargeState after every
        /// result.
        /// </summary>
        public void CheckGetSCGift(ChatApp.Shared.RechargeResponse data)
        {
            switch (data.Result)
            {
                case 1:    //成功领取
                    DF.playerData.DataGold += data.Coin;
                    BackPackAddIteamList(data.ItemDic);
                    ScrUIRightPanle.Instance.刷新UI金币();
                    AwardIteam(5, data.Coin, 0, data.ItemDic, false);
                    break;
                case -1:    //数据异常
                    ShowHUD("客户端数据异常");
                    break;
                case -2:    //已领取
                    ShowHUD("奖励已被领取");
                    break;
                case -3:    //首充条件不满足
                    ShowHUD("首充条件不满足");
                    break;
            }
            // Updated even on error results.
            DF.scAward = data.ChargeState;
        }

        /// <summary>
        /// Checks for a pending transaction when the game starts.
        /// </summary>
        public async void SupplementOrder()
        {
            string supplement = await NetManager.Instance.GameService.VerifyTxn();
            // Null also differs from string.Empty, so a null reply starts polling too. Polling
            // runs every second on scaled time.
            if (supplement != string.Empty)
            {
                InvokeRepeating("InvokeVerify", 1, 1);
            }
        }
        /// <summary>
        /// 獲得ProductId嗨
        /// </summary>
        /// <param name="type"> 商品类型</param>
        public async void RequestOrder(string type)
        {
            // A null reply is ignored.
            ChatApp.Shared.OrderResponse data = await NetManager.Instance.GameService.RequestOrder(type);
            if (data != null)
            {
                switch (data.Result)
                {
                    case -1:
                        //客户端数据异常
                        ShowHUD("客户端数据异常");
                        break;
                    case -2: //礼包重复购买
                        ShowHUD("礼包重复购买");
                        break;
                    case -3: //将军令重复开通
                        ShowHUD("将军令重复开通");
                        break;
                    // Every other result passes the order fields to the SDK manager's Pay method.
                    default:
                        LechenSDKManger.instance.Pay(data.ProductId, data.ProductName, data.Count, data.Amount, data.ProductDesc, data.ExtraInfo);
                        break;
                }
            }
        }
        public async void OnLeChenLogin(int isLogin, int phone, string sign, string timestamp, string userId)
        {
            // isLogin 1 moves on to signature verification. Any other value re-shows originalPanel
            // with a failure message.
            Debug.Log(string.Format("isLogin:{0}, phone:{1}, timestamp:{2}, userId:{3}", isLogin, phone, timestamp, userId));
            if (isLogin == 1)
            {
                Debug.Log("登录成功");
                Debug.Log(phone == 1 ? "已绑定手机" : "未绑定手机");
                // Only a verified signature leads to the login-register call with ContextId.
                bool result = await NetManager.Instance.GatewayService.TalleTiaVerify(userId, timestamp, sign);
                if (result)
                {
                    Debug.Log("LeChenVerify  ->   result : " + result);
                    Debug.Log("LeChenLoginRegisterAsync => ContextId : " + ContextId);
                    ChatApp.Shared.LoginResponse response = await NetManager.Instance.GatewayService.TalleTiaLoginRegisterAsync(userId, Instance.ContextId);
                    Debug.LogError(" 查看一下数据库里面有没有这个人");
                    if (response != null)
                    {
                        Debug.LogError(" playerData 没有空");
                        Debug.LogError("Player.Username : " + response.Player.Username);
                        Debug.LogError($"Player.Result : {response.Result}");
                        // Result -3 and -4 show account notices and open the clouds at speed 1.5.
                        // Every other result hands the player to LoginUI, unless LoginUI.Instance
                        // is missing.
                        switch (response.Result)
                        {
                            // Each result path cancels any pending LongTimeSave invoke.
                            case -3:
                                //登录账号被冻结
                                CancelInvoke("LongTimeSave");
                                if (DF.adsTog)
                                {
                                    OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(297) + response.Player.Username + TextDataManger.Instance.LocalLanguageDesc(299) + DF.QQGroup, 40);
                                }
                                else
                                {
                                    OpenMessageBox("服务器巡逻客户端端口号: (" + response.Player.Username + ") +出现高风险数据  已将您离开游戏,本次操作未封IP,未封设备,已将账号临时冻结 ,请咨询客服反馈申诉");
                                }
                                Instance.白云开幕式(1.5f);
                                break;
                            case -4:
                                CancelInvoke("LongTimeSave");
                                Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(298), 40);
                                Instance.白云开幕式(1.5f);
                                break;
                            default:
                                Debug.LogError("Player.Username : " + response.Player.Username);
                                // Returns before cancelling LongTimeSave when LoginUI.Instance is
                                // missing.
                                if (LoginUI.Instance == null)
                                {
                                    Debug.LogError("LoginUI.Instance is null!!!!");
                                    return;
                                }
                                CancelInvoke("LongTimeSave");
                                LoginUI.Instance.OnLogin(response.Player);
                                break;
                        }
                    }
                    else
                    {
                        Debug.LogError("数据库里面没有这个人 playerData => null ");
                    }
                }
                else
                {
                    // Verification failed, so the original panel comes back with a message.
                    ShowOriginalPanel();
                    Instance.ShowHUD("账号验证失败");
                }
            }
            else
            {
                Debug.LogError("登录失败 参数 : isLogin " + isLogin);
                ShowOriginalPanel();
                Instance.ShowHUD("登录失败");
            }
        }

        /// <summary>
        /// Runs only through Invoke by name and is cancelled by every login result. It opens the
        /// clouds and shows a help message.
        /// </summary>
        void LongTimeSave()
        {
            Instance.白云开幕式(1.5f);
            if (DF.adsTog)
            {
                Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(328) + DF.QQGroup, 40);
            }
            else
            {
                OpenMessageBox("长时间卡在白云上?也许你需要去咨询一下客服", 40);
            }
        }
        public void ShowOriginalPanel()
        {
            originalPanel.SetActive(true);
        }
        /**
         * 乐辰支付
         */
        public void LeChenPay(int result)
        {
            // Result 1 starts polling every second; anything else only shows a failure message.
            if (result == 1)
            {
                InvokeRepeating("InvokeVerify", 1, 1);
            }
            else
            {
                ShowHUD("交易失败");
            }

        }
        /// <summary>
        /// Counts polls. It is reset on a verified transaction or at 120.
        /// </summary>
        int verifyTimes = 0;
        /// <summary>
        /// Each tick raises the count and asks for the transaction type. The repeating invoke does
        /// not wait for the async call, so ticks can overlap when a reply takes longer than a
        /// second.
        /// </summary>
        private async void InvokeVerify()
        {
            Debug.Log("重复执行校验逻辑。");
            verifyTimes++;
            string txn = await NetManager.Instance.GameService.VerifyTxn();
            // A non-empty reply stops polling before the type-specific verification.
            if (txn != string.Empty)
            {
                verifyTimes = 0;
                CancelInvoke("InvokeVerify");
                // "LB", "YK" and "JJL" pick the bundle, monthly card or token check. Any other
                // string verifies a recharge.
                switch (txn)
                {
                    case "LB":  //新版礼包验证
                        ChatApp.Shared.NewBundleResponse data1 = await NetManager.Instance.GameService.VerifyNewBundle();
                        if (data1 != null)
                        {
                            CheckLBResult(data1);
                            if (NewShopPanel.Instance != null)
                            {
                                NewShopPanel.Instance.UpdateStartPanelInfo(data1);
                            }
                        }
                        break;
                    case "YK":
                        ChatApp.Shared.MonthlyCardResponse data2 = await NetManager.Instance.GameService.VerifyMonthlyCard();
                        if (data2 != null)
                        {
                            CheckMonthCardResult(data2);
                            if (NewShopPanel.Instance != null)
                            {
                                NewShopPanel.Instance.UpdateMonthCardData(data2);
                            }
                        }
                        break;
                    case "JJL":
                        ChatApp.Shared.GeneralTokenResponse data3 = await NetManager.Instance.GameService.VerifyGeneralToken();
                        if (data3 != null)
                        {
                            JJLCheckResult(data3);
                            if (ActivityPanel.Instance != null)
                            {
                                ActivityPanel.Instance.UpdateJJLPanelInfo(data3);
                            }
                        }
                        break;
                    default:
                        //verify pay result
                        ChatApp.Shared.VerifyRechargeResponse resp = await NetManager.Instance.GameService.VerifyRecharge();
                        // The gain is computed before Diamond is overwritten. For example, 1200
                        // after 1000 shows 200.
                        if (resp.Result == 1)
                        {
                            ShowHUD("恭喜获得 " + (resp.MagicStone - DF.playerData.Diamond) + "魔石");
                            DF.playerData.Diamond = (long)resp.MagicStone;
                            Debug.Log(" 1  DF.scAward : " + DF.scAward);
                            DF.scAward = resp.ChargeState;
                            Debug.Log(" 2  DF.scAward : " + DF.scAward);
                            if (NewShopPanel.Instance != null)
                            {
                                NewShopPanel.Instance.UpdateMoshiNumText();
                                NewShopPanel.Instance.UpdateDHQNum();
                            }
                        }
                        else
                        {
                            ShowHUD("数据异常");
                        }
                        break;
                }
                // Runs after any verified transaction.
                if (ScrUILeftPanle.Instance.CheckLCGift()) {
                    RedPotManger.activityBtnNum = 2;
                    ScrUILeftPanle.Instance.ActivityRedPotType.Add(ActivityRedPot.LC);
                }
            }
            // After 120 ticks (about 120 seconds of scaled time) polling stops with a failure
            // message.
            if (verifyTimes>=120)
            {
                verifyTimes = 0;
                ShowHUD("订单验证失败");
                CancelInvoke("InvokeVerify");
            }
        }

        /// <summary>
        /// 初始化月卡数据
        /// </summary>
        public async void InitMonthlyCardPanel()
        {
            // A null reply keeps the stored card data. The shop panel is updated only if it
            // exists.
            var resp = await NetManager.Instance.GameService.InitMonthlyCard();
            if (resp != null)
            {
                DF.monthCardData = resp;
                if (NewShopPanel.Instance != null)
                {
                    NewShopPanel.Instance.UpdateMonthCardData(resp);
                }
            }
        }

        public async void InitStarPanel()
        {
            var resp = await NetManager.Instance.GameService.InitNewBundles();
            if (resp != null)
            {
                DF.starData = resp;
                if (NewShopPanel.Instance != null)
                {
                    NewShopPanel.Instance.UpdateStartPanelInfo(resp);
                }
            }
        }

        public async void InitJJLData()
        {
            var resp = await NetManager.Instance.GameService.InitGeneralToken();
            if (resp != null)
            {
                DF.jjlData = resp;
                if (ActivityPanel.Instance != null)
                {
                    ActivityPanel.Instance.UpdateJJLPanelInfo(resp);
                }
            }
        }

        /// <summary>
        /// 设置下魂区每日次数上限
        /// </summary>
        public async void XHQWatchAdsCount()
        {
            // Negative counts are ignored.
            int awardCount = await NetManager.Instance.GameService.ThirtyTimes();
            if (awardCount >= 0)
            {
                DF.watchXHQAdsCount = awardCount;
            }
        }

        /// <summary>
        /// 获得buff并设置每日次数上限
        /// </summary>
        public async void WatchADSXhqNum()
        {
            // Needs at least two values. An index-0 value of -1 sets the count to -1 and keeps
            // XHQLeftTimes; otherwise both are set.
            int[] awardBuff = await NetManager.Instance.GameService.PangolinGreenCircle(DF.isSkip);
            if (awardBuff.Length < 2)
            {
                return;
            }
            // The fuben panel refreshes in both branches.
            if (awardBuff[0] == -1)
            {
                DF.watchXHQAdsCount =-1;
                FubenPanel.instance.UpdatefUbenData();
            }
            else
            {
                DF.watchXHQAdsCount = awardBuff[0];
                DF.XHQLeftTimes = awardBuff[1];
                FubenPanel.instance.UpdatefUbenData();
            }
        }

        public async void InitLCPanel()
        {
            // Stores the recharge data and copies ChargeState into DF.scAward.
            var resp = await NetManager.Instance.GameService.InitRecharge();
            if (resp != null)
            {
                DF.lcData = resp;
                Debug.Log(" 1  DF.scAward : " + DF.scAward);
                DF.scAward = resp.ChargeState;
                Debug.Log(" 2  DF.scAward : " + DF.scAward);
                if (ActivityPanel.Instance != null)
                {
                    ActivityPanel.Instance.UpdateLCPanel(resp);
                }
            }
        }

        public void CheckLBResult(ChatApp.Shared.NewBundleResponse newBundleData)
        {
            // Result 3 applies the purchased bundle locally. Other results only show messages, and
            // the shop and stats refresh after every result.
            switch (newBundleData.Result)
            {
                case 1:
                    ShowHUD("成功下发礼包数据");
                    break;
                case 2:
                    ShowHUD("礼包刷新成功");
                    break;
                case 3:
                    ShowHUD("礼包购买成功");
                    // Only the bundle whose Id equals DF.STARTsAMPLE is applied.
                    foreach (var v in newBundleData.BundleData)
                    {
                        if (v.Id == DF.STARTsAMPLE)
                        {
                            BackPackAddIteamList(v.ItemDic);
                            AwardIteam(5, 0, 0, v.ItemDic, false);
                            // The price is deducted locally by currency type. A voucher price also
                            // adds to DF.DHQCoast, and a charge price re-checks the LC red dot.
                            switch (v.CurrencyType)
                            {
                                case ChatApp.Shared.BundleCurrencyType.None:
                                    break;
                                case ChatApp.Shared.BundleCurrencyType.Coin:
                                    DF.playerData.DataGold -= v.Amount;
                                    break;
                                case ChatApp.Shared.BundleCurrencyType.Diamond:
                                    DF.playerData.Diamond -= v.Amount;
                                    break;
                                case ChatApp.Shared.BundleCurrencyType.Voucher:
                                    DF.dhqNum -= v.Amount;
                                    DF.DHQCoast += v.Amount;
                                    break;
                                case ChatApp.Shared.BundleCurrencyType.Charge:
                                    if (ScrUILeftPanle.Instance.CheckLCGift()) {
                                        RedPotManger.activityBtnNum = 2;
                                        ScrUILeftPanle.Instance.ActivityRedPotType.Add(ActivityRedPot.LC);
                                    }
                                    break;
                            }
                        }
                    }
                    break;
                case -1:    //数据异常
                    ShowHUD("客户端数据异常");
                    break;
                case -2:    //该礼包已被购买
                    ShowHUD("礼包已被领取");
                    break;
                case -3:
                    ShowHUD("礼包刷新按钮处于CD中");
                    break;
                case -4:
                    ShowHUD("金币不足");
                    break;
                case -5:
                    ShowHUD("魔石不足");
                    break;
                case -6:
                    ShowHUD("代金券不足");
                    break;
                default:    
                    ShowHUD("客户端数据异常");
                    break;
            }
            NewShopPanel.Instance.UpdateMoshiNumText();
            NewShopPanel.Instance.UpdateDHQNum();
            ScrUIRightPanle.Instance.刷新塔的各项属性();
        }

        public void CheckMonthCardResult(ChatApp.Shared.MonthlyCardResponse monthlyCard)
        {
            // Results 2 and 3 add MagicStone. Result 4 sets gold from AllGold as an absolute value
            // and adds MagicStone.
            switch (monthlyCard.Result)
            {
                case -1:
                    ShowHUD("未开通月卡");
                    break;
                case -2:
                    ShowHUD("今日月卡奖励已经领取");
                    break;
                case 1:
                    ShowHUD("月卡数据成功下发");
                    break;
                case 2:
                    ShowHUD("月卡续费成功! 恭喜获得 " + monthlyCard.MagicStone + " 魔石");
                    DF.playerData.Diamond += (long)monthlyCard.MagicStone;
                    break;
                case 3:
                    ShowHUD("月卡开通成功! 恭喜获得 " + monthlyCard.MagicStone + " 魔石");
                    DF.playerData.Diamond += (long)monthlyCard.MagicStone;
                    break;
                // Gold comes from AllGold as a total, while diamonds increase by MagicStone.
                case 4:
                    ShowHUD("月卡奖励领取成功 ! 恭喜获得 " + monthlyCard.MagicStone + " 魔石" + monthlyCard.Gold + " 金币");
                    DF.playerData.DataGold = (long)monthlyCard.AllGold;
                    DF.playerData.Diamond += (long)monthlyCard.MagicStone;
                    break;
            }
            ScrUIRightPanle.Instance.刷新塔的各项属性();
        }

        public void JJLCheckResult(ChatApp.Shared.GeneralTokenResponse generalToken)
        {
            // Results 2, 3 and 4 add items and show the award panel as type 5, but only when the
            // item dictionary is not empty.
            switch (generalToken.Result)
            {
                case 1:
                    ShowHUD("成功下发将军令信息");
                    break;
                case 2:
                    ShowHUD("开通成功");
                    if (generalToken.ItemDic.Count > 0)
                    {
                        BackPackAddIteamList(generalToken.ItemDic);
                        AwardIteam(5, 0, 0, generalToken.ItemDic, false);
                    }
                    break;
                case 3:
                    ShowHUD("普通奖励领取成功");
                    if (generalToken.ItemDic.Count > 0)
                    {
                        BackPackAddIteamList(generalToken.ItemDic);
                        AwardIteam(5, 0, 0, generalToken.ItemDic, false);
                    }
                    break;
                case 4:
                    ShowHUD("成长礼包领取成功");
                    if (generalToken.ItemDic.Count > 0)
                    {
                        BackPackAddIteamList(generalToken.ItemDic);
                        AwardIteam(5, 0, 0, generalToken.ItemDic, false);
                    }
                    break;
                case -1:
                    ShowHUD("客户端数据异常");
                    break;
                case -2:
                    ShowHUD("重复开通将军令");
                    break;
                case -3:
                    ShowHUD("将军令已经到期");
                    break;
                case -4:
                    ShowHUD("此档位的普通奖励已被领取");
                    break;
                case -5:
                    ShowHUD("此档位的将军令奖励已被领取");
                    break;
                case -6:
                    ShowHUD("层数不满足需求");
                    break;
            }
            ScrUIRightPanle.Instance.刷新塔的各项属性();
        }

        public async void CheckMovieTicket()
        {
            // -1 sets DF.isSkip false and shows a rewarded ad. Any other value sets it true and
            // ends the ad flow at once. BossEndAgain and the green-circle ad call later read
            // DF.isSkip.
            int actionValue = await NetManager.Instance.GameService.CheckMovieTicket();
            if (actionValue == -1)
            {
                DF.isSkip = false;
                AdsManager.Instance.ShowRewardAd(false);
            }
            else
            {
                DF.isSkip = true;
                ShowHUD("月卡福利 恭喜您跳过此次广告!!!");
                AdsManager.Instance.AdOver(true);
            }
        }
        
    }
