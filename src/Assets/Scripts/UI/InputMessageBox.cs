/*
 * Handles the code-redemption dialog. Buttons close the dialog, open a web page, or submit the
 * typed code. SendCodeMessage awaits the server's CdKey check and picks a message from the result
 * code. Results 1 and 2 go to OnCode, which adds the granted gold, diamonds, layers and items to
 * DF.playerData, then refreshes the panel and the derived player stats.
 */
using UnityEngine;
using ChatApp.Shared;
using UnityEngine.UI;

/// <summary>
/// 输入兑换码,点击领取之后
/// </summary>
public class InputMessageBox : MonoBehaviour
{
    public Text exchangeTitle; //兑换码面板标题
    public Text inputTip;   //请输入兑换码
    public Button quteBtn;  //取消按钮
    public Button okBtn;    //确认按钮
    public Button gotoWebBtn;    //跳转到兑换码网址去领取
    public InputField InputField; //输入框
    /// <summary>
    /// Set in Awake, so it points at the most recently awakened dialog.
    /// </summary>
    public static InputMessageBox instance;

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
      exchangeTitle.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(190);
      inputTip.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(191);
        gotoWebBtn.onClick.AddListener(delegate ()
        {
            Application.OpenURL("https://www.redeem-codes.example/redeem");
        });

        quteBtn.onClick.AddListener(delegate ()
        {
            UIManager.Instance.CloseUI(EnumUIType.InputMessageBox);
        });

        okBtn.onClick.AddListener(delegate ()
        {
            // The length check runs on the untrimmed text, and only the trimmed code is sent. For
            // example, "  abc  " has length 7, passes the check, and is sent as "abc".
            if (string.IsNullOrEmpty(InputField.text)|| InputField.text.Length<6)
            {
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(2));
                return;
            }
            SendCodeMessage(InputField.text.Trim());
        });
    }

    /// <summary>
    /// 客户端发送的内容是CDKEY字符串,接收到之后会和已有的CDKey比较,确定是否能兑换
    /// </summary>
    /// <param name="code"></param>
    public async void SendCodeMessage(string code)
    {
        // A result code with no matching case shows nothing. The input is still cleared after the
        // switch in every case.
        var cdResult = await NetManager.Instance.GameService.CdKey(code);
        switch (cdResult.Result)
        {
            case -3:
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(4));
                break;
            case -2:
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(3));
                break;
            case -1:
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(388));
                // Only the -1 result increments DF.NetBugNum.
                DF.NetBugNum++;
                break;
            case 1:
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(389));
                OnCode(cdResult);
                break;
            case 2:
                GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(390));
                OnCode(cdResult);
                break;
        }
        InputField.text = string.Empty;
    }

    /// <summary>
    /// 收到服务端返回的兑换消息,刷新界面,增加钱数
    /// </summary>
    /// <param name="_result"></param>
    public void OnCode(CodeResponse _result)
    {
        InputField.text = string.Empty;
        //金币
        DF.playerData.DataGold += _result.Gold;
        DF.playerData.Diamond += _result.Diamond;
        string showtip = "恭喜您 ";
        if (_result.Layers > 0)
        {
            // A positive Layers value replaces the current layer count instead of adding to it.
            // DataBoNum_yg is set to that value plus 999; for example, 50 gives 1049.
            DF.playerData.DataBoNum = _result.Layers;
            DF.playerData.DataBoNum_yg = _result.Layers + 999;
            showtip += " 当前层数修改为 : " + _result.Layers;
        }

        // Without items, the gold and diamond gains are listed in a message box. With items, a HUD
        // message is shown, the items go into the backpack and the award display, and the backpack
        // info is processed.
        if (_result.ItemDic.Count == 0)
        {
            if (_result.Gold > 0)
            {
                showtip += " 获得金币 : " + _result.Gold;
            }
            if (_result.Diamond > 0)
            {
                showtip += " 获得魔石 : " + _result.Diamond;
            }
            GameManager.Instance.OpenMessageBox(showtip,40,1,"普通弹窗",null);
        }
        else
        {
            GameManager.Instance.ShowHUD(showtip);
            GameManager.Instance.BackPackAddIteamList(_result.ItemDic);
            GameManager.Instance.AwardIteam(5, _result.Gold, _result.Diamond, _result.ItemDic);
            ATM.ATMTools.DisposeBackPackInfo();
        }
        ScrUIRightPanle.Instance.刷新UI金币();
        DF.pDt = GameData.LoadingPDtByTCP(DF.playerData);
        ScrUIRightPanle.Instance.刷新塔的各项属性();
    }
}
