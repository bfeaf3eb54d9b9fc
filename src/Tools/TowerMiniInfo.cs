/*
 * Fills a small tower info panel from a TowerCase. SetTowerMiniInfo updates the title, talent
 * bars, talent colour and rating, and variation in turn, then the slot count. Labels come from
 * TextDataManger by numeric text id, so they follow the current language. Hide asks ChatPanel to
 * close the panel.
 */
using ATM;
using ChatApp.Shared;
using UnityEngine;
using UnityEngine.UI;

public class TowerMiniInfo : MonoBehaviour
{
    public Image title;
    public Sprite chineseSunTr, englishSunTr, chineseMagicTr, englishMagicTr, chineseArrowTr, englishArrowTr, chineseTurrentTr, englishTurrentTr;
    // 搭配
    public Text talentTitleText;
    public Image xin;
    public Sprite orange, purple, red, green, blue;
    // 评价
    public Text evaluateTitle; // 评价：
    public Text evaluate;
    // variation 变异状态
    public Text variation;
    // slotNum 槽位
    public Text slotNum;

    //AP
    public Text apValueTitle;
    public Text hpAp;
    public Image hpApSlider;
    public Text attAp;
    public Image attApSlider;
    public Text attSpAp;
    public Image attSpApSlider;
    public Text attRangeAp;
    public Image attRangeAPSlider;


    public void Hide()
    {
        // With no ChatPanel instance, Hide does nothing.
        if (ChatPanel.Instance != null)
        {
            ChatPanel.Instance.CloseTowerInfo();
        }
    }
    private void UpdateSlider(TowerCase towerCase)
    {
        apValueTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(483);
        // Each bar fills by the talent's share of its maximum, and the label shows both values
        // scaled by 1000 to one decimal: 0.0125 of 0.02 fills 0.625 and reads 12.5 / 20.0.
        hpApSlider.fillAmount = (float)(towerCase.HpTalent / towerCase.MaxHpTalent);
        hpAp.text = (towerCase.HpTalent * 1000).ToString("F1") + " / " + (towerCase.MaxHpTalent * 1000).ToString("F1");
        attApSlider.fillAmount = (float)(towerCase.AtkTalent / towerCase.MaxAtkTalent);
        attAp.text = (towerCase.AtkTalent * 1000).ToString("F1") + " / " + (towerCase.MaxAtkTalent * 1000).ToString("F1");
        attSpApSlider.fillAmount = (float)(towerCase.SpeedTalent / towerCase.MaxSpeedTalent);
        attSpAp.text = (towerCase.SpeedTalent * 1000).ToString("F1") + " / " + (towerCase.MaxSpeedTalent * 1000).ToString("F1");
        attRangeAPSlider.fillAmount = (float)(towerCase.RoundTalent / towerCase.MaxRoundTalent);
        attRangeAp.text = (towerCase.RoundTalent * 1000).ToString("F1") + " / " + (towerCase.MaxRoundTalent * 1000).ToString("F1");
    }
    private void UpdateName(TowerCase towerCase)
    {
        // Types 0 to 3 pick a title sprite, Chinese when DF.language is 0 and English otherwise;
        // any other type leaves the previous sprite. Return and break both end the method here,
        // since nothing follows the switch.
        switch (towerCase.Type)
        {
            case 0:
                if (DF.language == 0)
                {
                    title.sprite = chineseSunTr;
                }
                else
                {
                    title.sprite = englishSunTr;
                }
                break;
            case 1:
                if (DF.language == 0)
                {
                    title.sprite = chineseMagicTr;
                    return;
                }
                title.sprite = englishMagicTr;
                break;
            case 2:
                if (DF.language == 0)
                {
                    title.sprite = chineseArrowTr;
                    return;
                }
                title.sprite = englishArrowTr;
                break;
            case 3:
                if (DF.language == 0)
                {
                    title.sprite = chineseTurrentTr;
                    return;
                }
                title.sprite = englishTurrentTr;
                break;
        }

    }

    public void UpdateTalentColorAndEvaluate(TowerCase towerCase)
    {
        talentTitleText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(482) + " : ";
        float AP_ALL = ATMTools.PHTranslate(towerCase.PeachHeart);
        // Exact float matches against 0.8, 0.9, 1.0, 1.1 and 1.2 choose green, blue, orange,
        // purple or red; any other value keeps the sprite already shown.
        if (AP_ALL.Equals(0.8f))
        {
            xin.sprite = green;
        }
        else if (AP_ALL.Equals(0.9f))
        {
            xin.sprite = blue;
        }
        else if (AP_ALL.Equals(1f))
        {
            xin.sprite = orange;
        }
        else if (AP_ALL.Equals(1.1f))
        {
            xin.sprite = purple;
        }
        else if (AP_ALL.Equals(1.2f))
        {
            xin.sprite = red;
        }
        evaluateTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(798) + " : ";
        double ap = ATMTools.APAllNum(towerCase);
        // Rating bands on the total work as follows. Values up to 500, 2000, 6000, 8000, 9000 and
        // 10000 map to texts 471 through 476, and anything above maps to 477. For example, 7000
        // falls in the fourth band and shows 474.
        if (ap <= 500)
        {
            evaluate.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(471);
        }
        else if (ap > 500 && ap <= 2000)
        {
            evaluate.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(472);
        }
        else if (ap > 2000 && ap <= 6000)
        {
            evaluate.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(473);
        }
        else if (ap > 6000 && ap <= 8000)
        {
            evaluate.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(474);
        }
        else if (ap > 8000 && ap <= 9000)
        {
            evaluate.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(475);
        }
        else if (ap > 9000 && ap <= 10000)
        {
            evaluate.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(476);
        }
        else
        {
            evaluate.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(477);
        }
    }
    public void UpdatevariationInfo(TowerCase towerCase)
    {
        // Variation 0 shows text 801, and any other value shows text 641, after the 799 label.
        if (towerCase.Variation == 0)
        {
            variation.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(799) + " : " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(801);
        }
        else
        {
            variation.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(799) + " : " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(641);
        }
    }
    public void SetTowerMiniInfo(TowerCase towerCase)
    {
        // Each step writes only its own widgets, so their order does not affect the result.
        this.UpdateName(towerCase);
        this.UpdateSlider(towerCase);
        this.UpdateTalentColorAndEvaluate(towerCase);
        this.UpdatevariationInfo(towerCase);
        // The slot count is shown as is, after the 800 label.
        slotNum.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(800) + " : " + towerCase.SlotNum;
    }
}
