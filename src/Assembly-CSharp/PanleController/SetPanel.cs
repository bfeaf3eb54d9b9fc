/*
 * Runs a settings panel. Start first fills the labels with localized text and shows the stored
 * state of the music, sound and DF.刘海偏移开关 switches, the volume and the detail toggles. It then
 * wires buttons, the slider and three toggle groups so that each change updates the live value in
 * AudioManager, DF or QualityAndChartletManger, and most of them also write it to PlayerPrefs.
 * Initial control values are set before their listeners are attached, so opening the panel neither
 * rewrites preferences nor opens dialogs. The quality block at the end is the exception, because
 * it runs after its listeners exist. Enemy-count choices only open a message box with a key and a
 * count; they are not applied here.
 */
using System;
using System.Collections.Generic;
using MagicOnion;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;
using Image = UnityEngine.UI.Image;
using Text = UnityEngine.UI.Text;
using Toggle = UnityEngine.UI.Toggle;

/// <summary>
/// Start dereferences every serialized reference below without null checks, so each one must be
/// assigned in the Inspector before the panel is enabled.
/// </summary>
public class SetPanel : MonoBehaviour
{
    /// <summary>
    /// The title is a sprite, not text, so it is switched between the two sprites below rather than
    /// localized through TextDataManger.
    /// </summary>
    public Image setPanelTitle;
    public Sprite setPanelTitle_english;
    public Sprite setPanelTitle_chinese;
    public Text bgText;
    public Text auEffect;
    public Text 刘海Text;
    public Text volText;
    public Text enemyNumLevel;
    public Text Top;
    public Text hight;
    public Text center;
    public Text low;
    public Text ImageQuality;
    public Text ImageQuality_tip;
    public Text IQ_hight;
    public Text IQ_center;
    public Text IQ_low;
    public Text chartlet_title;
    public Text chartlet_title_tip;
    public Text chartlet_hight;
    public Text chartlet_center;
    public Text chartlet_low;
    public Text detail;
    public Text detail_arrow;
    public Text detail_arrow_tip;
    public Text detail_modle;
    public Text detail_modle_tip;
    public Text detail_harmEffect;
    public Text detail_harmEffect_tip;
    public Text detail_harmWordText;
    public Text detail_harmWordText_tip;
    public Text detail_modleHD_;
    public Text detail_modleHD_tip;
    public Text newplayerIntroduce;
    public Text conectMe;
    public Text exchange;
    public Text schedule;
    public Text Probability_formula;
    
    public Button quiteBtn;
    public Button newPlayerIntroduceBtn;
    public Button contactmeBtn;
    public Button cashgiftBtn;
    public Button progressofthedevelopmentBtn;
    public Button gsBtn;
    public Button musicBtn;
    public Button soundBtn;
    public Button liuhaiBtn;
    public Slider volume;
    /// <summary>
    /// These three transforms hold child Toggles that are found later either by child index or by
    /// GameObject name.
    /// </summary>
    public Transform qualityImages;
    public Transform chartlet;
    public Transform enemyNumLv;
    public Toggle detail_clooud;
    public Toggle detail_shawon;
    public Toggle detail_hurtanimation;
    public Toggle detail_harmWord;
    public Toggle modleHD;
    
    /// <summary>
    /// The open and close sprites are the only visible state of musicBtn, soundBtn and liuhaiBtn,
    /// and they are swapped by hand on every click.
    /// </summary>
    public Sprite open;
    public Sprite close;
    private void Start()
    {
        #region 多语言

        // A DF.language of 1 picks the English title; every other value, including 0, falls back
        // to the Chinese sprite.
        if (DF.language == 1)
        {
            setPanelTitle.sprite = setPanelTitle_english;
        }
        else
        {
            setPanelTitle.sprite = setPanelTitle_chinese;
        }

        // Labels are fetched once by numeric text ID, so a later language change does not reach
        // this panel until a new instance runs Start.
        bgText.text = TextDataManger.Instance.LocalLanguageDesc(174);
        auEffect.text = TextDataManger.Instance.LocalLanguageDesc(175);
        刘海Text.text = TextDataManger.Instance.LocalLanguageDesc(893);
        volText.text = TextDataManger.Instance.LocalLanguageDesc(176);
        ImageQuality.text = TextDataManger.Instance.LocalLanguageDesc(177);
        // Each tip wraps the localized prefix with ID 706 around a percentage fixed in code, so
        // the figure is the same in every language.
        ImageQuality_tip.text = "(" + TextDataManger.Instance.LocalLanguageDesc(706)+"20%)";
        IQ_hight.text = TextDataManger.Instance.LocalLanguageDesc(151);
        IQ_center.text = TextDataManger.Instance.LocalLanguageDesc(152);
        IQ_low.text = TextDataManger.Instance.LocalLanguageDesc(153);
        chartlet_title_tip.text = "(" + TextDataManger.Instance.LocalLanguageDesc(706)+"30%)";
        chartlet_title.text = TextDataManger.Instance.LocalLanguageDesc(178);
        chartlet_hight.text = TextDataManger.Instance.LocalLanguageDesc(151);
        chartlet_center.text = TextDataManger.Instance.LocalLanguageDesc(152);
        chartlet_low.text = TextDataManger.Instance.LocalLanguageDesc(153);
        detail.text = TextDataManger.Instance.LocalLanguageDesc(179);
        detail_arrow.text = TextDataManger.Instance.LocalLanguageDesc(180);
        detail_arrow_tip.text = "(" + TextDataManger.Instance.LocalLanguageDesc(706)+"10% ~ 50% " + TextDataManger.Instance.LocalLanguageDesc(707);
        detail_modle.text = TextDataManger.Instance.LocalLanguageDesc(181);
        detail_modle_tip.text = "(" + TextDataManger.Instance.LocalLanguageDesc(706)+"15%)";
        detail_harmEffect.text = TextDataManger.Instance.LocalLanguageDesc(182);
        detail_harmEffect_tip.text = "(" + TextDataManger.Instance.LocalLanguageDesc(706)+"5%)";
        detail_harmWordText.text = TextDataManger.Instance.LocalLanguageDesc(593);
        detail_harmWordText_tip.text = "(" + TextDataManger.Instance.LocalLanguageDesc(706)+"160% " + TextDataManger.Instance.LocalLanguageDesc(708);
        detail_modleHD_.text = TextDataManger.Instance.LocalLanguageDesc(897);
        detail_modleHD_tip.text = "(" + TextDataManger.Instance.LocalLanguageDesc(706)+"160% " + TextDataManger.Instance.LocalLanguageDesc(708);
        enemyNumLevel.text = TextDataManger.Instance.LocalLanguageDesc(807);
        Top.text = TextDataManger.Instance.LocalLanguageDesc(808);
        hight.text = TextDataManger.Instance.LocalLanguageDesc(809);
        center.text = TextDataManger.Instance.LocalLanguageDesc(810);
        low.text = TextDataManger.Instance.LocalLanguageDesc(811);
        newplayerIntroduce.text = TextDataManger.Instance.LocalLanguageDesc(183);
        conectMe.text = TextDataManger.Instance.LocalLanguageDesc(184);
        exchange.text = TextDataManger.Instance.LocalLanguageDesc(185);
        schedule.text = TextDataManger.Instance.LocalLanguageDesc(186);
        Probability_formula.text = TextDataManger.Instance.LocalLanguageDesc(594);
        #endregion
        #region 3个开关
        // A bgToggle or soundEffectToggle of 0 shows the close sprite and any other value shows
        // open; for the bool switch, true shows open.
        musicBtn.image.sprite = AudioManager.Instance.bgToggle == 0? close:open;
        soundBtn.image.sprite = AudioManager.Instance.soundEffectToggle == 0?close:open;
        liuhaiBtn.image.sprite = DF.刘海偏移开关==true ?open:close;
        #endregion
        // This is set before the slider listener at 290 exists, so it neither writes PlayerPrefs
        // nor calls ChangeAudioValue when the panel opens.
        volume.value = AudioManager.Instance.volume;
        #region 最右边按鈕
        // This closes all UI through UIManager, not just this panel.
        quiteBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUIAll();
        });
        // Both branches build the same text from IDs 23 to 44. The DF.adsTog branch appends extra
        // fixed lines before the trailing newlines.
        newPlayerIntroduceBtn.onClick.AddListener(() =>
        {
            //简介
            if (DF.adsTog)
            {
                GameManager.Instance.OpenMessageBox(
                    "<< " + TextDataManger.Instance.LocalLanguageDesc(23) + " >> \n <<<< " +
                    TextDataManger.Instance.LocalLanguageDesc(24) + " >>>>  \n ==============\n =======<<<< " +
                    TextDataManger.Instance.LocalLanguageDesc(25) + " >>>>=======\n  " +
                    TextDataManger.Instance.LocalLanguageDesc(26) + "  \n ==============\n =======<<<< " +
                    TextDataManger.Instance.LocalLanguageDesc(27) + " >>>>=======\n  " +
                    TextDataManger.Instance.LocalLanguageDesc(28) + "  \n ==============\n =======<<<< " +
                    TextDataManger.Instance.LocalLanguageDesc(29) + " >>>>=======\n  " +
                    TextDataManger.Instance.LocalLanguageDesc(30) + "   !!!  \n ==============\n =======<<<< " +
                    TextDataManger.Instance.LocalLanguageDesc(31) + " >>>>=======\n  " +
                    TextDataManger.Instance.LocalLanguageDesc(32) + "  \n ==============\n <<<< " +
                    TextDataManger.Instance.LocalLanguageDesc(33) + " >>>>\n  " +
                    TextDataManger.Instance.LocalLanguageDesc(34) + "  \n <<<< " +
                    TextDataManger.Instance.LocalLanguageDesc(35) + " >>>>   \n  " +
                    TextDataManger.Instance.LocalLanguageDesc(36) + "  \n  " +
                    TextDataManger.Instance.LocalLanguageDesc(37) + "  \n  " +
                    TextDataManger.Instance.LocalLanguageDesc(38) + "  \n  " +
                    TextDataManger.Instance.LocalLanguageDesc(39) + "  \n <<<< " +
                    TextDataManger.Instance.LocalLanguageDesc(40) + " >>>>   \n  " +
                    TextDataManger.Instance.LocalLanguageDesc(41) + "   \n  " +
                    TextDataManger.Instance.LocalLanguageDesc(42) + "   \n <<<< " +
                    TextDataManger.Instance.LocalLanguageDesc(43) + " >>>>   \n  " +
                    TextDataManger.Instance.LocalLanguageDesc(44) + "  \n QQTeam:100000001\n QQTeam:100000002\n QQTeam:100000002\n QQTeam:100000003\n \n\n\n\n", 25, 1.5f);
                // Without this return, one click would open the second message box as well.
                return;
            }
            
            GameManager.Instance.OpenMessageBox(
                "<< " + TextDataManger.Instance.LocalLanguageDesc(23) + " >> \n <<<< " +
                TextDataManger.Instance.LocalLanguageDesc(24) + " >>>>  \n ==============\n =======<<<< " +
                TextDataManger.Instance.LocalLanguageDesc(25) + " >>>>=======\n  " +
                TextDataManger.Instance.LocalLanguageDesc(26) + "  \n ==============\n =======<<<< " +
                TextDataManger.Instance.LocalLanguageDesc(27) + " >>>>=======\n  " +
                TextDataManger.Instance.LocalLanguageDesc(28) + "  \n ==============\n =======<<<< " +
                TextDataManger.Instance.LocalLanguageDesc(29) + " >>>>=======\n  " +
                TextDataManger.Instance.LocalLanguageDesc(30) + "   !!!  \n ==============\n =======<<<< " +
                TextDataManger.Instance.LocalLanguageDesc(31) + " >>>>=======\n  " +
                TextDataManger.Instance.LocalLanguageDesc(32) + "  \n ==============\n <<<< " +
                TextDataManger.Instance.LocalLanguageDesc(33) + " >>>>\n  " +
                TextDataManger.Instance.LocalLanguageDesc(34) + "  \n <<<< " +
                TextDataManger.Instance.LocalLanguageDesc(35) + " >>>>   \n  " +
                TextDataManger.Instance.LocalLanguageDesc(36) + "  \n  " +
                TextDataManger.Instance.LocalLanguageDesc(37) + "  \n  " +
                TextDataManger.Instance.LocalLanguageDesc(38) + "  \n  " +
                TextDataManger.Instance.LocalLanguageDesc(39) + "  \n <<<< " +
                TextDataManger.Instance.LocalLanguageDesc(40) + " >>>>   \n  " +
                TextDataManger.Instance.LocalLanguageDesc(41) + "   \n  " +
                TextDataManger.Instance.LocalLanguageDesc(42) + "   \n <<<< " +
                TextDataManger.Instance.LocalLanguageDesc(43) + " >>>>   \n  " +
                TextDataManger.Instance.LocalLanguageDesc(44) + "  \n \n\n\n\n", 25, 1.5f);
        });
        // With DF.adsTog set, the box shows localized text 53 followed by DF.QQGroup; otherwise it
        // shows a fixed string written in code.
        contactmeBtn.onClick.AddListener(() =>
        {
            if (DF.adsTog)
            {
                GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(53) + DF.QQGroup, 40, 1f);
                return;
            }
            GameManager.Instance.OpenMessageBox("请关注游戏客服", 40, 1f);
        });
        // This opens the InputMessageBox UI; whether this button is visible at all is set by
        // CheckCodeButton.
        cashgiftBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.OpenUI(EnumUIType.InputMessageBox);
        });
        // The text is concatenated from IDs 55 to 71 with fixed separators and opened with its own
        // size arguments.
        progressofthedevelopmentBtn.onClick.AddListener(() =>
        {
            GameManager.Instance.OpenMessageBox(
                TextDataManger.Instance.LocalLanguageDesc(55) + 
                "\n  " + TextDataManger.Instance.LocalLanguageDesc(56) + 
                "  " + TextDataManger.Instance.LocalLanguageDesc(57) +
                "  " + TextDataManger.Instance.LocalLanguageDesc(58) +
                " , " + TextDataManger.Instance.LocalLanguageDesc(59) + " \n" +
                TextDataManger.Instance.LocalLanguageDesc(60) + "\n " + TextDataManger.Instance.LocalLanguageDesc(61) + "\n " + TextDataManger.Instance.LocalLanguageDesc(62) + " \n "
                + TextDataManger.Instance.LocalLanguageDesc(63) + " \n " +
                 TextDataManger.Instance.LocalLanguageDesc(64) + " \n " + 
                TextDataManger.Instance.LocalLanguageDesc(65) + " \n " +
                 TextDataManger.Instance.LocalLanguageDesc(66) + " \n " + 
                TextDataManger.Instance.LocalLanguageDesc(67) + " \n " + 
                TextDataManger.Instance.LocalLanguageDesc(68) + " \n " + 
                TextDataManger.Instance.LocalLanguageDesc(69) + " \n" + 
                TextDataManger.Instance.LocalLanguageDesc(70) + " \n" + 
                TextDataManger.Instance.LocalLanguageDesc(71)+ " \n\n\n\n", 20, 1.5f);
        });
        gsBtn.onClick.AddListener(() =>
        {
            GameManager.Instance.GSShow();
        });
        #endregion
        #region toggle
        // Each click flips bgToggle between 1 and 0, keeping the PlayerPrefs key, the AudioManager
        // field, the BGToggle call and the sprite in step. A stored value other than 0 or 1 makes
        // the click do nothing, even though Start shows it as open.
        musicBtn.onClick.AddListener(() =>
        {
            //音乐开关
            if (AudioManager.Instance.bgToggle == 1)
            {
                PlayerPrefs.SetInt("bgToggle", 0);
                AudioManager.Instance.bgToggle = 0;
                AudioManager.Instance.BGToggle(false);
                musicBtn.image.sprite = close;
            }
            else if (AudioManager.Instance.bgToggle == 0)
            {
                PlayerPrefs.SetInt("bgToggle", 1);
                AudioManager.Instance.bgToggle = 1;
                AudioManager.Instance.BGToggle(true);
                musicBtn.image.sprite = open;
            }
        });
        // This follows the same 1/0 flip as the music button and also mirrors the new state into
        // DF.HZ_音效开关.
        soundBtn.onClick.AddListener(() =>
        {
            //音效开关
            if (AudioManager.Instance.soundEffectToggle == 1)
            {
                PlayerPrefs.SetInt("soundEffectToggle", 0);
                AudioManager.Instance.soundEffectToggle = 0;
                AudioManager.Instance.SoundEffectToggle(false);
                soundBtn.image.sprite = close;
                DF.HZ_音效开关 = false;
            }
            else if (AudioManager.Instance.soundEffectToggle == 0)
            {
                PlayerPrefs.SetInt("soundEffectToggle", 1);
                AudioManager.Instance.soundEffectToggle = 1;
                AudioManager.Instance.SoundEffectToggle(true);
                soundBtn.image.sprite = open;
                DF.HZ_音效开关 = true;
            }
            
        });
        // The bool is flipped and stored as 1 or 0 under "liuhaiToggle", with the sprite following
        // the new value.
        liuhaiBtn.onClick.AddListener(() =>
        {
            //刘海开关
            if (DF.刘海偏移开关 == true)
            {
                PlayerPrefs.SetInt("liuhaiToggle", 0);
                DF.刘海偏移开关 = false;
                liuhaiBtn.image.sprite = close;
            }
            else
            {
                PlayerPrefs.SetInt("liuhaiToggle", 1);
                DF.刘海偏移开关 = true;
                liuhaiBtn.image.sprite = open;
            }

            // After the flag changes, four other panels recompute their layout through their
            // static instances. Each one must exist when this button is clicked, because none of
            // them is null-checked here.
            ScrUILeftPanle.Instance.Check按钮位置();
            ChatPanel.Instance.CheckTransform();
            RightController.instance.CheckTransform();
            BtnGroupTransformContoller.instance.CheckTransform();
        });
        // onValueChanged fires for each slider step, so a single drag writes PlayerPrefs, calls
        // ChangeAudioValue and logs many times.
        volume.onValueChanged.AddListener((float value) =>
        {
            //音量滑块
            PlayerPrefs.SetFloat("volume", value);
            AudioManager.Instance.volume = value;
            AudioManager.Instance.ChangeAudioValue();
            Debug.Log("value: " + value);
        });
        #endregion
        #region enemyNum quality  chartlet
 
        // The stored count picks a child by index: 10 maps to 0, 5 to 1, 3 to 2 and 1 to 3. Any
        // other value leaves every toggle as it is. This runs before the listeners at 325 are
        // added, so it opens no dialog.
        switch (DF.Eff_小兵数量)
        {
            case 10:
                enemyNumLv.GetChild(0).GetComponent<Toggle>().isOn = true;
                break;
            case 5:
                enemyNumLv.GetChild(1).GetComponent<Toggle>().isOn = true;
                break;
            case 3:
                enemyNumLv.GetChild(2).GetComponent<Toggle>().isOn = true;
                break;
            case 1:
                enemyNumLv.GetChild(3).GetComponent<Toggle>().isOn = true;
                break;
        }
        // All three groups share one listener that dispatches on the toggle's GameObject name.
        // Child names must match the case labels exactly; an unmatched name falls through and does
        // nothing.
        List<Transform> toggles = new List<Transform>();
        toggles.Add(enemyNumLv);
        toggles.Add(qualityImages);
        toggles.Add(chartlet);
        foreach (var trans in toggles)
        {
            // GetComponentsInChildren also includes a Toggle on the transform itself, but it skips
            // inactive children, so a toggle that is inactive at Start never gets a listener.
            List<Toggle> tog = new List<Toggle>(trans.GetComponentsInChildren<Toggle>());
            foreach (var tef in tog)
            {
                // C# foreach gives each iteration its own tef, so each listener reads the name of
                // its own toggle and not the last one in the list.
                tef.onValueChanged.AddListener((isOn) =>
                {
                    // Only the switch to on acts; the off event that a previously selected toggle
                    // may raise is ignored.
                    if (!isOn) return;
                    string strtef = tef.name;
                    switch (strtef)
                    {
                        // The names top, hight, center and low pass the counts 10, 5, 3 and 1
                        // together with the key string. This matches the mapping at 301, but the
                        // value is only handed to OpenMessageBox here.
                        case "top":
                            GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(807) + TextDataManger.Instance.LocalLanguageDesc(812) + TextDataManger.Instance.LocalLanguageDesc(808) + " ? ",50,1,"同屏小兵数量",10);
                            break;
                        case "hight":
                            GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(807) + TextDataManger.Instance.LocalLanguageDesc(812) + TextDataManger.Instance.LocalLanguageDesc(809) + " ? ",50,1,"同屏小兵数量",5);
                            break;
                        case "center":
                            GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(807) + TextDataManger.Instance.LocalLanguageDesc(812) + TextDataManger.Instance.LocalLanguageDesc(810) + " ? ",50,1,"同屏小兵数量",3);
                            break;
                        case "low":
                            GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(807) + TextDataManger.Instance.LocalLanguageDesc(812) + TextDataManger.Instance.LocalLanguageDesc(811) + " ? ",50,1,"同屏小兵数量",1);
                            break;
                        // Both the Quality and the chartlet toggles call SetChartletQuality with
                        // the same layer and write DF.HZ_画质等级 as 2, 1 or 0 for hight, center or
                        // low.
                        case "hightQuality":
                            QualityAndChartletManger.Instance.SetChartletQuality(QualityLayer.hight);
                            DF.HZ_画质等级 = 2;
                            break;
                        case "centerQuality":
                            QualityAndChartletManger.Instance.SetChartletQuality(QualityLayer.center);
                            DF.HZ_画质等级 = 1;
                            break;
                        case "lowQuality":
                            QualityAndChartletManger.Instance.SetChartletQuality(QualityLayer.low);
                            DF.HZ_画质等级 = 0;
                            break;
                        case "hightchartlet":
                            QualityAndChartletManger.Instance.SetChartletQuality(QualityLayer.hight);
                            DF.HZ_画质等级 = 2;
                            break;
                        case "centerchartlet":
                            QualityAndChartletManger.Instance.SetChartletQuality(QualityLayer.center);
                            DF.HZ_画质等级 = 1;
                            break;
                        case "lowchartlet":
                            QualityAndChartletManger.Instance.SetChartletQuality(QualityLayer.low);
                            DF.HZ_画质等级 = 0;
                            break;
                    }
                });
            }
        }
        #endregion
        
        // These are set before the listeners below are added, so restoring them at startup writes
        // nothing to PlayerPrefs.
        detail_clooud.isOn = DF.Eff_弓箭高渲染;
        detail_shawon.isOn = DF.Eff_模型高显;
        detail_hurtanimation.isOn = DF.Eff_飙血特效;
        detail_harmWord.isOn = DF.Eff_伤害文字_阀;
        modleHD.isOn = DF.Eff_小兵高显;
        // Each detail toggle keeps its DF flag and its own PlayerPrefs key in step, storing 1 for
        // on and 0 for off.
        detail_clooud.onValueChanged.AddListener((bool value)=>{
            if (value)
            {
                DF.Eff_弓箭高渲染 = true;
                PlayerPrefs.SetInt("detail_clooud", 1);
            }
            else
            {
                DF.Eff_弓箭高渲染 = false;
                PlayerPrefs.SetInt("detail_clooud", 0);
            }
        });
        detail_shawon.onValueChanged.AddListener((bool value) => {
            if (value)
            {
                DF.Eff_模型高显 = true;
                PlayerPrefs.SetInt("detail_shawon", 1);
            }
            else
            {
                DF.Eff_模型高显 = false;
                PlayerPrefs.SetInt("detail_shawon", 0);
            }
        });
        detail_hurtanimation.onValueChanged.AddListener((bool value) => {
            if (value)
            {
                DF.Eff_飙血特效 = true;
                PlayerPrefs.SetInt("detail_hurtanimation", 1);
            }
            else
            {
                DF.Eff_飙血特效 = false;
                PlayerPrefs.SetInt("detail_hurtanimation", 0);
            }
        });
        // Unlike the three above, this listener assigns the bool straight to DF and branches only
        // to choose the stored 1 or 0.
        detail_harmWord.onValueChanged.AddListener((bool value) => {
            DF.Eff_伤害文字_阀 = value;
            if (value)
            {
                PlayerPrefs.SetInt("detail_harmWord", 1);
            }
            else
            {
                PlayerPrefs.SetInt("detail_harmWord", 0);
            }
        });
        modleHD.onValueChanged.AddListener((bool value) =>
        {
            DF.Eff_小兵高显 = value;
            if (value)
            {
                PlayerPrefs.SetInt("modleHD", 1);
            }
            else
            {
                PlayerPrefs.SetInt("modleHD", 0);
            }
        });
        // This runs after the group listeners exist. Turning a toggle on here therefore fires its
        // listener, which calls SetChartletQuality with the current layer again and sets
        // DF.HZ_画质等级 to match. Toggle raises no event if the toggle was already on.
        if (QualityAndChartletManger.Instance != null)
        {
            switch (QualityAndChartletManger.Instance.chartletQuality)
            {
                // Both groups are set to the same level. A chartletQuality outside these three
                // cases leaves both groups untouched.
                case QualityLayer.hight:
                    qualityImages.Find("hightQuality").GetComponent<Toggle>().isOn = true;
                    chartlet.Find("hightchartlet").GetComponent<Toggle>().isOn = true;
                    break;
                case QualityLayer.center:
                    qualityImages.Find("centerQuality").GetComponent<Toggle>().isOn = true;
                    chartlet.Find("centerchartlet").GetComponent<Toggle>().isOn = true;
                    break;
                case QualityLayer.low:
                    qualityImages.Find("lowQuality").GetComponent<Toggle>().isOn = true;
                    chartlet.Find("lowchartlet").GetComponent<Toggle>().isOn = true;
                    break;
            }
        }
    }
    
    /// <summary>
    /// Awaits GetRedemptionCode with a fixed key, then shows cashgiftBtn when the result is true
    /// and hides it otherwise. The visibility change happens only after the await completes.
    /// </summary>
    private async void CheckCodeButton()
    {
        
        var r = await NetManager.Instance.GameService.GetRedemptionCode("LeCheniOS");
        if (r)
        {
            cashgiftBtn.gameObject.SetActive(true);
        }
        else
        {
            cashgiftBtn.gameObject.SetActive(false);
        }
        
    }


}
