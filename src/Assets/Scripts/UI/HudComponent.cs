/*
 * Shows Str in the text, then destroys the parent object 2.2 seconds after Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class HudComponent : MonoBehaviour
{
    public Text text;
    public string Str;
    void Start()
    {
        text.text = Str;
        Invoke("SetFalase", 2.2f);
    }
    void SetFalase()
    {
        Destroy(transform.parent.gameObject);
    }
}
