/*
 * Runs a 30-tile ring turntable with 11 bet slots and a double-or-nothing guess. Start builds both
 * tile sets and wires the buttons. Go reads the stakes and gets hit ids and a show type, from
 * GameService online or from the local resolver offline; 模拟旋转 turns them into a step count.
 * FixedUpdate walks a lit cursor round the ring according to 表演方式, then calls 结算逻辑 directly or
 * through a bomb or star coroutine. 结算逻辑 scores the hits, checks the server total and reopens the
 * controls; 比大小 then doubles or clears 得分池, which the next Go banks into 总分池.
 */
using ChatApp.CilentCore;
using ChatApp.Shared;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/**
 * 大转盘 页面展示
 *
 * */
public class ScrBigZhuanPan : MonoBehaviour {
    /// <summary>
    /// Set in Awake to the latest instance. 模拟旋转 writes 表演方式 through it because that method's own
    /// parameter of the same name hides the field.
    /// </summary>
    public static ScrBigZhuanPan Instance;
    /// <summary>
    /// The 30 ring tiles. Start adds them in id order, so TuList[i] is the tile that shows ring id
    /// i, and every ring id used below indexes this list directly.
    /// </summary>
    public List<ScrTu> TuList = new List<ScrTu>();
    /// <summary>
    /// The 11 bet tiles, indexed by bet slot 0 to 10. Every stake array built from them uses the
    /// same index, and 将旋转转化为压中Id maps ring ids into this range.
    /// </summary>
    public List<ScrTu> yaZhuList = new List<ScrTu>();
    /// <summary>
    /// Distance in local units between neighbouring ring tiles. Each side of the ring holds six
    /// tiles, so a side spans 5 × 170 = 850 units.
    /// </summary>
    private int 行间距 = 170;
    public Transform yaZhu_; //注的地方/压的地方
    public Transform tu_;
    public ScrTu tuScrTu;
    /// <summary>
    /// Ring ids the current round hits, taken from the server response or from the local resolver.
    /// FixedUpdate hands it to the settling coroutines and to 结算逻辑.
    /// </summary>
    private List<int> 本次_预演选中的ListId = new List<int>();
    public Text 总分;
    public Text 得分;
    /// <summary>
    /// Balance shown in 总分. 得分池 is the unbanked win of the last round; the next Go moves it into
    /// this balance through 将得分转化为总分.
    /// </summary>
    public int 总分池;
    public int 得分池;
    /// <summary>
    /// Balance reported with the bet response. 结算逻辑 compares it with 得分池 + 总分池 and rebuilds 总分池
    /// when the two differ.
    /// </summary>
    public int 总分池_服务器Go按钮后临时存的;
    public Text 大小分;
    public Button 大Btn;
    public Button 小Btn;
    public Button GoBtn;
    public Button 大小_左Btn;
    public Button 大小_右Btn;
    public Text 大小_左Text;
    public Text 大小_右Text;
    /// <summary>
    /// True from the moment a spin is planned until 结算逻辑 finishes.
    /// </summary>
    public bool 当前游戏状态;
    /// <summary>
    /// True while the 比大小 coroutine runs; Update pauses the idle running animation meanwhile.
    /// </summary>
    public bool 是否正在比大小;
    /// <summary>
    /// Set when a round ends with a win, and cleared by a lost guess or a winless round. Together
    /// with 是否正在比大小 it gates the idle running animation in Update.
    /// </summary>
    public bool 是否可以_比大小;
    public Image 大小_左Image;
    public Image 大小_右Image;
    public Sprite[] 大小_奔跑图集;
    public Sprite[] 大小_攻击图集;
    /// <summary>
    /// Frame cursor into 大小_奔跑图集, shared by the idle loop in Update and the end of 比大小. It wraps to
    /// 0 at the atlas length.
    /// </summary>
    public int 大小_当前奔跑的ID;
    /// <summary>
    /// Random factors drawn for each spin in 初始化所有模拟的变量 and fed to 根据已走步数设置行走CD. 起步速度 scales the
    /// early step delays, and 结束速度 sets how many final steps slow down.
    /// </summary>
    private float 起步速度 = 1f;
    private float 结束速度 = 1f;
    /// <summary>
    /// Local pool used by the offline resolver. 总分池操作 adds 1.4 times each gain and each loss as it
    /// is, and 比大小 adds or subtracts the stake. A higher value lowers the hit chance in
    /// Get可中j的IdBy服务器范围.
    /// </summary>
    private long 服务器_液魔精池 = 0;
    /// <summary>
    /// Ring cursor: the tile lit on the next step. 增加旋转id advances it, and it is reset to 当前停的Id位置
    /// before each spin.
    /// </summary>
    private int 旋转时打开的id;
    /// <summary>
    /// Steps planned by 模拟旋转, alongside the steps already taken. FixedUpdate ends a walk once 已走步数
    /// reaches 总步数.
    /// </summary>
    private int 总步数;
    private int 已走步数;
    /// <summary>
    /// Ring id where the last walk stopped. The next spin starts from it, and 模拟旋转 measures its
    /// distance from it.
    /// </summary>
    private int 当前停的Id位置;
    /// <summary>
    /// Animation mode read by FixedUpdate: -1 idle, 0 plain spin, 1 all tiles, 2 scatter, 3 train,
    /// 4 to 9 star modes. It is set back to -1 as soon as a walk ends.
    /// </summary>
    private int 表演方式;
    private bool 跑马灯_摆动阀;
    /// <summary>
    /// Flipped for each star target in 星星式表演结算 to alternate the walking direction. Because it is a
    /// field, the alternation carries over between rounds.
    /// </summary>
    private bool 通用_摆动阀;
    /// <summary>
    /// Switches between 1 and 2 in mode 1, so odd and even ring ids light in turn.
    /// </summary>
    private int 跑马灯_摆动int;
    /// <summary>
    /// Counts the 0.1 s ticks of mode 1; that mode settles after 50 of them, about five seconds.
    /// </summary>
    private int 跑马灯_累计int;
    /// <summary>
    /// Number of lit tiles in the mode 3 train. Once it reaches the hit count, each step fades the
    /// tile that many places behind the cursor.
    /// </summary>
    private int 跑火车的长度;
    /// <summary>
    /// Gate for modes 2 and 3. It stays false until their intro timer runs out, so the walk begins
    /// after the intro sound.
    /// </summary>
    private bool 延迟开启用的阀;
    public bool 是否是继续游戏_有继承压住;
    /// <summary>
    /// Offline guess counter. 服务器回调方法_比大小 makes guesses 1 to 6 win and the 7th lose, then starts
    /// counting again.
    /// </summary>
    private int 单机版_大小累计值;
    /// <summary>
    /// Start sets this to true before reading it, so the inspector value never takes effect there.
    /// </summary>
    public bool 是否是网络版 = true;
    /// <summary>
    /// Update sets this from the fast toggle, but only while Go is clickable. When true, the settle
    /// paths skip their animations and 模拟旋转 adds no extra laps.
    /// </summary>
    public bool 是否是急速测试版;
    public bool 是否_服务器返回值了_急速版;
    /// <summary>
    /// Lets FixedUpdate log the start of each mode once per spin; it is cleared when Go is pressed.
    /// </summary>
    private bool lss_为了打印用的阀;
    public Toggle 无限go_toggle;
    public Toggle 加速_toggle;
    public Toggle 倍增_toggle;
    /// <summary>
    /// 99 while the multiplier toggle is on and Go is clickable, otherwise 1; Update sets it.
    /// </summary>
    public int 倍增倍数 = 1;
    private int ls_演示用的id类型表演;
    public List<AudioClip> clips = new List<AudioClip>();
    public Image 退出按钮的Image;
    /// <summary>
    /// Either 0 or 1, used for all three colour channels, so the exit button alternates between
    /// black and white.
    /// </summary>
    private int 颜色摆动阀;
    public Button exitSceneBtn;
    public Transform tipPanelNode;
    public Text tipPanelText;
    public Button changeAndExitBtn;
    public Button exitBtn;
    public Button 兑换界面的退出Btn;

    /// <summary>
    /// One-time flag and winning-round counter for the exit-suggestion messages in 结算逻辑.
    /// </summary>
    private bool 是否已经提示过劝退;
    private int 劝退累计值;
    /// <summary>
    /// Highest balance since entering. 结算逻辑 broadcasts when 总分池 falls 1000 or more below it.
    /// </summary>
    private int 进场之后最高的总分;
    public Button 帮助按钮;

    void Awake() {
        Instance = this;
    }

    // Use this for initialization
    void Start() {
        AudioManager.Instance.PlayAudioGroup(clips, 0.3f, 0.8f);
        是否是网络版 = true;
        if (是否是网络版) {
            积分申请();
        }

        // Ring ids run clockwise from the top: 0 to 5 along the top right, 6 to 10 down the right
        // side, 11 to 20 along the bottom, 21 to 25 up the left side, and 26 to 29 back along the
        // top. For example, id 15 lands at (850 − 5×170, 400 − 850) = (0, −450), and id 29 lands
        // at (−170, 400), beside id 0 at (0, 400).
        for (int i = 0; i < 30; i++) { // id 0~29
            ScrTu tu = Instantiate(tuScrTu);
            tu.transform.SetParent(tu_, false); //如果没有加 false 那么 tu会以局部坐标的方式放到 tuUI 对象上 name还会发生变化成（ItemJf(Clone) (1)）,
            //以下 i 升的字母是[表格鼠标] 的行和列方式来编写的
            if (i <= 5) {
                tu.transform.localPosition = new Vector2(i * 行间距, 400);
            } else if (i <= 10) {
                tu.transform.localPosition = new Vector2(5 * 行间距, 400 - (i - 5) * 行间距);
            } else if (i <= 20) {
                tu.transform.localPosition = new Vector2(5 * 行间距 - (i - 10) * 行间距, 400 - 5 * 行间距);
            } else if (i <= 25) {
                tu.transform.localPosition = new Vector2(5 * 行间距 - 10 * 行间距, 400 - 5 * 行间距 + (i - 20) * 行间距);
            } else if (i <= 29) {
                tu.transform.localPosition = new Vector2(5 * 行间距 - 10 * 行间距 + (i - 25) * 行间距, 400 - 5 * 行间距 + 5 * 行间距);
            }
            tu.transform.localScale = new Vector2(1.4f, 1.4f);
            // Ring tiles are display only; stakes are placed on the bet tiles.
            tu.JiazhuBtn.interactable = false;

            // TuList.Count still equals i here because the tile is added afterwards, so the label
            // and the sprite both use the tile's own ring id.
            tu.textID.text = TuList.Count + ""; //以智能转化成string 字符串
            tu.TuImage.sprite = Resources.Load("Icon/" + 根据id找到图片名(TuList.Count), typeof(Sprite)) as Sprite;
            tu.type = 1;
            TuList.Add(tu);
        }

        for (int i = 0; i < 11; i++) {
            ScrTu tu = Instantiate(tuScrTu);
            tu.transform.SetParent(yaZhu_, false);
            // Slot 0 sits at x = 600 and slot 10 at x = −600, 120 units apart.
            tu.transform.localPosition = new Vector2(600 - i * 120, -100);
            tu.textID.text = "";
            tu.TuImage.sprite = Resources.Load("Icon/" + 根据id找到图片名_压住(i), typeof(Sprite)) as Sprite;
            tu.jiaZhiObj.SetActive(true);
            tu.jiaZhiText.text = 根据_压住_找到倍数(i);
            tu.购买的Obj_.SetActive(true);
            // Stores the slot so each bet tile knows its own index in yaZhuList.
            tu.压住时的ID = i;
            yaZhuList.Add(tu);
        }

        // 得分池 is read when the button is clicked, not when the listener is added. The left button
        // passes true and the right button passes false.
        大小_左Btn.onClick.AddListener(() => {
            服务器回调方法_比大小(true, 得分池);
        });
        大小_右Btn.onClick.AddListener(() => {
            服务器回调方法_比大小(false, 得分池);
        });
        GoBtn.onClick.AddListener(() => {
            服务器发送方法_跑马灯();
        });
        兑换界面的退出Btn.onClick.AddListener(() => {
            tipPanelNode.gameObject.SetActive(false);
        });
        exitSceneBtn.onClick.AddListener(() => {
            IntTipPanel();
        });
        changeAndExitBtn.onClick.AddListener(() => {
            AudioManager.Instance.StopAudioGroup();
            GameManager.Instance.积分兑换魔石(1);
        });
        exitBtn.onClick.AddListener(() => {
            AudioManager.Instance.StopAudioGroup();
            GameManager.Instance.BackGameScence(false);
        });

        tipPanelNode.gameObject.SetActive(false);
        帮助按钮.onClick.AddListener(() => {
            GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(277), 25, 2f, "普通弹窗");
        });
        // Online, the balance comes from the stored player data, and 积分申请 may overwrite it later
        // when its await returns. Offline, it gets 100 extra and the local pool starts at −10000,
        // which makes early offline hits very likely.
        if (是否是网络版) {
            总分池 = DF.playerData.TotalScore;
            进场之后最高的总分 = DF.playerData.TotalScore;
        } else {
            总分池 += 100;
            服务器_液魔精池 = -10000;
        }

        总分.text = 总分池 + "";
        // -1 keeps FixedUpdate idle until a spin is planned.
        表演方式 = -1;
    }

    /// <summary>
    /// 积分申请
    /// </summary>
    async void 积分申请() {
        int reward = await NetManager.Instance.GameService.TurntableInit();
        // A negative reward leaves the balance alone; any non-negative value replaces both the
        // stored and the shown balance.
        if (reward >= 0) {
            DF.playerData.TotalScore = reward;
            总分池 = DF.playerData.TotalScore;
            总分.text = 总分池 + "";
        }
    }

    //服务器发送方法_跑马灯
    async void 服务器发送方法_跑马灯() {
        Debug.Log("点击了 GoBtn");
        AudioManager.Instance.PlayAudioEffect("勇者剑士Hit_0", 1.5f, 1f);
        // Go stays disabled until 结算逻辑, a failed bet request or the end of 比大小 enables it again.
        GoBtn.interactable = false;
        lss_为了打印用的阀 = false;
        // Resets the step counters and tile highlights, and banks any leftover 得分池 into 总分池 before
        // the stakes are read.
        初始化所有模拟的变量();
        if (得分池 > 0) {
            将得分转化为总分();
        } else {
            int lss_压的总数 = 0;
            int[] lss_压的ID组 = new int[11];
            //为了在跑的时候不能一直按急速的Move
            for (int i = 0; i < yaZhuList.Count; i++) {
                lss_压的总数 += yaZhuList[i].当前住数;
                lss_压的ID组[i] = yaZhuList[i].当前住数;
            }

            // If no stake was placed, the last round's stakes are repeated slot by slot. A slot is
            // repeated only when its remembered stake does not exceed the balance, and 家住 applies
            // it to the tile.
            if (lss_压的总数 == 0) {
                for (int i = 0; i < yaZhuList.Count; i++) {
                    if (yaZhuList[i].记忆住数 <= 总分池) {
                        lss_压的ID组[i] = yaZhuList[i].记忆住数;
                        yaZhuList[i].家住(lss_压的ID组[i]);
                    }
                }
            }

            if (是否是网络版) {
                Debug.Log("准备给服务器发命令");
                // A null response means the bet failed: Go is re-enabled and nothing else changes.
                BetResponse response = await NetManager.Instance.GameService.TurntableBet(lss_压的ID组);
                if (response != null) {
                    Debug.Log("ls服务器返回!=null");
                    服务器回调方法_跑马灯(response);
                } else {
                    GoBtn.interactable = true;
                }
            } else {
                // 服务器 返回 用的 虚拟池 这里 值越大 出中奖的可能性越小
                // 压的ID组 表示 玩家 压的 位置，这里玩家可以同时压多个位置
                服务器返回跑马灯 结果 = 通过服务器池值_判断结果和表演方式(服务器_液魔精池, lss_压的ID组);
                // Offline, the local resolver's ids and mode are used exactly as a server response
                // would be.
                本次_预演选中的ListId = 结果.选中的idList;
                表演方式 = 结果.表演类型;
                模拟旋转(本次_预演选中的ListId, 表演方式);
                GoBtn.interactable = false;
                当前游戏状态 = true;
            }
        }
    }

    //服务器回调方法_跑马灯
    void 服务器回调方法_跑马灯(BetResponse response) {
        // Copies the response into the local result type, so online and offline results share one
        // shape.
        服务器返回跑马灯 结果 = new 服务器返回跑马灯() {
            表演类型 = response.PerformanceType,
            选中的idList = response.SelectIdList,
            玩家总分=response.TotalScore
        };
        Debug.Log("1");
        if (结果 != null) {
            // Kept for the balance check in 结算逻辑.
            总分池_服务器Go按钮后临时存的 = 结果.玩家总分;//玩家最后的总分

            // Fast mode settles straight from the ids, with no walk and no animation.
            if (是否是急速测试版) {
                结算逻辑(结果.选中的idList);
                return;
            }
            本次_预演选中的ListId = 结果.选中的idList;
            表演方式 = 结果.表演类型;
            if (本次_预演选中的ListId.Count >= 1) {
                Debug.LogWarning("服务器_表演方式 = " + 表演方式 + "  id0=" + 本次_预演选中的ListId[0]);
            }

            // 模拟旋转 sets 总步数. Setting 表演方式 above is what starts FixedUpdate's walk.
            模拟旋转(本次_预演选中的ListId, 表演方式);
            GoBtn.interactable = false;
            当前游戏状态 = true;
        }
        Debug.Log("2");
    }

    //服务器回调方法_比大小 
    async void 服务器回调方法_比大小(bool c左右, int c得分) {
        Debug.Log("点击了 比大小");
        AudioManager.Instance.PlayAudioEffect("勇者剑士Hit_1", 1.5f, 1f);
        Debug.Log("准备开始服务器");
        // All three buttons stay off until the 比大小 coroutine finishes.
        大小_左Btn.interactable = false;
        大小_右Btn.interactable = false;
        GoBtn.interactable = false;
        if (是否是网络版) {
            //这里让服务器来判断比大小结果
            bool lss_结果 = await NetManager.Instance.GameService.TurntableResult(c得分);
            StartCoroutine(比大小(c左右, lss_结果));
        } else {
            // The counter rises before the check, so calls 1 to 6 win and the 7th loses and resets
            // it to 0.
            单机版_大小累计值++;
            Debug.Log("单机版_大小累计值 = " + 单机版_大小累计值);
            if (单机版_大小累计值 >= 7) {
                单机版_大小累计值 = 0;
                StartCoroutine(比大小(c左右, false));
            } else {
                StartCoroutine(比大小(c左右, true));
            }
        }
    }

    private void 播放一个音乐(string c音乐名称, float c音量, float c播放速度 = 2f) {
        // Loads the clip by name from Resources under Audio/gangqin. One AudioSource on this
        // object is reused, so each call replaces whatever clip was playing.
        AudioClip aduioClips = (AudioClip)Resources.Load("Audio/gangqin/" + c音乐名称, typeof(AudioClip));
        AudioSource audios = gameObject.GetComponent<AudioSource>();
        if (audios == null) {
            audios = gameObject.AddComponent<AudioSource>();
        }
        audios.clip = aduioClips;
        audios.volume = c音量;
        audios.pitch = c播放速度;
        audios.Play();
    }

    /// <summary>
    /// Banks the unbanked win. 得分池 goes through 总分池操作, which also feeds the local pool, and then
    /// the peak-balance record is updated.
    /// </summary>
    private void 将得分转化为总分() {
        得分.text = 0 + "";

        总分池操作(得分池);
        得分池 = 0;
        if (总分池 >= 进场之后最高的总分) {
            进场之后最高的总分 = 总分池;
        }
    }

    /// <summary>
    /// Settles a round from the hit ring ids; every walk, bomb and star path ends here.
    /// </summary>
    private void 结算逻辑(List<int> c旋转结果Id) {
        Debug.Log("已走步数=" + 已走步数 + "  总=" + 总步数);
        if (c旋转结果Id.Count > 0) {
            // The first hit id becomes the starting point of the next spin. With no hits, the
            // previous stop is kept.
            当前停的Id位置 = c旋转结果Id[0];
        }
        int lss_压的总数 = 0;
        int[] lss_压的ID组 = new int[11];
        // 记录下本次压的情况
        for (int i = 0; i < lss_压的ID组.Length; i++) {
            lss_压的ID组[i] = yaZhuList[i].当前住数;
            yaZhuList[i].记忆住数 = yaZhuList[i].当前住数;
            lss_压的总数 += yaZhuList[i].记忆住数;
            yaZhuList[i].当前住数 = 0;
        }
        // The win is the sum, over all hit ids, of the tile multiplier times the stake on the slot
        // that id belongs to.
        得分池 = 根据压住的数组导出中讲结果(lss_压的ID组, c旋转结果Id);
        得分.text = 得分池 + "";
        世界广播(得分池);
        是否是继续游戏_有继承压住 = true;

        if (是否是网络版) {
            // The server total should equal balance plus win. On a mismatch, the balance is
            // rebuilt as server total − 得分池; for example, server 500, win 120 and client balance
            // 370 give a balance of 380.
            if (总分池_服务器Go按钮后临时存的 == 得分池 + 总分池) {
                Debug.Log("和服务器 校验资金正确  服务器=" + 总分池_服务器Go按钮后临时存的 + "   客户端=" + (得分池 + 总分池) + "  得分池=" + 得分池 + "  总分池=" + 总分池);
            } else {
                Debug.LogError("校验错误  服务器=" + 总分池_服务器Go按钮后临时存的 + "   客户端=" + (得分池 + 总分池) + "  得分池=" + 得分池 + "  总分池=" + 总分池);
                总分池 = 总分池_服务器Go按钮后临时存的 - 得分池;
                总分.text = 总分池 + "";
            }
        }

        // The stored total includes the unbanked win.
        DF.playerData.TotalScore = 总分池 + 得分池;

        // Go stays off only when nothing was won and the balance cannot cover last round's total
        // stake.
        if (得分池 == 0 && 总分池 < lss_压的总数) {
            GoBtn.interactable = false;
        } else {
            GoBtn.interactable = true;
        }
        for (int i = 0; i < yaZhuList.Count; i++) //结算后 压注按钮 重新激活
        {
            yaZhuList[i].JiazhuBtn.interactable = true;
        }

        //要掏空压的注数
        for (int i = 0; i < yaZhuList.Count; i++) {
            // The labels show the remembered stakes, which the next Go repeats if no new stake is
            // placed.
            yaZhuList[i].购买数量Text.text = yaZhuList[i].记忆住数 + "";
        }

        if (得分池 > 0) //有得分时比大小 亮起来
        {
            // Any win opens the guess round with both side buttons.
            是否可以_比大小 = true;
            大小_左Btn.interactable = true;
            大小_右Btn.interactable = true;
            大小_右Text.text = TextDataManger.Instance.LocalLanguageDesc(783)+"?";
            大小_左Text.text = TextDataManger.Instance.LocalLanguageDesc(784);

            //劝退代码
            劝退累计值++;
            if (!是否已经提示过劝退 && 劝退累计值 >= 10 && ZendaNix.Utils.GetYFbyBl(0.1f)) {
                是否已经提示过劝退 = true;
                int rdR = ZendaNix.Utils.GetR(1, 6);
                if (rdR == 1) {
                    GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(278), 28, 1.1f, "心魔之路特殊兑换退出");
                }
                else if (rdR == 2) {
                    GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(279), 28, 1.1f, "心魔之路特殊兑换退出");
                }
                else if (rdR == 3) {
                    GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(280), 28, 1.1f, "心魔之路特殊兑换退出");
                }
                else if (rdR == 4) {
                    GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(281), 28, 1.1f, "心魔之路特殊兑换退出");
                }
                else if (rdR == 5) {
                    GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(282), 28, 1.1f, "心魔之路特殊兑换退出");
                }
            }
        } else {
            是否可以_比大小 = false;
        }

        //如果和上次的分数达到 1000 以上则发送广播
        if (进场之后最高的总分 - 总分池 >= 1000) {
            if (倍增_toggle.gameObject.activeInHierarchy && 倍增_toggle.isOn && GoBtn.interactable || !是否是网络版) {
                Debug.LogWarning("因为是特殊 所以不发广播");
            } else {
                NetManager.Instance.SendBroadcast(9, (进场之后最高的总分 - 总分池) * 1000);
                进场之后最高的总分 = 总分池;
            }
        }

        当前游戏状态 = false;
    }


    private void 世界广播(int c得分池) {
        // Offline play, or the multiplier toggle being on while Go is clickable, suppresses
        // broadcasts; && binds tighter than ||, so the offline test stands alone.
        if (倍增_toggle.gameObject.activeInHierarchy && 倍增_toggle.isOn && GoBtn.interactable || !是否是网络版) {
            Debug.LogWarning("因为是特殊 所以不发广播");
            return;
        }
        // Wins are scaled by 1000 and broadcast as type 5 for 200 to 1999 and as type 2 for 2000
        // or more. For example, a win of 350 sends (5, 350000).
        if (c得分池 >= 200 && c得分池 < 2000) {
            NetManager.Instance.SendBroadcast(5, c得分池 * 1000);
        }
        if (c得分池 >= 2000) {
            NetManager.Instance.SendBroadcast(2, c得分池 * 1000);
        }
    }

    /// <summary>
    /// Animates the guess round and then applies its outcome. c猜的大小 true means the left side, and
    /// c服务器返回的 says whether the player wins.
    /// </summary>
    IEnumerator 比大小(bool c猜的大小, bool c服务器返回的) {
        Debug.Log("比大小");
        是否正在比大小 = true;
        bool ls_输赢 = c服务器返回的;
		// On a loss the side is flipped, so from here on c猜的大小 names the side shown as winning.
		if (!ls_输赢) {
            c猜的大小 = !c猜的大小;
        }
        int ls_左_攻击次数 = 1;
        int ls_右_攻击次数 = 1;
        float ls_左_攻击频率 = 0.03f;
        float ls_右_攻击频率 = 0.03f;
        int 大小_左_当前攻击的ID = 0;
        int 大小_右_当前攻击的ID = 0;
        // The winning side attacks three frames per round at 0.001 s, and the other side one frame
        // at 0.03 s.
        if (c猜的大小) {
            ls_左_攻击次数 = 3;
            ls_左_攻击频率 = 0.001f;
        } else {
            ls_右_攻击次数 = 3;
            ls_右_攻击频率 = 0.001f;
        }
        // Twenty exchange rounds, each one re-rolling the centre number.
        for (int kkk = 0; kkk < 20; kkk++) {
            for (int i = 0; i < ls_左_攻击次数; i++) {
                大小_左Image.sprite = 大小_攻击图集[大小_左_当前攻击的ID];
                大小_左_当前攻击的ID++;
                if (大小_左_当前攻击的ID >= 大小_攻击图集.Length) {
                    大小_左_当前攻击的ID = 0;
                }
                AudioManager.Instance.PlayAudioEffect("长枪兵Hit_0__", 1.2f, 1.6f);
                yield return new WaitForSeconds(ls_左_攻击频率);
            }
            for (int i = 0; i < ls_右_攻击次数; i++) {
                大小_右Image.sprite = 大小_攻击图集[大小_右_当前攻击的ID];
                大小_右_当前攻击的ID++;
                if (大小_右_当前攻击的ID >= 大小_攻击图集.Length) {
                    大小_右_当前攻击的ID = 0;
                }
                AudioManager.Instance.PlayAudioEffect("勇者剑士Hit_1", 1.2f, 1.6f);
                yield return new WaitForSeconds(ls_右_攻击频率);
            }
            随机大小分();
        }
        if (c猜的大小) {
            大小_左Text.text = TextDataManger.Instance.LocalLanguageDesc(785)+"!";
            大小_右Text.text = TextDataManger.Instance.LocalLanguageDesc(786)+"!";
            // The final number comes from GetR(0, 15) when the left side wins and from GetR(16,
            // 30) when the right side wins.
            随机大小分(ZendaNix.Utils.GetR(0, 15));
            for (int kkk = 0; kkk < 10; kkk++) {
                // Hides the losing side by setting its alpha to 0; both colours are restored at
                // the end.
                大小_右Image.color = new Color(0, 0, 0, 0);
                for (int i = 0; i < ls_左_攻击次数; i++) {
                    大小_左Image.sprite = 大小_攻击图集[大小_左_当前攻击的ID];
                    大小_左_当前攻击的ID++;
                    if (大小_左_当前攻击的ID >= 大小_攻击图集.Length) {
                        大小_左_当前攻击的ID = 0;
                    }
                    yield return new WaitForSeconds(ls_左_攻击频率 / 1.5f);
                }
            }
            // The winner runs through 20 frames, 0.05 s apart.
            for (int kkk = 0; kkk < 20; kkk++) {
                大小_左Image.sprite = 大小_奔跑图集[大小_当前奔跑的ID];
                大小_当前奔跑的ID++;
                if (大小_当前奔跑的ID >= 大小_奔跑图集.Length) {
                    大小_当前奔跑的ID = 0;
                }
                yield return new WaitForSeconds(0.05f);
            }
        } else {
            大小_左Text.text = TextDataManger.Instance.LocalLanguageDesc(786)+"!";
            大小_右Text.text = TextDataManger.Instance.LocalLanguageDesc(785)+"!";
            随机大小分(ZendaNix.Utils.GetR(16, 30));
            for (int kkk = 0; kkk < 10; kkk++) {
                大小_左Image.color = new Color(0, 0, 0, 0);
                for (int i = 0; i < ls_右_攻击次数; i++) {
                    大小_右Image.sprite = 大小_攻击图集[大小_右_当前攻击的ID];
                    大小_右_当前攻击的ID++;
                    if (大小_右_当前攻击的ID >= 大小_攻击图集.Length) {
                        大小_右_当前攻击的ID = 0;
                    }
                    yield return new WaitForSeconds(ls_右_攻击频率 / 1.5f);
                }
            }
            for (int kkk = 0; kkk < 20; kkk++) {
                大小_右Image.sprite = 大小_奔跑图集[大小_当前奔跑的ID];
                大小_当前奔跑的ID++;
                if (大小_当前奔跑的ID >= 大小_奔跑图集.Length) {
                    大小_当前奔跑的ID = 0;
                }
                yield return new WaitForSeconds(0.05f);
            }
        }
        // On a win, the local pool gains the stake, 得分池 doubles (50 becomes 100) and the buttons
        // reopen for another guess. On a loss, 得分池 goes to 0 and the guess round closes.
        if (ls_输赢) {
            服务器_液魔精池 += 得分池;
            得分池 *= 2;
            大小_左Btn.interactable = true;
            大小_右Btn.interactable = true;
            大小_右Text.text = TextDataManger.Instance.LocalLanguageDesc(783)+"?";
            大小_左Text.text = TextDataManger.Instance.LocalLanguageDesc(784);
        } else {
            是否可以_比大小 = false;
            服务器_液魔精池 -= 得分池;
            得分池 = 0;
            大小_右Text.text = "";
            大小_左Text.text = "";
        }

        得分.text = 得分池 + "";
        世界广播(得分池);
        // Stores balance plus unbanked win, the same sum 结算逻辑 stores.
        DF.playerData.TotalScore = 总分池 + 得分池;
        是否正在比大小 = false;
        大小_左Image.color = new Color(1, 1, 1, 1);
        大小_右Image.color = new Color(1, 1, 1, 1);
        // Both sides go back to the first running frame.
        大小_左Image.sprite = 大小_奔跑图集[0];
        大小_右Image.sprite = 大小_奔跑图集[0];
        GoBtn.interactable = true;
    }

    //轰炸式的表演 炸完结算
    IEnumerator 轰炸式结算(int[] c压的Id, List<int> c旋转结果Id) //转盘旋转的结果组成的ID位置表
    {
        // Mode 1 passes all 30 ids. Because that list is 0 to 29, adding index i here adds ring id
        // i.
        List<int> 准备轰炸的List = new List<int>();
        Debug.Log("开始轰炸");
        if (是否是急速测试版) {
            结算逻辑(c旋转结果Id);
            yield break;
        }
        // The gap between explosions shrinks as the hit count grows: up to 5 hits wait 2 s, up to
        // 10 wait 1 s, up to 15 wait 0.5 s, and more wait 0.2 s. Thirty ids therefore take 6 s.
        float ls_轰炸时间 = 1.0f;
        if (c旋转结果Id.Count <= 5) {
            ls_轰炸时间 = 2;
        } else if (c旋转结果Id.Count <= 10) {
            ls_轰炸时间 = 1;
        } else if (c旋转结果Id.Count <= 15) {
            ls_轰炸时间 = 0.5f;
        } else {
            ls_轰炸时间 = 0.2f;
        }
        yield return new WaitForSeconds(1.2f);//这个须需要多读读音效，方便把握时机
        for (int i = 0; i < c旋转结果Id.Count; i++) {
            yield return new WaitForSeconds(ls_轰炸时间);
            准备轰炸的List.Add(i);
            // The score is recomputed over the ids exploded so far, so 得分 climbs with each hit.
            得分池 = 根据压住的数组导出中讲结果(c压的Id, 准备轰炸的List);
            得分.text = 得分池 + "";
            AudioManager.Instance.PlayAudioEffect("排炮车Atk_0", 1.5f, 1.5f);
            旋转盘_亮按钮业务逻辑_为了特殊跑马灯简化版用(100, i);
        }
        // Twenty-five full-ring flashes, each lighting all 30 tiles with two notes.
        for (int i = 0; i < 25; i++) {
            yield return new WaitForSeconds(0.05f);
            for (int ki = 0; ki < 30; ki++) {
                旋转盘_亮按钮业务逻辑_为了特殊跑马灯简化版用(0.1f, ki);
            }
            播放一个音乐("67__1", 4, 2);
            yield return new WaitForSeconds(0.05f);
            播放一个音乐("61__1", 4, 2);
        }
        结算逻辑(准备轰炸的List);
    }

    //爆炸全已经选中的 炸完结算
    IEnumerator 轰炸已经高亮选中的(int[] c压的Id, List<int> c准备乱炸的数组) {
        // Ending for mode 3: flashes the train's tiles, then explodes them in list order.
        延迟开启用的阀 = false;

        Debug.Log("开始 轰炸已经高亮选中的");
        if (是否是急速测试版) {
            结算逻辑(c准备乱炸的数组);
            yield break;
        }
        yield return new WaitForSeconds(0.75f);

        for (int i = 0; i < yaZhuList.Count; i++) {
            yaZhuList[i].购买数量Text.text = yaZhuList[i].当前住数 + "";
        }
        for (int i = 0; i < TuList.Count; i++) //先把所有圈圈双亮
        {
            TuList[i].强制不消失选中阀 = false;
            TuList[i].渐隐阀 = true;
            TuList[i].渐隐速度 = 1.0f;
        }

        // Ten flash cycles over all the train tiles, about 0.1 s each.
        for (int kk = 0; kk < 10; kk++) {
            for (int i = 0; i < c准备乱炸的数组.Count; i++) {
                播放一个音乐("55__1", 3, 2);
                旋转盘_亮按钮业务逻辑_为了特殊跑马灯简化版用(0.1f, c准备乱炸的数组[i]);
            }
            yield return new WaitForSeconds(0.05f);
            播放一个音乐("51__1", 1, 2);
            yield return new WaitForSeconds(0.05f);
        }

        yield return new WaitForSeconds(0.05f);
        List<int> ls_已经炸的数组 = new List<int>();
        // Each explosion waits 0.34 s before it and 0.35 + i × 0.05 s after it, so later hits come
        // more slowly; 999 keeps the tile lit.
        for (int i = 0; i < c准备乱炸的数组.Count; i++) {
            yield return new WaitForSeconds(0.34f);
            ls_已经炸的数组.Add(c准备乱炸的数组[i]);
            AudioManager.Instance.PlayAudioEffect("TrCannonHit", 1.5f, 1.5f);
            旋转盘_亮按钮波音效等业务逻辑(999f, c准备乱炸的数组[i], 8, false);

            得分池 = 根据压住的数组导出中讲结果(c压的Id, ls_已经炸的数组);
            得分.text = 得分池 + "";
            yield return new WaitForSeconds(0.35f + i * 0.05f);
        }
        结算逻辑(c准备乱炸的数组);
    }

    /************************************以下是星星类的代码 start ******************************/
    //星星炸著所有的号
    IEnumerator 星星式表演结算(int[] c压的Id, List<int> c准备乱炸的数组, int c乱炸的起始点, bool c是否用炸出点的继续炸, bool 是否轰炸自己, int c表演的类型) {
        // Star ending used by modes 2 and 4 to 9. From c乱炸的起始点, a light runs round the ring to
        // each target in turn and explodes it.
        延迟开启用的阀 = false;

        Debug.Log("0__开始 星星式表演结算");
        if (是否是急速测试版) {
            结算逻辑(c准备乱炸的数组);
            yield break;
        }

        for (int i = 0; i < yaZhuList.Count; i++) {
            yaZhuList[i].购买数量Text.text = yaZhuList[i].当前住数 + "";
        }
      
        int ls_炸的类型 = 0;
        //0=正常星星 1，2=开火车 4，无动画直接爆
        if (c准备乱炸的数组.Count > 0) {
            // A first id of 0 or 29 means a train tile leads the list. In that case, 25
            // alternating even and odd flashes play, and the slow teasing before each target is
            // skipped.
            if (c准备乱炸的数组[0] == 0 || c准备乱炸的数组[0] == 29)//选中的是火车 （0 29）位置
            {
                ls_炸的类型 = 2;
                int ls_起步 = 0;
                for (int i = 0; i < 25; i++) {
                    yield return new WaitForSeconds(0.05f);
                    for (int ki = ls_起步; ki < 30; ki += 2) {
                        旋转盘_亮按钮业务逻辑_为了特殊跑马灯简化版用(0.1f, ki);
                    }
                    播放一个音乐("66__1", 4, 4);
                    yield return new WaitForSeconds(0.05f);
                    播放一个音乐("63__1", 4, 5);
                    ls_起步++;
                    if (ls_起步 >= 2) {
                        ls_起步 = 0;
                    }
                }
            }
        }
        if (ls_炸的类型 != 2) {
            // Types 4, 5 and 6 play their own intro sound, wait 2.25 s and use explosion kind 4,
            // which drops the teasing and the extra laps. Types 7 and 8 only play the shared
            // sound.
            if (c表演的类型 != 9 && c表演的类型 >= 4) {
                Debug.Log("开始播放 各种大小三元音效  表演方式=" + 表演方式);
                AudioManager.Instance.PlayAudioEffect("各种三元后续", 11.5f, 1F);
                if (c表演的类型 == 6) {
                    ls_炸的类型 = 4;
                    AudioManager.Instance.PlayAudioEffect("a六个小神虚", 11.5f, 1F);
                    yield return new WaitForSeconds(2.25f);
                } else if (c表演的类型 == 5) {
                    ls_炸的类型 = 4;
                    AudioManager.Instance.PlayAudioEffect("a三小组合", 11.5f, 1F);
                    yield return new WaitForSeconds(2.25f);
                } else if (c表演的类型 == 4) {
                    ls_炸的类型 = 4;
                    AudioManager.Instance.PlayAudioEffect("a三大元老", 11.5f, 1F);
                    yield return new WaitForSeconds(2.25f);
                }
            } else {
                Debug.Log("nonono 特殊  表演方式=" + 表演方式);
            }
        }
        bool ls_结算时需要移除第一位因为炸自己的时候加进去的 = false;
        int ls_煽动循环的次数 = 6;
        bool ls_已经炸过自己了 = false;
        List<int> ls_已经炸的数组 = new List<int>();
        if (c准备乱炸的数组.Count > 0) {
            for (int i = 0; i < c准备乱炸的数组.Count; i++) {
                // When the first target is the start tile itself, it is appended to the end and
                // later removed from the front. It therefore explodes last, and the settled set
                // does not change.
                if (i == 0 && c准备乱炸的数组[0] == c乱炸的起始点) {
                    ls_已经炸过自己了 = true;
                    ls_结算时需要移除第一位因为炸自己的时候加进去的 = true;
                    c准备乱炸的数组.Add(c乱炸的起始点);
                }
                else {
                    // 煽动之炸
                    if (ls_炸的类型 != 2 && ls_炸的类型 != 4) {
                        for (int ki = 0; ki < ls_煽动循环的次数; ki++) {
                            播放一个音乐("coin_30", 6, 2);
                            旋转盘_亮按钮业务逻辑_为了特殊跑马灯简化版用(0.1f, c乱炸的起始点);
                            yield return new WaitForSeconds(0.12f);
                        }
                        ls_煽动循环的次数 = 3;
                    }
                    if (ls_炸的类型 != 4) {
                        for (int ki = 0; ki < ls_煽动循环的次数; ki++) {
                            播放一个音乐("coin_30", 6, 2);
                            旋转盘_亮按钮业务逻辑_为了特殊跑马灯简化版用(0.1f, c乱炸的起始点);
                            yield return new WaitForSeconds(0.05f);
                        }
                    }
                    // 煽动之炸 end
                    int 增加的步数 = 0;
                    // The direction alternates per target. The forward distance wraps past 29:
                    // start 25 to target 3 is 4 + 4 = 8. The backward distance mirrors it: start 3
                    // to target 25 is also 8.
                    通用_摆动阀 = !通用_摆动阀;
                    if (通用_摆动阀) {
                        if (c乱炸的起始点 <= c准备乱炸的数组[i]) {
                            增加的步数 = c准备乱炸的数组[i] - c乱炸的起始点;
                        } else if (c乱炸的起始点 > c准备乱炸的数组[i]) {
                            增加的步数 = 29 - c乱炸的起始点; //1
                            增加的步数 += c准备乱炸的数组[i] + 1; //2
                        }
                    }
                    else {
                        if (c乱炸的起始点 >= c准备乱炸的数组[i]) {
                            增加的步数 = c乱炸的起始点 - c准备乱炸的数组[i];
                        } else if (c乱炸的起始点 < c准备乱炸的数组[i]) {
                            增加的步数 = 29 - c准备乱炸的数组[i]; //1
                            增加的步数 += c乱炸的起始点 + 1; //2
                        }
                    }

                    // Runs of 15 steps or fewer get GetR(1, 3) full laps of 30 added, unless the
                    // kind is 4.
                    if (ls_炸的类型 != 4 && 增加的步数 <= 15) {
                        增加的步数 += ZendaNix.Utils.GetR(1, 3) * 30;
                    }
                    // The light steps 0.03 s apart over start ± ki, wrapped into 0 to 29. It ends
                    // one tile short of the target, which is then exploded with a 999 s highlight.
                    if (通用_摆动阀) {
                        for (int ki = 0; ki < 增加的步数; ki += 1) {
                            yield return new WaitForSeconds(0.03f);
                            旋转盘_亮按钮波音效等业务逻辑(0.18f, 将小于0或大于29的数字转化为对应转盘Id(c乱炸的起始点 + ki), 8, false);
                        }
                    } else {
                        for (int ki = 0; ki < 增加的步数; ki += 1) {
                            yield return new WaitForSeconds(0.03f);
                            旋转盘_亮按钮波音效等业务逻辑(0.18f, 将小于0或大于29的数字转化为对应转盘Id(c乱炸的起始点 - ki), 8, false);
                        }
                    }
                    ls_已经炸的数组.Add(c准备乱炸的数组[i]); //loop 中移除这一行因为，如果 要选中的号码在报出的前面则会忘记最前面的一个
                    AudioManager.Instance.PlayAudioEffect("TrCannonHit", 1.5f, 1.5f);
                    旋转盘_亮按钮波音效等业务逻辑(999f, ls_已经炸的数组[ls_已经炸的数组.Count - 1], 8, false);

                    // The score counts only the targets exploded so far.
                    得分池 = 根据压住的数组导出中讲结果(c压的Id, ls_已经炸的数组);
                    得分.text = 得分池 + "";
                    yield return new WaitForSeconds(0.55f);

                    // With self-bombing on, the first of several explosions fades slowly instead
                    // of staying lit.
                    if (是否轰炸自己 && ls_已经炸的数组.Count == 1 && c准备乱炸的数组.Count != 1) {
                        int idx = ls_已经炸的数组[ls_已经炸的数组.Count - 1];
                        TuList[idx].强制不消失选中阀 = false;
                        TuList[idx].渐隐阀 = true;
                        TuList[idx].渐隐速度 = 0.1f;
                    }
                }
            }
            // With self-bombing on, the first exploded tile is lit again. If nothing exploded, the
            // start tile flashes four times and the death sound plays.
            if (是否轰炸自己) {
                if (ls_已经炸的数组.Count > 0) {
                    旋转盘_亮按钮波音效等业务逻辑(999, ls_已经炸的数组[0], 8, false);
                } else {
                    for (int i = 0; i < 4; i++) {
                        播放一个音乐("55__1", 3, 2);
                        旋转盘_亮按钮业务逻辑_为了特殊跑马灯简化版用(0.1f, c乱炸的起始点);
                        yield return new WaitForSeconds(0.07f);
                        播放一个音乐("51__1", 1, 2);
                        yield return new WaitForSeconds(0.11f);
                    }
                    AudioManager.Instance.PlayAudioEffect("死亡", 1.5f, 1.5f);
                    yield return new WaitForSeconds(2.11f);
                }
            }
        }
        // The star fizzles unless the kind is 4, exactly one target exploded, or the start tile
        // was itself a target. A fizzle is six flashes on the start tile and a sound with a 2.11 s
        // wait.
        if (ls_炸的类型 != 4 && ls_已经炸的数组.Count != 1 && !ls_已经炸过自己了) {
            for (int i = 0; i < 6; i++) {
                播放一个音乐("coin_30", 6, 2);
                旋转盘_亮按钮业务逻辑_为了特殊跑马灯简化版用(0.1f, c乱炸的起始点);
                yield return new WaitForSeconds(0.12f);
            }
            AudioManager.Instance.PlayAudioEffect("LHJ_星星灭", 3.5f, 1f);
            yield return new WaitForSeconds(2.11f);
        }

        if (ls_结算时需要移除第一位因为炸自己的时候加进去的) {
            if (c准备乱炸的数组.Count >= 1) {
                c准备乱炸的数组.RemoveAt(0);
            }
        }
        结算逻辑(c准备乱炸的数组);
    }

    /// <summary>
    /// Wraps an id into 0 to 29 by adding or subtracting 30; for example, 33 becomes 3 and −2
    /// becomes 28. The 999-pass cap covers inputs up to about ±30000.
    /// </summary>
    private int 将小于0或大于29的数字转化为对应转盘Id(int c准备亮起的Id) {
        int lss_值 = c准备亮起的Id;
        for (int i = 0; i < 999; i++) {
            if (lss_值 <= 29 && lss_值 >= 0) {
                break;
            } else if (c准备亮起的Id > 29) {
                lss_值 -= 30;
            } else if (c准备亮起的Id < 0) {
                lss_值 += 30;
            }
        }
        return lss_值;
    }

    //注意随机数会和 业务逻辑 冲突
    private void 随机大小分(int c分数 = -1) {
        // -1 draws a random value; any other value is shown as given. Values of 9 or less get a
        // leading zero, so 7 shows as 07.
        if (c分数 != -1) {
            if (c分数 <= 9) {
                大小分.text = "0" + c分数;
            } else {
                大小分.text = c分数 + "";
            }
            return;
        }

        int rid = ZendaNix.Utils.GetR(0, 31);
        if (rid <= 9) {
            大小分.text = "0" + rid;
        } else {
            大小分.text = rid + "";
        }
    }

    /*********************   视觉滤镜 type= 1 亮转盘 2= 亮压的【颜色自行选择】； 3= 特效飘字【自行编写】；4=规定中了视觉需求滤镜 每一步都是这几个类型的小集合   start ************************/
    private void 旋转盘_亮按钮波音效等业务逻辑(float c亮起的时间, int c旋转盘上亮起的Id, int c播放音乐的Id, bool 是否要随机数字跳动 = true) {
        // Lights the ring tile for c亮起的时间 seconds with sound id c播放音乐的Id, then lights the bet tile
        // that owns it. Ids 5 and 20 map to 100, so slot 0 lights instead.
        TuList[c旋转盘上亮起的Id].开关自己的选中(true, c亮起的时间, c播放音乐的Id, 1);
        int lss_中 = 将旋转转化为压中Id(c旋转盘上亮起的Id);
        if (lss_中 == 100) {
            lss_中 = 0;
        }
        yaZhuList[lss_中].开关自己的选中(true, c亮起的时间, 1, 2);
        if (是否要随机数字跳动) {
            随机大小分();
        }
    }

    //为了特殊跑马灯简化的接口
    private void 旋转盘_亮按钮业务逻辑_为了特殊跑马灯简化版用(float c亮起的时间, int c旋转盘上亮起的Id) {
        // Same lighting as above, but with sound id -1 and without the number jitter.
        TuList[c旋转盘上亮起的Id].开关自己的选中(true, c亮起的时间, -1, 1);
        int lss_中 = 将旋转转化为压中Id(c旋转盘上亮起的Id);
        if (lss_中 == 100) {
            lss_中 = 0;
        }
        yaZhuList[lss_中].开关自己的选中(true, c亮起的时间, -1, 2);
    }

    private void 跑马灯时_数字跳动装逼(bool c中间分数跳动阀, bool 每一压住调动阀) {
        // Rolls a new centre number on each call while the first flag is set.
        int rid = ZendaNix.Utils.GetR(0, 31);
        if (c中间分数跳动阀) {
            if (rid <= 9) {
                大小分.text = "0" + rid;
            } else {
                大小分.text = rid + "";
            }
        }
    }

    /*********************   视觉滤镜 type= 1 亮转盘 2= 亮压的【颜色自行选择】； 3= 特效飘字【自行编写】；4=规定中了视觉需求滤镜 每一步都是这几个类型的小集合   end ************************/

    /****************常用的小接口 start****************/
    //直接加分/得分   总分池 = 资金
    public void 总分池操作(int c改变值) {
        // Applies any positive change, and a negative one only when the balance is at least 1. It
        // does not check that the balance covers the amount; 总分池Bool does that. Gains add 1.4
        // times to the local pool, truncated, so +50 adds 70.
        if (c改变值 < 0 && 总分池 >= 1 || c改变值 > 0) {
            总分池 += c改变值;
            if (c改变值 > 0) {
                服务器_液魔精池 += (int) (c改变值 * 1.4f);
            } else {
                服务器_液魔精池 += c改变值;
            }
        }
        // The label is refreshed even when the change was refused.
        总分.text = 总分池 + "";
    }

    //总分池判断是否为真
    public bool 总分池Bool(int c改变值) {
        // Positive changes always pass. Negative ones need a positive balance of at least the
        // amount, and zero fails. With a balance of 30, −30 passes and −31 fails.
        if (c改变值 < 0 && 总分池 > 0 && 总分池 >= -c改变值 || c改变值 > 0) {
            return true;
        }

        return false;
    }

    //根据压住的列表结算 本次旋转的 最终值
    private int 根据压住的数组导出中讲结果(int[] c压的ID组, List<int> c旋转结果Id = null) {
        // For example, hits [3, 15] with 2 on slot 7 and 1 on slot 9 give 30 × 2 + 30 × 1 = 90.
        // Ids 5 and 20 map to 100, which matches no slot, so they add nothing; a repeated id
        // counts twice.
        int res = 0;
        for (int i = 0; i < c旋转结果Id.Count; i++) {
            for (int ki = 0; ki < c压的ID组.Length; ki++) {
                if (将旋转转化为压中Id(c旋转结果Id[i]) == ki && c压的ID组[ki] > 0) {
                    res += 将旋转转化为总钱数(c旋转结果Id[i]) * c压的ID组[ki];
                }
            }
        }
        return res;
    }

    /*从旋转值导出压住的位置*/
    private int 将旋转转化为压中Id(int c旋转Id) {
        // Maps a ring id to its bet slot. Each slot owns a group of neighbouring ids. Ids 5 and 20
        // return 100, which is no slot, and anything outside 0 to 29 returns 0.
        if (c旋转Id == 0) {
            return 10;
        }

        if (c旋转Id == 1) {
            return 0;
        }

        if (c旋转Id == 2) {
            return 7;
        }

        if (c旋转Id == 3) {
            return 7;
        }

        if (c旋转Id == 4) {
            return 7;
        }

        if (c旋转Id == 5) {
            return 100;
        }

        if (c旋转Id == 6) {
            return 6;
        }

        if (c旋转Id == 7) {
            return 6;
        }

        if (c旋转Id == 8) {
            return 0;
        }

        if (c旋转Id == 9) {
            return 5;
        }

        if (c旋转Id == 10) {
            return 5;
        }

        if (c旋转Id == 11) {
            return 3;
        }

        if (c旋转Id == 12) {
            return 3;
        }

        if (c旋转Id == 13) {
            return 0;
        }

        if (c旋转Id == 14) {
            return 9;
        }

        if (c旋转Id == 15) {
            return 9;
        }

        if (c旋转Id == 16) {
            return 9;
        }

        if (c旋转Id == 17) {
            return 4;
        }

        if (c旋转Id == 18) {
            return 4;
        }

        if (c旋转Id == 19) {
            return 0;
        }

        if (c旋转Id == 20) {
            return 100;
        }

        if (c旋转Id == 21) {
            return 8;
        }

        if (c旋转Id == 22) {
            return 8;
        }

        if (c旋转Id == 23) {
            return 2;
        }

        if (c旋转Id == 24) {
            return 2;
        }

        if (c旋转Id == 25) {
            return 0;
        }

        if (c旋转Id == 26) {
            return 1;
        }

        if (c旋转Id == 27) {
            return 1;
        }

        if (c旋转Id == 28) {
            return 0;
        }

        if (c旋转Id == 29) {
            return 10;
        }

        return 0;
    }

    /*从旋转id到c压注钱倍数计算的转化 */
    private int 将旋转转化为总钱数(int c旋转Id) {
        // Payout multiplier per ring id. In each slot's group, one tile pays the slot's labelled
        // multiple (id 3 pays 30 for slot 7) and the others pay 2. All of slot 0's tiles pay 5, id
        // 0 pays 100, id 29 pays 50, and ids 5 and 20 pay 0.
        if (c旋转Id == 0) {
            return 100;
        }

        if (c旋转Id == 1) {
            return 5;
        }

        if (c旋转Id == 2) {
            return 2;
        }

        if (c旋转Id == 3) {
            return 30;
        }

        if (c旋转Id == 4) {
            return 2;
        }

        if (c旋转Id == 5) {
            return 0;
        }

        if (c旋转Id == 6) {
            return 2;
        }

        if (c旋转Id == 7) {
            return 20;
        }

        if (c旋转Id == 8) {
            return 5;
        }

        if (c旋转Id == 9) {
            return 2;
        }

        if (c旋转Id == 10) {
            return 20;
        }

        if (c旋转Id == 11) {
            return 2;
        }

        if (c旋转Id == 12) {
            return 15;
        }

        if (c旋转Id == 13) {
            return 5;
        }

        if (c旋转Id == 14) {
            return 2;
        }

        if (c旋转Id == 15) {
            return 30;
        }

        if (c旋转Id == 16) {
            return 2;
        }

        if (c旋转Id == 17) {
            return 20;
        }

        if (c旋转Id == 18) {
            return 2;
        }

        if (c旋转Id == 19) {
            return 5;
        }

        if (c旋转Id == 20) {
            return 0;
        }

        if (c旋转Id == 21) {
            return 30;
        }

        if (c旋转Id == 22) {
            return 2;
        }

        if (c旋转Id == 23) {
            return 2;
        }

        if (c旋转Id == 24) {
            return 10;
        }

        if (c旋转Id == 25) {
            return 5;
        }

        if (c旋转Id == 26) {
            return 2;
        }

        if (c旋转Id == 27) {
            return 10;
        }

        if (c旋转Id == 28) {
            return 5;
        }

        if (c旋转Id == 29) {
            return 50;
        }

        return 0;
    }

    //压的掉落值
    private int Get中讲值By压的(int 压的Id) {
        // Weight per bet slot, equal to the multiple on its label; Get可中j的IdBy服务器范围 multiplies the
        // stakes by it.
        if (压的Id == 0) {
            return 5;
        }

        if (压的Id == 1) {
            return 10;
        }

        if (压的Id == 2) {
            return 10;
        }

        if (压的Id == 3) {
            return 15;
        }

        if (压的Id == 4) {
            return 20;
        }

        if (压的Id == 5) {
            return 20;
        }

        if (压的Id == 6) {
            return 20;
        }

        if (压的Id == 7) {
            return 30;
        }

        if (压的Id == 8) {
            return 30;
        }

        if (压的Id == 9) {
            return 30;
        }

        if (压的Id == 10) {
            return 100;
        }

        return 0;
    }

    // 旋转指向值递加

    private void 增加旋转id(int c增加次数) {
        // Counts a step and moves the cursor; with an increment of 1, it wraps from 29 to 0.
        已走步数++;
        旋转时打开的id += c增加次数;
        if (旋转时打开的id >= 30) {
            旋转时打开的id = 0;
        }
    }

    //模拟旋转
    private void 模拟旋转(List<int> c选中的ID, int 表演方式) {
        // Plans 总步数 so that the last lit tile is the target. The distance d is target − stop, or
        // 30 − stop + target when stop ≥ target; for example, stop 20 and target 5 give 15. The
        // walk lights stop, stop+1, and so on, so laps × 30 + d + 1 steps end on the target.
        int ls_随机增加 = ZendaNix.Utils.GetR(5, 25);
        int ls_旋转需走的步数 = 0;
        // Thirty steps per lap; fast mode uses 0, so only the distance is walked.
        int lss_起步增加5圈 = 30;
        if (是否是急速测试版) {
            lss_起步增加5圈 = 0;
        }

        // Mode 1 counts ticks in FixedUpdate and needs no step plan.
        if (表演方式 == 1) {
            return;
        }

        // Scatter: an empty list gets 29 so that [0] exists, then GetR(3, 6) laps plus the
        // distance are planned. Unlike the star path, 当前停的Id位置 is left for 结算逻辑 to update.
        if (表演方式 == 2) {
            if (c选中的ID.Count <= 0) {
                Debug.LogError("cc警告 : c选中的ID.Count = 0 这里做了补救");
                c选中的ID.Add(29); //如果没有值可选就默认为29  
            }

            AudioManager.Instance.PlayAudioEffect("极品散射", 1.5f, 1f);// 极品空间  + 大刀
            int ls_当这个停的位置多于ls_选中的id = 0;
            if (当前停的Id位置 >= c选中的ID[0]) {
                ls_当这个停的位置多于ls_选中的id = 30 - 当前停的Id位置;
                ls_当这个停的位置多于ls_选中的id += c选中的ID[0];
            } else {
                ls_当这个停的位置多于ls_选中的id = c选中的ID[0] - 当前停的Id位置;
            }
            总步数 = ZendaNix.Utils.GetR(3, 6) * lss_起步增加5圈 + ls_当这个停的位置多于ls_选中的id + 1; //停在 ls_选中的id + 的时候停下
            Debug.Log("总步数 = " + 总步数 + "   c选中的ID[0]=" + 1);
            return;
        }

        if (表演方式 == 3) {
            // Train: same plan as the scatter, with 19 as the fallback id.
            if (c选中的ID.Count <= 0) {
                Debug.LogError("cc警告 : c选中的ID.Count = 0 这里做了补救");
                c选中的ID.Add(19); //如果没有值可选就默认为19  
            }

            AudioManager.Instance.PlayAudioEffect("开火车", 1.5f, 1f); //开火车火车全是炸弹  + 大炮
            int ls_当这个停的位置多于ls_选中的id = 0;
            if (当前停的Id位置 >= c选中的ID[0]) {
                ls_当这个停的位置多于ls_选中的id = 30 - 当前停的Id位置;
                ls_当这个停的位置多于ls_选中的id += c选中的ID[0];
            } else {
                ls_当这个停的位置多于ls_选中的id = c选中的ID[0] - 当前停的Id位置;
            }
            总步数 = ZendaNix.Utils.GetR(3, 6) * lss_起步增加5圈 + ls_当这个停的位置多于ls_选中的id + 1; //停在 ls_选中的id + 的时候停下播放音效
            Debug.Log("总步数 = " + 总步数 + "   c选中的ID[0]=" + 1);
            return;
        }

        // Handles star modes and any plain result with no ids or with several. An empty or
        // single-id result becomes mode 9, written through Instance. The stop is 20 for one id, 5
        // for none or several, or the first id for modes 7 and 8, and it is saved as 当前停的Id位置.
        if (c选中的ID.Count <= 0 || c选中的ID.Count > 1 || 表演方式 >= 4 && 表演方式 <= 9) {
            if (c选中的ID.Count <= 0 || c选中的ID.Count == 1) {
                ScrBigZhuanPan.Instance.表演方式 = 9;
            }
            int ls_选中的id = 20;
            if (c选中的ID.Count > 1 || c选中的ID.Count <= 0) {
                ls_选中的id = 5;
            }

            if (表演方式 == 7 || 表演方式 == 8) {
                ls_选中的id = c选中的ID[0];
            }
            int ls_当这个停的位置多于ls_选中的id = 0;
            if (当前停的Id位置 >= ls_选中的id) {
                ls_当这个停的位置多于ls_选中的id = 30 - 当前停的Id位置;
                ls_当这个停的位置多于ls_选中的id += ls_选中的id;
            } else {
                ls_当这个停的位置多于ls_选中的id = ls_选中的id - 当前停的Id位置;
            }
            当前停的Id位置 = ls_选中的id;
            总步数 = ZendaNix.Utils.GetR(5, 9) * lss_起步增加5圈 + ls_当这个停的位置多于ls_选中的id + 1; //停在 ls_选中的id + 的时候停下播放音效
            Debug.Log("总步数 = " + 总步数 + "   客户端 4~9表演=" + 表演方式 + "  c选中的ID.cou=" + c选中的ID.Count);
            return;
        }

        // Plain spin with exactly one id: GetR(5, 25) laps plus the distance to that id.
        int ls_停的位置差 = 0;
        if (当前停的Id位置 >= c选中的ID[0]) {
            ls_停的位置差 = 30 - 当前停的Id位置; //补回当前停的差
            ls_停的位置差 += c选中的ID[0];
        } else {
            ls_停的位置差 = c选中的ID[0] - 当前停的Id位置;
        }
        ls_旋转需走的步数 = ls_随机增加 * lss_起步增加5圈 + ls_停的位置差;
        总步数 = ls_旋转需走的步数 + 1;
        Debug.Log("总步=" + 总步数 + "  已走=" + 已走步数 + "   客户端表演=" + 表演方式 + "  选中id的个数=" + c选中的ID.Count);
    }

    //服务器池值_判断结果
    private 服务器返回跑马灯 通过服务器池值_判断结果和表演方式(long c服务器池值, int[] c压的ID组, int c强制表演类型 = -1) {
        // Offline resolver that returns the same shape as the server's response. It picks which
        // bet slot may win, if any, chooses a show type from a random draw, and then picks ring
        // ids that fit that type.
        Debug.LogWarning("正式开始 服务器代码");
        服务器返回跑马灯 ls_服务器返回新数据 = new 服务器返回跑马灯();
        ls_服务器返回新数据.表演类型 = -1;
        // The highest slot that passes its hit test, or -1 when none passes.
        int ls_可中的Id = Get可中j的IdBy服务器范围(c服务器池值, c压的ID组);
        float ls_sj = ZendaNix.Utils.GetR(0, 1.0f);
        Debug.LogWarning(" ls_sj=" + ls_sj);
        int ls_压的总数 = 0;
        for (int i = 0; i < c压的ID组.Length; i++) {
            ls_压的总数 += c压的ID组[i];
        }
        // Show type by winning slot and draw ls_sj. For slot 10: up to 0.1 gives type 1, up to 0.7
        // gives type 2, otherwise type 3, so a draw of 0.5 gives 2. Lower slots favour type 0, a
        // single hit, up to 0.05, 0.35, 0.65 and 0.85 for slots 7 to 9, 4 to 6, 1 to 3 and 0.
        if (ls_可中的Id == 10) {
            if (ls_sj <= 0.1f) {
                ls_服务器返回新数据.表演类型 = 1;
            } else if (ls_sj <= 0.7f) {
                ls_服务器返回新数据.表演类型 = 2;
            } else {
                ls_服务器返回新数据.表演类型 = 3;
            }
        } else if (ls_可中的Id >= 7 && ls_可中的Id <= 9) {
            if (ls_sj <= 0.05f) {
                ls_服务器返回新数据.表演类型 = 0;
            } else if (ls_sj <= 0.052f) {
                ls_服务器返回新数据.表演类型 = 1;
            } else if (ls_sj <= 0.1f) {
                ls_服务器返回新数据.表演类型 = 2;
            } else if (ls_sj <= 0.2f) {
                ls_服务器返回新数据.表演类型 = 3;
            } else if (ls_sj <= 0.3f) {
                ls_服务器返回新数据.表演类型 = 4;
            } else if (ls_sj <= 0.35f) {
                ls_服务器返回新数据.表演类型 = 7;
            } else {
                ls_服务器返回新数据.表演类型 = 9;
            }
        } else if (ls_可中的Id >= 4 && ls_可中的Id <= 6) {
            if (ls_sj <= 0.35f) {
                ls_服务器返回新数据.表演类型 = 0;
            } else if (ls_sj <= 0.36f) {
                ls_服务器返回新数据.表演类型 = 1;
            } else if (ls_sj <= 0.37f) {
                ls_服务器返回新数据.表演类型 = 2;
            } else if (ls_sj <= 0.4f) {
                ls_服务器返回新数据.表演类型 = 3;
            } else if (ls_sj <= 0.43f) {
                ls_服务器返回新数据.表演类型 = 5;
            } else if (ls_sj <= 0.47f) {
                ls_服务器返回新数据.表演类型 = 7;
            } else {
                ls_服务器返回新数据.表演类型 = 9;
            }
        } else if (ls_可中的Id >= 1 && ls_可中的Id <= 3) {
            if (ls_sj <= 0.65f) {
                ls_服务器返回新数据.表演类型 = 0;
            } else if (ls_sj <= 0.66f) {
                ls_服务器返回新数据.表演类型 = 1;
            } else if (ls_sj <= 0.67f) {
                ls_服务器返回新数据.表演类型 = 2;
            } else if (ls_sj <= 0.7f) {
                ls_服务器返回新数据.表演类型 = 3;
            } else if (ls_sj <= 0.75f) {
                ls_服务器返回新数据.表演类型 = 7;
            } else {
                ls_服务器返回新数据.表演类型 = 9;
            }
        } else if (ls_可中的Id == 0) {
            if (ls_sj <= 0.85f) {
                ls_服务器返回新数据.表演类型 = 0;
            } else if (ls_sj <= 0.86f) {
                ls_服务器返回新数据.表演类型 = 1;
            } else if (ls_sj <= 0.87f) {
                ls_服务器返回新数据.表演类型 = 2;
            } else if (ls_sj <= 0.9f) {
                ls_服务器返回新数据.表演类型 = 3;
            } else  {
                ls_服务器返回新数据.表演类型 = 6;
            }
        }

        // Tiles of staked slots: 高亮数组 holds all of them, 压大光选中的 the top-paying tiles, 压大配置 the
        // others, and 压7 the others except slot 0's.
        List<int> 压7 = new List<int>();
        List<int> 压大配置 = new List<int>();
        List<int> 压大光选中的 = new List<int>();
        List<int> 高亮数组 = new List<int>();
        for (int i = 0; i < Get所有_YF_压中的转圈图By压的(c压的ID组, true).Count; i++) {
            高亮数组.Add(Get所有_YF_压中的转圈图By压的(c压的ID组, true)[i]);
        }
        for (int i = 0; i < Get所有_YF_压中的转圈图By压的(c压的ID组, true,2).Count; i++) {
            压大光选中的.Add(Get所有_YF_压中的转圈图By压的(c压的ID组, true, 2)[i]);
        }
        for (int i = 0; i < Get所有_YF_压中的转圈图By压的(c压的ID组, true, 1).Count; i++) {
            压大配置.Add(Get所有_YF_压中的转圈图By压的(c压的ID组, true, 1)[i]);
        }
        for (int i = 0; i < Get所有_YF_压中的转圈图By压的(c压的ID组, true, 3).Count; i++) {
            压7.Add(Get所有_YF_压中的转圈图By压的(c压的ID组, true, 3)[i]);
        }

        // Type 0 hits one top tile of a staked slot.
        if (ls_服务器返回新数据.表演类型 == 0) {
            if (高亮数组.Count >= 1) {
                ls_服务器返回新数据.选中的idList.Add(压大光选中的[ZendaNix.Utils.GetR(0, 压大光选中的.Count)]);
            }
        } else if (ls_服务器返回新数据.表演类型 == 2) {
            // Type 2 starts with train tile 0 or 29, as chosen by GetYFbyBl(0.2f), plus a stepped
            // subset, shuffled. The train tile is then put back at [0], overwriting whatever was
            // first: [5, 0, 12] becomes [5, 12] and then [0, 12].
            if (ZendaNix.Utils.GetYFbyBl(0.2f)) {
                ls_服务器返回新数据.选中的idList.Add(0);
                for (int i = 0; i < 压大光选中的.Count; i += ZendaNix.Utils.GetR(1, 2)) {
                    ls_服务器返回新数据.选中的idList.Add(压大光选中的[i]);
                }
            } else {
                ls_服务器返回新数据.选中的idList.Add(29);
                for (int i = 0; i < 高亮数组.Count; i += ZendaNix.Utils.GetR(2, 8)) {
                    ls_服务器返回新数据.选中的idList.Add(高亮数组[i]);
                }
            }
            ls_服务器返回新数据.选中的idList = ZendaNix.Utils.乱序List<int>(ls_服务器返回新数据.选中的idList);
            if (ls_服务器返回新数据.选中的idList.Contains(0)) {
                ls_服务器返回新数据.选中的idList.Remove(0);
                ls_服务器返回新数据.选中的idList[0] = 0;
            }
            if (ls_服务器返回新数据.选中的idList.Contains(29)) {
                ls_服务器返回新数据.选中的idList.Remove(29);
                ls_服务器返回新数据.选中的idList[0] = 29;
            }
        } else if (ls_服务器返回新数据.表演类型 == 3) {
            // Type 3 is a run of consecutive ids starting at GetR(1, 18) with length GetR(3, 11),
            // reversed so the highest id comes first.
            int lss_随机数 = ZendaNix.Utils.GetR(3, 11);
            int 跑火车起点 = ZendaNix.Utils.GetR(1, 18);
            for (int i = 跑火车起点; i < lss_随机数 + 跑火车起点; i++) {
                ls_服务器返回新数据.选中的idList.Add(i);
            }
            ls_服务器返回新数据.选中的idList.Reverse();
        } else if (ls_服务器返回新数据.表演类型 == 7 || ls_服务器返回新数据.表演类型 == 8) {
            if (ZendaNix.Utils.GetYFbyBl(0.1f) && 压大光选中的.Count >= 1) {
                ls_服务器返回新数据.选中的idList.Add(高亮数组[0]);
            }
            for (int i = 0; i < 高亮数组.Count; i += ZendaNix.Utils.GetR(2, 8)) {
                ls_服务器返回新数据.选中的idList.Add(高亮数组[i]);
            }
            ls_服务器返回新数据.选中的idList = ZendaNix.Utils.乱序List<int>(ls_服务器返回新数据.选中的idList);
        } else if (ls_服务器返回新数据.表演类型 == 9) {
            // Type 9 sometimes picks several staked tiles, or all of them if the stepping kept one
            // or none; otherwise it picks a single top tile.
            if (ZendaNix.Utils.GetYFbyBl(0.1f)) {
                for (int i = 0; i < 高亮数组.Count; i += ZendaNix.Utils.GetR(4, 8)) {
                    ls_服务器返回新数据.选中的idList.Add(高亮数组[i]);
                }
                if (ls_服务器返回新数据.选中的idList.Count <= 1) {
                    ls_服务器返回新数据.选中的idList.Clear();
                    for (int i = 0; i < 高亮数组.Count; i++) {
                        ls_服务器返回新数据.选中的idList.Add(高亮数组[i]);
                    }
                }
                ls_服务器返回新数据.选中的idList = ZendaNix.Utils.乱序List<int>(ls_服务器返回新数据.选中的idList);
            } else {
                if (压大光选中的.Count >= 1) {
                    ls_服务器返回新数据.选中的idList.Add(压大光选中的[ZendaNix.Utils.GetR(0, 压大光选中的.Count)]);
                }
            }
        }

        // No slot won, so a losing result is built. 大组 is 0 to 29 minus the top tiles of staked
        // slots. 小压住 lists the special show types allowed by which slots are empty; for example,
        // type 6 is allowed only when slot 0 has no stake.
        if (ls_可中的Id < 0) {
            List<int> 小压住 = new List<int>();
            List<int> 小型未压时配置组 = new List<int>();
            List<int> 小型未压时光选中组 = new List<int>();
            List<int> 大组_随机选定用差集的临时组 = new List<int>();
            for (int i = 0; i < Get所有_YF_压中的转圈图By压的(c压的ID组, false).Count; i++) {
                小型未压时配置组.Add(Get所有_YF_压中的转圈图By压的(c压的ID组, false)[i]);
            }
            for (int i = 0; i < Get所有_YF_压中的转圈图By压的(c压的ID组, false, 2).Count; i++) {
                小型未压时光选中组.Add(Get所有_YF_压中的转圈图By压的(c压的ID组, false, 2)[i]);
            }
            for (int i = 0; i < 30; i++) {
                大组_随机选定用差集的临时组.Add(i);
            }
            for (int i = 压大光选中的.Count - 1; i >= 0; i--) {
                if (大组_随机选定用差集的临时组.Contains(压大光选中的[i])) {
                    大组_随机选定用差集的临时组.Remove(压大光选中的[i]);
                }
            }
            if (c压的ID组[10] == 0) {
                小压住.Add(2);
            }
            if (c压的ID组[9] == 0 && c压的ID组[8] == 0 && c压的ID组[7] == 0) {
                小压住.Add(4);
            }
            if (c压的ID组[6] == 0 && c压的ID组[5] == 0 && c压的ID组[4] == 0) {
                小压住.Add(5);
            }
            if (c压的ID组[0] == 0) {
                小压住.Add(6);
            }
            if (Get一组数字中最长的连续单元ByList(大组_随机选定用差集的临时组).Count > 3) {
                小压住.Add(3);
            }
            if (小型未压时配置组.Count >= 10) {
                小压住.Add(7);
                小压住.Add(8);
            }
            // Up to 0.6: one tile from the 大 list, moved ±1 when it belongs to a slot holding more
            // than 30% of the stake (20% for slot 3). With 4 of 10 on slot 0 and a draw of 8, the
            // result is 9. The added 0.0001 keeps the division defined when nothing is staked.
            if (ls_sj <= 0.6f) {
                ls_服务器返回新数据.表演类型 = 0;
                //解决肾虚和壮士断腕 血手 和挥霍无度 干将莫邪 的出现次数多问题
                int ls_Idxxx = Get随机转盘的ID(1, null);
                if ((float) c压的ID组[0] / (ls_压的总数 + 0.0001f) > 0.3f) {
                    if (ls_Idxxx == 1 || ls_Idxxx == 8 || ls_Idxxx == 13 || ls_Idxxx == 25) {
                        Debug.LogWarning("特殊处理肾虚,将他不中");
                        ls_Idxxx++;
                    }
                }
                if ((float) c压的ID组[1] / (ls_压的总数 + 0.0001f) > 0.3f) {
                    if (ls_Idxxx == 27) {
                        Debug.LogWarning("特殊处理血手,将他不中");
                        ls_Idxxx++;
                    }
                }
                if ((float) c压的ID组[2] / (ls_压的总数 + 0.0001f) > 0.3f) {
                    if (ls_Idxxx == 24) {
                        Debug.LogWarning("特殊处理剃刀,将他不中");
                        ls_Idxxx--;
                    }
                }
                if ((float) c压的ID组[3] / (ls_压的总数 + 0.0001f) > 0.2f) {
                    if (ls_Idxxx == 12) {
                        Debug.LogWarning("特殊处理反甲,将他不中");
                        ls_Idxxx++;
                    }
                }
                ls_服务器返回新数据.选中的idList.Add(ls_Idxxx);
            } else if (ls_sj <= 0.65f) {
                ls_服务器返回新数据.表演类型 = 0;
                ls_服务器返回新数据.选中的idList.Add(Get随机转盘的ID(2, 高亮数组));
            } else if (ls_sj <= 0.8f) {
                Debug.Log("服务器失败 走了小星星轰炸");
                ls_服务器返回新数据.表演类型 = 9;
                if (ZendaNix.Utils.GetYFbyBl(0.2f)) {
                    for (int i = 0; i < 小型未压时配置组.Count; i += ZendaNix.Utils.GetR(2, 8)) {
                        if (小型未压时配置组[i] != 0) {
                            ls_服务器返回新数据.选中的idList.Add(小型未压时配置组[i]);
                        }
                    }
                    ls_服务器返回新数据.选中的idList = ZendaNix.Utils.乱序List<int>(ls_服务器返回新数据.选中的idList);
                } else {
                    if (ZendaNix.Utils.GetYFbyBl(0.3f)) {
                        Debug.LogWarning("服务器 走了 暗的星星!!!");
                    } else {
                        ls_服务器返回新数据.选中的idList.Add(Get随机转盘的ID(2, 压大光选中的));
                    }
                }
            } else {
                // Otherwise a random allowed special type is chosen. If none is allowed, the type
                // stays -1 and the final else below picks a single tile as type 0.
                if (小压住.Count > 0) {
                    ls_服务器返回新数据.表演类型 = 小压住[ZendaNix.Utils.GetR(0, 小压住.Count)];
                    Debug.Log("走了特殊轰炸接口  .表演类型=" + ls_服务器返回新数据.表演类型);
                } else {
                    Debug.LogWarning("没有一个合适的接口可以走_随机走一个不中的小");
                }
                if (ls_服务器返回新数据.表演类型 == 2) {
                    if (ZendaNix.Utils.GetYFbyBl(0.2f)) {
                        ls_服务器返回新数据.选中的idList.Add(0);
                        for (int i = 0; i < 小型未压时配置组.Count; i += ZendaNix.Utils.GetR(1, 3)) {
                            ls_服务器返回新数据.选中的idList.Add(小型未压时配置组[i]);
                        }
                    } else {
                        ls_服务器返回新数据.选中的idList.Add(29);
                        for (int i = 0; i < 小型未压时配置组.Count; i += ZendaNix.Utils.GetR(2, 8)) {
                            ls_服务器返回新数据.选中的idList.Add(小型未压时配置组[i]);
                        }
                    }
                    ls_服务器返回新数据.选中的idList = ZendaNix.Utils.乱序List<int>(ls_服务器返回新数据.选中的idList);
                    if (ls_服务器返回新数据.选中的idList.Contains(0)) {
                        ls_服务器返回新数据.选中的idList.Remove(0);
                        ls_服务器返回新数据.选中的idList[0] = 0;
                    }
                    if (ls_服务器返回新数据.选中的idList.Contains(29)) {
                        ls_服务器返回新数据.选中的idList.Remove(29);
                        ls_服务器返回新数据.选中的idList[0] = 29;
                    }
                } else if (ls_服务器返回新数据.表演类型 == 3) {
                    // A train over the longest run in 大组. Its length comes from GetR(5, run length
                    // + 1) and is redrawn from GetR(14, 21) if it reaches 20; the run is then
                    // reversed.
                    int lss_随机数 = ZendaNix.Utils.GetR(5, Get一组数字中最长的连续单元ByList(大组_随机选定用差集的临时组).Count + 1);
                    if (lss_随机数 >= 20) {
                        lss_随机数 = ZendaNix.Utils.GetR(14, 21);
                    }
                    if (lss_随机数 > 1) {
                        for (int i = 0; i < lss_随机数; i++) {
                            ls_服务器返回新数据.选中的idList.Add(Get一组数字中最长的连续单元ByList(大组_随机选定用差集的临时组)[i]);
                        }
                        ls_服务器返回新数据.选中的idList.Reverse(); //服务器没做反转所以手动反转
                    }
                } else if (ls_服务器返回新数据.表演类型 == 4) {
                    // Types 4, 5 and 6 hit fixed tiles, shuffled: the top tiles of slots 7 to 9,
                    // the top tiles of slots 4 to 6, and all of slot 0's tiles.
                    ls_服务器返回新数据.选中的idList.Add(15);
                    ls_服务器返回新数据.选中的idList.Add(21);
                    ls_服务器返回新数据.选中的idList.Add(3);
                    ls_服务器返回新数据.选中的idList = ZendaNix.Utils.乱序List<int>(ls_服务器返回新数据.选中的idList);
                } else if (ls_服务器返回新数据.表演类型 == 5) {
                    ls_服务器返回新数据.选中的idList.Add(7);
                    ls_服务器返回新数据.选中的idList.Add(10);
                    ls_服务器返回新数据.选中的idList.Add(17);
                    ls_服务器返回新数据.选中的idList = ZendaNix.Utils.乱序List<int>(ls_服务器返回新数据.选中的idList);
                } else if (ls_服务器返回新数据.表演类型 == 6) {
                    ls_服务器返回新数据.选中的idList.Add(1);
                    ls_服务器返回新数据.选中的idList.Add(8);
                    ls_服务器返回新数据.选中的idList.Add(13);
                    ls_服务器返回新数据.选中的idList.Add(19);
                    ls_服务器返回新数据.选中的idList.Add(25);
                    ls_服务器返回新数据.选中的idList.Add(28);
                    ls_服务器返回新数据.选中的idList = ZendaNix.Utils.乱序List<int>(ls_服务器返回新数据.选中的idList);
                } else if (ls_服务器返回新数据.表演类型 == 7 || ls_服务器返回新数据.表演类型 == 8) {
                    // Types 7 and 8: stepped picks from unstaked top tiles and staked side tiles,
                    // shuffled, with train tiles 0 and 29 dropped. The list is trimmed from the
                    // end to GetR(4, 10) ids, then may gain an unstaked tile from each end of
                    // 小型未压时配置组.
                    for (int i = 0; i < 小型未压时光选中组.Count; i += ZendaNix.Utils.GetR(1, 4)) {
                        ls_服务器返回新数据.选中的idList.Add(小型未压时光选中组[i]);
                    }
                    for (int i = 0; i < 压7.Count; i += ZendaNix.Utils.GetR(1, 3)) {
                        ls_服务器返回新数据.选中的idList.Add(压7[i]);
                    }
                    ls_服务器返回新数据.选中的idList = ZendaNix.Utils.乱序List<int>(ls_服务器返回新数据.选中的idList);
                    if (ls_服务器返回新数据.选中的idList.Contains(0)) {
                        ls_服务器返回新数据.选中的idList.Remove(0);
                    }
                    if (ls_服务器返回新数据.选中的idList.Contains(29)) {
                        ls_服务器返回新数据.选中的idList.Remove(29);
                    }
                    int 最后的个数 = ZendaNix.Utils.GetR(4, 10);
                    int 减去的个数 = 0;
                    if (ls_服务器返回新数据.选中的idList.Count >= 最后的个数) {
                        减去的个数 = ls_服务器返回新数据.选中的idList.Count - 最后的个数;
                        for (int i = 0; i < 减去的个数; i++) {
                            ls_服务器返回新数据.选中的idList.RemoveAt(ls_服务器返回新数据.选中的idList.Count - i - 1);
                        }
                    }
                    if (ZendaNix.Utils.GetYFbyBl(0.1f) && 小型未压时配置组.Count >= 1) {
                        ls_服务器返回新数据.选中的idList.Add(小型未压时配置组[0]);
                    }
                    if (ZendaNix.Utils.GetYFbyBl(0.1f) && 小型未压时配置组.Count >= 2) {
                        ls_服务器返回新数据.选中的idList.Add(小型未压时配置组[小型未压时配置组.Count - 1]);
                    }
                    ls_服务器返回新数据.选中的idList = ZendaNix.Utils.乱序List<int>(ls_服务器返回新数据.选中的idList);
                } else {
                    //注意 特殊处理肾虚和壮士断腕 干将莫邪
                    ls_服务器返回新数据.表演类型 = 0;
                    int ls_Idxxx = Get随机转盘的ID(1, null);
                    if ((float) c压的ID组[0] / (ls_压的总数 + 0.0001f) > 0.3f) {
                        if (ls_Idxxx == 1 || ls_Idxxx == 8 || ls_Idxxx == 13 || ls_Idxxx == 25) {
                            Debug.LogWarning("特殊处理2_特殊处理肾虚,将他不中");
                            ls_Idxxx++;
                        }
                    }
                    if ((float) c压的ID组[1] / (ls_压的总数 + 0.0001f) > 0.3f) {
                        if (ls_Idxxx == 27) {
                            Debug.LogWarning("特殊处理2_特殊处理血手,将他不中");
                            ls_Idxxx++;
                        }
                    }
                    if ((float) c压的ID组[2] / (ls_压的总数 + 0.0001f) > 0.3f) {
                        if (ls_Idxxx == 24) {
                            Debug.LogWarning("特殊处理2_特殊处理剃刀,将他不中");
                            ls_Idxxx--;
                        }
                    }
                    if ((float) c压的ID组[3] / (ls_压的总数 + 0.0001f) > 0.2f) {
                        if (ls_Idxxx == 12) {
                            Debug.LogWarning("特殊处理2_特殊处理反甲,将他不中");
                            ls_Idxxx++;
                        }
                    }
                    ls_服务器返回新数据.选中的idList.Add(ls_Idxxx);
                }
            }
        }
        
        
        // 强制修改行为仅限于 【客户端的表演类型】
        if (ls_服务器返回新数据.表演类型 == 1) {
            for (int i = 0; i < 30; i++) {
                ls_服务器返回新数据.选中的idList.Add(i);
            }
        } else if (ls_服务器返回新数据.表演类型 == 4 && ls_服务器返回新数据.选中的idList.Count == 0) {
            ls_服务器返回新数据.选中的idList.Add(3);
            ls_服务器返回新数据.选中的idList.Add(15);
            ls_服务器返回新数据.选中的idList.Add(21);
        } else if (ls_服务器返回新数据.表演类型 == 5 && ls_服务器返回新数据.选中的idList.Count == 0) {
            ls_服务器返回新数据.选中的idList.Add(7);
            ls_服务器返回新数据.选中的idList.Add(10);
            ls_服务器返回新数据.选中的idList.Add(17);
        } else if (ls_服务器返回新数据.表演类型 == 6 && ls_服务器返回新数据.选中的idList.Count == 0) {
            ls_服务器返回新数据.选中的idList.Add(1);
            ls_服务器返回新数据.选中的idList.Add(8);
            ls_服务器返回新数据.选中的idList.Add(13);
            ls_服务器返回新数据.选中的idList.Add(19);
            ls_服务器返回新数据.选中的idList.Add(25);
            ls_服务器返回新数据.选中的idList.Add(28);
        }
        for (int i = 0; i < ls_服务器返回新数据.选中的idList.Count; i++) {
            Debug.LogWarning("ls_可中的Id = " + ls_可中的Id + "  表演类型=" + ls_服务器返回新数据.表演类型 + "  id[" + i + "]=" + ls_服务器返回新数据.选中的idList[i]);
        }
        if (ls_服务器返回新数据.选中的idList.Count <= 0) {
            ls_服务器返回新数据.表演类型 = 9;
            Debug.LogWarning("星星 熄火~~~~");
        }
        return ls_服务器返回新数据;
    }

    /*从大小转盘上找到任何编号*/
    private int Get随机转盘的ID(int c类型, List<int> c黑名单 = null) //1是大2是小
    {
        //大
        List<int> 大 = new List<int>();
        // 大 holds 20 ring ids, and 小 holds the six ids 3, 7, 10, 15, 17 and 21; ids 0, 5, 20 and
        // 29 are in neither. Blacklisted ids are removed from both lists before the pick.
        大.Add(1);
        大.Add(2);
        大.Add(4);
        大.Add(6);
        大.Add(8);
        大.Add(9);
        大.Add(11);
        大.Add(13);
        大.Add(14);
        大.Add(16);
        大.Add(18);
        大.Add(19);
        大.Add(22);
        大.Add(23);
        大.Add(25);
        大.Add(26);
        大.Add(27);
        大.Add(28);
        大.Add(24);
        大.Add(12);
        //小
        List<int> 小 = new List<int>();
        小.Add(3);
        小.Add(7);
        小.Add(15);
        小.Add(17);
        小.Add(21);
        小.Add(10);

        //黑名单内全部剔除
        if (c黑名单 != null) {
            for (int i = 0; i < c黑名单.Count; i++) {
                for (int ki = 大.Count - 1; ki >= 0; ki--) {
                    if (大[ki] == c黑名单[i]) {
                        大.RemoveAt(ki);
                    }
                }
                for (int ki = 小.Count - 1; ki >= 0; ki--) {
                    if (小[ki] == c黑名单[i]) {
                        小.RemoveAt(ki);
                    }
                }
            }
        }

        if (c类型 == 1 && 大.Count >= 1) {
            return 大[ZendaNix.Utils.GetR(0, 大.Count)];
        } else if (c类型 == 2 && 小.Count >= 1) {
            return 小[ZendaNix.Utils.GetR(0, 小.Count)];
        }
        
        //走到下面就是大和小都满足不了
        Debug.LogWarning("因为找不到大的 而无奈选择其他类型的小");
        // When the chosen list is empty after blacklisting, a fixed fallback list is used instead,
        // and the blacklist is not applied to it.
        List<int> ls_小List_无奈 = new List<int>();
        if (c类型 == 1) //这个是压小添加大的无奈
        {
            ls_小List_无奈.Add(2);
            ls_小List_无奈.Add(4);
            ls_小List_无奈.Add(6);
            ls_小List_无奈.Add(9);
            ls_小List_无奈.Add(11);
            ls_小List_无奈.Add(14);
            ls_小List_无奈.Add(16);
            ls_小List_无奈.Add(18);
            ls_小List_无奈.Add(22);
            ls_小List_无奈.Add(23);
            ls_小List_无奈.Add(26);
        } else if (c类型 == 2) //这个是压大添加小的无奈 在加需要筛选的余下的
        {
            ls_小List_无奈.Add(27);
            ls_小List_无奈.Add(24);
            ls_小List_无奈.Add(12);
            ls_小List_无奈.Add(10);
        }
        Debug.Log(" ls_小List_无奈.Count = " + ls_小List_无奈.Count);
        return ls_小List_无奈[ZendaNix.Utils.GetR(0, ls_小List_无奈.Count)];
    }

    //解出一个不间断数组中最长的值
    private List<int> Get一组数字中最长的连续单元ByList(List<int> ls_数组) {
        // Sorts the caller's list in place, splits it into runs of consecutive values and returns
        // the longest run, taking the later one on a tie. Fewer than two values, or no adjacent
        // pair, return an empty list. For example, [7, 8, 1, 2, 3] sorts to [1, 2, 3, 7, 8] with
        // runs [1, 2, 3] and [7, 8], so [1, 2, 3] is returned.
        List<List<int>> lss_所有的组 = new List<List<int>>();
        List<int> ls_不间断数组 = new List<int>();
        if (ls_数组.Count <= 1) {
            return ls_不间断数组;
        }
        // True between runs, and false while a run is being collected.
        bool lss_受否可以加阀 = true;
        ls_数组.Sort(); //排序
        for (int i = 0; i < ls_数组.Count; i++) {
            int 正在比对的下一个 = i + 1;
            // At the last element, an open run is stored before the loop ends.
            if (正在比对的下一个 > ls_数组.Count - 1) {
                if (lss_受否可以加阀) {
                    break;
                } else {
                    lss_所有的组.Add(ls_不间断数组);
                    break;
                }
            }
            if (ls_数组[正在比对的下一个] - ls_数组[i] == 1) {
                if (lss_受否可以加阀) {
                    lss_受否可以加阀 = false;
                    ls_不间断数组.Add(ls_数组[i]); //第一个数需要先添加
                }
                ls_不间断数组.Add(ls_数组[正在比对的下一个]);
            } else {
                if (!lss_受否可以加阀) {
                    lss_受否可以加阀 = true;
                    lss_所有的组.Add(ls_不间断数组);
                    ls_不间断数组 = new List<int>();
                }
            }
        }
        int lss_当前最大的长度 = -999;
        int lss_最长的id = -999;
        for (int i = 0; i < lss_所有的组.Count; i++) {
            if (lss_当前最大的长度 <= lss_所有的组[i].Count) {
                lss_当前最大的长度 = lss_所有的组[i].Count;
                lss_最长的id = i;
            }
        }
        if (lss_最长的id <= -1) {
            return ls_不间断数组;
        } else {
            return lss_所有的组[lss_最长的id];
        }
    }

    private List<int> Get所有_YF_压中的转圈图By压的(int[] c压的ID组, bool c压中阀, int c类型 = -1) {
        // With c压中阀 true, it gathers the tiles of slots that have a stake; with false, those of
        // slots without one. c类型 filters as in 根据压的找到旋转id.
        List<int> a = new List<int>();
        for (int i = 0; i < c压的ID组.Length; i++) {
            if (c压中阀 == false && c压的ID组[i] == 0) {
                for (int ii = 0; ii < 根据压的找到旋转id(i, c类型).Count; ii++) {
                    a.Add(根据压的找到旋转id(i, c类型)[ii]);
                }
            } else if (c压中阀 == true && c压的ID组[i] > 0) {
                for (int ii = 0; ii < 根据压的找到旋转id(i, c类型).Count; ii++) {
                    a.Add(根据压的找到旋转id(i, c类型)[ii]);
                }
            }
        }
        return a;
    }

    private int Get可中j的IdBy服务器范围(long c服务器池值, int[] c压的ID组) {
        // Each slot's weight is stake × label multiple, and its hit chance is 1 − (pool + weight)
        // / 10000, so a larger pool or a larger weight lowers it. Pool 0 with 1 on slot 10 gives
        // 0.99; at the offline starting pool of −10000, the chance is above 1.
        int 压的总和 = 0;
        int[] 可中的ID全组 = new int[c压的ID组.Length];
        for (int i = 0; i < c压的ID组.Length; i++) {
            可中的ID全组[i] = c压的ID组[i] * Get中讲值By压的(i);
            压的总和 += 可中的ID全组[i];
        }
        float[] ls_子项中奖比例 = new float[11];
        for (int i = 0; i < ls_子项中奖比例.Length; i++) {
            ls_子项中奖比例[i] = 1 - (c服务器池值 + 可中的ID全组[i] / 1f) / 10000f;
        }
        int ls_导出 = -1;
        // Every staked slot is tested. A later slot that passes replaces an earlier one, so the
        // highest passing slot wins.
        for (int i = 0; i < ls_子项中奖比例.Length; i++) {
            if (可中的ID全组[i] >= 1 && ls_子项中奖比例[i] > ZendaNix.Utils.GetR(0f, 1f)) {
                ls_导出 = i;
            }
        }
        Debug.Log("ls_导出 = " + ls_导出+ " 比例0="+ ls_子项中奖比例[0]+ " 比例1=" + ls_子项中奖比例[1] + " 比例2=" + ls_子项中奖比例[2] + " 比例3=" + ls_子项中奖比例[3] + " 比例4=" + ls_子项中奖比例[4] + " 比例5=" + ls_子项中奖比例[5] + " 比例6=" + ls_子项中奖比例[6] + " 比例7=" + ls_子项中奖比例[7] + " 比例8=" + ls_子项中奖比例[8] + " 比例9=" + ls_子项中奖比例[9] + " 比例10=" + ls_子项中奖比例[10]);
        return ls_导出;
    }

    private bool Get大小By服务器(long c服务器池值) {
        bool ls_导出 = false;
        // Win chance is 1 − pool / 20000: pool 0 gives 1, and pool 10000 gives 0.5.
        float ls_输赢比例 = 1 - c服务器池值 / 20000f;
        Debug.Log("ls_输赢比例 = " + ls_输赢比例);
        if (ls_输赢比例 > ZendaNix.Utils.GetR(0f, 1f)) {
            ls_导出 = true;
        }
        return ls_导出;
    }

    ////
    private List<int> 根据压的找到旋转id(int cId, int c类型 = -1) //之所以改变第一个数组是因为 ，本人设计的就是压住标签是统一对应大转盘的一圈圈按钮排列
    {
        // Ring ids belonging to a slot. c类型 -1 returns all of them, 2 the top-paying tiles, 1 the
        // rest, and 3 the rest except for slots 0 and 10, which return nothing for 3.
        List<int> ls_导出 = new List<int>();
        if (cId == 10) {
            if (c类型 == -1 || c类型 == 2) {
                ls_导出.Add(0);
                ls_导出.Add(29);
            }
        } else if (cId == 9) {
            if (c类型 == -1 || c类型 == 2) {
                ls_导出.Add(15);
            }
            if (c类型 == -1 || c类型 == 1 || c类型 == 3) {
                ls_导出.Add(14);
                ls_导出.Add(16);
            }
        } else if (cId == 8) {
            if (c类型 == -1 || c类型 == 2) {
                ls_导出.Add(21);
            }
            if (c类型 == -1 || c类型 == 1 || c类型 == 3) {
                ls_导出.Add(22);
            }
        } else if (cId == 7) {
            if (c类型 == -1 || c类型 == 2) {
                ls_导出.Add(3);
            }
            if (c类型 == -1 || c类型 == 1 || c类型 == 3) {
                ls_导出.Add(2);
                ls_导出.Add(4);
            }
        } else if (cId == 6) {
            if (c类型 == -1 || c类型 == 2) {
                ls_导出.Add(7);
            }
            if (c类型 == -1 || c类型 == 1 || c类型 == 3) {
                ls_导出.Add(6);
            }
        } else if (cId == 5) {
            if (c类型 == -1 || c类型 == 2) {
                ls_导出.Add(10);
            }
            if (c类型 == -1 || c类型 == 1 || c类型 == 3) {
                ls_导出.Add(9);
            }
        } else if (cId == 4) {
            if (c类型 == -1 || c类型 == 2) {
                ls_导出.Add(17);
            }
            if (c类型 == -1 || c类型 == 1 || c类型 == 3) {
                ls_导出.Add(18);
            }
        } else if (cId == 3) {
            if (c类型 == -1 || c类型 == 2) {
                ls_导出.Add(12);
            }
            if (c类型 == -1 || c类型 == 1 || c类型 == 3) {
                ls_导出.Add(11);
            }
        } else if (cId == 2) {
            if (c类型 == -1 || c类型 == 2) {
                ls_导出.Add(24);
            }
            if (c类型 == -1 || c类型 == 1 || c类型 == 3) {
                ls_导出.Add(23);
            }
        } else if (cId == 1) {
            if (c类型 == -1 || c类型 == 2) {
                ls_导出.Add(27);
            }
            if (c类型 == -1 || c类型 == 1 || c类型 == 3) {
                ls_导出.Add(26);
            }
        } else if (cId == 0) {
            if (c类型 == -1 || c类型 == 2) {
                ls_导出.Add(25);
                ls_导出.Add(28);
            }
            if (c类型 == -1 || c类型 == 1) {
                ls_导出.Add(1);
                ls_导出.Add(8);
                ls_导出.Add(13);
                ls_导出.Add(19);
            }
        }
        return ls_导出;
    }

    private int 根据已走步数设置播放音乐的Id(int c已走步数, int 总步数) {
        // Within the last 11 steps, it returns the steps left (11 down to 0); otherwise it returns
        // the steps walked. So 95 of 100 gives 5, and 50 of 100 gives 50. The value becomes the
        // sound id when a tile is lit.
        if (总步数 - c已走步数 <= 11 && 总步数 - c已走步数 >= 0) {
            return 总步数 - c已走步数;
        }
        return c已走步数;
    }

    private float 根据已走步数设置行走CD(int c已走步数, int 总步数, float 起步速度, float 结束速度) {
        // Rescales the parameters: 起步速度 1 becomes 0.5, and 结束速度 0.5 becomes a slow window of 25
        // steps.
        起步速度 = 1 / 起步速度 * 0.5f;
        结束速度 = 结束速度 * 30 + 10;

        // The first step waits 0.8 s.
        if (c已走步数 == 0) {
            return 0.8f;
        }

        if (c已走步数 <= 80) //常用的玩家下注大概需要80步打底
        {
            // Up to step 80 the delay falls quickly: 0.5 / step up to step 20 (0.05 at step 10),
            // then 0.5 / step³ (about 0.0000185 at step 30). FixedUpdate treats values this small
            // by taking several steps per tick.
            if (c已走步数 > 20) {
                return 起步速度 / (c已走步数 * c已走步数 * c已走步数);
            } else if (c已走步数 > 40) {
                return 起步速度 / (c已走步数 * c已走步数 * c已走步数 * c已走步数);
            }
            return 起步速度 / c已走步数;
        }
        // Inside the final window, the delay is 1 / steps left: 0.05 with 20 left and 0.5 with 2
        // left. Outside it, the value is near zero.
        if (总步数 - c已走步数 <= 结束速度) {
            return 1f / (总步数 - c已走步数);
        }
        return 0.000001f;
    }

    public void 初始化所有模拟的变量() {
        // Calls the timer helper in delete mode on the intro timers of modes 2 and 3 before each
        // spin.
        ZendaNix.Utils.GetTimeDicByKey("cd___特殊_开火车", 9, "删除key");
        ZendaNix.Utils.GetTimeDicByKey("cd___特殊_散射", 2.5f, "删除key");
        延迟开启用的阀 = false;
        // The new walk starts on the tile where the last one stopped.
        旋转时打开的id = 当前停的Id位置;
        总步数 = 0;
        已走步数 = 0;
        跑马灯_累计int = 0;

        起步速度 = ZendaNix.Utils.GetR(0.8f, 1.2f);
        结束速度 = ZendaNix.Utils.GetR(0.3f, 0.9f);

        Debug.Log("起步速度 = " + 起步速度 + " 结束速度 = " + 结束速度);
        // Banks any unbanked win before the new stakes are read.
        将得分转化为总分();

        for (int i = 0; i < yaZhuList.Count; i++) {
            yaZhuList[i].强制不消失选中阀 = false;
            yaZhuList[i].渐隐阀 = true;
            yaZhuList[i].渐隐速度 = 1f;
            // The bet buttons stay off until 结算逻辑 turns them back on.
            yaZhuList[i].JiazhuBtn.interactable = false;
        }
        for (int i = 0; i < TuList.Count; i++) {
            TuList[i].强制不消失选中阀 = false;
            TuList[i].渐隐阀 = true;
            TuList[i].渐隐速度 = 1.0f;
        }

        int ls_压的总数 = 0;
        // 记录下本次压的情况
        for (int i = 0; i < yaZhuList.Count; i++) {
            ls_压的总数 += yaZhuList[i].记忆住数;
        }

        大小_左Btn.interactable = false;
        大小_右Btn.interactable = false;
        大小_右Text.text = "";
        大小_左Text.text = "";
    }

    /// <summary>
    /// Label text per slot, matching the weights in Get中讲值ByREF压的.
    /// </summary>
    string 根据_压住_找到倍数(int cId) {
        if (cId == 10) {
            return "X100";
        }
        if (cId == 9) {
            return "X30";
        }
        if (cId == 8) {
            return "X30";
        }
        if (cId == 7) {
            return "X30";
        }
        if (cId == 6) {
            return "X20";
        }
        if (cId == 5) {
            return "X20";
        }
        if (cId == 4) {
            return "X20";
        }
        if (cId == 3) {
            return "X15";
        }
        if (cId == 2) {
            return "X10";
        }
        if (cId == 1) {
            return "X10";
        }
        if (cId == 0) {
            return "X5";
        }
        return "uSkill17021";
    }

    /// <summary>
    /// Sprite name, under Resources/Icon, for each bet slot.
    /// </summary>
    string 根据id找到图片名_压住(int cId) {
        if (cId == 10) {
            return "uSkill11161";
        }
        if (cId == 9) {
            return "uSkill11021";
        }
        if (cId == 8) {
            return "uSkill11101";
        }
        if (cId == 7) {
            return "uSkill11181";
        }
        if (cId == 6) {
            return "uSkill17081";
        }
        if (cId == 5) {
            return "uSkill12001";
        }
        if (cId == 4) {
            return "uSkill17101";
        }
        if (cId == 3) {
            return "uSkill17021";
        }
        if (cId == 2) {
            return "uSkill12061";
        }
        if (cId == 1) {
            return "uSkill10211";
        }
        if (cId == 0) {
            return "uSkill14001";
        }
        return "uSkill17021";
    }

    /// <summary>
    /// Sprite name, under Resources/Icon, for each ring id.
    /// </summary>
    string 根据id找到图片名(int cId) {
        if (cId == 0) {
            return "uSkill11163";
        }
        if (cId == 1) {
            return "uSkill14002";
        }
        if (cId == 2) {
            return "uSkill11181";
        }
        if (cId == 3) {
            return "uSkill11183";
        }
        if (cId == 4) {
            return "uSkill11181";
        }
        if (cId == 5) {
            return "SkillBook3";
        }
        if (cId == 6) {
            return "uSkill17081";
        }
        if (cId == 7) {
            return "uSkill17082";
        }
        if (cId == 8) {
            return "uSkill14002";
        }
        if (cId == 9) {
            return "uSkill12001";
        }
        if (cId == 10) {
            return "uSkill12002";
        }
        if (cId == 11) {
            return "uSkill17021";
        }
        if (cId == 12) {
            return "uSkill17022";
        }
        if (cId == 13) {
            return "uSkill14002";
        }
        if (cId == 14) {
            return "uSkill11021";
        }
        if (cId == 15) {
            return "uSkill11023";
        }
        if (cId == 16) {
            return "uSkill11021";
        }
        if (cId == 17) {
            return "uSkill17102";
        }
        if (cId == 18) {
            return "uSkill17101";
        }
        if (cId == 19) {
            return "uSkill14002";
        }
        if (cId == 20) {
            return "SkillBook1";
        }
        if (cId == 21) {
            return "uSkill11103";
        }
        if (cId == 22) {
            return "uSkill11101";
        }
        if (cId == 23) {
            return "uSkill12061";
        }
        if (cId == 24) {
            return "uSkill12062";
        }
        if (cId == 25) {
            return "uSkill14002";
        }
        if (cId == 26) {
            return "uSkill10211";
        }
        if (cId == 27) {
            return "uSkill10212";
        }
        if (cId == 28) {
            return "uSkill14002";
        }
        if (cId == 29) {
            return "uSkill11162";
        }
        return "uSkill11163";
    }

    private void IntTipPanel() {
        tipPanelNode.gameObject.SetActive(true);
        // Shows the exchange panel with the stored total multiplied by 1000 and formatted by the
        // helper.
        tipPanelText.text = TextDataManger.Instance.LocalLanguageDesc(283) + ZendaNix.Utils.将数字转化kmb进((long) (DF.playerData.TotalScore * 1000)) + TextDataManger.Instance.LocalLanguageDesc(21);
    }
    // Update is called once per frame
    private int nextSendTickCount = Environment.TickCount;
    const int timeSpanMs = 130; // 每130毫秒触发一次
    void Update() {
        if (Environment.TickCount <= nextSendTickCount) {
            return;
        }
        // At a balance of 20 or less, the exit button blinks between black and white on each tick.
        if (总分池 <= 20) {
            退出按钮的Image.color = new Color(颜色摆动阀, 颜色摆动阀, 颜色摆动阀);
            颜色摆动阀++;
            if (颜色摆动阀>=2) {
                颜色摆动阀 = 0;
            }
        } else {
            退出按钮的Image.color = new Color(1, 1, 1);
        }
        //新接口 方便无限Go
        if (无限go_toggle.gameObject.activeInHierarchy && 无限go_toggle.isOn && GoBtn.interactable) {
            服务器发送方法_跑马灯();
        }
        //急速模式的代码
        if (加速_toggle.gameObject.activeInHierarchy && 加速_toggle.isOn && GoBtn.interactable) {
            是否是急速测试版 = true;
        } else {
            是否是急速测试版 = false;
        }
        if (倍增_toggle.gameObject.activeInHierarchy && 倍增_toggle.isOn && GoBtn.interactable) {
            倍增倍数 = 99;
        } else {
            倍增倍数 = 1;
        }
        //大小转盘的CD奔跑模式
        if (是否可以_比大小 && !是否正在比大小) {
            大小_右Image.sprite = 大小_奔跑图集[大小_当前奔跑的ID];
            大小_左Image.sprite = 大小_奔跑图集[大小_当前奔跑的ID];
            大小_当前奔跑的ID++;
            if (大小_当前奔跑的ID >= 大小_奔跑图集.Length) {
                大小_当前奔跑的ID = 0;
            }
        }
        nextSendTickCount = Environment.TickCount + timeSpanMs;
    }

    //驱动
    void FixedUpdate() {
        // Plain spin. Each tick it settles once the steps are used up, and waits while the step
        // timer runs. Delays that are very short take 2 steps per tick, or 4 when at least 100
        // steps are walked and 120 remain. Otherwise it takes one step each time the timer
        // expires.
        if (表演方式 == 0) //普通转盘
        {
            if (!lss_为了打印用的阀) {
                lss_为了打印用的阀 = true;
                Debug.Log("开始[" + 表演方式 + "]的表演");
            }

            float ls_时间CD = 根据已走步数设置行走CD(已走步数, 总步数, 起步速度, 结束速度);
            // Setting -1 before settling means later ticks skip this branch, so 结算逻辑 runs once.
            if (已走步数 >= 总步数) {
                表演方式 = -1;
                结算逻辑(本次_预演选中的ListId);
            }
            if (ls_时间CD >= 0.0001f && ZendaNix.Utils.GetTimeDicByKey("cd___特殊", ls_时间CD, "无限的找倒计时") >= 0) {
                return;
            }

            if (ls_时间CD <= 0.0001f) //防止惯性代码
            {
                int general = 2;
                if (总步数 - 已走步数 >= 120 && 已走步数>=100) {
                    general = 4;
                }

                for (int jj = 0; jj < general; jj++) {
                    ls_时间CD = 0.1f;
                    int ls_滤镜用的时间 = 根据已走步数设置播放音乐的Id(已走步数, 总步数);
                    旋转盘_亮按钮波音效等业务逻辑(ls_时间CD, 旋转时打开的id, ls_滤镜用的时间);
                    增加旋转id(1);
                }
            }

            // Each step's light lasts at least 0.1 s, and the last step uses 1000 so the final
            // tile stays lit.
            if (ZendaNix.Utils.GetTimeDicByKey("cd___特殊", ls_时间CD, "无限的找倒计时") <= 0) {
                ZendaNix.Utils.GetTimeDicByKey("cd___特殊", 1f, "删除key");

                if (ls_时间CD <= 0.1f) {
                    ls_时间CD = 0.1f;
                }

                if (已走步数 + 1 >= 总步数) {
                    ls_时间CD = 1000;
                }

                int ls_滤镜用的时间 = 根据已走步数设置播放音乐的Id(已走步数, 总步数);
                旋转盘_亮按钮波音效等业务逻辑(ls_时间CD, 旋转时打开的id, ls_滤镜用的时间);
                增加旋转id(1);
            }

            return;
        }

        // All-tiles mode. Every 0.1 s it lights the odd or the even ids alternately, with note
        // 66__1 or 67__1. After 50 ticks it settles through 轰炸式结算 with all 30 ids.
        if (表演方式 == 1) //全中
        {
            if (!lss_为了打印用的阀) {
                lss_为了打印用的阀 = true;
                Debug.Log("开始[" + 表演方式 + "]的表演");
            }

            if (ZendaNix.Utils.GetTimeDicByKey("cd___特殊_全中", 0.1f, "____") <= 0) {
                ZendaNix.Utils.GetTimeDicByKey("cd___特殊_全中", 0.1f, "删除key");
                跑马灯_累计int++;
                if (跑马灯_累计int >= 50) {
                    表演方式 = -1;
                    // Stakes are read from the tiles' live values, which 结算逻辑 clears only
                    // afterwards.
                    int[] 最终压的Id = new int[11];
                    for (int i = 0; i < 最终压的Id.Length; i++) {
                        最终压的Id[i] = yaZhuList[i].当前住数;
                    }
                    List<int> lss_未命中的Ids = new List<int>();
                    for (int i = 0; i < 30; i++) {
                        lss_未命中的Ids.Add(i);
                    }
                    AudioManager.Instance.PlayAudioEffect("JJC_火力全开_女", 1.5f, 1f);
                    StartCoroutine(轰炸式结算(最终压的Id, lss_未命中的Ids));
                    return;
                }
                if (跑马灯_摆动int == 1) {
                    跑马灯_摆动int = 2;
                } else {
                    跑马灯_摆动int = 1;
                }
                for (int i = 跑马灯_摆动int; i < 30; i += 2) {
                    // 双屏光效 双音效
                    旋转盘_亮按钮业务逻辑_为了特殊跑马灯简化版用(0.1f, i);
                }
                播放一个音乐("6" + (跑马灯_摆动int + 5) + "__1", 1f, 2f);
                跑马灯时_数字跳动装逼(true, false);
                增加旋转id(1);
                return;
            }
        }

        // Scatter. No steps are taken until the 2.5 s intro timer ends; then it walks like the
        // plain spin and ends in 星星式表演结算, starting from the first hit id with type 2.
        if (表演方式 == 2) //极品散射 - 开炮
        {
            if (!lss_为了打印用的阀) {
                lss_为了打印用的阀 = true;
                Debug.Log("开始[" + 表演方式 + "]的表演");
            }

            if (ZendaNix.Utils.GetTimeDicByKey("cd___特殊_散射", 2.5f, "____") <= 0) {
                ZendaNix.Utils.GetTimeDicByKey("cd___特殊_散射", 2.5f, "删除key");
                延迟开启用的阀 = true;
            }

            if (延迟开启用的阀) {
                float lss_步速 = 根据已走步数设置行走CD(已走步数, 总步数, 起步速度, 结束速度);
                int[] 最终压的Id = new int[11];
                for (int i = 0; i < 最终压的Id.Length; i++) {
                    最终压的Id[i] = yaZhuList[i].当前住数;
                }
                if (已走步数 >= 总步数) {
                    表演方式 = -1;
                    StartCoroutine(星星式表演结算(最终压的Id, 本次_预演选中的ListId, 本次_预演选中的ListId[0], false, false, 2));
                }
                if (ZendaNix.Utils.GetTimeDicByKey("cd___特殊", lss_步速, "无限的找倒计时") >= 0) {
                    return;
                }
                if (ZendaNix.Utils.GetTimeDicByKey("cd___特殊", lss_步速, "无限的找倒计时") <= 0) //跑到极品时 要做加快设计
                {
                    ZendaNix.Utils.GetTimeDicByKey("cd___特殊", 1f, "删除key");
                    if (lss_步速 <= 0.1f) {
                        lss_步速 = 0.1f;
                    }
                    if (已走步数 >= 总步数) {
                        lss_步速 = 1000;
                    }
                    int ls_滤镜用的时间 = 根据已走步数设置播放音乐的Id(已走步数, 总步数);
                    旋转盘_亮按钮波音效等业务逻辑(lss_步速, 旋转时打开的id, ls_滤镜用的时间);
                    增加旋转id(1);
                    return;
                }
            }
        }
        //开火车
        if (表演方式 == 3) {
            if (!lss_为了打印用的阀) {
                lss_为了打印用的阀 = true;
                Debug.Log("开始[" + 表演方式 + "]的表演");
            }

            if (ZendaNix.Utils.GetTimeDicByKey("cd___特殊_开火车", 8, "____") <= 0) {
                ZendaNix.Utils.GetTimeDicByKey("cd___特殊_开火车", 8f, "删除key");
                延迟开启用的阀 = true;
            }

            if (延迟开启用的阀) {
                float lss_步速 = 根据已走步数设置行走CD(已走步数, 总步数, 起步速度, 结束速度);
                int[] 最终压的Id = new int[11];
                for (int i = 0; i < 最终压的Id.Length; i++) {
                    最终压的Id[i] = yaZhuList[i].当前住数;
                }
                if (已走步数 >= 总步数) {
                    表演方式 = -1;
                    StartCoroutine(轰炸已经高亮选中的(最终压的Id, 本次_预演选中的ListId)); //跳出循环体  轰炸函数
                }
                if (ZendaNix.Utils.GetTimeDicByKey("cd___特殊", lss_步速 * 3, "无限的找倒计时") >= 0) {
                    return;
                }
                if (ZendaNix.Utils.GetTimeDicByKey("cd___特殊", lss_步速 * 3, "无限的找倒计时") <= 0) {
                    ZendaNix.Utils.GetTimeDicByKey("cd___特殊", 1f, "删除key");
                    if (lss_步速 <= 0.1f) {
                        lss_步速 = 0.1f;
                    }
                    if (已走步数 >= 总步数) {
                        lss_步速 = 1000;
                    }
                    int ls_滤镜用的时间 = 根据已走步数设置播放音乐的Id(已走步数, 总步数);
                    旋转盘_亮按钮波音效等业务逻辑(1000, 旋转时打开的id, ls_滤镜用的时间);
                    跑火车的长度++;
                    if (跑火车的长度 >= 本次_预演选中的ListId.Count) {
                        跑火车的长度--;
                        int idd = 将小于0或大于29的数字转化为对应转盘Id(旋转时打开的id - 本次_预演选中的ListId.Count);
                        TuList[idd].强制不消失选中阀 = false;
                        TuList[idd].渐隐阀 = true;
                        TuList[idd].渐隐速度 = 1.0f;
                    }
                    增加旋转id(1);
                    return;
                }
            }
        }
        // 以下是小星星处理
        if (表演方式 >= 4 && 表演方式 <= 9) {
            if (!lss_为了打印用的阀) {
                lss_为了打印用的阀 = true;
                Debug.Log("开始[" + 表演方式 + "]的表演");
            }
            float lss_步速 = 根据已走步数设置行走CD(已走步数, 总步数, 起步速度, 结束速度);
            int[] 最终压的Id = new int[11];
            for (int i = 0; i < 最终压的Id.Length; i++) {
                最终压的Id[i] = yaZhuList[i].当前住数;
            }
            if (已走步数 >= 总步数) {
                bool 是否轰炸自己 = false;
                int 表演类型 = 表演方式;
                表演方式 = -1;
                StartCoroutine(星星式表演结算(最终压的Id, 本次_预演选中的ListId, 当前停的Id位置, false, 是否轰炸自己, 表演类型)); //跳出循环体  轰炸函数
            }
            if (lss_步速 >= 0.0001f && ZendaNix.Utils.GetTimeDicByKey("cd___特殊", lss_步速, "无限的找倒计时") >= 0) {
                return;
            }
            if (lss_步速 <= 0.0001f) //防止惯性代码
            {
                int general = 2;
                if (总步数 - 已走步数 >= 120 && 已走步数 >= 100) {
                    general = 4;
                }
                for (int jj = 0; jj < general; jj++) {
                    lss_步速 = 0.1f;
                    int ls_滤镜用的时间 = 根据已走步数设置播放音乐的Id(已走步数, 总步数);
                    旋转盘_亮按钮波音效等业务逻辑(lss_步速, 旋转时打开的id, ls_滤镜用的时间);
                    增加旋转id(1);
                }
            }

            if (ZendaNix.Utils.GetTimeDicByKey("cd___特殊", lss_步速, "无限的找倒计时") <= 0) {
                ZendaNix.Utils.GetTimeDicByKey("cd___特殊", 1f, "删除key");

                if (lss_步速 <= 0.1f) {
                    lss_步速 = 0.1f;
                }
                int ls_滤镜用的时间 = 根据已走步数设置播放音乐的Id(已走步数, 总步数);
                旋转盘_亮按钮波音效等业务逻辑(lss_步速, 旋转时打开的id, ls_滤镜用的时间);
                增加旋转id(1);
            }
        }
    }
}
/// <summary>
/// 服务器返回跑马灯
/// </summary>
internal class 服务器返回跑马灯 {
    /// <summary>
    /// Show type for the round. The local resolver starts it at -1 and changes it to 9 when no ids
    /// remain.
    /// </summary>
    public int 表演类型;
    /// <summary>
    /// Ring ids hit, in the order they are animated.
    /// </summary>
    public List<int> 选中的idList;
    /// <summary>
    /// Total reported by the server; it stays 0 for offline results.
    /// </summary>
    public int 玩家总分 =0;

    /// <summary>
    /// Creates the list so that callers can Add to it without a null check.
    /// </summary>
    public 服务器返回跑马灯() {
        选中的idList = new List<int>();
    }
}
