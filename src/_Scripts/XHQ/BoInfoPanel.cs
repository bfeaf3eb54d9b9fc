/*
 * Popup text panel reached through the static Instance. It hides itself at Start, and ChangeText
 * shows the given string, plays the XHQ_ChangeText sound and schedules CloseUI to hide the panel 3
 * seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoInfoPanel : MonoBehaviour
{
    public Text text;
    public static BoInfoPanel Instance;
    private void Awake()
    {
        Instance = this;
    }
    private void Start()
    {
        CloseUI();
    }

    public void CloseUI()
    {
        this.transform.gameObject.SetActive(false);
    }


    public void ChangeText(string str)
    {
        this.transform.gameObject.SetActive(true);
        text.text = str;
        AudioManager.Instance.PlayAudioEffect("XHQ_ChangeText", 1.2f, 1f);
        Invoke("CloseUI",3f);
    }
}
