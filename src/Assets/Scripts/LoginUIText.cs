/*
 * Fills the login and registration labels with localized strings that TextDataManger looks up by
 * numeric ID. Awake stores the component in a static field, so other code can call language()
 * again to refresh every label. Start hooks up the website button, hides that button and then
 * applies the text once.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoginUIText:MonoBehaviour
{
    public Text title;//显示内容需要编辑的文本
    public Text logunBtn;//按钮
    public Text registerBtn;//按钮
    public Text warningText;//警告文本
    public Text tipText;//提示文本

    //登录界面的UI
    public Text account;
    public Text password;
    //注册面板
    public Text IDTitleText_register;
    public Text IDText_register;
    public Text PasswordTitleText_register;
    public Text passwordText_register;
    public Text nameTitle_register;
    public Text name_register;
    public Text tip1_IDText_register;
    public Text tip2_IDText_register;
    public Text okBtnText;

    public Text WebBtnText;

    public Button guanWangBtn;

    public Text agreeLable;

    public Text xyBtnText;
    /// <summary>
    /// Each Awake overwrites this field, so with several instances it points to the last one to
    /// wake, and it stays null until one wakes.
    /// </summary>
    public static LoginUIText instance;

    private void Awake()
    {
        instance = this;
    }

    void Start ()
    {
        guanWangBtn.onClick.AddListener(() =>
        {
            Application.OpenURL("https://www.game-portal.example/home");
        });
        // The listener is attached before the button is hidden, so it only fires if other code
        // shows the button again.
        guanWangBtn.gameObject.SetActive(false );
        language();
    }

    /// <summary>
    /// Each call reads the current language tables again and overwrites all these labels;
    /// warningText and the website button are not set here. Some IDs are shared: both register
    /// input labels use 97, both tips use 158, and the register ID and password titles reuse the
    /// login labels' 126 and 127.
    /// </summary>
    public void language() {
        title.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(124);
        logunBtn.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(128);
        registerBtn.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(129);
        // The DF.adsTog flag picks tip string 125 when set and 902 when not.
        if (DF.adsTog) {
            tipText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(125);
        } else {
            tipText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(902);
        }
         
        account.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(126);
        password.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(127);
        IDText_register.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(97);
        passwordText_register.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(97);
        name_register.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(157);
        tip1_IDText_register.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(158);
        tip2_IDText_register.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(158);
        okBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(159);
        IDTitleText_register.text= Singleton<TextDataManger>.Instance.LocalLanguageDesc(126);
        nameTitle_register.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(698);
        PasswordTitleText_register.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(127);
        WebBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(705);
        agreeLable.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(839);
        xyBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(840);
    }
}
