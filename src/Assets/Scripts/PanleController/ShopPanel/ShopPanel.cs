/*
 * Sets the shop title sprite from DF.language, where 1 picks English and anything else Chinese. It
 * publishes ShopPanel.Instance in Awake, and the quit button closes all UI through UIManager.
 */
using Grpc.Core;
using UnityEngine;
using UnityEngine.UI;

public class ShopPanel : MonoBehaviour
{
    
    public Image shopPanelTitle;
    public Sprite shopPanelTitle_english;
    public Sprite shopPanelTitle_chinese;
    public Button quiteBtn;
    public static ShopPanel Instance;
    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        if (DF.language == 1)
        {
            shopPanelTitle.sprite = shopPanelTitle_english;
        }
        else
        {
            shopPanelTitle.sprite = shopPanelTitle_chinese;
        }
        quiteBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUIAll();
        });
    }
}
