/*
 * Drives the in-game UI around a boss run. It wires the restart buttons and spawns pooled floating
 * texts placed by converting world points to screen points. It switches between the main camera
 * and a per-enemy camera while the side panels slide via animators. GoBoss执行 starts the GoBoss
 * coroutine, which clears the field, spawns the boss wave and finally sets DF.GoBoos时期阀. Update
 * then polls each frame and, once the field has stayed empty, calls SendBossOverMessage, which
 * awaits BossEnd and writes gold, diamonds, layer and items into DF.playerData and
 * DF.bpItemDataDic.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameEnum;
using ZendaNix;
using ATM;
using ChatApp.Shared;

public class UIManageCC : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so other scripts must not read it before this object has awakened; with
    /// several UIManageCC objects the last Awake wins.
    /// </summary>
    public static UIManageCC Instance;
    public bool m_bMain;
    public GameObject 飙血节点;
    public GameObject CanvasGameo;
    public GameObject 屏幕飙血obj;
    public Button 金币外挂;
    public Button 层数数外挂;
    public Button 全场杀外挂;
    public Button 游戏重开按钮;
    public Button 游戏重开按钮SP;
    public GameObject ui_GameOver;
    public GameObject ui_GameOver_SP;
    public GameObject ui_胜利;
    public bool ui_胜利界面已经打开阀;
    public Animator Ant_Right;
    public Animator Ant_Left;
    public Animator Ant_Camera;
    public float sf;
    public Text 倒计时;
    public Text 副_预期奖励展示;

    private Camera MCamera;

    private void Awake()
    {
        Instance = this;
        // Cached once; both floating-text methods project through this camera, so a later change
        // of Camera.main is not picked up.
        MCamera = Camera.main;
        // Adding 0f makes the division floating point, e.g. a 1920-pixel-wide screen gives 1.0 and
        // 960 gives 0.5.
        sf = (Screen.width + 0f) / 1920f;
    }
    private void Start()
    {
        // TEST
        var gm = GameManager.Instance;
        List<int> testList = new List<int> { 3, 3, 3 , 3 , 3 , 3, 3, 3, 3, 3 ,3, 1 };
        gm.Get藏经阁个数By已选SkillId(testList);

        // Stamps the timestamp on GameController, then reloads with true only while DataBoNum is
        // below 20 and Guide is set, otherwise with false.
        游戏重开按钮.onClick.AddListener(delegate ()
        {
            Debug.Log("点击了——重新开始游戏 = ");
            GameController.Instance.ls_新手引导的黑屏时间_戳 = Time.time;
            if (DF.playerData.DataBoNum < 20 && DF.playerData.Guide)
            {
                GameManager.Instance.BackGameScence(true);
            }
            else
            {
                GameManager.Instance.BackGameScence(false);
            }

        });
        // Same handler as the main restart button; CommonGameOver and SpecalGameOver later replace
        // only 游戏重开按钮's listener, never this one.
        游戏重开按钮SP.onClick.AddListener(delegate ()
        {
            Debug.Log("点击了——重新开始游戏 = ");
            GameController.Instance.ls_新手引导的黑屏时间_戳 = Time.time;
            if (DF.playerData.DataBoNum < 20 && DF.playerData.Guide)
            {
                GameManager.Instance.BackGameScence(true);
            }
            else
            {
                GameManager.Instance.BackGameScence(false);
            }

        });
    }
    /// <summary>
    /// 时间间隔
    /// </summary>
    private const int timeSpanMs = 200;
    /// <summary>
    /// 飙血
    /// </summary>
    int nextSendTickCount = System.Environment.TickCount;
    public bool 摆动阀 = true;
    /// <summary>
    /// Seconds passed to the 结算cd的时间 timer in Update; starts at 0.1 and is raised to 2 just before
    /// each send.
    /// </summary>
    public float onBoss时间CD间隔 = 0.1f;
    /// <summary>
    /// After a send, frames are skipped for timeSpanMs (200 ms). Every frame in which any blocker
    /// holds (cooldown running, request flagged, not in boss phase, enemies alive, victory shown,
    /// scene loading, init pending) removes the settle key with mode 删除key, so the send waits until
    /// the field has stayed clear for that key's 2.2 span.
    /// </summary>
    private void Update()
    {
        // TickCount counts milliseconds, so this returns early until 200 ms after the last send.
        if (System.Environment.TickCount <= nextSendTickCount)
        {
            return;
        }

        // While in the boss phase, player data is reloaded each time the 1-second timer under this
        // key runs out.
        if (DF.GoBoos时期阀 && ZendaNix.Utils.GetTimeDicByKey("定期查看在boss期间的时候有没有外挂修改数据", 1f, "剩余时间百分比") <= 0f)
        {
            GameData.LoadingPDtByTCP(DF.playerData, 0.1f);
        }
        if (ZendaNix.Utils.GetTimeDicByKey("结算cd的时间", onBoss时间CD间隔, "剩余时间百分比") > 0f || DF.GoBoos结算请求 || !DF.GoBoos时期阀 || ScrEnemyManageCC.Instance.AllEnemys.Count > 0 || ui_胜利界面已经打开阀 || GameManager.Instance.加载场景中阀 || GameData.处于等待初始化流程中)
        {
            ZendaNix.Utils.GetTimeDicByKey("出现场空了需要等1.2f观察", 2.2f, "删除key");
            return;
        }

        // Reached only when no blocker held this frame; the settle countdown at zero or below
        // means the wave has stayed empty long enough.
        if (ZendaNix.Utils.GetTimeDicByKey("出现场空了需要等1.2f观察", 2.2f, "倒计时") <= 0f)
        {
            if (GameController.Instance != null && GameController.Instance.goboss开场动画 != null)
            {
                GameController.Instance.goboss开场动画.SetInteger("booss关卡状态", 2);
            }


            // Widening the cooldown to 2 s keeps Update blocked for that span after this send.
            onBoss时间CD间隔 = 2f;
            SendBossOverMessage();

            nextSendTickCount = System.Environment.TickCount + timeSpanMs;// 将tickCount变量更新为下次发送心跳请求的间隔毫秒数后的时间点
        }
    }
    /// <summary>
    /// Sets the flag first so Update stops polling for a boss end, then shows victory with
    /// localized text 772 after 0.01 s.
    /// </summary>
    public IEnumerator 最后一个慢动作再打开胜利界面()
    {
        ui_胜利界面已经打开阀 = true;
        yield return new WaitForSeconds(0.01f);
        GameManager.Instance.ShowVictory(Singleton<TextDataManger>.Instance.LocalLanguageDesc(772));
    }
    /// <summary>
    /// 拉ls == 0 switches into an enemy camera and returns without touching Ant_Camera; any other
    /// value turns off a live enemy camera, restores the main camera, sets DF.摄像机处于几号怪物 to -1 and
    /// passes 拉ls to Camera_拉. Both panels slide out in either mode.
    /// </summary>
    public void 关闭UI动画_流程(int 拉ls = 3)
    {
        // Cleared first, so the 拉ls == 0 branch below always finds it false and goes on.
        DF.摄像机是否处于怪物视角 = false;
        // 切换怪物动态镜头
        if (拉ls != 0&&GameController.Instance.camera_Main.activeSelf == false)//之前是怪物镜头  遍历获取之前哪个怪被打开的然后关掉
        {
            // Records whether any enemy camera was on, so the main camera is re-enabled only when
            // one was switched off.
            bool bbb = false;
            for (int i = 0; i < ScrEnemyManageCC.Instance.AllEnemys.Count; i++)
            {
                if (ScrEnemyManageCC.Instance.AllEnemys[i].camera_obj.activeSelf)
                {
                    bbb = true;
                    ScrEnemyManageCC.Instance.AllEnemys[i].camera_obj.SetActive(false);
                    ScrEnemyManageCC.Instance.AllEnemys[i].摄像机目前是否在我的身上 = false;
                    ScrUILeftPanle.Instance.小兵头像Group.SetActive(false);
                }
            }
            if (bbb)
            {
                Debug.Log("因为切换 关闭UI动画_流程 怪物摄像机已关闭 ");
                GameController.Instance.camera_Main.SetActive(true);
            }

        }
        Ant_Right.SetBool("UI_Right", false);
        Ant_Left.SetBool("UI_Left", false);
        //切换动态怪物镜头
        if (拉ls == 0)
        {
            if (!DF.摄像机是否处于怪物视角)
            {
                DF.摄像机是否处于怪物视角 = true;
                if (ScrEnemyManageCC.Instance.AllEnemys.Count >= 1)
                {
                    Debug.Log("因为按钮打开摄像机");
                    // Index Count / 这个键 - 1 uses integer division: 1 enemy gives 0, 5 enemies give
                    // 5/2-1 = 1, 6 enemies give 2.
                    int 这个键 = 1;
                    if (ScrEnemyManageCC.Instance.AllEnemys.Count >= 2)
                    {
                        这个键 = 2;
                    }
                    ScrEnemyManageCC.Instance.AllEnemys[(ScrEnemyManageCC.Instance.AllEnemys.Count / 这个键) - 1].camera_obj.SetActive(true);
                    ScrEnemyManageCC.Instance.AllEnemys[(ScrEnemyManageCC.Instance.AllEnemys.Count / 这个键) - 1].摄像机目前是否在我的身上 = true;
                    ScrUILeftPanle.Instance.小兵头像Group.SetActive(true);
                    if (ScrEnemyManageCC.Instance.AllEnemys[(ScrEnemyManageCC.Instance.AllEnemys.Count / 这个键) - 1].摄像机目前是否在我的身上 && ScrUILeftPanle.Instance.小兵头像Group && ScrUILeftPanle.Instance.小兵_红)
                    {
                        float _血比 = ScrEnemyManageCC.Instance.AllEnemys[(ScrEnemyManageCC.Instance.AllEnemys.Count / 这个键) - 1].Hpcur / ScrEnemyManageCC.Instance.AllEnemys[(ScrEnemyManageCC.Instance.AllEnemys.Count / 这个键) - 1].HpMax;
                        // A ratio outside 0..1 (negative HP, or HP above max) shows an empty bar
                        // instead.
                        if (_血比 >= 0f && _血比 <= 1f)
                        {
                            ScrUILeftPanle.Instance.小兵_红.fillAmount = ScrEnemyManageCC.Instance.AllEnemys[(ScrEnemyManageCC.Instance.AllEnemys.Count / 这个键) - 1].Hpcur / ScrEnemyManageCC.Instance.AllEnemys[(ScrEnemyManageCC.Instance.AllEnemys.Count / 这个键) - 1].HpMax;
                        }
                        else
                        {
                            ScrUILeftPanle.Instance.小兵_红.fillAmount = 0f;
                        }
                    }
                    GameController.Instance.camera_Main.SetActive(false);
                    DF.摄像机处于几号怪物 = 0;
                }
            }
            return;
        }
        else
        {
            DF.摄像机处于几号怪物 = -1;
        }


        Ant_Camera.SetInteger("Camera_拉", 拉ls);
    }
    /// <summary>
    /// Unlike the close flow, runs unconditionally: turns off every live enemy camera, restores the
    /// main camera if one was on, slides both panels in and sets Camera_拉 to 2.
    /// </summary>
    public void 打开UI动画_流程()
    {
        DF.摄像机处于几号怪物 = -1;
        DF.摄像机是否处于怪物视角 = false;
        // 切换怪物动态镜头
        bool bbb = false;
        for (int i = 0; i < ScrEnemyManageCC.Instance.AllEnemys.Count; i++)
        {
            if (ScrEnemyManageCC.Instance.AllEnemys[i].camera_obj.activeSelf)
            {
                bbb = true;
                ScrEnemyManageCC.Instance.AllEnemys[i].camera_obj.SetActive(false);
                ScrEnemyManageCC.Instance.AllEnemys[i].摄像机目前是否在我的身上 = false;
                ScrUILeftPanle.Instance.小兵头像Group.SetActive(false);
            }
        }
        if (bbb)
        {
            Debug.Log("因为切换 打开UI动画_流程 所以关闭了所有怪物摄像机 ");
            GameController.Instance.camera_Main.SetActive(true);
        }

        Ant_Right.SetBool("UI_Right", true);
        Ant_Left.SetBool("UI_Left", true);
        Ant_Camera.SetInteger("Camera_拉", 2);
    }
    /// <summary>
    /// Returns at once when DF.Eff_伤害文字_阀 is false. Heal text uses the FloatingText_加血 pool, a
    /// random scale between 0.3 and 0.5 that ignores cSize, and no offset. Damage text scales
    /// between 0.3*cSize and 0.5*cSize, e.g. cSize 2 gives 0.6 to 1.0, and is shifted by -10..10 px
    /// sideways and 10..30 px upward. If the pool returns null nothing is shown.
    /// </summary>
    public void 飙血ShowFloatingText
        (Vector3 cPosition, string cText, UnityEngine.Color color, float cSize, bool c加血 = false)
    {
        if (DF.Eff_伤害文字_阀 == false)
        {
            return;
        }

        GameObject HurtObj;
        if (c加血)
        {
            HurtObj = ScrPoolManger.instance.OutPool("FloatingText_加血", false);
        }
        else
        {
            HurtObj = ScrPoolManger.instance.OutPool("FloatingText", false);
        }
        if (HurtObj != null)
        {
            FloatingText _FloatingText = HurtObj.GetComponent<FloatingText>();
            if (c加血)
            {
                float f = ZendaNix.Utils.GetR(0.3f, 0.5f);
                Vector3 R_ = new Vector3(0f, 0f, 0f);
                Vector3 pos = MCamera.WorldToScreenPoint(cPosition) + R_;
                HurtObj.transform.SetParent(飙血节点.transform);
                HurtObj.transform.localScale = new Vector3(f, f, 0.3f);
                HurtObj.transform.position = pos;
                HurtObj.GetComponent<FloatingText>().Set飙血(cText, color);
                return;
            }
            float R = ZendaNix.Utils.GetR(0.3f * cSize, 0.5f * cSize);
            Vector3 vec = new Vector3(ZendaNix.Utils.GetR(-10f, 10f), ZendaNix.Utils.GetR(10f, 30f), 0f);
            Vector3 SP = MCamera.WorldToScreenPoint(cPosition) + vec;
            HurtObj.transform.SetParent(飙血节点.transform);
            HurtObj.transform.localScale = new Vector3(R, R, 0.3f);
            HurtObj.transform.position = SP;
            HurtObj.GetComponent<FloatingText>().Set飙血(cText, color);
        }
    }
    /// <summary>
    /// 消息框
    /// </summary>
    public void MsgShowFloatingText
        (GameObject cObj, MsgBox _type, string _text, UnityEngine.Color _color, float _size, float c销毁时间 = 0f)
    {
        // think takes the ThinkBoxText pool; chat and every other MsgBox value take ChatBoxText.
        // The box starts at cObj's screen point, and SetMsgBox receives the camera and cObj along
        // with c销毁时间.
        GameObject HurtObj;
        switch (_type)
        {
            case MsgBox.think:
                HurtObj = ScrPoolManger.instance.OutPool("ThinkBoxText", false);
                break;
            case MsgBox.chat:
                HurtObj = ScrPoolManger.instance.OutPool("ChatBoxText", false);
                break;
            default:
                HurtObj = ScrPoolManger.instance.OutPool("ChatBoxText", false);
                break;
        }

        if (HurtObj != null)
        {

            Vector3 vec = new Vector3(0f, 0f, 0f);
            Vector3 SP = MCamera.WorldToScreenPoint(cObj.transform.position) + vec;
            HurtObj.transform.SetParent(飙血节点.transform);
            HurtObj.transform.localScale = new Vector3(_size, _size, 0.3f);
            HurtObj.transform.position = SP;
            HurtObj.GetComponent<FloatingText>().SetMsgBox(_text, _color, MCamera, cObj, c销毁时间);
        }
    }
    /// <summary>
    /// Blocks overlapping BossEnd requests; set before the await and cleared in finally, so it
    /// resets even when the call throws.
    /// </summary>
    private bool isBossEndProgress;
    /// <summary>
    /// 发送boss结束消息以结算
    /// </summary>
    public async void SendBossOverMessage()
    {
        // Update treats this flag as a blocker, so Update starts no second send while it stays
        // set.
        DF.GoBoos结算请求 = true;
        GameData.LoadingPDtByTCP(DF.playerData, 0.1f);

        // For a flagged account, FreezeAC(10f) runs and the method returns before the server call.
        if (DF.此账号已封号 == true)
        {
            GameManager.Instance.FreezeAC(10f);
            return;
        }

        // GO Boss时发现已经处于GoBoss过程中，则直接返回
        if (isBossEndProgress) return;
        isBossEndProgress = true;

        //发送消息
        BossEndResponse response;
        try
        {
            response = await NetManager.Instance.GameService.BossEnd();
        }
        finally
        {
            isBossEndProgress = false;
        }

        // A null response shows text 291 tagged 返回登录场景 and leaves player data untouched.
        if (response == null)
        {
            GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(291), 035, 1f, "返回登录场景");
        }
        else
        {
            DF.GoBosskTog = false;
            ScrUILeftPanle.Instance.TaoBing_Title_Image.gameObject.SetActive(false);
            DF.playerData.DataGold = response.Gold;
            DF.playerData.Diamond = response.Diamond;

            // The server's layer overwrites DataBoNum; DataBoNum_yg becomes that layer plus 999,
            // e.g. layer 5 gives 1004.
            DF.playerData.DataBoNum = response.Layer;
            NetManager.Instance.SendBroadcast(7, response.Layer);
            if (response.Layer == 5)
            {
                DF.first2Layer = true;
            }
            DF.playerData.DataBoNum_yg = response.Layer + 999;
            GameManager.Instance.BackPackAddIteamList(response.ItemDic);
            // Item 500031's count mirrors FhbAmount: a positive amount updates or adds the entry,
            // zero or less removes it, so ScrUITanChuangPanle finds no key when the player has
            // none.
            if (response.FhbAmount > 0)
            {
                if (DF.bpItemDataDic.ContainsKey(500031))
                {
                    DF.bpItemDataDic[500031].count = response.FhbAmount;
                }
                else
                {
                    DF.bpItemDataDic.Add(500031, new ATM.Iteam { iteamID = 500031, count = response.FhbAmount });
                }
            }
            else
            {
                if (DF.bpItemDataDic.ContainsKey(500031))
                {
                    DF.bpItemDataDic.Remove(500031);
                }
            }
            // A non-empty CodeStr shows it between texts 290 and 292 and skips OnBossOver; only an
            // empty CodeStr hands the response to ScrEnemyManageCC.
            if (response.CodeStr != string.Empty)
            {
                GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(290) + response.CodeStr + 
                    Singleton<TextDataManger>.Instance.LocalLanguageDesc(292), 035, 1f, "GoBoss激活码");
            }
            else
            {
                ScrEnemyManageCC.Instance.OnBossOver(response);
            }
        }

        // Broadcast 8 goes out only at layer 20, after broadcast 7 already carried the layer;
        // DisposeBackPackInfo runs for null and non-null responses alike.
        if (response != null && response.Layer == 20) NetManager.Instance.SendBroadcast(8, 0);
        ATMTools.DisposeBackPackInfo();

    }
    /// <summary>
    /// The coroutine runs on this MonoBehaviour, so deactivating or destroying its GameObject stops
    /// the boss start midway.
    /// </summary>
    public void GoBoss执行()
    {
        StartCoroutine(GoBoss());
    }

    /// <summary>
    /// Restores the reload handler on 游戏重开按钮, discarding any listener SpecalGameOver installed; the
    /// SP button is left alone.
    /// </summary>
    public void CommonGameOver()
    {
        // GameOver默认赋值
        游戏重开按钮.onClick.RemoveAllListeners();
        游戏重开按钮.onClick.AddListener(delegate ()
        {
            Debug.Log("点击了——重新开始游戏 = ");
            GameController.Instance.ls_新手引导的黑屏时间_戳 = Time.time;
            if (DF.playerData.DataBoNum < 20 && DF.playerData.Guide)
            {
                GameManager.Instance.BackGameScence(true);
            }
            else
            {
                GameManager.Instance.BackGameScence(false);
            }

        });
    }
    /// <summary>
    /// Swaps the listener so a click only hides ui_GameOver and shows ui_GameOver_SP instead of
    /// reloading the scene.
    /// </summary>
    public void SpecalGameOver()
    {
        // GameOver默认赋值
        游戏重开按钮.onClick.RemoveAllListeners();
        游戏重开按钮.onClick.AddListener(delegate()
        {
            Debug.Log("点击了——重新开始游戏 = ");
            GameController.Instance.ls_新手引导的黑屏时间_戳 = Time.time;
            ui_GameOver.SetActive(false);
            ui_GameOver_SP.SetActive(true);

        });
    }
    public void IntUserIDInfo(ATM.PlayerData info)
    {
        // A null info is ignored and the current DF.playerData kept.
        if (info != null)
        {
            DF.playerData = info;
        }
    }
    /// <summary>
    /// Timeline: buttons off and the prepare flag on; 1 s later the sound; 2.1 s later the field is
    /// cleared and the intro animator set to 1; 2.5 s later the wave for the current DataBoNum
    /// spawns. DF.GoBoos时期阀 turns on only at the end, about 5.6 s in, which is what lets Update
    /// begin watching for the boss end.
    /// </summary>
    IEnumerator GoBoss()
    {
        ScrUILeftPanle.Instance.FBBtnGroupTOG(false);
        DF.GoBoos时期_准备阀 = true;
        yield return new WaitForSeconds(1f);
        AudioManager.Instance.PlayAudioEffect("出兵", 1.5f, 1f);
        yield return new WaitForSeconds(2.1f);
        ScrUILeftPanle.Instance.FBBtnGroupTOG(false);

        ScrEnemyManageCC.Instance.当前刷波类型 = 1;
        Instantiate(GameController.Instance.死亡清场特效);
        ScrEnemyManageCC.Instance.使场上所有敌人自杀();
        if (GameController.Instance != null && GameController.Instance.goboss开场动画 != null)
        {
            GameController.Instance.goboss开场动画.SetInteger("booss关卡状态", 1);
        }
        yield return new WaitForSeconds(2.5f);
        ScrUILeftPanle.Instance.FBBtnGroupTOG(false);
        ScrEnemyCreateCC.Instance.自动组装生成敌人(DF.playerData.DataBoNum, BtnState.加速1, 1, 1);
        ScrUILeftPanle.Instance.刷新剩余敌人数量();

        // Zeroes indices 0 to 3 of both DF arrays, which must hold at least four elements.
        for (int i1 = 0; i1 < 4; i1++)
        {
            DF.DataTrAttValue[i1] = 0;
            DF.DataTrDeathEnemy[i1] = 0;
        }
        DF.GoBoos时期_准备阀 = false;
        DF.GoBoos时期阀 = true;
    }
}
