/*
 * Lets the player pick a nickname. The confirm button runs local checks on the typed text and then
 * asks the server to change it, while the close button will not close the panel until
 * DF.playerData.Name holds a value. A successful change writes the name into DF.playerData, closes
 * all UI, then sends the createRole and enterServer reports in that order.
 */
using ATM;
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;

public class NickNamePanel : MonoBehaviour
{
    public InputField field;

    public Button ok;
    public Text title;
    public Text tip;
    public Button closeBtn;

    // Start is called before the first frame update
    void Start()
    {
        ok.onClick.AddListener(()=> {

            SureNickName(field.text);
        });


        closeBtn.onClick.AddListener(()=> {

            // Null and empty both count as having no name, so a player without one cannot dismiss
            // the panel; the HUD reuses the title's text entry.
            if (DF.playerData.Name == null || DF.playerData.Name == string.Empty)
            {
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(157));
                return;
            }
           
            UIManager.Instance.CloseUIAll();
        });
        title.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(157);
        tip.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(100);
    }
    private async void SureNickName(string name)
    {

        // Checks stop at the first failure: empty text, the Utils.IsMatchName pattern, the '*'
        // filter, then the illegal-word list on the trimmed name. Only text that passes all four
        // reaches the server.
        if (name == string.Empty)
        {
            GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(890));
            return;
        }
        if (!Utils.IsMatchName(name))
        {
            GameManager.Instance.ShowHUD(" <color=#EE2C2Cff> <size=60>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(95) + "!</size></color> \n\r\n\r <color=#C0FF3Eff>  "
                + Singleton<TextDataManger>.Instance.LocalLanguageDesc(99) + " </color>\n\r\n\r  " + Singleton<TextDataManger>.Instance.LocalLanguageDesc(100));
            return;
        }
        // The filter replaces flagged words with '*', so any '*' in its output counts as a hit.
        if (WordDetection.Filter(name, "*").Contains("*") == true)
        {
            GameManager.Instance.ShowHUD("昵称中含有敏感词汇，请重新输入！");
            return;
        }
        if (WordDetection.DetectIllegalWords(name.Trim()).Count > 0)
        {
            GameManager.Instance.ShowHUD("昵称中含有敏感词汇，请重新输入！");
            return;
        }

        // DF.playerData.Name is only written after the server confirms, so a failed request leaves
        // the local name unchanged.
        if (await NetManager.Instance.GameService.ChangeNickname(name))
        {
            DF.playerData.Name = name;
            GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(892));
            UIManager.Instance.CloseUIAll();
            TalletiaSDKManger.instance.LoadInfo(LoadType.createRole);
            TalletiaSDKManger.instance.LoadInfo(LoadType.enterServer);
        }

        else
        {
            GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(890));
        }

    }

  
}
