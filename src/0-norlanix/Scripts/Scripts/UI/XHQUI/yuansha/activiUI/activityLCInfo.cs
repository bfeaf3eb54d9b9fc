/*
 * Shows one cumulative-recharge reward tier and calls GetLCGift(target) on click; the button is
 * enabled only when the tier is reached and index is not in Data.Steps.
 */
using ChatApp.Shared;
using UnityEngine;
using UnityEngine.UI;

public class activityLCInfo : MonoBehaviour
{
	public Text DataText;

	public Text InfoText;

	public Text btnText;

	public Button btn;

	private int target;

	private void Start()
	{
		btn.onClick.AddListener(delegate
		{
			GameManager.Instance.GetLCGift(target);
		});
	}

	public void UpdateActivityInfo(int num, string str, RechargeResponse Data, int index)
	{
		target = index;
		DataText.text = "累计充值 " + num + " 元";
		InfoText.text = "奖励资源: " + str;
		if (Data.Steps.Contains(index))
		{
			btnText.text = "已领取";
		}
		else if (num <= Data.Total)
		{
			btnText.text = "领取";
		}
		else
		{
			// For num 100 and Data.Total 60, this shows "60 / 100".
			btnText.text = Data.Total + " / " + num;
		}
		btn.interactable = !Data.Steps.Contains(index) && num <= Data.Total;
	}
}
