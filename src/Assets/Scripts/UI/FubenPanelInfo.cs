/*
 * Fills one dungeon card for its FubenIcon type: the shared labels, the type's texts, a lock
 * overlay, a remaining-count line and the start button's action. 心魔之路 and 藏经阁 lock on VIP level,
 * while 绿圈 and 鹿大师 lock on DataBoNum. 心魔之路 and 绿圈 load a scene, and 藏经阁 opens CJGPanel. 鹿大师 starts
 * in the current scene and runs Go副本 for the timed follow-up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZendaNix;
/// <summary>
/// Holds a layer threshold and a vip threshold.
/// </summary>
public class Limit
{
    public int layer;
    public int vip;
}
public class FuBenIconInfo:MonoBehaviour
{
   public FubenIcon _type;
    public Transform 遮罩Node;
    public Text 遮罩TipText;

    public Text titleText;
    public Text jsTitleText;
    public Text jlTitleText;
    public Text jsInfoText;
    public Text wfjsInfoText;

    public Text leftTitleText;
    public Text numOrTip;
    public Text leftUnitText;

    public Button SureBtn;
    public Text SureBtnText;
    public Button teamBtn;
    public Button watchADS;
    /// <summary>
    /// 外面调用  UpdatefUbenData  的时候会调用此方法 目的刷新UI 
    /// </summary>
    public void UpdateInfo()
    {
        // Clears listeners added by earlier calls, so repeated refreshes do not stack start
        // actions; each case below adds one.
        SureBtn.onClick.RemoveAllListeners();
        jsTitleText.text = TextDataManger.Instance.LocalLanguageDesc(622);
        jlTitleText.text = TextDataManger.Instance.LocalLanguageDesc(623);
        leftTitleText.text= TextDataManger.Instance.LocalLanguageDesc(626);
        SureBtnText.text = TextDataManger.Instance.LocalLanguageDesc(625);
        switch (_type)
        {            
            case FubenIcon.心魔之路:               
                titleText.text= TextDataManger.Instance.LocalLanguageDesc(610);
                jsInfoText.text = TextDataManger.Instance.LocalLanguageDesc(611);
                wfjsInfoText.text = TextDataManger.Instance.LocalLanguageDesc(612);
                leftUnitText.text = TextDataManger.Instance.LocalLanguageDesc(385);
                遮罩TipText.text = "  VIP " + DF.xinmoLt.vip + " 开启";
                 // The overlay shows while VipLv is below the required vip. Start is enabled only
                 // with a positive TotalScore, which numOrTip shows shortened by 将数字转化kmb进.
                 遮罩Node.gameObject.SetActive(DF.VipLv< DF.xinmoLt.vip);
                numOrTip.text = ZendaNix.Utils.将数字转化kmb进(DF.playerData.TotalScore);
                SureBtn.interactable = DF.playerData.TotalScore>0;
                SureBtn.onClick.AddListener(() =>
                {
                    // The flag on GameManager is set before LoadScene. The callback passed to
                    // LoadScene zeroes the first four slots of DF.DataTrAttValue and
                    // DF.DataTrDeathEnemy, then calls 白云开幕式.
                    GameManager.Instance.加载场景中阀 = true;  GameManager.Instance.LoadScene("心魔之路", new LoadSceneEvent(() =>
                    {
                        Debug.Log("成功切换场景");
                        for (int i = 0; i < 4; i++)
                        {
                            DF.DataTrAttValue[i] = 0;
                            DF.DataTrDeathEnemy[i] = 0;
                        }                       
                        GameManager.Instance.白云开幕式(1f);                     
                    }));
                });
                break;
            case FubenIcon.藏经阁:                
                titleText.text = TextDataManger.Instance.LocalLanguageDesc(613);
                jsInfoText.text = TextDataManger.Instance.LocalLanguageDesc(614);
                wfjsInfoText.text = TextDataManger.Instance.LocalLanguageDesc(615);
                leftUnitText.text = TextDataManger.Instance.LocalLanguageDesc(627);
                遮罩TipText.text = " VIP " + DF.cjgLt.vip+ " 开启";
                // Locks on VIP level like 心魔之路, but the start button is always enabled; it opens
                // CJGPanel and hides chat instead of loading a scene.
                遮罩Node.gameObject.SetActive(DF.VipLv < DF.cjgLt.vip);
                numOrTip.text = Utils.将数字转化kmb进( DF.cjgNum);
                SureBtn.interactable = true;
                SureBtn.onClick.AddListener(() =>
                {                    
                    UIManager.Instance.OpenUICloseOthers(EnumUIType.CJGPanel);
                    ChatPanel.Instance.HideAll();
                });
                break;
            case FubenIcon.绿圈:                
                titleText.text = TextDataManger.Instance.LocalLanguageDesc(619);
                jsInfoText.text = TextDataManger.Instance.LocalLanguageDesc(620);
                wfjsInfoText.text = TextDataManger.Instance.LocalLanguageDesc(621);
                leftUnitText.text = TextDataManger.Instance.LocalLanguageDesc(627);
                遮罩TipText.text = "层数" + DF.xhqLt.layer + " 开启";
                // Locks on DataBoNum against xhqLt.layer. With no runs left, start is disabled and
                // the ad button appears only when DF.adsTog is true. Otherwise the count is shown
                // and the ad button is hidden.
                遮罩Node.gameObject.SetActive(DF.playerData.DataBoNum < DF.xhqLt.layer);
                if (DF.XHQLeftTimes<=0)
                {
                    numOrTip.text = TextDataManger.Instance.LocalLanguageDesc(592);
                    SureBtn.interactable = false;
                    watchADS.gameObject.SetActive(DF.adsTog);
                }
                else
                {
                    numOrTip.text =""+ DF.XHQLeftTimes;
                    SureBtn.interactable = true;
                    watchADS.gameObject.SetActive(false);
                }              
                SureBtn.onClick.AddListener(() =>
                {
                    
                    // Before loading, UIManageCC runs 关闭UI动画_流程(3). The load callback closes all
                    // UI, calls ContinueGame and resets the same four counters before 白云开幕式.
                    UIManageCC.Instance.关闭UI动画_流程(3);
                    GameManager.Instance.加载场景中阀 = true; GameManager.Instance.LoadScene("FB_xunhuanquancc", new LoadSceneEvent(() =>
                    {
                        UIManager.Instance.CloseUIAll();
                        GameManager.Instance.ContinueGame();
                        Debug.Log("成功切换场景");
                        for (int i = 0; i < 4; i++)
                        {
                            DF.DataTrAttValue[i] = 0;
                            DF.DataTrDeathEnemy[i] = 0;
                        }
                        GameManager.Instance.白云开幕式(1f);
                    }));
                });
                // The ad button's label and interactable state follow DF.watchXHQAdsCount. At zero
                // or below it gets the first fixed label and cannot be clicked; above zero it gets
                // the second label and is clickable.
                if (DF.watchXHQAdsCount<=0)
                {
                    watchADS.transform.Find("Text").GetComponent<Text>().text = "明日再来";
                }
                else
                {
                    watchADS.transform.Find("Text").GetComponent<Text>().text = "看广告 ";
                }
                watchADS.interactable = DF.watchXHQAdsCount>0;
                 watchADS.onClick.AddListener(() =>
                {
                    DF.AdsType = 6;
                    GameManager.Instance.CheckMovieTicket();
                });
                break;
            case FubenIcon.鹿大师: 
                titleText.text = TextDataManger.Instance.LocalLanguageDesc(616);
                jsInfoText.text = TextDataManger.Instance.LocalLanguageDesc(617);
                wfjsInfoText.text = TextDataManger.Instance.LocalLanguageDesc(618);
                leftUnitText.text = TextDataManger.Instance.LocalLanguageDesc(627);
                遮罩TipText.text = "层数" + DF.lumasterLt.layer + " 开启";
                遮罩Node.gameObject.SetActive(DF.playerData.DataBoNum < DF.lumasterLt.layer);
               
                // Same layer lock and remaining-count display as 绿圈, but without the ad button.
                if (DF.LuMasterLeftTimes <= 0)
                {
                    numOrTip.text = TextDataManger.Instance.LocalLanguageDesc(592);
                    SureBtn.interactable = false;
                }
                else
                {
                    numOrTip.text = "" + DF.LuMasterLeftTimes;
                    SureBtn.interactable = true;
                }
                SureBtn.onClick.AddListener(() =>
                {                 
                    // Starts in place rather than loading a scene. It sets 当前刷波类型 to 2, shows the
                    // left panel's title, quit button and info background, and resets the
                    // counters. It then starts Go副本 before closing all UI. The coroutine belongs
                    // to this component, so it stops if this card is disabled or destroyed before
                    // it ends.
                    ScrUILeftPanle.Instance.开关按钮摆动组(false);
                    UIManageCC.Instance.关闭UI动画_流程(3);

                    ScrUILeftPanle.Instance.hightViewPoint.isOn = true;
                    ScrEnemyManageCC.Instance.当前刷波类型=2;

                    ScrUILeftPanle.Instance.ludashi_Title_Image.gameObject.SetActive(true);
                    ScrUILeftPanle.Instance.quiteBtn.gameObject.SetActive(true);
                    ScrUILeftPanle.Instance.fubrnInfoBG.gameObject.SetActive(true);
                    ScrUILeftPanle.Instance.FubenState();
                    for (int i = 0; i < 4; i++)
                    {
                        DF.DataTrAttValue[i] = 0;
                        DF.DataTrDeathEnemy[i] = 0;
                    }
                    StartCoroutine(Go副本());
                    UIManager.Instance.CloseUIAll();                 
                });
                break;
        }
    }
     /// <summary>
     /// Timed follow-up after start: the sound plays at 1 s, 使场上所有敌人自杀 is called at 3.1 s, and
     /// 刷新剩余敌人数量 at 5.6 s.
     /// </summary>
     IEnumerator Go副本()
    {
        yield return new WaitForSeconds(1f);
        AudioManager.Instance.PlayAudioEffect("出兵",1.5f,1.0f);  
        yield return new WaitForSeconds(2.1f);
        ScrEnemyManageCC.Instance.使场上所有敌人自杀();
        yield return new WaitForSeconds(2.5f);
        ScrUILeftPanle.Instance.刷新剩余敌人数量();
    }
}
