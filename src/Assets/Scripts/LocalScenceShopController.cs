/*
 * Hides the shop panel at start and shows it when the shop button is clicked; nothing here hides
 * it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalScenceShopController : MonoBehaviour
{
    public Button ShopBtn;
    public Transform ShopPanel;
    void Start()
    {
        ShopPanel.gameObject.SetActive(false );
        ShopBtn.onClick.AddListener(() =>
        {
            ShopPanel.gameObject.SetActive(true);
        });
    }


}
