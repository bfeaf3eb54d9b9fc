/*
 * When its toggle turns on, this writes its code into StudySkillPanel.instance.selectAp. The Start
 * listener and OnValueChange do the same, and turning the toggle off changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectTrAPT : MonoBehaviour
{

    public int code;
    public Toggle select;


    // Start is called before the first frame update
    void Start()
    {
        select.onValueChanged.AddListener((value) =>
        {
            if(value == true)
            {
                StudySkillPanel.instance.selectAp = code;
            }
        });
    }


    public void OnValueChange(bool ison)
    {
        if (ison)
        {
            StudySkillPanel.instance.selectAp = code;
        }
    }
}
