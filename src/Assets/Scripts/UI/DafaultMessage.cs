/*
 * Logs a fixed message whenever the sureBtn toggle turns on; turning it off does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
public class DafaultMessage : MonoBehaviour {
    public Toggle sureBtn;
    void Start()
    {
        sureBtn.onValueChanged.AddListener((bool value) =>
        {
            if (value)
            {
                Debug.Log("Hello Word");
            }
        });
    }
    
}
