/*
 * Handles the button of an active skill with a limited number of uses. Each click first checks
 * that 阳光辐照的次数_yg equals 阳光辐照的次数 plus 999; on a mismatch it logs, calls GameManager.FreezeAC and
 * stops. Otherwise it uses one charge and damages every enemy by the owner's attack times skill_阶.
 * It then runs GameData.JCZX_辐照_业务逻辑 and disables the button when no uses remain.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主动技能 阳光辐照 (16001 + 12001 + 10071 组合)
/// 点击一次: 全场小兵受到辐照伤害, 4个塔回血
/// </summary>
public class Skills20000 : MonoBehaviour
{
    public int skillId;
    public int skill_阶;
    public int 技能持有者id;
    public int 阳光辐照的次数;
    public int 阳光辐照的次数_yg;

    private Button skillBtn;

    void Start()
    {
        skillBtn = GetComponent<Button>();
        skillBtn.onClick.AddListener(阳光辐照);
    }

    void 阳光辐照()
    {
        if (阳光辐照的次数_yg - 999 != 阳光辐照的次数)
        {
            Debug.LogError("外挂处理 = 20000");
            GameManager.Instance.FreezeAC();
            return;
        }
        if (阳光辐照的次数 <= 0 || ScrEnemyManageCC.Instance == null)
        {
            return;
        }
        // Both counters drop together, which keeps the 999 gap checked above.
        阳光辐照的次数--;
        阳光辐照的次数_yg--;
        AudioManager.Instance.PlayAudioEffect("TrSunHit", 0.5f, 1);
        int ls_伤害 = (int)(DF.pDt.DataTrAtt[技能持有者id] * skill_阶);
        // The enemy list is copied first, so changes to AllEnemys during SetHp do not disturb the
        // loop.
        foreach (var ey in ScrEnemyManageCC.Instance.AllEnemys.ToList())
        {
            ey.SetHp(技能持有者id, 20001, ls_伤害);
        }
        GameData.JCZX_辐照_业务逻辑(技能持有者id);
        skillBtn.interactable = 阳光辐照的次数 > 0;
    }
}
