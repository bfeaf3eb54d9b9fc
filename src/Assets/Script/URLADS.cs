/*
 * Opens the inspector-set url through Application.OpenURL on request.
 */
using UnityEngine;
using UnityEngine.UI;

public class URLADS : MonoBehaviour
{

    public string url;
    public void OpenURL()
    {
        Application.OpenURL(url);
    }
}
