/*
 * Shows one newcomer reward row keyed by type: UpdateNPInfo fills it, CheckState derives the
 * button from DF._MoeSinIndex and DF._MoeSinRewardedList, and a click requests CuteNewRewards and
 * then redraws the row.
 */
using ChatApp.Shared;
using UnityEngine;
using UnityEngine.UI;

public class activityNPInfo : MonoBehaviour
{
	public Text contentStr;

	public Button getBtn;

	public Text btnText;

	private int type;

	private bool _isCuteNew;

	private void Start()
	{
		// Clearing runtime listeners first leaves this as the only click handler; the 2 s "NPGift"
		// timer ignores clicks that come too soon.
		getBtn.onClick.RemoveAllListeners();
		getBtn.onClick.AddListener(delegate
		{
			if (TimerManager.Instance.GetTimerLeft("NPGift") <= 0f)
			{
				TimerManager.Instance.AddTimer("NPGift", 2f, delegate
				{
				});
				SendGetNPGift();
			}
		});
	}

	private async void SendGetNPGift()
	{
		// Blocks a second request while one is pending; finally clears the flag whether or not the
		// call throws.
		if (_isCuteNew)
		{
			Debug.Log("正处于萌新领取奖励状态。 无法多次申请");
			return;
		}
		_isCuteNew = true;
		CuteNewResponse cuteNewResponse;
		try
		{
			cuteNewResponse = await NetManager.Instance.GameService.CuteNewRewards(type);
		}
		finally
		{
			_isCuteNew = false;
		}
		if (cuteNewResponse != null)
		{
			// Result 1 records type as claimed and adds the items, while -1 and -2 show messages;
			// any other result or a null response goes straight to CheckState.
			switch (cuteNewResponse.Result)
			{
				case -1:
					GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(426));
					break;
				case -2:
					GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(428));
					break;
				case 1:
					DF._MoeSinRewardedList.Add(type);
					GameManager.Instance.BackPackAddIteamList(cuteNewResponse.ItemDic);
					GameManager.Instance.AwardIteam(5, 0L, 0L, cuteNewResponse.ItemDic);
					break;
			}
		}
		CheckState();
	}

	public void UpdateNPInfo(string str, int date)
	{
		contentStr.text = str;
		type = date;
		CheckState();
	}

	private void CheckState()
	{
		// A reached, unclaimed day enables the button; otherwise it is disabled, showing progress
		// such as "2 / 7" before the day is reached.
		if (DF._MoeSinIndex >= type)
		{
			if (DF._MoeSinRewardedList.Contains(type))
			{
				getBtn.interactable = false;
				btnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(238);
			}
			else
			{
				getBtn.interactable = true;
				btnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(237);
			}
		}
		else
		{
			getBtn.interactable = false;
			btnText.text = DF._MoeSinIndex + " / " + type;
		}
	}
}
