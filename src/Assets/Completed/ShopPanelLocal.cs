/*
 * Keeps the latest shop panel in the static Instance. It shows the English title sprite when
 * DF.language is 1 and the Chinese one for any other value, and it hides the panel when the quit
 * button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopPanelLocal : MonoBehaviour
{
    public Image shopPanelTitle;
    public Sprite shopPanelTitle_english, shopPanelTitle_chinese;
    public Button quiteBtn;

    public static ShopPanelLocal Instance;
    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        if (DF.language == 1)
        {
            this.shopPanelTitle.sprite = this.shopPanelTitle_english;
        }
        else
        {
            this.shopPanelTitle.sprite = this.shopPanelTitle_chinese;
        }

        quiteBtn.onClick.AddListener(() =>
        {
            this.transform.gameObject.SetActive(false);
        });
    }
}
