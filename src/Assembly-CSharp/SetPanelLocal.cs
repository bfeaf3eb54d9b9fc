/*
 * Shows a result message with a next button. Awake publishes the instance, Start wires the buttons
 * and hides the panel, and ShowText reactivates it with new text.
 */
using UnityEngine.UI;
using UnityEngine;

public class SettlementPanelLocal : MonoBehaviour
{
    public Text Str;
    public Button nextBtn;
    public Button quiteBtn;
    public static SettlementPanelLocal Instance;
    

    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Both branches hide the panel after the scene call. A DF.XHQ_1网络_2单机 of 1 calls
        // BackGameScence(false); any other value calls GotoXHQLocalScence.
        nextBtn.onClick.AddListener(() =>
        {
            //下一关
            if (DF.XHQ_1网络_2单机 == 1)
            {
                GameManager.Instance.BackGameScence(false);
                gameObject.SetActive(false);
            }
            else
            {
                GameManager.Instance.GotoXHQLocalScence();
                gameObject.SetActive(false);
            }
        });
        quiteBtn.onClick.AddListener(() =>
        {
        });
        this.gameObject.SetActive(false);
    }

    public void ShowText(string str)
    {
        this.gameObject.SetActive(true);
        Str.text = str;
    }
}
