using UnityEngine;
using UnityEngine.UI;

public class PaySample : MonoBehaviour
{
    public string index;
    public Button btn;
    // Start is called before the first frame update
    void Start()
    {
        // index goes unchanged to RequestOrder; each button carries its own Inspector value.
        btn.onClick.AddListener(() => {
            GameManager.Instance.RequestOrder(index);
        });
    }

    
}
