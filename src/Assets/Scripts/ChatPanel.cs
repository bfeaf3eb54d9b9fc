/*
 * Drives an in-game chat window. Start subscribes to NetManager's chat and broadcast events, and
 * OnDestroy unsubscribes them. Each incoming item goes either into one of three message lists
 * shown by LoopScrollRect views or into one of two pending display queues. Update drains each
 * pending queue one entry at a time; an entry stays on screen for 30 seconds, and a coroutine
 * callback then clears a busy flag so the next one can show. Sending spends a horn item chosen
 * from curHornType, wraps the input into fixed-width lines, awaits the server's result code and,
 * on success, locks the send button for a 12 second cooldown. Tab, horn and tower buttons switch
 * the visible panels, button highlighting, curHornType and, for towers, the input text.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ChatApp.Shared;
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class ChatPanel : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; if more than one ChatPanel awakens, the last one to do so is the one stored
    /// here.
    /// </summary>
    public static ChatPanel Instance;

    public LoopScrollRect loopScrollRect;

    public LoopScrollRect outerLoopScrollRect;

    public LoopScrollRect systemLoopScrollRect;

    public Button refreshBtn;

    public Button clearBtn;

    public Button sendBtn;

    public InputField inputField;

    /// <summary>
    /// Start wires indexes 0 to 2, so the list needs at least three buttons; SetHornStatus walks
    /// the whole list.
    /// </summary>
    public List<Button> hornBtns;

    /// <summary>
    /// Start wires indexes 0 to 3; index 0 is the tab that shows the input, send, refresh and clear
    /// controls.
    /// </summary>
    public List<Button> labelBtns;

    public GameObject interHorn;

    /// <summary>
    /// Matched to labelBtns by index: SetLabelsStatus gives scale one to the panel whose index
    /// equals the selected tab and scale zero to the rest.
    /// </summary>
    public List<GameObject> panels;

    public Button chatPanelBtn;

    public Transform chatPanel;

    public GameObject outerHorn;

    public GameObject showTowerPanel;

    /// <summary>
    /// Indexes 0 to 3 are wired in Start and passed to SetTowerSelect.
    /// </summary>
    public List<Button> showTowerBtns;

    /// <summary>
    /// Expected to have children named Up and Down, which ShowPanel and CloseShowPanel always set
    /// opposite to each other.
    /// </summary>
    public Transform upDownBtn;

    public TowerMiniInfo towerMiniInfo;

    public GameObject broadcastPanel;

    /// <summary>
    /// Moved by FixedUpdate; its Text component receives the broadcast text in ShowBroadcastPanel.
    /// </summary>
    public RectTransform txtRectTransform;

    public Button closeBtn;

    /// <summary>
    /// Set by ShowBroadcastPanel for messages of 80 bytes or more; FixedUpdate scrolls the text
    /// while it is true.
    /// </summary>
    private bool _isStartRolling;

    /// <summary>
    /// Distance scrolled since the last reset, increased at 100 units per second of fixed time.
    /// </summary>
    private float _moveDistance;

    /// <summary>
    /// Byte length of the current broadcast times 10, used both as the text width and to decide
    /// when the text has scrolled fully off.
    /// </summary>
    private int _broadcastLength;

    /// <summary>
    /// 1 to 3 from the horn buttons (button index plus one), 4 after a tower preset is picked;
    /// OnSendMessage maps it to an item ID and also sends it to the server.
    /// </summary>
    public int curHornType = 1;

    /// <summary>
    /// Chat messages of type 2 waiting for the horn banner; Update shows them one at a time.
    /// </summary>
    private readonly Queue<string> _highHornMessageQueue = new Queue<string>();

    /// <summary>
    /// Messages waiting for the broadcast panel, filled by WorldMessageHandle and drained by
    /// Update.
    /// </summary>
    private readonly Queue<string> _worldMessageQueue = new Queue<string>();

    /// <summary>
    /// True while a horn message is displayed; cleared by the 30 second callback in SetInterHorn.
    /// </summary>
    private bool _isTipsShow;

    /// <summary>
    /// True while a world message is displayed; cleared by the callback in SetTips.
    /// </summary>
    private bool _isWorldMsgShow;

    /// <summary>
    /// Backs loopScrollRect; holds the whole MessageResponse for chat types 1 and 4.
    /// </summary>
    public FixedSizeQueue<MessageResponse> InterMessageList { get; private set; }

    /// <summary>
    /// Backs systemLoopScrollRect; filled only through SystemMessageHandle.
    /// </summary>
    public FixedSizeQueue<string> SystemMessageList { get; private set; }

    /// <summary>
    /// Backs outerLoopScrollRect; receives a one-line summary of chat types 1 and 4 and the string
    /// from every SystemMessageHandle call.
    /// </summary>
    public FixedSizeQueue<string> OuterMessageList { get; private set; }

    /// <summary>
    /// _length and _singleLength are scratch values set in OnSendMessage: the input length and the
    /// characters allowed per line.
    /// </summary>
    int _length;

    int _singleLength;
    /// <summary>
    /// Line pieces built by OnSendMessage; cleared after joining so the next send starts empty.
    /// </summary>
    List<string> _tmpStr = new List<string>();

    /// <summary>
    /// Runs before Start, so the three lists exist before any network handler is subscribed; they
    /// are constructed with 188, 88 and 166.
    /// </summary>
    void Awake()
    {
        Instance = this;
        if (loopScrollRect == null)
        {
            Debug.LogError("Cant not find InterLoopScrollRect component.");
        }
        if (outerLoopScrollRect == null)
        {
            Debug.LogError("Cant not find OuterLoopScrollRect component.");
        }
        if (systemLoopScrollRect == null)
        {
            Debug.LogError("Cant not find SystemLoopScrollRect component.");
        }

        InterMessageList = new FixedSizeQueue<MessageResponse>(188);
        OuterMessageList = new FixedSizeQueue<string>(88);
        SystemMessageList = new FixedSizeQueue<string>(166);
    }

    /// <summary>
    /// Removes the same two handlers that Start adds, so NetManager no longer calls into a
    /// destroyed panel.
    /// </summary>
    void OnDestroy()
    {
        NetManager.Instance.onReceivedChatMessage -= OnReceivedChatMessage;
        NetManager.Instance.onReceivedBroadcastHandler -= OnBroadcast;
    }

    /// <summary>
    /// CheckTransform positions the panel first, then the handlers are subscribed. SetHornStatus(0)
    /// and SetLabelsStatus(0) put horn 1 and tab 0 into their selected state before the buttons are
    /// wired.
    /// </summary>
    void Start()
    {
        CheckTransform();
        NetManager.Instance.onReceivedChatMessage += OnReceivedChatMessage;
        NetManager.Instance.onReceivedBroadcastHandler += OnBroadcast;

        closeBtn.onClick.AddListener(() =>
        {
            broadcastPanel.SetActive(false);
        });

        sendBtn.onClick.AddListener(OnSendMessage);
        // Refresh rebuilds the view from the current list count without changing the list.
        refreshBtn.onClick.AddListener(() =>
        {
            loopScrollRect.totalCount = InterMessageList.Count;
            loopScrollRect.RefillCells();
        });
        // Clear empties only the inner list; the outer and system lists keep their entries.
        clearBtn.onClick.AddListener(() =>
        {
            InterMessageList.Clear();
            loopScrollRect.totalCount = InterMessageList.Count;
            loopScrollRect.RefillCells();
        });

        SetHornStatus(0);
        hornBtns[0].onClick.AddListener(() =>
        {
            SetHornStatus(0);
        });

        hornBtns[1].onClick.AddListener(() =>
        {
            SetHornStatus(1);
        });

        hornBtns[2].onClick.AddListener(() =>
        {
            SetHornStatus(2);
        });

        SetLabelsStatus(0);
        labelBtns[0].onClick.AddListener(() =>
        {
            SetLabelsStatus(0);
        });

        labelBtns[1].onClick.AddListener(() =>
        {
            SetLabelsStatus(1);
        });

        labelBtns[2].onClick.AddListener(() =>
        {
            SetLabelsStatus(2);
        });

        labelBtns[3].onClick.AddListener(() =>
        {
            SetLabelsStatus(3);
        });

        showTowerBtns[0].onClick.AddListener(() =>
        {
            SetTowerSelect(0);
        });
        showTowerBtns[1].onClick.AddListener(() =>
        {
            SetTowerSelect(1);
        });
        showTowerBtns[2].onClick.AddListener(() =>
        {
            SetTowerSelect(2);
        });
        showTowerBtns[3].onClick.AddListener(() =>
        {
            SetTowerSelect(3);
        });
    }

    public void CheckTransform()
    {
        // The padding is a quarter of the width beyond 1.8 times the height: 2340x1080 gives (2340
        // - 1944) / 4 = 99.
        float leftpadding = (float)((Screen.width - Screen.height * 1.8) / 4 );//获取手机高清图的宽比例(16:9对应1.8,18:9对应2)
        // Screen.width and Screen.height are ints, so the ratio is truncated before the compare:
        // 2340x1080 gives 2 and passes, while 1920x1080 gives 1 and fails, which resets the panel
        // to zero offset.
        if ((Screen.width / Screen.height) > 1.8 && DF.刘海偏移开关)
        {
            transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(leftpadding, 0);//获取偏移量
        }
        else
        {
            transform.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        }
    }

    /// <summary>
    /// Each queue yields at most one entry per frame, and only when its display flag is clear, so
    /// entries show one after another, each for the 30 seconds set by its coroutine.
    /// </summary>
    void Update()
    {
        //高喇叭公告
        if (_highHornMessageQueue.Count > 0 && !_isTipsShow)
        {
            // The flag is set inside the same block as the dequeue, so following frames skip this
            // queue until the callback clears it.
            lock (_highHornMessageQueue)
            {
                string tips = _highHornMessageQueue.Dequeue();
                _isTipsShow = true;
                SetInterHorn(tips);
            }
        }
        //全服公告
        if (_worldMessageQueue.Count > 0 && !_isWorldMsgShow)
        {
            lock (_worldMessageQueue)
            {
                string tips = _worldMessageQueue.Dequeue();
                _isWorldMsgShow = true;
                SetTips(tips);
            }
        }
    }

    /// <summary>
    /// Moves the text left from x = 420 by _moveDistance. For a 100 byte message it resets once x
    /// &lt;= -1420, after 1840 units (about 18.4 seconds at 100 units per second), and then
    /// restarts from x = 400.
    /// </summary>
    void FixedUpdate()
    {
        if (_isStartRolling)
        {
            _moveDistance += Time.fixedDeltaTime * 100;
            txtRectTransform.localPosition = new Vector3(420 - _moveDistance, -25, 0);
            if (txtRectTransform.localPosition.x <= -(420 + _broadcastLength))
            {
                _moveDistance = 0;
                txtRectTransform.localPosition = new Vector3(400, -25, 0);
            }
        }
    }

    /// <summary>
    /// Width is estimated at 10 units per byte of the message in Encoding.Default. Only messages of
    /// 80 bytes or more get a new size and start position and turn rolling on; shorter ones keep
    /// whatever size and position the text already had.
    /// </summary>
    void ShowBroadcastPanel(string message)
    {
        broadcastPanel.SetActive(true);
        int msgLength = Encoding.Default.GetBytes(message).Length;
        _broadcastLength = msgLength * 10;
        Debug.Log("ls_广播长度= " + msgLength);
        if (msgLength >= 80)
        {
            txtRectTransform.sizeDelta = new Vector2(_broadcastLength, 111);
            txtRectTransform.localPosition = new Vector3(420, -25, 0);
            _isStartRolling = true;
        }
        txtRectTransform.transform.GetComponent<Text>().text = message;
        broadcastPanel.SetActive(true);
    }

    public void SetTowerInfo(TowerCase towerCase)
    {
        towerMiniInfo.gameObject.SetActive(true);
        towerMiniInfo.SetTowerMiniInfo(towerCase);
    }

    public void CloseTowerInfo()
    {
        towerMiniInfo.gameObject.SetActive(false);
    }

    /// <summary>
    /// ShowPanel and CloseShowPanel mirror each other: the Up child is shown together with the
    /// tower panel, and the Down child while it is hidden.
    /// </summary>
    public void CloseShowPanel()
    {
        upDownBtn.Find("Up").gameObject.SetActive(false);
        upDownBtn.Find("Down").gameObject.SetActive(true);
        showTowerPanel.SetActive(false);
    }

    public void ShowPanel()
    {
        showTowerPanel.SetActive(true);
        upDownBtn.Find("Up").gameObject.SetActive(true);
        upDownBtn.Find("Down").gameObject.SetActive(false);
    }

    /// <summary>
    /// Closes the tower picker, puts a preset text for the chosen tower into the input field and
    /// sets curHornType to 4. OnSendMessage treats type 4 like type 1 when choosing an item. An
    /// index outside 0 to 3 leaves the text unchanged but still sets type 4.
    /// </summary>
    void SetTowerSelect(int index)
    {
        CloseShowPanel();
        switch (index)
        {
            case 0:
                inputField.text = "点击发送爆射塔";
                break;
            case 1:
                inputField.text = "点击发送魔法塔";
                break;
            case 2:
                inputField.text = "点击发送半藏塔";
                break;
            case 3:
                inputField.text = "点击发送排炮塔";
                break;
        }
        curHornType = 4;
    }

    /// <summary>
    /// Visibility is switched by scale rather than SetActive, so the objects stay active while
    /// hidden. The open button and the panel take opposite scales here and in HideInterChatPanel,
    /// while HideAll zeroes both.
    /// </summary>
    public void ShowInterChatPanel()
    {
        chatPanelBtn.transform.localScale = Vector3.zero;
        chatPanel.transform.localScale = Vector3.one;
    }

    public void HideInterChatPanel()
    {
        chatPanelBtn.transform.localScale = Vector3.one;
        chatPanel.transform.localScale = Vector3.zero;
    }

    public void HideAll()
    {
        chatPanelBtn.transform.localScale = Vector3.zero;
        chatPanel.transform.localScale = Vector3.zero;
    }

    /// <summary>
    /// Writes the same text to the HornText child of interHorn and the Text child of outerHorn.
    /// After 30 seconds it hides and blanks both and clears _isTipsShow, which lets Update take the
    /// next horn message.
    /// </summary>
    void SetInterHorn(string tips)
    {
        interHorn.SetActive(true);
        interHorn.transform.Find("HornText").GetComponent<Text>().text = tips;
        outerHorn.SetActive(true);
        outerHorn.transform.Find("Text").GetComponent<Text>().text = tips;
        StartCoroutine(PlayDone(30, () =>
        {
            interHorn.SetActive(false);
            interHorn.transform.Find("HornText").GetComponent<Text>().text = string.Empty;
            outerHorn.SetActive(false);
            outerHorn.transform.Find("Text").GetComponent<Text>().text = string.Empty;
            _isTipsShow = false;
        }));
    }

    /// <summary>
    /// Waits the given seconds of scaled time, then runs the callback if one was passed.
    /// </summary>
    private IEnumerator PlayDone(float seconds, Action callBack)
    {
        yield return new WaitForSeconds(seconds);
        callBack?.Invoke();
    }

    /// <summary>
    /// Shows the world message and, 30 seconds later, hides the broadcast panel and clears
    /// _isWorldMsgShow so the next queued entry can show.
    /// </summary>
    void SetTips(string tips)
    {
        ShowBroadcastPanel(tips);
        StartCoroutine(PlayDone2(30, () =>
        {
            broadcastPanel.SetActive(false);
            _isWorldMsgShow = false;
        }));
    }

    /// <summary>
    /// Same wait-then-callback behavior as PlayDone.
    /// </summary>
    private IEnumerator PlayDone2(float seconds, Action callBack)
    {
        yield return new WaitForSeconds(seconds);
        callBack?.Invoke();
    }

    /// <summary>
    /// Tab 0 is the only tab with input, send, refresh and clear controls; every other tab hides
    /// them. The selected label is scaled to 1.4 with the outline on its Text child enabled; the
    /// others get scale 1.2, alpha 0.8 and no outline, so each of them needs a CanvasGroup.
    /// </summary>
    void SetLabelsStatus(int type)
    {
        if (type == 0)
        {
            inputField.gameObject.SetActive(true);
            sendBtn.gameObject.SetActive(true);
            refreshBtn.gameObject.SetActive(true);
            clearBtn.gameObject.SetActive(true);
        }
        else
        {
            inputField.gameObject.SetActive(false);
            sendBtn.gameObject.SetActive(false);
            refreshBtn.gameObject.SetActive(false);
            clearBtn.gameObject.SetActive(false);
        }

        for (int index = 0; index < panels.Count; index++)
        {
            panels[index].transform.localScale = index == type ? Vector3.one : Vector3.zero;
        }
        for (int i = 0; i < labelBtns.Count; i++)
        {
            if (type == i)
            {
                labelBtns[i].transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
                labelBtns[i].transform.Find("Text").GetComponent<Outline>().enabled = true;
            }
            else
            {
                labelBtns[i].GetComponent<CanvasGroup>().alpha = 0.8f;
                labelBtns[i].transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                labelBtns[i].transform.Find("Text").GetComponent<Outline>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Maps button index 0, 1, 2 to curHornType 1, 2, 3 and dims the unselected buttons to half
    /// alpha through their CanvasGroup.
    /// </summary>
    void SetHornStatus(int type)
    {
        curHornType = type + 1;

        for (int i = 0; i < hornBtns.Count; i++)
        {
            hornBtns[i].GetComponent<CanvasGroup>().alpha = type == i ? 1 : 0.5f;
        }
    }

    /// <summary>
    /// Being async void, it runs synchronously up to the await and callers cannot await it. The
    /// order is: reject blank input, pick the item, use it, wrap the text, clear the field, send,
    /// then report the result.
    /// </summary>
    async void OnSendMessage()
    {
        // Whitespace-only input counts as empty and shows text 430 without using any item.
        if (string.IsNullOrEmpty(inputField.text.Trim()))
        {
            GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(430));
            return;
        }
        int itemID = 0;//使用的道具ID
        // Each horn type has a preferred item ID and a fallback; the preferred one is used when
        // DF.bpItemDataDic has that key, otherwise the fallback. Types 1 and 4 share a pair. Any
        // other type leaves itemID at 0.
        switch (curHornType)
        {
            case 1://小喇叭
            case 4://小喇叭塔类型,如果用背包小喇叭则是这个ID
                itemID = DF.bpItemDataDic.ContainsKey(500076) ? 500076 : 500071;
                break;
            case 2://中喇叭
                itemID = DF.bpItemDataDic.ContainsKey(500077) ? 500077 : 500072;
                break;
            case 3://大喇叭
                itemID = DF.bpItemDataDic.ContainsKey(500078) ? 500078 : 500073;
                break;
        }
        //检测物品是否足够
        if (!DF.bpItemDataDic.ContainsKey(itemID))
        {
            //物品不足提示
            switch (itemID)
            {
                // Each case plays the same sound and shows text 401, 402 or 403 for the first,
                // second or third ID pair; an itemID matching no case returns without a message.
                case 500071://小喇叭物品数量不足
                    AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(401));
                    break;
                case 500076://小喇叭塔
                    AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(401));
                    break;
                case 500072://中喇叭物品数量不足
                    AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(402));
                    break;
                case 500077://中喇叭塔
                    AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(402));
                    break;
                case 500073://大喇叭物品数量不足
                    AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(403));
                    break;
                case 500078://大喇叭塔
                    AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(403));
                    break;
            }
            return;
        }
        //使用物品
        GameManager.Instance.UseIteam(itemID);
        // Lines hold 30 characters if any character falls in U+4E00 to U+9FBB, and 54 otherwise.
        _singleLength = ContainChinese(inputField.text) ? 30 : 54;
        _length = inputField.text.Length;
        //处理换行---------------------------------
        int l = _length / _singleLength;//获取切割的段落,如果余数是大于0则表明就换行
        // Cuts the text into _singleLength pieces and adds a newline after each piece that still
        // has text behind it. For 70 characters with Chinese: l = 2, pieces 0-29 and 30-59 get a
        // newline and 60-69 does not. For exactly 60: piece 30-59 has no newline, and i = 2 adds
        // an empty string because Substring at the full length is empty.
        for (int i = 0; i <= l; i++)
        {
            if (inputField.text.Substring(i * _singleLength).Length > _singleLength)
                _tmpStr.Add(inputField.text.Substring(i * _singleLength, _singleLength) + "\n");
            else
                _tmpStr.Add(inputField.text.Substring(i * _singleLength));
        }
        // Joins the pieces in order; _tmpStr is then emptied for the next send.
        string message = _tmpStr.Aggregate(string.Empty, (current, item) => current + item);
        _tmpStr.Clear();
        //处理换行---------------------------------
        inputField.text = "";
        //发送聊天信息
        int result = await NetManager.Instance.SendChatMessage(WordDetection.Filter(message, "*"), curHornType);
        // Codes -6, -1, -2 and -3 map to texts 406, 407, 408 and 409; every other value is treated
        // as success.
        switch (result)
        {
            case -6://敏感词
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(406));
                break;
            case -1:
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(407));
                break;
            case -2:
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(408));
                break;
            case -3://传送频率过快,请稍后再试
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(409));
                break;
            default://聊天发送成功
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(410));
                // After a tower send (type 4) succeeds, the horn selection returns to button 0.
                if (curHornType > 3)
                    SetHornStatus(0);
                // Cooldown: the button is disabled, and ChatCdHandle updates its label every
                // second starting one second from now. The 12 second ChatCD timer then restores
                // the button and stops the repeat. The string names must match the method and
                // timer name exactly.
                sendBtn.interactable = false;
                TimerManager.Instance.AddTimer("ChatCD", 12, () =>
                {
                    sendBtn.interactable = true;
                    sendBtn.transform.Find("Text").GetComponent<Text>().text = "发送";
                    CancelInvoke("ChatCdHandle");
                });
                InvokeRepeating("ChatCdHandle", 1, 1);
                break;
        }
    }

    /// <summary>
    /// Shows the remaining ChatCD time rounded up, so 3.2 seconds reads 4S.
    /// </summary>
    void ChatCdHandle()
    {
        var seconds = TimerManager.Instance.GetTimerLeft("ChatCD");
        sendBtn.transform.Find("Text").GetComponent<Text>().text = $"{Math.Ceiling(seconds)}S";
    }

    /// <summary>
    /// True if any one character is in U+4E00 to U+9FBB, so mixed text counts as Chinese for line
    /// length.
    /// </summary>
    static bool ContainChinese(string input)
    {
        string pattern = @"[\u4e00-\u9fbb]";
        return Regex.IsMatch(input, pattern);
    }
    /// <summary>
    /// 接收聊天消息
    /// </summary>
    /// <param name="message"></param>
    void OnReceivedChatMessage(MessageResponse message)
    {
        // Types 1 and 4 go to the inner list as the whole response and to the outer list as
        // nickname, full-width colon and text. Types 2 and 3 are formatted with VIP level and
        // nickname and queued for the horn banner or the broadcast panel. Any other type is
        // ignored.
        switch (message.Type)
        {
            case 1://普通消息
                InterMessageList.Enqueue(message);
                {
                    // totalCount is set before RefillCells so the view covers the new count, then
                    // the view is refilled from the end.
                    loopScrollRect.totalCount = InterMessageList.Count;
                    loopScrollRect.RefillCells();
                    loopScrollRect.RefillCellsFromEnd(0);
                }
                var outerMessage = message.Nickname + "：" + message.Message;
                OuterMessageList.Enqueue(outerMessage);
                {
                    outerLoopScrollRect.totalCount = OuterMessageList.Count;
                    outerLoopScrollRect.RefillCells();
                    outerLoopScrollRect.RefillCellsFromEnd(0);
                }
                break;
            case 2:
                lock (_highHornMessageQueue)
                {
                    _highHornMessageQueue.Enqueue($"[VIP{message.VipLevel}_{message.Nickname}]:{message.Message}");
                }
                break;
            case 3://大喇叭和全服消息
                WorldMessageHandle($"[VIP{message.VipLevel}_{message.Nickname}]:{message.Message}");
                break;
            case 4://塔消息
                InterMessageList.Enqueue(message);
                {
                    loopScrollRect.totalCount = InterMessageList.Count;
                    loopScrollRect.RefillCells();
                    loopScrollRect.RefillCellsFromEnd(0);
                }
                // Tower messages show the GetSystemMessage text for TowerCase.Type instead of
                // message.Message; an unknown tower type leaves just the nickname and colon.
                var towerMessage = message.Nickname + "：" + GetSystemMessage(message.TowerCase.Type);
                OuterMessageList.Enqueue(towerMessage);
                {
                    outerLoopScrollRect.totalCount = OuterMessageList.Count;
                    outerLoopScrollRect.RefillCells();
                    outerLoopScrollRect.RefillCellsFromEnd(0);
                }
                break;
        }
    }
    /// <summary>
    /// 广播通知
    /// response.Type
    /// 1 三连胜
    /// 2 挑战积分
    /// 3 竞技场积分
    /// 4 合成野怪
    /// 5 闯关商店
    /// 6 竞技场商店
    /// 7 玩法通关
    /// 8 逍遥幻箱
    /// 9 创世幻箱
    /// 10 幻境之门
    /// 11 开启破晓
    /// </summary>
    /// <param name="response"></param>
    void OnBroadcast(BroadcastResponse response)
    {
        // Types 1 to 3 are the only broadcasts that also reach the world queue, and they return
        // here. Types 5 and 6 reuse the texts of 2 and 3 but appear only in the outer and system
        // lists.
        if (response.Type == 1 || response.Type == 2 || response.Type == 3)
        {
            string message = string.Empty;
            switch (response.Type)
            {
                case 1:
                    message = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + $"<color=#76EE00>{response.Nickname}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(860) + $"<color=#FFFC00>{Singleton<TextDataManger>.Instance.LocalLanguageDesc(477)}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(861);
                    break;
                case 2:
                    message = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + $"<color=#76EE00>{response.Nickname}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(862) + $"<color=#FFFC00>{response.Sub}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(21);
                    break;
                case 3:
                    message = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + $"<color=#76EE00>{response.Nickname}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(863) + $"<color=#FFFC00>{response.Sub}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(865);
                    break;
            }
            SystemMessageHandle(message);
            WorldMessageHandle(message);
            return;
        }
        // Every type handled below gets this colored prefix from text 493; a type with no branch
        // still adds the prefix with an empty body.
        var content = $"<color=#FFB90F>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(493) + "：</color>";
        var message2 = string.Empty;
        if (response.Type == 4)
        {
            // r picks one of three texts: at most 0.1, above 0.1 up to 0.95, or above 0.95.
            var r = ZendaNix.Utils.GetR();
            if (r <= 0.1f)
                message2 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + $"<color=#76EE00>{response.Nickname}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(860) + $"<color=#FFFC00>{Singleton<TextDataManger>.Instance.LocalLanguageDesc(476)}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(870);
            else if (r <= 0.95f)
                message2 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + $"<color=#76EE00>{response.Nickname}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(860) + $"<color=#FFFC00>{Singleton<TextDataManger>.Instance.LocalLanguageDesc(476)}</color>," + Singleton<TextDataManger>.Instance.LocalLanguageDesc(871);
            else
                message2 = "NB_" + $"<color=#76EE00>{response.Nickname}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(860) + $"<color=#FFFC00>{Singleton<TextDataManger>.Instance.LocalLanguageDesc(476)}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(872);
        }
        if (response.Type == 5)
        {
            message2 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + $"<color=#76EE00>{response.Nickname}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(862) + $"<color=#FFFC00>{response.Sub}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(21);
        }
        if (response.Type == 6)
        {
            message2 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + $"<color=#76EE00>{response.Nickname}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(863) + $"<color=#FFFC00>{response.Sub}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(865);
        }
        if (response.Type == 7)
        {
            // Type 7 is filtered by the local DataBoNum. From 210 up every event shows; below that
            // Sub must be within 12 (DataBoNum 150 to 209), within 8 (50 to 149), within 5 (20 to
            // 49), or from 4 below to 1 above (under 20). Otherwise the method returns and nothing
            // is added. Example: DataBoNum 100 with Sub 110 gives 110 > 108, so it is dropped.
            if (DF.playerData.DataBoNum >= 210)
                message2 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + $"<color=#76EE00>{response.Nickname}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(864) + $"<color=#FFFC00>{response.Sub}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(866);
            else if (DF.playerData.DataBoNum >= 150)
            {
                if ((response.Sub > (DF.playerData.DataBoNum + 12)) || (response.Sub < (DF.playerData.DataBoNum - 12)))
                    return;
                else
                    message2 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + $"<color=#76EE00>{response.Nickname}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(864) + $"<color=#FFFC00>{response.Sub}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(866);
            }
            else if (DF.playerData.DataBoNum >= 50)
            {
                if ((response.Sub > (DF.playerData.DataBoNum + 8)) || (response.Sub < (DF.playerData.DataBoNum - 8)))
                    return;
                else
                    message2 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + $"<color=#76EE00>{response.Nickname}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(864) + $"<color=#FFFC00>{response.Sub}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(866);
            }
            else if (DF.playerData.DataBoNum >= 20)
            {
                if ((response.Sub > (DF.playerData.DataBoNum + 5)) || (response.Sub < (DF.playerData.DataBoNum - 5)))
                    return;
                else
                    message2 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + $"<color=#76EE00>{response.Nickname}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(864) + $"<color=#FFFC00>{response.Sub}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(866);
            }
            else
            {
                if ((response.Sub > (DF.playerData.DataBoNum + 1)) || (response.Sub < (DF.playerData.DataBoNum - 4)))
                    return;
                else
                    message2 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + $"<color=#76EE00>{response.Nickname}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(864) + $"<color=#FFFC00>{response.Sub}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(866);
            }
        }
        if (response.Type == 8)
        {
            message2 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + $"<color=#76EE00>{response.Nickname}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(867) + $"<color=#FFFC00>{Singleton<TextDataManger>.Instance.LocalLanguageDesc(868)}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(869);
        }
        if (response.Type == 9)
        {
            message2 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(873) + $"<color=#76EE00>{response.Nickname}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(874) + $"<color=#FFFC00>{response.Sub}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(875);
        }
        if (response.Type == 10)
        {
            // Sub 1, 2 and 3 choose texts 29, 27 and 31; any other Sub keeps text 25.
            string name = Singleton<TextDataManger>.Instance.LocalLanguageDesc(25);
            if (response.Sub == 1)
            {
                name = Singleton<TextDataManger>.Instance.LocalLanguageDesc(29);
            }
            else if (response.Sub == 2)
            {
                name = Singleton<TextDataManger>.Instance.LocalLanguageDesc(27);
            }
            else if (response.Sub == 3)
            {
                name = Singleton<TextDataManger>.Instance.LocalLanguageDesc(31);
            }
            message2 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + $"<color=#76EE00>{response.Nickname}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(876) + $" ; <color=#FFFC00>{name}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(877);
        }
        if (response.Type == 11)
        {
            // Same Sub mapping as type 10, with text 878 instead of 876 and no separator before
            // the name.
            string name = Singleton<TextDataManger>.Instance.LocalLanguageDesc(25);
            if (response.Sub == 1)
            {
                name = Singleton<TextDataManger>.Instance.LocalLanguageDesc(29);
            }
            else if (response.Sub == 2)
            {
                name = Singleton<TextDataManger>.Instance.LocalLanguageDesc(27);
            }
            else if (response.Sub == 3)
            {
                name = Singleton<TextDataManger>.Instance.LocalLanguageDesc(31);
            }
            message2 = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + $"<color=#76EE00>{response.Nickname}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(878) + $"<color=#FFFC00>{name}</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(877);
        }
        // Everything reaching here goes to the outer and system lists, but not to the world queue.
        SystemMessageHandle(content + message2);
    }

    /// <summary>
    /// Adds the same string to the outer and system lists and refreshes both views, setting each
    /// count before its refill.
    /// </summary>
    public void SystemMessageHandle(string message)
    {
        OuterMessageList.Enqueue(message);
        {
            outerLoopScrollRect.totalCount = OuterMessageList.Count;
            outerLoopScrollRect.RefillCells();
            outerLoopScrollRect.RefillCellsFromEnd(0);
        }
        SystemMessageList.Enqueue(message);
        {
            systemLoopScrollRect.totalCount = SystemMessageList.Count;
            systemLoopScrollRect.RefillCells();
            systemLoopScrollRect.RefillCellsFromEnd(0);
        }
    }

    /// <summary>
    /// Only queues the message; Update displays it once the broadcast panel is free.
    /// </summary>
    public void WorldMessageHandle(string message)
    {
        lock (_worldMessageQueue)
        {
            _worldMessageQueue.Enqueue(message);
        }
    }

    /// <summary>
    /// Static and independent of panel state. Tower types 0 to 3 use the same name texts 25, 29, 27
    /// and 31 as broadcast types 10 and 11, each in its own color; any other type returns an empty
    /// string.
    /// </summary>
    public static string GetSystemMessage(int towerType)
    {
        switch (towerType)
        {
            case 0:
                return Singleton<TextDataManger>.Instance.LocalLanguageDesc(879) + $"<color=#2BE276>{Singleton<TextDataManger>.Instance.LocalLanguageDesc(25)}</color>。";
            case 1:
                return Singleton<TextDataManger>.Instance.LocalLanguageDesc(879) + $"<color=#6167FC>{Singleton<TextDataManger>.Instance.LocalLanguageDesc(29)}</color>。";
            case 2:
                return Singleton<TextDataManger>.Instance.LocalLanguageDesc(879) + $"<color=#F94F00>{Singleton<TextDataManger>.Instance.LocalLanguageDesc(27)}</color>。";
            case 3:
                return Singleton<TextDataManger>.Instance.LocalLanguageDesc(879) + $"<color=#00CCCC>{Singleton<TextDataManger>.Instance.LocalLanguageDesc(31)}</color>。";
        }
        return string.Empty;
    }
}
