/*
 * Shows an online-player count that eases toward a target. SetOnLine stores the target in
 * serverNum, and Update starts ChangeOnLine whenever it differs from the shown clientNum. The
 * coroutine walks clientNum toward the target in six randomly timed steps, then snaps to the exact
 * value.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;




public class OnLineUI : MonoBehaviour {

	public Text onLineText;
	public int clientNum;
	public int serverNum;
	public bool isProcess;
	public void Start () {
		if (onLineText == null)
		{
			Debug.LogError("onLineText component can not be null.");
			return;
		}
		// With no count yet, a random start value is chosen; otherwise clientNum and serverNum
		// keep their Inspector values.
		if (DF.totalNetPlayerNum <= 0)
		{
			DF.totalNetPlayerNum = ZendaNix.Utils.Range(1, 66);
			clientNum = DF.totalNetPlayerNum;
			serverNum = DF.totalNetPlayerNum;
		}
		this.UpdateText(DF.totalNetPlayerNum);
	}

	void Update () {
		if (serverNum == clientNum || isProcess) {
			return;
		}
		StartCoroutine(ChangeOnLine());
	}

	public void SetOnLine(int onLineClientsCount) {
		this.serverNum = onLineClientsCount;
	}

	IEnumerator ChangeOnLine () {
		if (serverNum == clientNum) {
			yield break;
		}
		// isProcess is set before the first yield, so Update starts no second coroutine while one
		// runs.
		isProcess = true;
		int averageNum = 0;
		// Each step moves a sixth of the remaining gap, truncated: from 10 to 40 the shown values
		// are 15, 19, 22, 25, 27, 29, then 40. Gaps under six give zero-sized steps, so the number
		// changes only at the end.
		for (int i = 0; i < 6; i++) {
			averageNum = (serverNum - clientNum) / 6;
			if (serverNum > clientNum) {
				clientNum += Math.Abs(averageNum);
			}
			else {
				clientNum -= Math.Abs(averageNum);
			}
			this.UpdateText(clientNum);
			float randomTime =ZendaNix.Utils.GetRandomFloatValue(0, 1);
			yield return new WaitForSeconds(randomTime);
		}
		this.UpdateText(serverNum);
		this.StopCoroutine(ChangeOnLine());
		clientNum = serverNum;
		isProcess = false;
	}

	public void UpdateText(int num)
	{
		// Counts of zero or less are displayed as 1.
		if (num <= 0)
		{
			num = 1;
		}
		this.onLineText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(165) + "=" + num;
		
	}

}
