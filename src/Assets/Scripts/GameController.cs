/*
 * Sets up the game scene and ends the first-time guide. Start schedules the chat button to appear
 * after one second and calls GameManager.SupplementOrder and Set4个塔初始TrHpCur_z. On a guide run it
 * then plays the guide animation and narration. Otherwise it shows the floor banner, switches the
 * background music and loads DF.pDt. Update checks at most every 100 ms. About 20 seconds into a
 * guide run, it fetches the guide flag from the server and returns to the game scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ChatApp;
using MessagePack;
using static NetManager;
using static GameData;
using static GameManager;
using static UIManageCC;


public class GameController : MonoBehaviour
{
    public static GameController Instance;
    public Transform GameAction动画;
    public Transform 加载播报层数UI;
    public List<GameObject> 地面list = new List<GameObject>();
    public GameObject 小兵节点;
    /// <summary>
    /// Time.time when Awake ran; Update measures the guide's 20.167 seconds from this value.
    /// </summary>
    public float ls_新手引导的黑屏时间_戳;
    public Transform 死亡清场特效;
    public Transform eff_center;
    public Transform eff_6_Hit;
    public Transform eff_6_Bulluet;
    public Animator goboss开场动画;
    public FPS fPS;
    public GameObject camera_Main;

    private void Awake()
    {
        Instance = this;
        小兵节点 = new GameObject { name = "小兵节点_" };
        ls_新手引导的黑屏时间_戳 = Time.time;
    }

    private void Start()
    {
        Invoke(nameof(OnChat), 1);
        GameManager.Instance.SupplementOrder();
        Set4个塔初始TrHpCur_z();
        if (DF.playerData.Guide)
        {
            Debug.Log("新手引导旁白");
            GameAction动画.gameObject.SetActive(true);
            AudioManager.Instance.PlayAudioEffect("新手引导旁白");
        }
        else
        {
            Invoke(nameof(UI播报当前层数), 0.8f);
            处于等待初始化流程中 = false;
            AudioManager.Instance.PlayBGAudio("GameBJ正义之路", 0.2f, 0.75f);
            AudioManager.Instance.StopBGAudio("XHQ_BJ");
            AudioManager.Instance.StopBGAudio("JJC_敲鼓_背景");
            DF.pDt = LoadingPDtByTCP(DF.playerData, 10);
            显示与隐藏FPS(true);
        }
    }
    private void OnChat()
    {
        ChatPanel.Instance.chatPanelBtn.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// async void: the server reply overwrites the guide flag whenever it arrives, which can be
    /// after Update has already started the scene change.
    /// </summary>
    public async  void GetGuideAsync()
    {
        var reply = await NetManager.Instance.GameService.GetGuide();
        DF.playerData.Guide = reply;
    }


    /// <summary>
    /// UI播报当前层数
    /// </summary>
    void UI播报当前层数()
    {
        // The banner prefab needs a child path Ant/Text with a Text component. The line joins
        // localized strings 726 and 710, the player's DataBoNum and string 727.
        Transform aa = Instantiate(加载播报层数UI);
        aa.SetParent(UIManageCC.Instance.CanvasGameo.transform, false);
        aa.Find("Ant").Find("Text").GetComponent<Text>().text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(726) + "  ： " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(710) + " " + DF.playerData.DataBoNum + " " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(727);
    }

    public void 显示与隐藏FPS(bool c阀)
    {
        fPS.enabled = c阀;
    }

    /// <summary>
    /// Environment.TickCount (milliseconds) before which Update does nothing. It is pushed forward
    /// only on guide runs.
    /// </summary>
    private int nextSendTickCount = Environment.TickCount;
    const int timeSpanMs = 100;


    private void Update()
    {
       if (Environment.TickCount <= nextSendTickCount) return;
       if (DF.playerData.Guide)
       {

            // Needs 20.167 seconds since Awake and no scene load in progress before the guide
            // ends.
            if (Time.time- ls_新手引导的黑屏时间_戳 >= 20.167f && GameManager.Instance.加载场景中阀==false && DF.playerData.Guide)
            {
                Debug.LogWarning(" = 新手引导准备切场景 = ");
                DF.需要新手提示没有引导的阀 = true;
                GetGuideAsync();
                GameManager.Instance.BackGameScence(false);
            }
            nextSendTickCount = Environment.TickCount + timeSpanMs;
        }
    }

    public void 使某地形打开(int c层数)
    {
        c层数 = 5;
        地面list[0].SetActive(true);
    }
    

}
