/*
 * Drives the right-hand tower panel. It tracks the selected tower TrID and shows its level,
 * unspent points, stats and gold, plus the HP bars of all towers. It also sends level-up and point
 * requests to the game service. Holding a point button fires once on press, then repeats from
 * Update with the wait halving after each repeat; releasing the mouse stops it. DF.playerData is
 * changed only after the server answers with Result 1, and each change ends in 刷新塔的各项属性 to redraw
 * the panel.
 */
using ZendaNix;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrUIRightPanle : MonoBehaviour
{
    //单例
    public static ScrUIRightPanle Instance;
    //当前选中的塔
    public int                  TrID;
    //金币 钻石
    public Text                 金币Text, 钻石Text;
    //刷波进度
    public Image                金币池子FillA;
    //当前塔的等级 未使用的天赋点 变异
    public Text                 LvVl_Text, NotUsePoint_Text, by;
    //当前塔的 血量上限 攻击 攻速 范围
    public Text                 HpPoint_Text, AtkPoint_Text, AtkSpPoint_Text, AtkRgPoint_Text;
    //4个塔的血条
    public Image[]              HpCur_Image_z = new Image[0];
    //资质
    public AptitudePanel        AptitudePanel;
    /// <summary>
    /// While true, Update keeps swinging the aptitude panel. Selecting a tower clears it and resets
    /// the rotation.
    /// </summary>
    public bool                 Aptitude摆动开启阀;
    //升级按钮
    public Button               UpLv_Button;
    //4个加点按钮 血量上限 攻击 攻速 范围 (按住连加)
    public EventTrigger[]       AddPoint_Button_z = new EventTrigger[0];
    //加点中 不允许使用道具
    public bool                 加点press阀;
    //加点的类型
    private int                 加点类型press;
    /// <summary>
    /// Seconds to wait before the next repeated point while a button is held. It is reset to 1 on
    /// press and halved after each repeat.
    /// </summary>
    private float               加速度CD = 1f;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // The aptitude panel is shown only at VIP level 5 or above, or when DataBoNum is 4.
        AptitudePanel.gameObject.SetActive(DF.VipLv >= 5 || DF.playerData.DataBoNum == 4);
        GameData.tid = TrID;
        UpLv_Button.onClick.AddListener(AddUpLv);
        for (int i = 0; i < AddPoint_Button_z.Length; i++)
        {
            // Copied per iteration so each listener keeps its own index, 0 to 3.
            int ls_类型 = i;
            var ls_按下 = new EventTrigger.Entry { eventID = EventTriggerType.PointerDown };
            ls_按下.callback.AddListener(e => 按下_加点press阀(ls_类型));
            AddPoint_Button_z[i].triggers.Add(ls_按下);
        }
        刷新塔的各项属性();
    }

    void Update()
    {
        if (Aptitude摆动开启阀)
        {
            // Swings back and forth by up to 6 degrees around Z.
            AptitudePanel.transform.localEulerAngles = new Vector3(0, 0, Mathf.Sin(Time.time * 8f) * 6f);
        }

        if (!加点press阀)
            return;

        //松手
        if (!Input.GetMouseButton(0))
        {
            // Releasing the left mouse button anywhere ends the hold, not only over the button.
            松手_加点press阀();
            return;
        }

        // Skips this frame while Utils.GetTimeDicByKey reports a value above 0 for the current
        // wait. The next line clears the key so the following wait starts fresh.
        if (Utils.GetTimeDicByKey("加点press阀", 加速度CD, "剩余时间百分比") > 0f)
            return;

        Utils.GetTimeDicByKey("加点press阀", 1f, "删除key");
        // Example: waits of 1, 0.5 and 0.25 s, so a held button speeds up. The wait keeps halving
        // with no lower limit.
        加速度CD = 加速度CD / 2f;
        加点_按住(TrID, 加点类型press);
    }

    //升级当前选中的塔 服务器扣金币
    async void AddUpLv()
    {
        // TrID is copied before the await, so selecting another tower during the request does not
        // redirect the update.
        int ls_TrID = TrID;
        var resp = await NetManager.Instance.GameService.LevelUp(ls_TrID);
        if (resp.Result != 1)
        {
            return;
        }
        // The cost is computed from the level before AddLever raises it.
        DF.playerData.DataGold += -GameData.Get升级需要的金币(DF.playerData.Lever[ls_TrID]);
        //升一级得 4 个未使用点, AddLever 给 4 项各加 1 点时会各扣 1 点
        DF.playerData.SpotSurplus[ls_TrID] += 8;
        DF.playerData.SpotSurplus_yg[ls_TrID] += 8;
        GameData.AddLever(ls_TrID, 1);
        刷新塔的各项属性();
    }

    public void 按下_加点press阀(int c加点的类型)
    {
        加点类型press = c加点的类型;
        //开启阀门
        加点press阀 = true;
        //初始化加速度CD
        加速度CD = 1;
        //执行一发
        加点_按住(TrID, 加点类型press);
    }

    public void 松手_加点press阀()
    {
        //关闭阀门
        加点press阀 = false;
        Utils.GetTimeDicByKey("加点press阀", 1f, "删除key");
    }

    //加一点 类型 0血量上限 1攻击 2攻速 3范围, 服务器的类型从 1 起
    async void 加点_按住(int cID, int c加点类型)
    {
        // Nothing is sent when the local data shows no unspent points for this tower.
        if (DF.playerData.SpotSurplus[cID] <= 0)
            return;

        // Local types 0–3 become server types 1–4; for example, attack (1) is sent as 2.
        var resp = await NetManager.Instance.GameService.AddPoints(cID, c加点类型 + 1, 1);
        if (resp.Result != 1)
        {
            return;
        }
        if (c加点类型 == 0)
        {
            GameData.AddHpSpot(cID, 1);
        }
        else if (c加点类型 == 1)
        {
            GameData.AddAttSpot(cID, 1);
        }
        else if (c加点类型 == 2)
        {
            GameData.AddAttSPSpot(cID, 1);
        }
        else if (c加点类型 == 3)
        {
            GameData.AddAttRGSpot(cID, 1);
        }
        刷新塔的各项属性();
    }

    //点击场景中的塔
    public void OnTrClick(Transform cTr)
    {
        var ls_Tr = cTr.GetComponent<ScrTowerCC>();
        if (ls_Tr == null)
        {
            return;
        }
        // Only objects with a ScrTowerCC change the selection, and GameData.tid is kept equal to
        // TrID.
        TrID = ls_Tr.TrID;
        GameData.tid = TrID;
        if (Aptitude摆动开启阀)
        {
            Aptitude摆动开启阀 = false;
            AptitudePanel.transform.localEulerAngles = Vector3.zero;
        }
        刷新塔的各项属性();
    }

    //刷新金币UI
    public void 刷新UI金币()
    {
        金币Text.text = Utils.将数字转化kmb进(DF.playerData.DataGold);
        钻石Text.text = Utils.将数字转化kmb进(DF.playerData.Diamond);
        //满级 100, 金币够才能升级
        UpLv_Button.interactable = DF.playerData.Lever[TrID] < 100 && DF.playerData.DataGold >= GameData.Get升级需要的金币(DF.playerData.Lever[TrID]);
    }

    //外部调用 刷新方法
    public void 刷新塔的各项属性()
    {
        LvVl_Text.text = "LV:" + DF.playerData.Lever[TrID];
        NotUsePoint_Text.text = DF.playerData.SpotSurplus[TrID].ToString();
        by.gameObject.SetActive(DF.playerData.isvariation[TrID] == 1);
        // HP and attack are cut to whole numbers, while speed and range show two decimals (1.5
        // shows as 1.50).
        HpPoint_Text.text = ((long)DF.pDt.DataTrHpMax[TrID]).ToString();
        AtkPoint_Text.text = ((long)DF.pDt.DataTrAtt[TrID]).ToString();
        AtkSpPoint_Text.text = DF.pDt.DataTrAttSP[TrID].ToString("F2");
        AtkRgPoint_Text.text = DF.pDt.DataTrAttRG[TrID].ToString("F2");
        for (int i = 0; i < HpCur_Image_z.Length; i++)
        {
            // Every tower's bar is redrawn, not just the selected one.
            Set某个塔的HPCurUI(i, GameData.GetTrHpBl(i));
        }

        // Skill slots and skill info are only refreshed when that panel's instance exists.
        if (TownSkillShowPanel.instance != null)
        {
            TownSkillShowPanel.instance.UpdateTowerSkillSolt(TrID);
            TownSkillShowPanel.instance.UpdatePanelInfo(TrID, DF.playerData.skills[TrID].skills);
        }
        if (AptitudePanel.gameObject.activeInHierarchy)
        {
            AptitudePanel.UpdateAptitudePanel();
        }
        刷新UI金币();
    }

    //更新某个塔的 当前血量比例
    public void Set某个塔的HPCurUI(int cTrID, double cBl)
    {
        // IDs past the end of the bar array are ignored.
        if (cTrID < HpCur_Image_z.Length)
        {
            HpCur_Image_z[cTrID].fillAmount = (float)cBl;
        }
    }
}
