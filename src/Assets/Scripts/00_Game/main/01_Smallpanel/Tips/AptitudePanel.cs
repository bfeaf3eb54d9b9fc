/*
 * Fills a stats popup for the tower at DF.playerData.ZzTrList[GameData.tid]. UpdateAptitudePanel
 * first shifts the panel for wide screens through CheckTransform. It then sets four fill bars and
 * their value texts, and finally calls CheckNameAndColor to pick a grade sprite and title. Grade
 * data is read only when DF.XHQ_1网络_2单机 equals 1, and it is keyed by ScrUIRightPanle.Instance.TrID
 * rather than GameData.tid. CloseAptitudePanel deactivates the object.
 */
using ChatApp.Shared;
using UnityEngine;
using UnityEngine.UI;

public class AptitudePanel : MonoBehaviour
{
    public Image hp;
    public Image att;
    public Image fireRate;
    public Image range;

    public Text hp_text;
    public Text att_text;
    public Text fireRate_text;
    public Text range_text;

    public Image apImage;
    public Sprite orange;
    public Sprite purple;
    public Sprite red;
    public Sprite green;
    public Sprite blue;
    public Text apTitleText;

    public Text 天赋Text;
    public Text 数值Text;
    /// <summary>
    /// Set in Awake, so the last instance to wake is the one other code reaches.
    /// </summary>
    public static AptitudePanel instance;
    private void Awake()
    {
        instance = this;
    }
    public void UpdateAptitudePanel()
    {
        CheckTransform();
        // Each bar's fill is current value over max. Each text multiplies both values by 1000 and
        // prints one decimal, so 0.35 / 0.5 reads 350.0 / 500.0.
        hp.fillAmount = (float)(DF.playerData.ZzTrList[GameData.tid].Hp / DF.playerData.ZzTrList[GameData.tid].HpMax);
        hp_text.text = ((float)(DF.playerData.ZzTrList[GameData.tid].Hp * 1000)).ToString("F1") + " / " + ((float)(DF.playerData.ZzTrList[GameData.tid].HpMax * 1000)).ToString("F1");
        att.fillAmount = (float)(DF.playerData.ZzTrList[GameData.tid].Atk / DF.playerData.ZzTrList[GameData.tid].AtkMax);
        att_text.text = ((float)(DF.playerData.ZzTrList[GameData.tid].Atk * 1000)).ToString("F1") + " / " + ((float)(DF.playerData.ZzTrList[GameData.tid].AtkMax * 1000)).ToString("F1");
        fireRate.fillAmount = (float)(DF.playerData.ZzTrList[GameData.tid].AtkSP / DF.playerData.ZzTrList[GameData.tid].AtkSPMax);
        fireRate_text.text = ((float)(DF.playerData.ZzTrList[GameData.tid].AtkSP * 1000)).ToString("F1") + " / " + ((float)(DF.playerData.ZzTrList[GameData.tid].AtkSPMax * 1000)).ToString("F1");
        range.fillAmount = (float)(DF.playerData.ZzTrList[GameData.tid].AtkRG / DF.playerData.ZzTrList[GameData.tid].AtkRGMax);
        range_text.text = ((float)(DF.playerData.ZzTrList[GameData.tid].AtkRG * 1000)).ToString("F1") + " / " + ((int)(DF.playerData.ZzTrList[GameData.tid].AtkRGMax * 1000)).ToString("F1");
        //毕业度图标和名字
        CheckNameAndColor();

        // These two labels are re-fetched from the localized text table on every update.
        天赋Text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(482);
        数值Text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(483);
    }

    //点击关闭
    public void CloseAptitudePanel()
    {
        this.transform.gameObject.SetActive(false);
    }

    //查看刘海距离
    public void CheckTransform()
    {
        // The offset is a quarter of the width beyond a 1.8 aspect ratio. At 2400x1080: 1080*1.8 =
        // 1944 and (2400-1944)/4 = 114, so the panel moves 114 units left and the mask width
        // becomes 114.
        float length = (float)(Screen.width - (Screen.height * 1.8)) / 4;
        if ((float)Screen.width / Screen.height > 1.8 && DF.刘海偏移开关)
        {
            // Logs the anchored position before and after the move.
            Debug.LogWarning(this.transform.GetComponent<RectTransform>().anchoredPosition);
            this.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(-length, 0);
            Debug.LogWarning(this.transform.GetComponent<RectTransform>().anchoredPosition);
            MaskController.instance.UpdateWight(length);
        }
        else
        {
            // A ratio of 1.8 or less, or DF.刘海偏移开关 being off, resets both position and mask width
            // to 0. The next call therefore undoes an earlier shift.
            this.transform.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            MaskController.instance.UpdateWight(0);
        }
    }

    //检查属性
    public void CheckNameAndColor()
    {
        if (DF.XHQ_1网络_2单机 == 1)
        {
            // The switch matches exact float values: only 0.8, 0.9, 1, 1.1 and 1.2 change the
            // sprite, and any other value keeps the previous one.
            float coefficien = DF.playerData.PH[ScrUIRightPanle.Instance.TrID];
            switch (coefficien)
            {
                case 0.8f:
                    apImage.sprite = green;
                    break;
                case 0.9f:
                    apImage.sprite = blue;
                    break;
                case 1f:
                    apImage.sprite = orange;
                    break;
                case 1.1f:
                    apImage.sprite = purple;
                    break;
                case 1.2f:
                    apImage.sprite = red;
                    break;
                default:
                    break;

            }

            // Title bands on the total: up to 500 gives 471, upper bounds 2000, 6000, 8000, 9000
            // and 10000 give 472 to 476, and anything above 10000 gives 477. For example, 7500
            // falls in (6000, 8000] and gets 474.
            double ap = ATM.ATMTools.APAllNum();
            if (ap <= 500)
            {
                apTitleText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(471);
            }
            else if (500 < ap && ap <= 2000)
            {
                apTitleText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(472);
            }
            else if (2000 < ap && ap <= 6000)
            {
                apTitleText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(473);
            }
            else if (6000 < ap && ap <= 8000)
            {
                apTitleText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(474);
            }
            else if (8000 < ap && ap <= 9000)
            {
                apTitleText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(475);
            }
            else if (9000 < ap && ap <= 10000)
            {
                apTitleText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(476);
            }
            else
            {
                apTitleText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(477);
            }
        }
    }
}
