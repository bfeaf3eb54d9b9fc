/*
 * Runs the panel for building one of four tower types on a clicked map cell. GetMapInfo stores the
 * cell position and its click handler. ChangeTransform then moves the panel beside the cell,
 * recomputes prices and sets which toggles can be pressed. Toggle listeners record the chosen
 * type, prefab name and index TrType and move the map icon. OK deducts that price from DF.goldXhq,
 * instantiates the prefab under XHQManage.Instance.Tr__, registers the new tower and closes the
 * panel. Prices are refreshed only in ChangeTransform, so it must run each time before OK.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 建造塔时显示的UI
/// </summary>
public class TownerSelectBuildPanel : MonoBehaviour
{
    public static TownerSelectBuildPanel Instance;
    public Transform panel;
    public Toggle toggle_爆;
    public Text label_爆;
    public Toggle toggle_魔;
    public Text label_魔;
    public Toggle toggle_藏;
    public Text label_藏;
    public Toggle toggle_炮;
    public Text label_炮;
    public Button okBtn;
    public Text okBtnText;
    public Button quiteBtn;

    private TowerType selectTown;
    /// <summary>
    /// Index into priceList, btns and DF.已建造塔x的数量Xhq, so it must stay in 0 to 3 and follow the
    /// order of btns.
    /// </summary>
    private int TrType;
    private Vector3 mapXY;
    private XHXCubeClickEvent map;
    private string 塔的类名称="";
    /// <summary>
    /// Running counter for this panel, raised before each assignment, so the first tower built gets
    /// trOder 1.
    /// </summary>
    private int trOder累加;
    /// <summary>
    /// One price per tower index. Filled only by UpdateBuildTownerPriceList.
    /// </summary>
    private float[] priceList = new float[4];
    private Toggle[] btns;

    public Sprite sun;
    public Sprite magic;
    public Sprite arrow;
    public Sprite canon;

    private void Awake()
    {
        Instance = this;
        // This order fixes the index meaning used by priceList and TrType: 0 爆, 1 魔, 2 藏, 3 炮.
        btns = new Toggle[] { toggle_爆, toggle_魔, toggle_藏, toggle_炮 };
    }

    private void Start()
    {
        // Only the switch-on event is handled, so a toggle turning off changes no state.
        toggle_爆.onValueChanged.AddListener((value) =>
        {
            if (value)
            {
                Debug.Log("选了爆射塔");
                selectTown = TowerType.太阳塔;
                塔的类名称 = "XHQSunTr1";
                TrType = 0;
                ChangeIconPosition();
                CheckBtn();
            }
        });
        toggle_魔.onValueChanged.AddListener((value) =>
        {
            if (value)
            {
                Debug.Log("选了魔法塔");
                selectTown = TowerType.魔法塔;
                塔的类名称 = "XHQMageTr1";
                TrType = 1;
                ChangeIconPosition();
                CheckBtn();
            }
        });
        toggle_藏.onValueChanged.AddListener((value) =>
        {
            if (value)
            {
                Debug.Log("选了半藏塔");
                selectTown = TowerType.弓箭塔;
                塔的类名称 = "XHQArrowTr1";
                TrType = 2;
                ChangeIconPosition();
                CheckBtn();
            }
        });
        toggle_炮.onValueChanged.AddListener((value) =>
        {
            if (value)
            {
                Debug.Log("选了排炮塔");
                selectTown = TowerType.大炮塔;
                塔的类名称 = "XHQCannonTr1";
                TrType = 3;
                ChangeIconPosition();
                CheckBtn();
            }
        });


        okBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(883);//"此地道建";

        okBtn.onClick.AddListener(() =>
        {
            Debug.Log("确认 " + selectTown.ToString());
            恢复Time();
                // The gold check is not repeated here: it relies on okBtn.interactable set by
                // CheckOKBtn. The cast to long drops any fraction of the float price.
                DF.goldXhq -= (long)priceList[TrType];
                XHQDataInfoManger.Instance.刷新全局金币();
                map.ChangeState(true);
                // The prefab path is "Towers/" plus the class name set by the selected toggle.
                UnityEngine.GameObject tower = Instantiate(Resources.Load<UnityEngine.GameObject>("Towers/" + 塔的类名称));
                tower.transform.SetParent(XHQManage.Instance.Tr__);

            // The count is raised after paying, so the next price of this type is five times
            // higher once ChangeTransform runs again. The rank info gets the sum of all four
            // counts.
            DF.已建造塔x的数量Xhq[TrType]++;
            XHQDataInfoManger.Instance.ModXHQRankInfo(XHQRankInfotype.People, (DF.已建造塔x的数量Xhq[0] + DF.已建造塔x的数量Xhq[1]+ DF.已建造塔x的数量Xhq[2]+ DF.已建造塔x的数量Xhq[3]));

            // Placed half a unit above the stored cell position.
            tower.transform.localPosition = mapXY + new Vector3(0, 0.5f, 0);
                XHQTower towerinfo = tower.GetComponent<XHQTower>();
                XHQManage.Instance.towers.Add(towerinfo);
                towerinfo.TrType = TrType;
                trOder累加++;
                towerinfo.trOder = trOder累加;

            // Closing also calls map.IntState, so GetMapInfo must have set map before this point.
            PanelShowToggle(false);
        });

        quiteBtn.onClick.AddListener(() =>
        {
            Debug.Log("取消 ");
            PanelShowToggle(false);
            恢复Time();
        });

        // Starts on the first tower type, matching TrType's default of 0.
        selectTown = TowerType.太阳塔;
        塔的类名称 = "XHQSunTr1";
        toggle_爆.isOn = true;
        // The panel starts hidden until PanelShowToggle(true) shows it.
        transform.gameObject.SetActive(false);
    }
    public void 恢复Time()
    {
        // Both confirm and cancel call this to restore the time scale.
        Time.timeScale = XHQDataInfoManger.Instance._xXum;
    }
    public void GetMapInfo(Vector3 vector3, XHXCubeClickEvent obj)
    {
        mapXY = vector3;
        map = obj;
    }

    /// <summary>
    /// 控制面板是否关闭
    /// </summary>
    /// <param name="tog"></param>
    public void PanelShowToggle(bool tog)
    {
        // Hiding dereferences map, so GetMapInfo must have been called before any close.
        transform.gameObject.SetActive(tog);
        if (tog == false)
        {
            map.IntState();
        }
    }

    #region ChangeIconPosition
    /// <summary>
    /// 更换地图图标位置
    /// </summary>
    public void ChangeIconPosition()
    {
        map.ChoseChange(selectTown);
    }

    #endregion

    /// <summary>
    /// 修改建造面板的位置
    /// </summary>
    public void ChangeTransform()
    {
        ChangeIconPosition();
        // Offsets are scaled by screen height relative to 1080. At 1920x1080, i is 1.
        float i = Screen.height / 1080f;
       Vector3 temp = Camera.main.WorldToScreenPoint(mapXY);
        // Converts the cell's screen point to an offset from the screen center, which
        // panel.localPosition then uses.
        Vector3 newXY = new Vector3(temp.x - Screen.width / 2, temp.y - Screen.height / 2, 0);
        // Example at 1920x1080 with the cell at screen (1500, 300): the offset is (540, -240). x
        // is not negative, so it loses 240 and becomes 300. y is negative, so it gains 216 and
        // becomes -24. The panel is pushed toward the center.
        if (newXY.x < 0) { newXY.x += 200 * i; } else { newXY.x -= Screen.width / 8 * i; }
        if (newXY.y < 0) { newXY.y += Screen.height / 5 * i; } else { newXY.y -= Screen.height / 5 * i; }
        panel.localPosition = newXY;

        UpdateTownerCoast();
        CheckBtn();
    }
    private void UpdateBuildTownerPriceList()
    {
        // The price is 100 × 5^count, capped at 100000000. Counts 0, 1 and 3 give 100, 500 and
        // 12500. Count 8 gives 39062500, and from count 9 the cap applies.
        if (100 * Mathf.Pow(5, DF.已建造塔x的数量Xhq[0]) >= 100000000)
        {
            priceList[0] = 100000000;
        }
        else
        {
            priceList[0] = 100 * Mathf.Pow(5, DF.已建造塔x的数量Xhq[0]);
        }
        if (100 * Mathf.Pow(5, DF.已建造塔x的数量Xhq[1]) >= 100000000)
        {
            priceList[1] = 100000000;
        }
        else
        {
            priceList[1] = 100 * Mathf.Pow(5, DF.已建造塔x的数量Xhq[1]);
        }
        if (100 * Mathf.Pow(5, DF.已建造塔x的数量Xhq[2]) >= 100000000)
        {
            priceList[2] = 100000000;
        }
        else
        {
            priceList[2] = 100 * Mathf.Pow(5, DF.已建造塔x的数量Xhq[2]);
        }
        if (100 * Mathf.Pow(5, DF.已建造塔x的数量Xhq[3]) >= 100000000)
        {
            priceList[3] = 100000000;
        }
        else
        {
            priceList[3] = 100 * Mathf.Pow(5, DF.已建造塔x的数量Xhq[3]);
        }
    }

    /// <summary>
    /// 更新建造塔所需要的换卡券
    /// </summary>
    private void UpdateTownerCoast()
    {
        UpdateBuildTownerPriceList();
        // Labels show the prices just recomputed, so they always match priceList.
        label_爆.text = ZendaNix.Utils.将数字转化kmb进(priceList[0]);
        label_魔.text = ZendaNix.Utils.将数字转化kmb进(priceList[1]);
        label_藏.text = ZendaNix.Utils.将数字转化kmb进(priceList[2]);
        label_炮.text = ZendaNix.Utils.将数字转化kmb进(priceList[3]);

    }

    /// <summary>
    /// 用来检测按钮可否按下
    /// </summary>
    public void CheckBtn()
    {
        // btns and priceList share indices, so each toggle is enabled only when gold covers its
        // own price.
        for (int i = 0; i < priceList.Length; i++)
        {
            btns[i].interactable = DF.goldXhq >= priceList[i];
        }
        CheckOKBtn();
    }

    /// <summary>
    /// 用来检测确定按钮可否按下
    /// </summary>
    private void CheckOKBtn()
    {

        // Uses the first toggle that is on. If none is on, okBtn keeps its previous interactable
        // state.
        for (int i = 0; i < btns.Length; i++)
        {
            if (btns[i].isOn)
            {
                okBtn.interactable = DF.goldXhq >= priceList[i];
                break;
            }
        }

    }
}
