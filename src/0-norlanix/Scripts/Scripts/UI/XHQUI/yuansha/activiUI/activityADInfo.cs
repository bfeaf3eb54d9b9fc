/*
 * Renders one ad sign-in reward row and claims it: UpdateActivityInfo sets the texts and button
 * state from DF.SignData and DF.SignStage, and the button requests PangolinReward for Type.
 */
using ChatApp.Shared;
using UnityEngine;
using UnityEngine.UI;

public class activityADInfo : MonoBehaviour
{
	public int Type;

	public Text DataText;

	public Text InfoText;

	public Text btnText;

	public Button btn;

	private string str;

	private bool _isRewarding;

	private void Start()
	{
		btn.onClick.AddListener(delegate
		{
			// A 2 s "AdsSign" timer, shared by every row because the key is fixed, throttles
			// clicks; a click inside that window shows message 376 instead.
			if (TimerManager.Instance.GetTimerLeft("AdsSign") <= 0f)
			{
				TimerManager.Instance.AddTimer("AdsSign", 2f);
				SendAdsSignMessage(Type);
			}
			else
			{
				GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(376));
			}
		});
	}

	public async void SendAdsSignMessage(int num)
	{
		// Blocks a second request while one is pending; finally clears the flag even if the call
		// throws, and the exception then escapes the async void method.
		if (_isRewarding)
		{
			return;
		}
		_isRewarding = true;
		DF.RewardType = num;
		PangolinResponse pangolinResponse;
		try
		{
			pangolinResponse = await NetManager.Instance.GameService.PangolinReward(num);
		}
		finally
		{
			_isRewarding = false;
		}
		if (pangolinResponse != null)
		{
			GameManager.Instance.AwardPanel(pangolinResponse.ItemDic);
		}
		else
		{
			// A null response marks Type as claimed in DF.SignStage and redraws the row in its
			// claimed state.
			DF.SignStage.Add(Type);
			GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(238));
			UpdateActivityInfo(str, Type);
		}
	}

	public void UpdateActivityInfo(string info, int targetDay)
	{
		str = info;
		DataText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(239) + " <color=orange>" + targetDay + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(240);
		InfoText.text = info;
		Type = targetDay;
		// Three states: claimed (grey and disabled), reached (enabled), or progress such as "3 /
		// 5" when DF.SignData is 3 and targetDay is 5.
		if (DF.SignData >= targetDay)
		{
			if (DF.SignStage.Contains(targetDay))
			{
				btnText.color = Color.gray;
				btnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(238);
				btn.interactable = false;
				btn.image.color = Color.black;
			}
			else
			{
				btnText.color = Color.white;
				btnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(237);
				btn.interactable = true;
				btn.image.color = Color.white;
			}
		}
		else
		{
			btnText.color = Color.white;
			btnText.text = DF.SignData + " / " + targetDay;
			btn.interactable = false;
			btn.image.color = Color.black;
		}
	}
}
