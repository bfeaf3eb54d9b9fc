/*
 * Handles a slow-down skill button with a 30 s cooldown measured in Time.time. A click, once the
 * cooldown is over, multiplies every current enemy's move and attack speed by a factor picked by
 * skill_阶, and shows a snowflake above each enemy. Update keeps the button interactable only when
 * the cooldown has passed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主动技能 冰封 (11041 + 11121 + 12021 + 12041 组合)
/// 点击一次: 全场小兵减速 减攻速, 阶越高越慢, 30秒冷却
/// </summary>
public class Skills20020 : MonoBehaviour
{
    public int skillId;
    public int skill_阶;
    public int 技能持有者id;

    private readonly float[] 减速比例 = new float[] { 0.7f, 0.5f, 0.3f };
    private const float 冷却时间 = 30f;
    private float ls_下次可用时间;
    private Button skillBtn;

    void Start()
    {
        skillBtn = GetComponent<Button>();
        skillBtn.onClick.AddListener(冰封);
    }

    void Update()
    {
        skillBtn.interactable = Time.time >= ls_下次可用时间;
    }

    void 冰封()
    {
        if (Time.time < ls_下次可用时间 || ScrEnemyManageCC.Instance == null)
        {
            return;
        }
        ls_下次可用时间 = Time.time + 冷却时间;
        // skill_阶 is clamped to 1–3, so 2 picks 0.5, and 3 or more picks 0.3. Zero or less picks
        // 0.7, like 1.
        float ls_bl = 减速比例[Mathf.Clamp(skill_阶, 1, 3) - 1];
        foreach (var ey in ScrEnemyManageCC.Instance.AllEnemys.ToList())
        {
            // Repeated casts multiply again, so two casts at 0.7 leave 0.49 of the original speed.
            ey.MoveSP *= ls_bl;
            ey.AtkSP *= ls_bl;
            ey.GetAtkCD(ey.AtkSP);
            UIManageCC.Instance.飙血ShowFloatingText(ey.transform.position, "❄", new Color(0, 200, 255), 1.5f);
        }
    }
}
