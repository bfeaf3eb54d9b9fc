/*
 * Shows localized tip text (entry 899) when started, and closes every open UI when the close
 * button is clicked.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ZendaNix;


public class APTipPanel : MonoBehaviour
{
    public Button closeBtn;
    public Text tip;
    void Start()
    {
        closeBtn.onClick.AddListener(delegate ()
        {
            UIManager.Instance.CloseUIAll();
        });

        tip.text = TextDataManger.Instance.LocalLanguageDesc(899);
    }
}
