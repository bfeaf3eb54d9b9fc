/*
 * Fills eight UI Text labels with localized strings looked up by numeric ID from the
 * TextDataManger singleton, at Start and whenever Language is called again.
 */
using UnityEngine;
using UnityEngine.UI;

public class xinmoText : MonoBehaviour
{
    public Text title;
    public Text title_fu1;
    public Text title_fu2;
    public Text BottomText;
    public Text 新Text;
    public Text 总Text;
    public Text 全部兑换并退出BtnText;
    public Text 直接退出BtnText;
    /// <summary>
    /// Set in Awake, so it holds the most recently awoken instance and is null before any Awake
    /// runs.
    /// </summary>
    public static xinmoText Instance;
    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        Language();
    }
    /// <summary>
    /// Every Text field must be assigned, or the first unassigned one throws and the labels after
    /// it stay unchanged.
    /// </summary>
    public void Language()
    {
        title.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(777);
        title_fu1.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(779);
        title_fu2.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(780);
        BottomText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(778);

        新Text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(781);
        总Text.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(782);

        全部兑换并退出BtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(787);
        直接退出BtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(788);
    }
}
