/*
 * Builds enemy waves from a level number and a wave type, then spawns each enemy after a delay.
 * 自动组装生成敌人 works out base HP, attack, spawn distances and enemy count. It records the count in
 * ScrEnemyManageCC and starts one coroutine per enemy with stats adjusted for its unit type. Each
 * coroutine waits a random delay and holds off while too many enemies are alive. It then takes the
 * enemy from the pool, places and scales it, adds it to AllEnemys and initializes it. ID_lj,
 * ls_累计阀 and ls_z are shared by all calls, and enemyManage is only set in Start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZendaNix;
using UnityEngine;

public class ScrEnemyCreateCC : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the last instance to wake replaces any earlier one.
	/// </summary>
	public static ScrEnemyCreateCC Instance;

	/// <summary>
	/// Running enemy id, raised once per scheduled enemy and never reset here.
	/// </summary>
	private int ID_lj;

	public List<GameObject> EnemyObj_high_list;

	public List<GameObject> EnemyObj_low__list;

	public List<GameObject> EnemyObj_list;

	public List<GameObject> EnemyObj_list_Low;

	/// <summary>
	/// Shared by all coroutines, but each one writes it and reads it with no yield in between, so
	/// spawns cannot read each other's points.
	/// </summary>
	private float[] ls_z;

	private ScrEnemyManageCC enemyManage;

	/// <summary>
	/// Rises 1 to 15, then 16 wraps to 0, and is used as the spawn-point index for type 0 waves.
	/// </summary>
	private int ls_累计阀;

	protected void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
		// The coroutine reads this cached reference, so it must be set before any spawn delay
		// ends.
		enemyManage = ScrEnemyManageCC.Instance;
	}

	private void 判外挂_业务逻辑(int c层数)
	{
		// With s = DataBoNum_yg - 999, this fires when the level is two or more below s. For
		// example, s = 10 freezes at level 8 but not at 9. The second check runs on its own, so
		// both can fire in one call.
		if (DF.playerData.DataBoNum_yg - 999 != c层数 && c层数 <= DF.playerData.DataBoNum_yg - 999 - 2)
		{
			Debug.LogError("外挂处理 = 2");
			GameManager.Instance.FreezeAC(10f);
		}
		if (c层数 >= 330)
		{
			Debug.LogError("外挂处理 = 2_1");
			GameManager.Instance.FreezeAC(10f);
		}
	}

	/// <summary>
	/// Schedules one wave: cType 0, 1 and 2 each have their own distance, HP and count rules, and
	/// other values keep the defaults. The anti-cheat check sees the level before the clamp below.
	/// </summary>
	public void 自动组装生成敌人(int c层数, int cType, int c当前波次, int c副本当前波次)
	{
		if ((bool)ScrEnemyManageCC.Instance)
		{
			ScrEnemyManageCC.Instance.当前刷波类型 = cType;
		}
		判外挂_业务逻辑(c层数);
		ls_累计阀++;
		if (ls_累计阀 > 15)
		{
			ls_累计阀 = 0;
		}
		// Level 4 and below, including zero and negatives, are treated as level 1 from here on.
		if (c层数 <= 4)
		{
			c层数 = 1;
		}
		// Default count, kept only when cType is not 0, 1 or 2.
		int enemyCount = c层数 + 30;
		int layerDigit = Utils.Get10进制_个位数(c层数);
		int waveDigit = Utils.Get10进制_个位数(c副本当前波次) + 1;
		// If layerDigit is 2 at level 12, baseHp = 144*2/2+1 = 145 and baseAtk = 24/8 = 3. When
		// layerDigit is 0, baseHp is 1 and baseAtk is clamped up to 1.
		int baseHp = c层数 * c层数 * layerDigit / 2 + 1;
		int baseAtk = c层数 * layerDigit / 8;
		if (baseAtk <= 1)
		{
			baseAtk = 1;
		}
		// The division by 10 is integer division before the float step. Level 35 gives 3 + 3/3.01,
		// which truncates to 3, and level 40 gives 3 + 1.33, which truncates to 4.
		int baseDistance = (int)(3f + (float)(c层数 / 10) / 3.01f);
		int randomDistance = (int)(2f + (float)(c层数 / 10) / 3.01f);
		if (cType == 0)
		{
			// For type 0 the sum is at least 7 + 12 = 19 at level 1, so the cap below always
			// replaces both distances for this type.
			baseDistance += 2 + c层数 * 2;
			randomDistance += 8 + c层数 * 2;
			baseHp = c层数 * c层数 * layerDigit / 5;
		}
		else if (cType == 1)
		{
			baseHp *= 4;
			randomDistance += 3;
		}
		else if (cType == 2)
		{
			baseDistance = 3 + waveDigit / 4;
			randomDistance = 2 + waveDigit / 4;
			// Integer math: wave 10 halves baseHp, and waves below 20 shrink it.
			baseHp = baseHp * c副本当前波次 / 20;
		}
		// Any sum of 12 or more is reset to fixed distances of 8 and 5.
		if (randomDistance + baseDistance >= 12)
		{
			randomDistance = 5;
			baseDistance = 8;
		}
		// Type 0 counts scale with DF.Eff_小兵数量 and peak for levels 30 to 89.
		if (cType == 0)
		{
			if (c层数 < 10)
			{
				enemyCount = 8 * DF.Eff_小兵数量;
			}
			else if (c层数 < 30)
			{
				enemyCount = 10 * DF.Eff_小兵数量;
			}
			else if (c层数 < 90)
			{
				enemyCount = 12 * DF.Eff_小兵数量;
			}
			else if (c层数 < 120)
			{
				enemyCount = 10 * DF.Eff_小兵数量;
			}
			else if (c层数 < 150)
			{
				enemyCount = 9 * DF.Eff_小兵数量;
			}
			else
			{
				enemyCount = 7 * DF.Eff_小兵数量;
			}
		}
		else if (cType == 1)
		{
			// Level 50 gives 80^0.8 ≈ 33.3, truncated to 33, times 10 = 330 enemies.
			enemyCount = (int)Mathf.Pow(enemyCount, 0.8f) * 10;
			Debug.Log("ls_敌人总数量 = " + enemyCount);
		}
		else if (cType == 2)
		{
			if (c层数 < 10)
			{
				enemyCount = 22;
			}
			else if (c层数 < 30)
			{
				enemyCount = 33;
			}
			else if (c层数 < 90)
			{
				enemyCount = 44;
			}
			else if (c层数 < 120)
			{
				enemyCount = 55;
			}
			else if (c层数 < 150)
			{
				enemyCount = 44;
			}
			else
			{
				enemyCount = 33;
			}
		}
		// The count is stored before any coroutine runs, even if some spawns later abort.
		ScrEnemyManageCC.Instance.每波敌人数量.Add(enemyCount);
		float atkRate = 1f;
		// The loop keeps the first of 16021, 16022 or 16023 found in list order, not the lowest
		// rate present.
		if (Utils.YFHaveSkId(16021, DF.pDt.HjSkList))
		{
			for (int i = 0; i < DF.pDt.HjSkList.Count; i++)
			{
				if (DF.pDt.HjSkList[i] == 16023)
				{
					atkRate = 0.2f;
					break;
				}
				if (DF.pDt.HjSkList[i] == 16022)
				{
					atkRate = 0.3f;
					break;
				}
				if (DF.pDt.HjSkList[i] == 16021)
				{
					atkRate = 0.4f;
					break;
				}
			}
		}
		for (int j = 0; j < enemyCount; j++)
		{
			ID_lj++;
			// Every enemy starts from the base values plus one, and then its type and wave rules
			// change them.
			int hp = baseHp + 1;
			int atk = baseAtk + 1;
			float moveSpeed = 1f;
			float atkSpeed = 1f;
			float atkRange = 1f;
			// The list is rebuilt for each enemy, so at level 100 and above the random half can
			// differ from enemy to enemy.
			List<string> typeList = 根据不同层数返回不同兵种(c层数, cType);
			string typeName = typeList[Utils.GetR(0, typeList.Count)];
			if (typeName == "WKz_1民兵")
			{
				atkRange *= 1f;
				// (int)(1 * 1.2) truncates to 1, so this leaves attack speed unchanged.
				atkSpeed = (int)(atkSpeed * 1.2f);
				moveSpeed *= 1f;
			}
			else if (typeName == "WKz_2长枪")
			{
				atk *= 2;
				atkRange *= 2f;
				atkSpeed *= 1f;
				moveSpeed *= 1f;
			}
			else if (typeName == "WKz_3弓箭")
			{
				// Truncation: hp 146 becomes 58.
				hp = (int)((float)hp * 0.4f);
				atk = (int)((float)atk * 0.2f);
				atkRange *= 5f;
				atkSpeed *= 0.35f;
				moveSpeed *= 1.3f;
			}
			else if (typeName == "WKz_4剑士")
			{
				hp *= 4;
				atkRange *= 1f;
				atkSpeed *= 2f;
				moveSpeed *= 1f;
			}
			else if (typeName == "WKz_5锤兵")
			{
				atk *= 4;
				atkRange *= 1.5f;
				atkSpeed *= 0.2f;
				moveSpeed *= 0.8f;
			}
			else if (typeName == "WKz_6斧兵")
			{
				hp *= 2;
				atk *= 3;
				atkRange *= 1.8f;
				atkSpeed *= 0.4f;
				moveSpeed *= 0.8f;
			}
			else if (typeName == "WKz_7小法")
			{
				hp = (int)((float)hp * 0.2f);
				atk = (int)((float)atk * 0.4f);
				atkRange *= 4f;
				atkSpeed *= 0.2f;
				moveSpeed *= 1.1f;
			}
			else if (typeName == "WKz_8大法")
			{
				hp = (int)((float)hp * 0.3f);
				atkRange *= 7f;
				atkSpeed *= 0.1f;
				moveSpeed *= 0.5f;
			}
			else if (typeName == "WKz_11轻骑兵")
			{
				atkRange *= 2.5f;
				atkSpeed *= 0.5f;
				moveSpeed *= 2.8f;
			}
			else if (typeName == "WKz_12重骑兵")
			{
				hp *= 8;
				atkRange *= 2.2f;
				atkSpeed *= 0.4f;
				moveSpeed *= 2.1f;
			}
			else if (typeName == "WKz_13法骑兵")
			{
				hp *= 3;
				atkRange *= 5f;
				atkSpeed *= 0.3f;
				moveSpeed *= 1.8f;
			}
			else if (typeName == "WKz_21战车")
			{
				atk *= 2;
				// Range grows with the level's digit: a layerDigit of 3 gives 5 times the range.
				atkRange *= 2 + layerDigit;
				atkSpeed *= 1f;
				moveSpeed *= 0.2f;
			}
			if (cType == 1 && (float)c层数 >= 150f)
			{
				// A digit of 0, as at level 150 or 160, zeroes atk and hp. The zero hp is later
				// replaced by 90000900.
				atk = (int)((float)atk * (float)Utils.Get10进制_个位数(c层数 - 150) * 1.61f);
				moveSpeed += Utils.GetR(0f, (float)Utils.Get10进制_个位数(c层数 - 150)) / 4.1f;
				hp *= Utils.Get10进制_个位数(c层数 - 150);
			}
			else if (cType == 0)
			{
				// Type 0 enemies get their HP multiplied by the digit and always hit for 1.
				hp *= Utils.Get10进制_个位数(c层数);
				atk = 1;
			}
			if (cType != 1 && cType != 2)
			{
				// With DF.Eff_小兵数量 = 2 this is hp*5+2, so more soldiers per wave means less HP
				// each.
				hp = (int)((float)hp * 20f / (float)(DF.Eff_小兵数量 * DF.Eff_小兵数量) + 2f);
			}
			// From level 338, every stat is overwritten with fixed extremes.
			if (c层数 >= 338)
			{
				hp = 10000000;
				atk = 10000000;
				atkRange *= 2f;
				atkSpeed *= 2f;
				moveSpeed *= 2f;
			}
			// Values of 1E+08 or more and values below 1 both become 90000900.
			if ((float)hp >= 1E+08f || hp < 1)
			{
				hp = 90000900;
			}
			if (cType == 2 || cType == 3)
			{
				atk = 1;
			}
			// Final HP is hp*m + m with m = DF.小兵血量倍数: hp 100 with m 1.5 gives 151. atkRate scales
			// attack, and range gets +1.
			StartCoroutine(组装组合生产单个敌人(c层数, typeName, cType, ID_lj, baseDistance, randomDistance, (int)((float)hp * DF.小兵血量倍数 + DF.小兵血量倍数), (int)((float)atk * atkRate), moveSpeed, atkSpeed, atkRange + 1f));
		}
		// Runs as soon as scheduling ends, before any delayed enemy has been added.
		ScrUILeftPanle.Instance.刷新剩余敌人数量();
	}

	/// <summary>
	/// Spawns one enemy after a random delay. The delay also sets a boss wave's HP factor and
	/// scale, and the spawn is dropped silently if the game state forbids it.
	/// </summary>
	private IEnumerator 组装组合生产单个敌人(int c层数, string c兵种名称, int c副本类型, int cId, int c基础距, int c随机距, int cHP, int cAtk, float cMoveSP, float cAtkSP, float cAtkRG)
	{
		float minDelay = 0.001f;
		float maxDelay = 5.01f;
		int 当前刷波类型 = ScrEnemyManageCC.Instance.当前刷波类型;
		// Types 2 and 3 spawn almost at once.
		if (c副本类型 == 2 || c副本类型 == 3 || 当前刷波类型 == 2 || 当前刷波类型 == 3)
		{
			maxDelay = 0.001f;
		}
		if (c副本类型 == 1 || 当前刷波类型 == 1)
		{
			// Boss delay grows by 1 second per 5 levels: level 50 gives 13.001. It caps at 30.001
			// from level 135.
			float bossDelay = 3.001f + (float)c层数 / 5f;
			if (bossDelay >= 30f)
			{
				bossDelay = 30.001f;
			}
			maxDelay = bossDelay;
		}
		float delay = Utils.GetR(minDelay, maxDelay);
		float ls_boss环节根据时间产生的强度 = 1f;
		float ls_boss环节根据时间产生的大小 = 1f;
		if (c副本类型 == 1 || 当前刷波类型 == 1)
		{
			// Later boss spawns are stronger and larger: a delay of 13.001 gives strength 1 and
			// size ≈1.15. A delay near 0 gives strength near 0, and the size is raised to 0.8.
			ls_boss环节根据时间产生的强度 = delay / 13.001f;
			ls_boss环节根据时间产生的大小 = (delay / 2f + 5f) / 10.001f;
			if (ls_boss环节根据时间产生的大小 < 0.8f)
			{
				ls_boss环节根据时间产生的大小 = 0.8f;
			}
			else if (ls_boss环节根据时间产生的大小 > 1.6f)
			{
				ls_boss环节根据时间产生的大小 = 1.6f;
			}
		}
		yield return new WaitForSeconds(delay);
		// Polls at 0.6 to 0.9 s while the live count is at its cap. After 9999 retries it spawns
		// anyway.
		for (int i = 0; i < 9999; i++)
		{
			if (c副本类型 == 0 && enemyManage.AllEnemys.Count >= 60 * DF.Eff_小兵数量)
			{
				yield return new WaitForSeconds(Utils.GetR(0.6f, 0.9f));
				continue;
			}
			if (c副本类型 == 1 && enemyManage.AllEnemys.Count >= 120)
			{
				yield return new WaitForSeconds(Utils.GetR(0.6f, 0.9f));
				continue;
			}
			break;
		}
		// Scene loading, the guide, or a boss phase cancels non-boss spawns without touching the
		// recorded wave count.
		if (GameManager.Instance.加载场景中阀 || DF.playerData.Guide || ((DF.GoBoos时期_准备阀 || DF.GoBoos时期阀) && c副本类型 != 1))
		{
			yield break;
		}
		int count = 0;
		if (c副本类型 == 0)
		{
			// Type 0 uses the cycling spawn-point index, and the others use a point set by the two
			// distances.
			ls_z = Utils.Get每个关卡刷兵随机坐标点(ls_累计阀, c副本类型);
		}
		else
		{
			ls_z = Utils.GetRoundfunction(c基础距, c随机距);
		}
		// The pooled object must carry ScrEnemy_1CC, or the next line fails.
		GameObject gameObject = ScrPoolManger.instance.OutPool(c兵种名称, true);
		ScrEnemy_1CC component = gameObject.GetComponent<ScrEnemy_1CC>();
		component.transform.localPosition = new Vector3(ls_z[0], 0f, ls_z[1]);
		component.transform.localScale = new Vector3(ls_boss环节根据时间产生的大小, ls_boss环节根据时间产生的大小, ls_boss环节根据时间产生的大小);
		// SetParent keeps world position by default, so the position and scale set above keep
		// their world values under 小兵节点.
		component.transform.SetParent(GameController.Instance.小兵节点.transform);
		enemyManage.AllEnemys.Add(component);
		count = enemyManage.AllEnemys.Count;
		// Count - 1 is the enemy just added, and its HP is scaled by the boss strength factor.
		enemyManage.AllEnemys[count - 1].SetEnemyBrith_组合(cId, c副本类型, c兵种名称, (float)cHP * ls_boss环节根据时间产生的强度, cAtk, cMoveSP, cAtkSP, cAtkRG);
		// Gives the monster camera to a new enemy when none holds it: index 0 with one enemy,
		// index 4 with ten. The tracked camera index is set to 0 whichever enemy is chosen.
		if (DF.摄像机是否处于怪物视角 && DF.摄像机处于几号怪物 == -1)
		{
			Debug.Log("创建时因为没有摄像机所以创建给小怪");
			DF.摄像机处于几号怪物 = 0;
			int divisor = 1;
			if (ScrEnemyManageCC.Instance.AllEnemys.Count >= 2)
			{
				divisor = 2;
			}
			enemyManage.AllEnemys[enemyManage.AllEnemys.Count / divisor - 1].camera_obj.SetActive(true);
			ScrEnemyManageCC.Instance.AllEnemys[enemyManage.AllEnemys.Count / divisor - 1].摄像机目前是否在我的身上 = true;
			ScrUILeftPanle.Instance.小兵头像Group.SetActive(true);
			GameController.Instance.camera_Main.SetActive(false);
		}
	}

	/// <summary>
	/// Levels up to 100 add a fixed band, and levels of 100 or more add three more names. Level 100
	/// gets five candidates, and no level gets an empty list.
	/// </summary>
	private List<string> 根据不同层数返回不同兵种(int c层数, int c副本类型)
	{
		List<string> list = new List<string>();
		if (c层数 <= 4)
		{
			list.Add("WKz_1民兵");
		}
		else if (c层数 <= 5)
		{
			list.Add("WKz_2长枪");
		}
		else if (c层数 <= 6)
		{
			list.Add("WKz_3弓箭");
		}
		else if (c层数 <= 7)
		{
			list.Add("WKz_4剑士");
		}
		else if (c层数 <= 8)
		{
			list.Add("WKz_5锤兵");
		}
		else if (c层数 <= 9)
		{
			list.Add("WKz_6斧兵");
		}
		else if (c层数 <= 11)
		{
			list.Add("WKz_7小法");
		}
		else if (c层数 <= 13)
		{
			list.Add("WKz_8大法");
		}
		else if (c层数 <= 15)
		{
			list.Add("WKz_11轻骑兵");
		}
		else if (c层数 <= 18)
		{
			list.Add("WKz_12重骑兵");
		}
		else if (c层数 <= 20)
		{
			list.Add("WKz_13法骑兵");
		}
		else if (c层数 <= 30)
		{
			list.Add("WKz_1民兵");
			list.Add("WKz_3弓箭");
		}
		else if (c层数 <= 40)
		{
			list.Add("WKz_2长枪");
			list.Add("WKz_7小法");
		}
		else if (c层数 <= 50)
		{
			list.Add("WKz_4剑士");
			list.Add("WKz_8大法");
		}
		else if (c层数 <= 60)
		{
			list.Add("WKz_5锤兵");
			list.Add("WKz_11轻骑兵");
		}
		else if (c层数 <= 70)
		{
			list.Add("WKz_6斧兵");
			list.Add("WKz_12重骑兵");
		}
		else if (c层数 <= 80)
		{
			list.Add("WKz_4剑士");
			list.Add("WKz_13法骑兵");
		}
		else if (c层数 <= 90)
		{
			list.Add("WKz_1民兵");
			list.Add("WKz_8大法");
		}
		else if (c层数 <= 100)
		{
			list.Add("WKz_11轻骑兵");
			list.Add("WKz_3弓箭");
		}
		if (c层数 >= 300)
		{
			list.Add("WKz_2长枪");
			list.Add("WKz_6斧兵");
			list.Add("WKz_13法骑兵");
			list.Add("WKz_21战车");
		}
		else if (c层数 >= 200)
		{
			if (Utils.GetYFbyBl(0.5f))
			{
				list.Add("WKz_4剑士");
				list.Add("WKz_3弓箭");
				list.Add("WKz_12重骑兵");
			}
			else
			{
				list.Add("WKz_2长枪");
				list.Add("WKz_6斧兵");
				list.Add("WKz_21战车");
			}
		}
		else if (c层数 >= 100)
		{
			if (Utils.GetYFbyBl(0.5f))
			{
				list.Add("WKz_1民兵");
				list.Add("WKz_3弓箭");
				list.Add("WKz_11轻骑兵");
			}
			else
			{
				list.Add("WKz_2长枪");
				list.Add("WKz_5锤兵");
				list.Add("WKz_13法骑兵");
			}
		}
		return list;
	}

	/// <summary>
	/// Returns only the upper bounds, in order range1 to range5, and the lower slots are never
	/// read. Every level from 80 up gives the same values.
	/// </summary>
	public int[] 根据层数返回不同部件的范围区间(int c层数)
	{
		int[] range1 = new int[2];
		int[] range2 = new int[2] { 1, 1 };
		int[] range3 = new int[2] { 1, 1 };
		int[] range4 = new int[2];
		int[] range5 = new int[2];
		if (c层数 <= 3)
		{
			range3[1] = 1;
			range5[1] = 1;
			range4[1] = 1;
			range1[1] = 0;
			range2[1] = 1;
		}
		else if (c层数 <= 5)
		{
			range3[1] = 2;
			range5[1] = 1;
			range4[1] = 1;
			range1[1] = 1;
			range2[1] = 2;
		}
		else if (c层数 <= 9)
		{
			range3[1] = 2;
			range5[1] = 2;
			range4[1] = 1;
			range1[1] = 2;
			range2[1] = 2;
		}
		else if (c层数 <= 14)
		{
			range3[1] = 2;
			range5[1] = 2;
			range4[1] = 1;
			range1[1] = 1;
			range2[1] = 3;
		}
		else if (c层数 <= 19)
		{
			range3[1] = 3;
			range5[1] = 2;
			range4[1] = 1;
			range1[1] = 2;
			range2[1] = 3;
		}
		else if (c层数 <= 29)
		{
			range3[1] = 3;
			range5[1] = 2;
			range4[1] = 1;
			range1[1] = 2;
			range2[1] = 4;
		}
		else if (c层数 <= 39)
		{
			range3[1] = 4;
			range5[1] = 3;
			range4[1] = 1;
			range1[1] = 3;
			range2[1] = 4;
		}
		else if (c层数 <= 49)
		{
			range3[1] = 5;
			range5[1] = 4;
			range4[1] = 2;
			range1[1] = 4;
			range2[1] = 5;
		}
		else if (c层数 <= 59)
		{
			range3[1] = 6;
			range5[1] = 5;
			range4[1] = 2;
			range1[1] = 5;
			range2[1] = 6;
		}
		else if (c层数 <= 69)
		{
			range3[1] = 7;
			range5[1] = 5;
			range4[1] = 2;
			range1[1] = 6;
			range2[1] = 7;
		}
		else if (c层数 <= 79)
		{
			range3[1] = 8;
			range5[1] = 5;
			range4[1] = 2;
			range1[1] = 7;
			range2[1] = 8;
		}
		else if (c层数 <= 89)
		{
			range3[1] = 9;
			range5[1] = 5;
			range4[1] = 2;
			range1[1] = 8;
			range2[1] = 8;
		}
		else
		{
			range3[1] = 9;
			range5[1] = 5;
			range4[1] = 2;
			range1[1] = 8;
			range2[1] = 8;
		}
		return new int[5]
		{
			range1[1],
			range2[1],
			range3[1],
			range4[1],
			range5[1]
		};
	}

	/// <summary>
	/// Each base weight is multiplied by its own random factor, so the six ratios rarely sum to 1.
	/// A zero weight stays zero, and waves up to 5 put everything in slot 0.
	/// </summary>
	public float[] GetArmsRatioByWaveNum(int waveNum)
	{
		float[] ratio = new float[6];
		if (waveNum <= 5)
		{
			ratio[0] = 1f;
			ratio[1] = 0f;
			ratio[2] = 0f;
			ratio[3] = 0f;
			ratio[4] = 0f;
			ratio[5] = 0f;
		}
		else if (waveNum <= 10)
		{
			ratio[0] = 0.8f * Utils.GetR(0.2f, 1.8f);
			ratio[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[2] = 0f * Utils.GetR(0.2f, 1.8f);
			ratio[3] = 0f * Utils.GetR(0.2f, 1.8f);
			ratio[4] = 0f * Utils.GetR(0.2f, 1.8f);
			ratio[5] = 0f * Utils.GetR(0.2f, 1.8f);
		}
		else if (waveNum <= 20)
		{
			ratio[0] = 0.7f * Utils.GetR(0.2f, 1.8f);
			ratio[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[2] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[3] = 0f * Utils.GetR(0.2f, 1.8f);
			ratio[4] = 0f * Utils.GetR(0.2f, 1.8f);
			ratio[5] = 0f * Utils.GetR(0.2f, 1.8f);
		}
		else if (waveNum <= 30)
		{
			ratio[0] = 0.6f * Utils.GetR(0.2f, 1.8f);
			ratio[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[2] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[4] = 0f * Utils.GetR(0.2f, 1.8f);
			ratio[5] = 0f * Utils.GetR(0.2f, 1.8f);
		}
		else if (waveNum <= 40)
		{
			ratio[0] = 0.5f * Utils.GetR(0.2f, 1.8f);
			ratio[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[2] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[4] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[5] = 0f * Utils.GetR(0.2f, 1.8f);
		}
		else if (waveNum <= 50)
		{
			ratio[0] = 0.4f * Utils.GetR(0.2f, 1.8f);
			ratio[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[2] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[4] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[5] = 0.1f * Utils.GetR(0.2f, 1.8f);
		}
		else if (waveNum <= 60)
		{
			ratio[0] = 0.3f * Utils.GetR(0.2f, 1.8f);
			ratio[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[2] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[4] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[5] = 0.1f * Utils.GetR(0.2f, 1.8f);
		}
		else if (waveNum <= 70)
		{
			ratio[0] = 0.3f * Utils.GetR(0.2f, 1.8f);
			ratio[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[2] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[4] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[5] = 0.1f * Utils.GetR(0.2f, 1.8f);
		}
		else if (waveNum <= 80)
		{
			ratio[0] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[2] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[4] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[5] = 0.1f * Utils.GetR(0.2f, 1.8f);
		}
		else if (waveNum <= 90)
		{
			ratio[0] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[1] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[2] = 0.3f * Utils.GetR(0.2f, 1.8f);
			ratio[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[4] = 0.2f * Utils.GetR(0.2f, 1.8f);
			ratio[5] = 0.1f * Utils.GetR(0.2f, 1.8f);
		}
		else if (waveNum <= 100)
		{
			ratio[0] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[1] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[2] = 0.3f * Utils.GetR(0.2f, 1.8f);
			ratio[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[4] = 0.3f * Utils.GetR(0.2f, 1.8f);
			ratio[5] = 0.1f * Utils.GetR(0.2f, 1.8f);
		}
		else if (waveNum <= 150)
		{
			ratio[0] = 0f * Utils.GetR(0.2f, 1.8f);
			ratio[1] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[2] = 0.3f * Utils.GetR(0.2f, 1.8f);
			ratio[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[4] = 0.3f * Utils.GetR(0.2f, 1.8f);
			ratio[5] = 0.2f * Utils.GetR(0.2f, 1.8f);
		}
		else
		{
			ratio[0] = 0f * Utils.GetR(0.2f, 1.8f);
			ratio[1] = 0f * Utils.GetR(0.2f, 1.8f);
			ratio[2] = 0.4f * Utils.GetR(0.2f, 1.8f);
			ratio[3] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[4] = 0.1f * Utils.GetR(0.2f, 1.8f);
			ratio[5] = 0.4f * Utils.GetR(0.2f, 1.8f);
		}
		return ratio;
	}

	public int[] GetArmsListByWaveNumAndArmRatio(int waveNum, float[] ratio)
	{
		// Wave 1 gives 30, wave 10 gives 130, and wave 16 reaches 150, the cap.
		int total = (int)(Math.Log10(waveNum) * 100.0) + 30;
		if (total >= 150)
		{
			total = 150;
		}
		int[] arms = new int[6] { 1, 0, 0, 0, 0, 0 };
		for (int i = 0; i < arms.Length; i++)
		{
			arms[i] = (int)((float)total * ratio[i]);
		}
		// Slot 0 takes the remainder so the six slots sum to total. If the others exceed total,
		// slot 0 becomes 0 and the sum is larger.
		arms[0] = total - arms[1] - arms[2] - arms[3] - arms[4] - arms[5];
		if (arms[0] < 0)
		{
			arms[0] = 0;
		}
		return arms;
	}
}
