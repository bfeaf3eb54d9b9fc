/*
 * Shows one slot of a combination row. MyCJGSample pushes data in through UpdateMyCJGIteamInfo,
 * and turning the toggle on shows the picker and asks the owning MyCJGSample to list items for
 * this slot's number.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyCJGSampleIteam : MonoBehaviour
{
    public int num;//节点序列
    public Image suo;//锁
    public Text zj;//获奖
    public Text sx;//命格
    public int index;//藏经阁下标
    public Image icon;//图片
    public Toggle select;
    public CjgSample info;
    public Transform bpNode;//背包UI在的 Node
    public Transform sampleNode;  // 展示藏经阁的 Node 后面的 UI

    void Start()
    {
        // Replaces any inspector value with the SelectNode found three parents up.
        bpNode = transform.parent.parent.parent.Find("SelectNode");
        select.onValueChanged.AddListener((bool value) =>
        {
            bpNode.gameObject.SetActive(value);
            if (value)
            {
                sampleNode.GetComponent<MyCJGSample>().UpdateBackPackNode(num);
            }
        });
    }


    public void UpdateMyCJGIteamInfo(CjgSample _info, BtnType btnType, Transform _sampleNode, int _index, int _num)
    {
        num = _num;
        info = _info;
        index = _index;
        // Resetting isOn fires the listener with false, which hides bpNode.
        select.isOn = false;
        sampleNode = _sampleNode;
        //是否可选组合
        select.interactable = (_info.suo == false && btnType == BtnType.WaitSure || _info.suo == false && btnType == BtnType.Sure);
        suo.gameObject.SetActive(_info.suo);
        zj.gameObject.SetActive(_info.isZJ);
        icon.gameObject.SetActive(_info.iteam > 0);
        sx.gameObject.SetActive(_info.iteam > 0);
        if (_info.iteam > 0)
            icon.sprite = ResManger.instance.LoadSprite(GameData.GetIteamIcon(_info.iteam));
        // Slot 0 of an entry with an empty first item is auto-selected and the picker filled
        // directly.
        if (num == 0 && DF.myCJGSamples[_index].cjgSamples[0].iteam == 0)
        {
            select.isOn = true;
            sampleNode.GetComponent<MyCJGSample>().UpdateBackPackNode(num);
        }
    }

}
