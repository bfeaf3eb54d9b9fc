/*
 * Drives the in-game HUD for this mode. It shows resource counts, a four-row rank table and
 * floating damage text, and turns toggle and button input into wave, special-enemy, speed and
 * display settings. Start wires the listeners and sets the starting toggle states. Update,
 * throttled to one pass per 100 ms, runs the automatic wave and special-enemy spawns. Three named
 * TimerManager timers ("Boss下一波Btn", "goldenBtn", "skillBtn") are the shared state: click handlers
 * and Update read their remaining time, and each spawn method restarts its own timer. Other
 * scripts reach the HUD through the static Instance set in Awake.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using ChatApp.Shared;
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;

public  class XHQDataInfoManger : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so the most recently awoken instance wins; callers must not use it before
	/// any Awake has run.
	/// </summary>
	public static XHQDataInfoManger Instance;

	public Text woodNum;

	public Text goldenNum;

	public Text meatNum;

	public Text stoneNum;

	public Text taskConten;

	public Button Boss下一波Btn;

	public Image Boss下一波Image;

	public Toggle Boss下一波Tgl;

	public Toggle Boss下一波Tgl_慢;

	public Toggle Boss下一波Tgl_中;

	public Toggle Boss下一波Tgl_快;

	public Text 倒计时;

	public Toggle rankTgl;

	public Toggle isAutoGetDrop;

	public Toggle isShowEffect;

	public Toggle isShowHarmEffect;

	public Toggle isShow多怪toggle;

	public Button goldenBtn;

	public Image goldenBtnTimer;

	public Button skillBtn;

	public Image skillBtnTimer;

	public Button xNum;

	public Text xNumBtnText;

	public Button 金币怪Btn;

	public Image 金币怪Image;

	public Toggle 金币怪Tgl;

	public Text 金怪Text;

	public Button 技能怪Btn;

	public Image 技能怪Image;

	public Toggle 技能怪Tgl;

	public Text 技怪Text;

	public Button rankInfo;

	public Transform nameList;

	public Transform coinNumList;

	public Transform peopleNumList;

	public Transform IntNumList;

	public Transform enemyNumList;

	public bool isAutoGet;

	public Text 抽Text;

	public Text 特效Text;

	public Text 文Text;

	public Text 多怪Text;

	public Text 玩家IDText;

	public Text 金币Text;

	public Text 利息Text;

	public Text 人口Text;

	public Text 怪物Text;

	/// <summary>
	/// Seconds for the next wave timer. It is recomputed in GoBoss下一波业务逻辑, and Update divides it to
	/// get the auto-wave trigger point.
	/// </summary>
	private float Boss下一波倒计时 = 180f;

	/// <summary>
	/// Cooldown in seconds for the gold special-enemy timer, and also the denominator of its fill
	/// image in Update.
	/// </summary>
	private float 金倒计时 = 60f;

	private float 技倒计时 = 180f;

	/// <summary>
	/// Current speed multiplier; the xNum button cycles it 1 → 3 → 5 → 1, and any other value makes
	/// a click do nothing.
	/// </summary>
	public int _xXum = 1;

	/// <summary>
	/// Environment tick (ms) before which Update returns early; Update pushes it 100 ms ahead after
	/// each full pass.
	/// </summary>
	private int nextSendTickCount = Environment.TickCount;

	private const int timeSpanMs = 100;

	private Camera MCamera;
	public GameObject 飙血节点;

	private void Awake()
	{
		Instance = this;
		// Cached once; 飙血ShowFloatingText uses it to project world positions to screen space.
		MCamera = Camera.main;
	}

	private void Start()
	{
		// Labels are filled before the listeners are wired, so the HUD text is ready before any
		// toggle callback can show a message.
		Language();
		Check按钮位置();
		TimerManager.Instance.AddTimer("Boss下一波Btn", 30f, delegate
		{
			if (Boss下一波Btn != null)
			{
			}
		});
		TimerManager.Instance.AddTimer("goldenBtn", 60f, delegate
		{
			if (金币怪Btn != null)
			{
			}
		});
		TimerManager.Instance.AddTimer("skillBtn", 300f, delegate
		{
			if (技能怪Btn != null)
			{
			}
		});
		// Rank toggle and rankInfo panel mirror each other; a click on the panel turns both off.
		rankTgl.onValueChanged.AddListener(delegate(bool value)
		{
			rankInfo.gameObject.SetActive(value);
		});
		rankTgl.isOn = true;
		rankInfo.gameObject.SetActive(value: true);
		rankInfo.onClick.AddListener(delegate
		{
			rankTgl.isOn = false;
			rankInfo.gameObject.SetActive(value: false);
		});
		SetWoodNum(0);
		SetMeatNum(0);
		SetStoneNum(0);
		// Manual waves are ignored while enemies are still being produced. Clearing the three auto
		// toggles stops Update from starting further waves on its own after the player takes over.
		Boss下一波Btn.onClick.AddListener(delegate
		{
			if (!XHQEnemyManage.Instance.正在生产小兵中)
			{
				Debug.Log("点击了  Boss下一波Btn ");
				Boss下一波Tgl_慢.isOn = false;
				Boss下一波Tgl_中.isOn = false;
				Boss下一波Tgl_快.isOn = false;
				GoBoss下一波业务逻辑();
			}
		});
		isAutoGet = true;
		isAutoGetDrop.onValueChanged.AddListener(delegate(bool value)
		{
			if (value)
			{
				isAutoGet = true;
				Debug.LogWarning("打开自动拾取!");
				GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(412));
			}
			else
			{
				isAutoGet = false;
				Debug.LogWarning("关闭自动拾取!");
				GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(413));
			}
		});
		// Unity only raises onValueChanged when the value actually changes, so this shows the HUD
		// message only if the toggle started off in the scene.
		isAutoGetDrop.isOn = true;
		isShowEffect.onValueChanged.AddListener(delegate(bool value)
		{
			if (value)
			{
				DF.XHQ特效阀 = true;
				Debug.LogWarning("打开范围特效!");
				GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(414));
			}
			else
			{
				DF.XHQ特效阀 = false;
				Debug.LogWarning("关闭范围特效!");
				GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(415));
			}
		});
		isShowEffect.isOn = true;
		_xXum = 1;

		xNumBtnText.text = "X1";
		// Cycles 1 → 3 → 5 → 1. Steps 1 and 3 set Time.timeScale directly; step 5 returns through
		// XHQManage.Instance.ContinueGame() and resets DF.XHQ游戏速度 to 1.
		xNum.onClick.AddListener(() => {
			switch (_xXum)
			{

				case 1:
					{
						Debug.Log("X1");
						this._xXum = 3;
						xNumBtnText.text = "X3";
						GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(421) + xNumBtnText.text + Singleton<TextDataManger>.Instance.LocalLanguageDesc(422));
						Time.timeScale = 3;
						DF.XHQ游戏速度 = 3;
					}
					break;
				case 3:
					{
						Debug.Log("X3");
						this._xXum = 5;
						xNumBtnText.text = "X5";
						GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(421) + xNumBtnText.text + Singleton<TextDataManger>.Instance.LocalLanguageDesc(422));
						Time.timeScale = 5;
						DF.XHQ游戏速度 = 5;
					}
					break;
				case 5:
					{
						Debug.Log("X5");
						this._xXum = 1;
						xNumBtnText.text = "X1";
						GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(421) + xNumBtnText.text + Singleton<TextDataManger>.Instance.LocalLanguageDesc(422));
						XHQManage.Instance.ContinueGame();
						DF.XHQ游戏速度 = 1;
					}
					break;
			}
		});
		isShowHarmEffect.onValueChanged.AddListener(delegate(bool value)
		{
			if (value)
			{
				DF.XHQ伤害文字阀 = true;
				Debug.LogWarning("打开伤害文字!");
				GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(416));
			}
			else
			{
				DF.XHQ伤害文字阀 = false;
				Debug.LogWarning("关闭伤害文字!");
				GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(417));
			}
		});
		// Set before its listener is added, so this assignment shows no HUD message.
		isShow多怪toggle.isOn = false;
		isShow多怪toggle.onValueChanged.AddListener(delegate(bool value)
		{
			if (value)
			{
				Debug.LogWarning("打开多怪模式!");
				GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(418));
			}
			else
			{
				Debug.LogWarning("关闭多怪模式!");
				GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(419));
			}
		});
		金币怪Btn.onClick.AddListener(
			delegate
		{


			// A manual spawn only runs once the cooldown timer reports exactly zero left.
			if (TimerManager.Instance.GetTimerLeft("goldenBtn") == 0f)
			{
				Debug.LogWarning("点击了 金 ");
				金币怪_业务逻辑();
			}

		}
			);
		技能怪Btn.onClick.AddListener(
			delegate
			{


				if (TimerManager.Instance.GetTimerLeft("skillBtn") == 0f)
				{
					Debug.LogWarning("点击了 技 ");
					技能怪_业务逻辑();
				}
			}
			);

		isShowHarmEffect.isOn = true;
	}

	public void Check按钮位置()
	{
		//1.8 是刘海屏的标准   
		//判断屏幕的大小 然后 拿 海屏的标准  10屏幕的情况下 1920/1080=1.7  刘海屏的是 2340/1080=2.16666 刘海屏的标准线是   1080*1.8   凡是比1.8 小的都不用
		float pppffffxxx = (float)(Screen.width - (Screen.height)*1.8)/4;


		// A 1920×1080 screen (ratio about 1.78) takes the else branch and stays at the origin, as
		// does any screen when DF.刘海偏移开关 is false.
		if (((float)Screen.width / (float)Screen.height > 1.8f) && (DF.刘海偏移开关))
		{
			transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(pppffffxxx, 0);
		}
		else
		{
			transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
		}

	}

	private void Language()
	{
		抽Text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(650);
		特效Text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(651);
		文Text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(652);
		多怪Text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(653);
		玩家IDText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(654);
		金币Text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(94);
		利息Text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(655);
		人口Text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(656);
		怪物Text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(657);

		金怪Text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(716);
		技怪Text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(717);
	}

	private void GoBoss下一波业务逻辑()
	{
		// While DF.XHQ游戏可执行阀 is false, nothing changes: no timers, no text, no production request.
		if (!DF.XHQ游戏可执行阀)
		{
			return;
		}
        Debug.Log("GoBoss下一波业务逻辑  ");
		Set倒计时(Singleton<TextDataManger>.Instance.LocalLanguageDesc(645));
		XHQEnemyManage.Instance.总部_请生产小兵 = true;

		float num = 0.1f;
		// Remaining time on the old wave timer is scaled by −2.5 and passed to both special-enemy
		// timers. For example, 8 s left passes −20 to each.
		num= TimerManager.Instance.GetTimerLeft("Boss下一波Btn");
		TimerManager.Instance.AddTimer("goldenBtn", -num * 2.5f);
		TimerManager.Instance.AddTimer("skillBtn", -num * 2.5f);
		int boNum = XHQEnemyManage.Instance.boNum;
		// Integer division: boNum 37 gives 14 + 3 = 17 s. The value is capped at 25 once boNum
		// reaches 110.
		Boss下一波倒计时 = 14 + (float)(boNum / 10);
		if (Boss下一波倒计时 >= 25)
		{
			Boss下一波倒计时 = 25;
		}
		// True only when boNum is a multiple of 10 (including 0). For example, boNum 40 gives 18 +
		// 45 = 63 s, and boNum 150 gives 25 + 45 = 70 s.
		if (boNum / 10 == boNum / 10f)
		{
			Boss下一波倒计时 += 45; 
		}
		// Applied last, so wave 1 always gets 20 s regardless of the rules above.
		if (boNum == 1)
		{
			Boss下一波倒计时 = 20;
		}
		TimerManager.Instance.AddTimer("Boss下一波Btn", Boss下一波倒计时, delegate
		{
		});
	}

	private void 金币怪_业务逻辑()
	{
		if (!DF.XHQ游戏可执行阀)
		{
				return;
		}
		Debug.LogWarning("金币怪_业务逻辑 金 ");
		// The arguments 1 and 1f select the gold variant here; the skill method passes 2 and 0f.
		XHQEnemyCreateCC.Instance.生产一个特殊敌人(null, 1, 1f);
		GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(420));
		TimerManager.Instance.AddTimer("goldenBtn", 金倒计时, delegate
		{
			if (金币怪Btn != null)
			{
				金币怪Btn.interactable = false;
			}
		});
	}

	private void 技能怪_业务逻辑()
	{
		if (!DF.XHQ游戏可执行阀)
		{
			return;
		}
		Debug.LogWarning("技能怪_业务逻辑 技 ");
		XHQEnemyCreateCC.Instance.生产一个特殊敌人(null, 2, 0f);
		GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(420));
		TimerManager.Instance.AddTimer("skillBtn", 技倒计时, delegate
		{
			if (技能怪Btn != null)
			{
				技能怪Btn.interactable = false;
			}
		});
	}

	private void Update()
	{
		// Throttles the whole body to roughly ten passes per second, independent of frame rate and
		// Time.timeScale.
		if (Environment.TickCount <= nextSendTickCount)
		{
			return;
		}
		if (Boss下一波Tgl_慢.isOn || Boss下一波Tgl_中.isOn || Boss下一波Tgl_快.isOn)
		{
			// Divisor for the auto-wave threshold: slow 100, middle 2, fast 1. If several toggles
			// are on, the first checked one wins.
			float num = 2f;
			if (Boss下一波Tgl_慢.isOn)
			{
				num = 100f;
			}
			else if (Boss下一波Tgl_中.isOn)
			{
				num = 2f;
			}
			else if (Boss下一波Tgl_快.isOn)
			{
				num = 1f;
			}
			// With a 20 s wave, fast starts the next wave as soon as 20 s or less remain (at
			// once), middle at 10 s, and slow at 0.2 s.
			if (!XHQEnemyManage.Instance.正在生产小兵中 && TimerManager.Instance.GetTimerLeft("Boss下一波Btn") <=Boss下一波倒计时 / num)
			{
				GoBoss下一波业务逻辑();
			}
		}
		else if (!XHQEnemyManage.Instance.正在生产小兵中 && TimerManager.Instance.GetTimerLeft("Boss下一波Btn") <= (0f))
		{
			GoBoss下一波业务逻辑();
		}
		Boss下一波Btn.interactable = !XHQEnemyManage.Instance.正在生产小兵中;
		// An active auto toggle keeps the button disabled and spawns again each time the cooldown
		// reaches zero.
		if (金币怪Tgl.isOn)
		{
			金币怪Btn.interactable = false;
			if (TimerManager.Instance.GetTimerLeft("goldenBtn") == 0f)
			{
				金币怪_业务逻辑();
			}
		}
		else if (TimerManager.Instance.GetTimerLeft("goldenBtn") == 0f)
		{
			金币怪Btn.interactable = true;
		}
		if (技能怪Tgl.isOn)
		{
			技能怪Btn.interactable = false;
			if (TimerManager.Instance.GetTimerLeft("skillBtn") == 0f)
			{
				技能怪_业务逻辑();
			}
		}
		else if (TimerManager.Instance.GetTimerLeft("skillBtn") == 0f)
		{
			技能怪Btn.interactable = true;
		}

		// Fill grows from 0 to 1 as the cooldown runs out. For example, 45 s left of 60 gives
		// 0.25.
		金币怪Image.fillAmount = (金倒计时 - TimerManager.Instance.GetTimerLeft("goldenBtn")) / 金倒计时;
		技能怪Image.fillAmount = (技倒计时 - TimerManager.Instance.GetTimerLeft("skillBtn")) / 技倒计时;


		nextSendTickCount = Environment.TickCount + 100;
	}

	public void SetWoodNum(int num)
	{
		woodNum.text = Utils.将数字转化kmb进(num);
	}

	public void SetCoinNum(long num)
	{
		goldenNum.text = Utils.将数字转化kmb进(num);
	}

	public void SetMeatNum(int num)
	{
		meatNum.text = Utils.将数字转化kmb进(num);
	}

	public void SetStoneNum(int num)
	{
		stoneNum.text = Utils.将数字转化kmb进(num);
	}

	public void SetTaskContent(string str)
	{
		taskConten.text = str;
	}

	public  void Set倒计时(string str)
	{
		倒计时.text = str;
	}

	public void ModXHQRankInfo(XHQRankInfotype type, object content)
	{
		// Seeds entry 0 with zeroed counts when the list exists but is empty, so the index-0
		// writes below have a target.
		if (DF.xhqInfos != null && DF.xhqInfos.Count == 0)
		{
			DF.xhqInfos.Add(new XHQRankInfo
			{
				coinNum = 0L,
				enemyNum = 0,
				IntNum = 0,
				name = "匿名",
				peopleNum = 0
			});
		}
		switch (type)
		{
			// The content must box the exact type the cast expects (long for Coin, int for People,
			// Int and Enemy), or the unboxing cast throws.
			case XHQRankInfotype.Name:
				DF.xhqInfos[0].name = (string)content;
				break;
			case XHQRankInfotype.Coin:
				DF.xhqInfos[0].coinNum = (long)content;
				break;
			case XHQRankInfotype.People:
				DF.xhqInfos[0].peopleNum = (int)content;
				break;
			case XHQRankInfotype.Int:
				DF.xhqInfos[0].IntNum = (int)content;
				break;
			case XHQRankInfotype.Enemy:
				DF.xhqInfos[0].enemyNum = (int)content;
				break;
		}
		UpdateRankInfo(DF.xhqInfos);
	}

	public void UpdateRankInfo(List<XHQRankInfo> infos)
	{
		// Rows 1 to 4 are cleared first, so rows with no matching entry end up blank rather than
		// showing stale values.
		for (int i = 1; i < 5; i++)
		{
			nameList.GetChild(i).GetComponent<Text>().text = string.Empty;
			coinNumList.GetChild(i).GetComponent<Text>().text = string.Empty;
			peopleNumList.GetChild(i).GetComponent<Text>().text = string.Empty;
			IntNumList.GetChild(i).GetComponent<Text>().text = string.Empty;
			enemyNumList.GetChild(i).GetComponent<Text>().text = string.Empty;
		}
		// Row j shows infos[j], starting at index 1. With 3 entries, rows 1 and 2 are filled and
		// rows 3 and 4 stay empty.
		for (int j = 1; j < 5; j++)
		{
			if (infos.Count <= j)
			{
				break;
			}
			nameList.GetChild(j).GetComponent<Text>().text = infos[j].name;
			coinNumList.GetChild(j).GetComponent<Text>().text = Utils.将数字转化kmb进(infos[j].coinNum);
			peopleNumList.GetChild(j).GetComponent<Text>().text = infos[j].peopleNum.ToString();
			IntNumList.GetChild(j).GetComponent<Text>().text = infos[j].IntNum.ToString();
			enemyNumList.GetChild(j).GetComponent<Text>().text = infos[j].enemyNum.ToString();
		}
	}

	public void 刷新全局金币()
	{
		SetCoinNum(DF.goldXhq);
		ModXHQRankInfo(XHQRankInfotype.Coin, DF.goldXhq);
		// The other panels are refreshed only when their instances exist.
		if (PropertiesPanele.Instance != null)
		{
			PropertiesPanele.Instance.刷新UI金币();
		}
		if (TownerSelectBuildPanel.Instance != null)
		{
			TownerSelectBuildPanel.Instance.CheckBtn();
		}
		// Truncates one percent of the gold, so 1234 gold gives 12.
		ModXHQRankInfo(XHQRankInfotype.Int, (int)(DF.goldXhq * 0.01f));
	}

	public void 飙血ShowFloatingText(Vector3 cPosition, string cText, Color color, float cSize)
	{ 
		// Both DF flags must be true, or nothing is taken from the pool.
		if (!DF.Eff_飙血特效 || !DF.Eff_飙血特效_fps)
		{
			return;
		}
		GameObject gameObject = ScrPoolManger.instance.OutPool("FloatingText"); 

		if (gameObject != null)
		{
			// Scale runs from 0.3 to 0.5 times cSize, so the same call can yield text of different
			// sizes.
			float s动态调整 = Utils.GetR(0.3f*cSize, 0.5f*cSize);
			 
			// Screen-space pixel offset: −10 to 10 horizontally and −10 to 30 vertically, which
			// mostly pushes the text upward.
			Vector3 v3 = new Vector3(Utils.GetR(-10f, 10f), Utils.GetR(-10f, 30f), 0);
			Vector3 screenPos = MCamera.WorldToScreenPoint(cPosition) + v3;
			gameObject.transform.SetParent(飙血节点.transform);
			gameObject.transform.localScale = new Vector3(s动态调整, s动态调整, 0.3f);
			// Position is set in screen coordinates after parenting to 飙血节点, so that node's canvas
			// has to work in screen space.
			gameObject.transform.position = screenPos;
			gameObject.GetComponent<FloatingText>().Set飙血(cText, color);
		}
	}
}
