using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Same as SelectTrAPT, but writes to StudySkillPanelXHQ.
/// </summary>
public class SelectTrAPTXHQ : MonoBehaviour
{

    public int code;
    public Toggle select;

    // Start is called before the first frame update
    void Start()
    {
        // Only switching on updates the selection.
        select.onValueChanged.AddListener((value) =>
        {
            if (value == true)
            {
                StudySkillPanelXHQ.instance.selectAp = code;
            }
        });
    }
}
