using ZendaNix;
using UnityEngine;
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
    public bool                 Aptitude摆动开启阀;
    //加点中 不允许使用道具
    public bool                 加点press阀;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        AptitudePanel.gameObject.SetActive(DF.VipLv >= 5 || DF.playerData.DataBoNum == 4);
        GameData.tid = TrID;
        刷新塔的各项属性();
    }

    void Update()
    {
        if (Aptitude摆动开启阀)
        {
            AptitudePanel.transform.localEulerAngles = new Vector3(0, 0, Mathf.Sin(Time.time * 8f) * 6f);
        }
    }

    //点击场景中的塔
    public void OnTrClick(Transform cTr)
    {
        var ls_Tr = cTr.GetComponent<ScrTowerCC>();
        if (ls_Tr == null)
        {
            return;
        }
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
    }

    //外部调用 刷新方法
    public void 刷新塔的各项属性()
    {
        LvVl_Text.text = "LV:" + DF.playerData.Lever[TrID];
        NotUsePoint_Text.text = DF.playerData.SpotSurplus[TrID].ToString();
        by.gameObject.SetActive(DF.playerData.isvariation[TrID] == 1);
        HpPoint_Text.text = ((long)DF.pDt.DataTrHpMax[TrID]).ToString();
        AtkPoint_Text.text = ((long)DF.pDt.DataTrAtt[TrID]).ToString();
        AtkSpPoint_Text.text = DF.pDt.DataTrAttSP[TrID].ToString("F2");
        AtkRgPoint_Text.text = DF.pDt.DataTrAttRG[TrID].ToString("F2");
        for (int i = 0; i < HpCur_Image_z.Length; i++)
        {
            Set某个塔的HPCurUI(i, GameData.GetTrHpBl(i));
        }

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
        if (cTrID < HpCur_Image_z.Length)
        {
            HpCur_Image_z[cTrID].fillAmount = (float)cBl;
        }
    }
}
