/*
 * Keeps DF.language, the saved "language" preference and the dropdown in step, and refreshes the
 * text of four UI singletons when the player picks a language.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 语言选择脚本，绑定在下拉框对象上
/// </summary>
public class LanguageSelect : MonoBehaviour
{
    public Dropdown language;//下拉框


    private void Awake()
    {
        // A saved 0, or no saved key, gives 0; any other saved value gives 1.
        if (PlayerPrefs.HasKey("language"))
        {
            if (PlayerPrefs.GetInt("language") == 0)
            {
                DF.language = 0;
                language.value = 0;
            }
            else
            {
                DF.language = 1;
                language.value = 1;
            }
        }
        else
        {
            DF.language = 0;
            language.value = 0;
        }
    }

    void Start()
    {
        // The listener is added in Start, after Awake has set the dropdown, so the initial value
        // does not trigger it. Values other than 0 and 1 change nothing but still refresh the
        // texts.
        language.onValueChanged.AddListener(delegate (int value)
        {
            switch (value)
            {
                case 0:
                    DF.language = 0;
                    PlayerPrefs.SetInt("language", 0);
                    break;
                case 1:
                    DF.language = 1;
                    PlayerPrefs.SetInt("language", 1);
                    break;
                default:
                    break;
            }
            LoginUIText.instance.language();
            NetPanelLocal.instance.Langue();
            GameMangerText.instance.Language();
            ChatText.instance.Langue();
        });//点击下拉框，选择触发的函数
    }
}
