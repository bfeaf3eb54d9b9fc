/*
 * Localizes the chat panel. Langue fills the tab, send and input-field labels from TextDataManger
 * by fixed ids, then picks the font size and header sprite from DF.language. Start applies it
 * once, and the static instance set in Awake lets other code call Langue again.
 */
using UnityEngine;
using UnityEngine.UI;
public class ChatText : MonoBehaviour
{
    public Text zongheBtnText;
    public Text systemBtnText;
    public Text playerBtnText;
    public Text teamBtnText;
    public Text sendBtnText;

    public Image chat;
    public Sprite chineseChat;
    public Sprite eenglishChat;
    public  Text inputFiledText;
    public static ChatText instance;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        Langue();
    }
    public  void Langue()
    {
        zongheBtnText.text = TextDataManger.Instance.LocalLanguageDesc(492);
        systemBtnText.text = TextDataManger.Instance.LocalLanguageDesc(493);
        playerBtnText.text = TextDataManger.Instance.LocalLanguageDesc(494);
        teamBtnText.text = TextDataManger.Instance.LocalLanguageDesc(495);
        sendBtnText.text = TextDataManger.Instance.LocalLanguageDesc(496);
        inputFiledText.text = TextDataManger.Instance.LocalLanguageDesc(774);
        // Language 0 gets size 36 and chineseChat, and every other value gets size 12 and
        // eenglishChat; the send and input labels keep their font size in both cases.
        if (DF.language==0)
        {
            zongheBtnText.fontSize = 36;
            systemBtnText.fontSize = 36;
            playerBtnText.fontSize = 36;
            teamBtnText.fontSize = 36;
            chat.sprite = chineseChat;
        }
        else
        {
            zongheBtnText.fontSize = 12;
            systemBtnText.fontSize = 12;
            playerBtnText.fontSize = 12;
            teamBtnText.fontSize = 12;
            chat.sprite = eenglishChat;
        }
    }
}
