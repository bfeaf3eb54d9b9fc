/*
 * Holds ad button and display references plus an AdsDiamondPanel, and registers a click listener
 * on btn at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdsDemo : MonoBehaviour
{
    public Button btn;

    public Transform timeNode;
    public Text timeText;
    public Transform adsNum;
    public Text adsNumText;
    public bool ready = false;
    public AdsDiamondPanel adp;
    void Start()
    {
        btn.onClick.AddListener(()=> {

   
        });
    }
}
