/*
 * Fills six labels once in Start with localized text from TextDataManger; the title joins two
 * entries on separate lines.
 */
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;

public class PvpText : MonoBehaviour
{
    public Text harm;
    public Text rangeDamage;
    public Text vampire;
    public Text itself;
    public Text title;
    public Text tip;
    /// <summary>
    /// The text is set only in Start, so a language change while this object exists leaves these
    /// labels as they were.
    /// </summary>
    void Start()
    {
        harm.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(192);
        rangeDamage.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(193);
        vampire.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(194);
        itself.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(195);
        title.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(196) +"\n"+ Singleton<TextDataManger>.Instance.LocalLanguageDesc(197);
        tip.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(200);
    }
    
}
