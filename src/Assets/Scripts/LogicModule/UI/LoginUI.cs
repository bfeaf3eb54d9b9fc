/*
 * Runs the login screen. Start wires the buttons and restores the agreement toggle and saved
 * credentials from PlayerPrefs. Every sign-in or register attempt passes local checks (agreement,
 * version, input format) before calling NetManager.Instance.GatewayService. Sign-in is staged: the
 * button is disabled, SendLoginMessage runs by Invoke one second later, and LongTimeSave is armed
 * at ten seconds as a fallback that each handled login result cancels. A successful response flows
 * through OnLogin into LoadingMainPanel, which copies server data into DF fields, stores the
 * credentials and loads the main scene only for a Normal account.
 */
using System;
using System.Timers;

using ChatApp.Shared;

using UnityEngine;
using UnityEngine.UI;
using ZendaNix;

public class LoginUI : MonoBehaviour
{
	/// <summary>
	/// Listeners for these buttons are added in ButtonListenHandle and XYNode. Both are called once
	/// from Start, so each listener is added one time per component.
	/// </summary>
	public Button RegisterBtn;
	public Button SignInBtn;
	public Button okNameBtn;
	public Button quiteBtn;

	public InputField login_userID;
	public InputField login_password;

	public InputField register_userID;
	public InputField register_password;
	public InputField register_userName;

	public Transform registerPanel;

	/// <summary>
	/// UpdateLoginUINetClient swaps these sprites into netStatus: okClient when connected, noClient
	/// otherwise.
	/// </summary>
	public Sprite okClient;
	public Sprite noClient;

	public Text netInfo;
	public Image netStatus;

	public Transform nodeXY;
	public Button xyOkBtn;
	public Transform xyPanel;
	public Toggle agreeXY;
	public Button watchXY;

	/// <summary>
	/// Assigned in Awake, so other scripts can reach this component through Instance only after it
	/// has woken.
	/// </summary>
	public static LoginUI Instance;

	void Awake()
	{
		Instance = this;
	}

	void ButtonListenHandle()
	{

		xyOkBtn.onClick.AddListener(() =>
		{
			nodeXY.gameObject.SetActive(false);
		});

		RegisterBtn.onClick.AddListener(() =>
		{
			registerPanel.gameObject.SetActive(true);
		});

		SignInBtn.onClick.AddListener(OnLoginBtnClick);

		okNameBtn.onClick.AddListener(OnRegisterSureClick);

		quiteBtn.onClick.AddListener(() =>
		{
			registerPanel.gameObject.SetActive(false);
		});
		// Only a tick is persisted. Clearing the toggle changes DF.agreeXY for this session but
		// leaves any stored 1, which Start reads back as agreed.
		agreeXY.onValueChanged.AddListener((bool value) =>
		{
			DF.agreeXY = value;
			if (value)
			{
				PlayerPrefs.SetInt("agreeXY", 1);
			}
		});
	}

	void XYNode()
	{
		watchXY.onClick.AddListener(() =>
		{
			nodeXY.gameObject.SetActive(true);
		});
	}

	void Start()
	{
		XYNode();

		// Both buttons are turned back on here because the register and login flows disable them
		// while a request is pending.
		this.okNameBtn.enabled = true;
		this.SignInBtn.enabled = true;

		this.ButtonListenHandle();
		

		// A missing key and a stored value other than 1 both leave the toggle off; only a stored 1
		// counts as agreement.
		if (PlayerPrefs.HasKey("agreeXY"))
		{
			if (PlayerPrefs.GetInt("agreeXY") == 1)
			{
				agreeXY.isOn = true;
				DF.agreeXY = true;
			}
			else
			{
				agreeXY.isOn = false;
				DF.agreeXY = false;
			}
		}
		else
		{
			agreeXY.isOn = false;
			DF.agreeXY = false;
		}

		// Pre-fills the fields with the credentials LoadingMainPanel saved after the last
		// successful sign-in. GetString yields an empty string when the key is absent.
		login_userID.text = PlayerPrefs.GetString("userName");
		login_password.text = PlayerPrefs.GetString("password");
	}

	#region 解决初始化网络处的错误


	/// <summary>
	/// Picks the version message. A zero DF.NetVersoin gets the not-connected text (entry 323 plus
	/// DF.QQGroup when DF.adsTog is set); a nonzero mismatch gets entry 325. Callers also come here
	/// when both versions are zero, and in that case no box opens.
	/// </summary>
	void NetWarning()
	{
		if (DF.NetVersoin == 0 && DF.NetVersoin != DF.GameVersoin)
		{
			if (DF.adsTog)
			{
				GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(323) + DF.QQGroup, 45, 1, "版本校验");
			}
			else
			{
				GameManager.Instance.OpenMessageBox("未连接服务器 , 可能是您的网络问题或者停服 , 详情请关注游戏公告", 45, 1, "版本校验");
			}
		}
		else if (DF.NetVersoin != 0 && DF.NetVersoin != DF.GameVersoin)
		{
			GameManager.Instance.OpenMessageBox((Singleton<TextDataManger>.Instance.LocalLanguageDesc(325) + DF.QQGroup), 45, 1, "版本校验");

			Debug.Log("erro = >NetWarning");
		}
	}


	#endregion

	/// <summary>
	/// Fields are validated in order: user ID, then password, then display name. The first failure
	/// shows a message built from localized entries 95 to 100 and returns, so later fields go
	/// unchecked. The version gate comes after these checks, so a bad form is reported even when
	/// the client is offline.
	/// </summary>
	async void OnRegisterSureClick()
	{
		var id_status = ZendaNix.Utils.IsMatchID(this.register_userID.text);
		if (id_status == false)
		{
			Debug.LogWarning("字母开头，允许5-16字符，允许字母数字下划线");
			GameManager.Instance.OpenMessageBox((" <color=#EE2C2Cff> <size=60>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(95) + "!!</size></color>") +
				" \n\r\n\r" +
				(" <color=#C0FF3Eff> " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(96) + " </color>") + "\n\r\n\r" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(97), 45, 1, "普通弹窗");
			return;
		}

		var pwd_status = ZendaNix.Utils.IsMatchPwd(this.register_password.text);
		if (pwd_status == false)
		{
			Debug.LogWarning("以字母开头，长度在6~18之间，只能包含字母、数字和下划线");

			GameManager.Instance.OpenMessageBox((" <color=#EE2C2Cff> <size=60>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(95) + "!</size></color>") +
				" \n\r\n\r" +
				(" <color=#C0FF3Eff> " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(98) + " </color>") + "\n\r\n\r  " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(97), 45, 1, "普通弹窗");
			return;
		}

		if (ZendaNix.Utils.IsMatchName(this.register_userName.text) == false)
		{
			Debug.LogWarning("长度在1~14之间");
			GameManager.Instance.OpenMessageBox((" <color=#EE2C2Cff> <size=60>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(95) + "!</size></color>") +
				" \n\r\n\r" +
				(" <color=#C0FF3Eff>  " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(99) + " </color>") + "\n\r\n\r  " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(100), 45, 1, "普通弹窗");
			return;
		}

		if (DF.NetVersoin == 0 || DF.NetVersoin != DF.GameVersoin)
		{
			NetWarning();
			return;
		}

		// Disabled for the duration of the await; OnRegister turns it back on whatever the result.
		this.okNameBtn.enabled = false;
		var platform = GameManager.Instance.CurrentPlatform;
		var result = await NetManager.Instance.GatewayService.RegisterAsync(this.register_userID.text, this.register_password.text, this.register_userName.text, platform);

		// These DF.playerData fields are written for every result code, including failed
		// registrations.
		DF.playerData.UserID = this.register_userID.text;
		DF.playerData.Name = this.register_userName.text;
		this.OnRegister(result);




	}

	/// <summary>
	/// 登陆逻辑
	/// </summary>
	void OnLoginBtnClick()
	{
		// Agreement is checked before the version, so an unticked box is reported even when the
		// server is unreachable.
		if (!DF.agreeXY)
		{
			GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(813));
			return;
		}

		if (DF.NetVersoin == 0 || DF.NetVersoin != DF.GameVersoin)
		{
			this.NetWarning();
			return;
		}

		// Invoke finds methods by name string, so renaming SendLoginMessage or LongTimeSave breaks
		// these calls without a compile error. The login request starts one second after
		// GameManager.Instance.白云闭幕式 begins, and LongTimeSave fires at ten seconds unless a result
		// cancels it.
		this.SignInBtn.enabled = false;
		Invoke("SendLoginMessage", 1);
		GameManager.Instance.白云闭幕式(1.5f);
		Invoke("LongTimeSave", 10);


	}

	#region "发送 => 登陆信息"

	/// <summary>
	/// Runs when ten seconds pass with no handled login result. It calls 白云开幕式 and opens a help
	/// message; every case in SendLoginMessage except default cancels it.
	/// </summary>
	void LongTimeSave()
	{
		GameManager.Instance.白云开幕式(1.5f);

		if (DF.adsTog)
		{
			GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(328) + DF.QQGroup, 40, 1, "普通弹窗");
		}
		else
		{
			GameManager.Instance.OpenMessageBox("长时间卡在白云上?也许你需要去咨询一下客服", 40, 1, "普通弹窗");
		}
	}

	/// <summary>
	/// Resets the button and hides the panel for all outcomes, then maps the code. On 1 it copies
	/// the new ID and password into the login fields so the player can sign in directly. On -1 or
	/// -2 it shows entry 319 or 320, and any other value shows 321.
	/// </summary>
	void OnRegister(int result)
	{
		okNameBtn.enabled = true;
		registerPanel.gameObject.SetActive(false);
		if (result == 1)
		{
			GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(107), 40, 1, "普通弹窗");
			login_userID.text = register_userID.text;
			login_password.text = register_password.text;
		}
		else if (result == -1)
		{
			GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(319), 40, 1, "普通弹窗");
		}
		else if (result == -2)
		{
			GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(320), 40, 1, "普通弹窗");
		}
		else
		{
			GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(321), 40, 1, "普通弹窗");
		}
	}

	// 发送到Gateway服务端
	public async void SendLoginMessage()
	{
		// The button is re-enabled before the await, so a further click is accepted while this
		// request is in flight.
		this.SignInBtn.enabled = true;

		var loginResponse = await NetManager.Instance.GatewayService.LoginAsync(this.login_userID.text, this.login_password.text, GameManager.Instance.ContextId);
		// Codes 1 to -5 each cancel LongTimeSave. A default result leaves it armed, so its message
		// appears at the ten-second mark. Each negative code shows its message and calls 白云开幕式.
		switch (loginResponse.Result)
		{
			case 1:
				{
					Debug.Log("SendLoginMessage()  -> loginResponse.Result ->  1  ");
					Debug.Log("SendLoginMessage()  -> loginResponse.Result ->  1 -> loginResponse.Player ->  " + loginResponse.Player.Nickname);
					this.CancelInvoke("LongTimeSave");
					OnLogin(loginResponse.Player);

					// LayerConfig runs after OnLogin, whether the player was loaded or was null.
					GameManager.Instance.LayerConfig();
				}
				break;
			case -1:
				Debug.Log("SendLoginMessage()  -> loginResponse.Result ->  -1  ");
				this.CancelInvoke("LongTimeSave");
				GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(293), 35, 1, "普通弹窗");
				GameManager.Instance.白云开幕式(1.5f);
				break;
			case -2:
				Debug.Log("SendLoginMessage()  -> loginResponse.Result ->  -2  ");
				this.CancelInvoke("LongTimeSave");
				GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(294), 35, 1, "普通弹窗");
				GameManager.Instance.白云开幕式(1.5f);
				break;
			case -3:
				Debug.Log("SendLoginMessage()  -> loginResponse.Result ->  -3  ");
				this.CancelInvoke("LongTimeSave");
				if (DF.adsTog)
				{
					GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(297) + login_userID.text + Singleton<TextDataManger>.Instance.LocalLanguageDesc(299) + DF.QQGroup, 40, 1, "普通弹窗");
				}
				else
				{
					GameManager.Instance.OpenMessageBox("服务器巡逻客户端端口号: (" + login_userID.text + ") +出现高风险数据  已将您离开游戏,本次操作未封IP,未封设备,已将账号临时冻结 ,请咨询客服反馈申诉", "普通弹窗");
				}

				GameManager.Instance.白云开幕式(1.5f);
				break;
			case -4:
				Debug.Log("SendLoginMessage()  -> loginResponse.Result ->  -4  ");
				this.CancelInvoke("LongTimeSave");
				GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(298), 40, 1, "普通弹窗");
				GameManager.Instance.白云开幕式(1.5f);
				break;
			case -5:
				Debug.Log("SendLoginMessage()  -> loginResponse.Result ->  -5  ");
				this.CancelInvoke("LongTimeSave");
				if (DF.adsTog)
				{
					GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(297) + login_userID.text + Singleton<TextDataManger>.Instance.LocalLanguageDesc(300) + DF.QQGroup, 35, 1, "普通弹窗");
				}
				else
				{
					GameManager.Instance.OpenMessageBox("服务器巡逻客户端端口号: (" + login_userID.text + ") +出现高风险数据  已将您离开游戏,本次操作未封IP,已将账号封号!!! 请联系客服解封", 35, 1, "普通弹窗");
				}
				GameManager.Instance.白云开幕式(1.5f);
				break;
			default:
				break;
		}
	}

	#endregion

	/// <summary>
	/// A null player gets error text (entry 301 plus DF.QQGroup under DF.adsTog) and 白云开幕式;
	/// otherwise loading continues in LoadingMainPanel.
	/// </summary>
	public void OnLogin(Player player)
	{
		if (player != null)
		{
			LoadingMainPanel(player);
			Debug.Log("Nickname ->" + player.Nickname);
		}
		else
		{
			if (DF.adsTog)
			{
				GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(301) + DF.QQGroup, 35, 1, "普通弹窗");
			}
			else
			{
				GameManager.Instance.OpenMessageBox("服务器数据异常,请联系客服", 35, 1, "普通弹窗");
			}
			GameManager.Instance.白云开幕式(1.5f);
		}
	}

	/// <summary>
	/// 加载游戏主场景
	/// </summary>
	public void LoadingMainPanel(Player tdClient)
	{


		// GetPlayerData runs first, then individual DF fields are copied from PlayerData,
		// BattleData and the account. These assignments happen before the account status is
		// examined, so a frozen account still fills them.
		GameManager.Instance.GetPlayerData(tdClient);
		
		DF.DHQCoast = tdClient.PlayerData.AllCostVoucher;

		GameManager.Instance.UpdatekVipLv();

		
		DF.dhqNum = tdClient.PlayerData.Voucher;

		DF.GoBosskTog = tdClient.BattleData.IsDirectBoss;


		DF.jjcNum = tdClient.BattleData.ArenaTimes;

		DF.ArenaItemLimit = tdClient.BattleData.TicketLimitTimes;

		DF.IsAdmin = tdClient.IsAdmin;

		// Seconds since the last reward, with the server time converted to local so both sides use
		// the same zone. A reward 90 minutes ago gives 5400.
		TimeSpan t1 = System.DateTime.Now - tdClient.PlayerData.LastRewardTime.ToLocalTime();
		DF.totalTime = t1.TotalSeconds;
		


		// Credentials are stored only here, after a non-null player, and for every account status;
		// Start reads them back on the next launch.
		PlayerPrefs.SetString("userName", login_userID.text);
		PlayerPrefs.SetString("password", login_password.text);

		DF.IsTakeLayerGift = tdClient.PlayerData.IsPullDownLayerDiamond;
		DF.IsTakeJJCGift = tdClient.PlayerData.IsPullDownRankGold;

		// The SDK enter-server report runs only when DF.playerData.Name is not empty.
		if (DF.playerData.Name != string.Empty)
		{
			TalletiaSDKManger.instance.LoadInfo(LoadType.enterServer);
		}

		switch (tdClient.AccountData.PlayerStatus)
		{
			case PlayerStatus.Normal:



				// Normal status connects NetManager and sets 加载场景中阀 before LoadScene. The scene
				// callback then calls 白云开幕式 and switches on TimerTotalManger.
				NetManager.Instance.Connect();
				{
					GameManager.Instance.加载场景中阀 = true;
					GameManager.Instance.LoadScene("GameMainPanel", () =>
					{
						GameManager.Instance.白云开幕式(1.5f);
						TimerTotalManger.Instance.toggle = true;
					});

				}
				break;
			// Freeze and every other status show the same frozen-account text (entry 284 under
			// DF.adsTog) and never load the scene.
			case PlayerStatus.Freeze:
				GameManager.Instance.白云开幕式(1.5f);
				if (DF.adsTog)
				{
					GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(284) + DF.QQGroup, 35, 1, "普通弹窗");
				}
				else
				{
					GameManager.Instance.OpenMessageBox("因为风险监测,您已被封号,解封请咨询客服", 35, 1, "普通弹窗");
				}
				break;
			default:
				GameManager.Instance.白云开幕式(1.5f);
				if (DF.adsTog)
				{
					GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(284) + DF.QQGroup, 35, 1, "普通弹窗");
				}
				else
				{
					GameManager.Instance.OpenMessageBox("因为风险监测,您已被封号,解封请咨询客服", 35, 1, "普通弹窗");
				}
				break;
		}
	}

	#region 动态网络状态

	/// <summary>
	///  更新网络状态
	/// </summary>
	public void UpdateLoginUINetClient(bool tog)
	{
		// True shows okClient with entry 131 in blue; false shows noClient with entry 132 in red.
		if (tog)
		{
			netStatus.sprite = okClient;
			netInfo.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(131);
			netInfo.color = Color.blue;
		}
		else
		{
			netStatus.sprite = noClient;
			netInfo.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(132);
			netInfo.color = Color.red;
		}
	}
    #endregion 

}
