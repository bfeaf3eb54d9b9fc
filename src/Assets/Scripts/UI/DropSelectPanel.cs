/*
 * Queue of pending three-item drop groups, kept in DF.dropGroupList oldest first, with one child
 * row per group under selectTeamNode. Groups enter through AddNewDropGroup. They leave when an
 * item is picked by click or by keys 1 to 3, through overflow, or through auto-collect. Each
 * change ends in UpdateDropSelectPanel, which rebinds every row to its current list index.
 */
using UnityEngine;
using ZendaNix;

public class DropSelectPanel : MonoBehaviour
{
    public Transform selectTeamNode;
    public static DropSelectPanel Instance;
    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        ClearSelectPanel();
        Check按钮位置();
    }

    void Update()
    {
        // Keys 1, 2 and 3 on the top row or keypad take element 0, 1 or 2 of the oldest group. An
        // empty list returns out of Update entirely.
        if (Input.GetKeyDown(KeyCode.Alpha1) || Input.GetKeyDown(KeyCode.Keypad1))
        {
            if (DF.dropGroupList.Count == 0)
            {
                return;
            }
            GameData.IteamDataAnalysisXHQ(DF.dropGroupList[0][0], true);
            DF.dropGroupList.RemoveAt(0);
            UpdateDropSelectPanel();            
        }
        if (Input.GetKeyDown(KeyCode.Alpha2) || Input.GetKeyDown(KeyCode.Keypad2))
        {
            if (DF.dropGroupList.Count == 0)
            {
                return;
            }
            GameData.IteamDataAnalysisXHQ(DF.dropGroupList[0][1],true);
            DF.dropGroupList.RemoveAt(0);
            UpdateDropSelectPanel();           
        }
        if (Input.GetKeyDown(KeyCode.Alpha3) || Input.GetKeyDown(KeyCode.Keypad3))
        {
            if (DF.dropGroupList.Count == 0)
            {
                return;
            }
            GameData.IteamDataAnalysisXHQ(DF.dropGroupList[0][2], true);
            DF.dropGroupList.RemoveAt(0);
            UpdateDropSelectPanel();          
        }
    }
    public void Check按钮位置()
    {
      // Example: at 2400x1000 the ratio is 2.4, above 1.8, so with DF.刘海偏移开关 on the panel moves
      // right by (2400 - 1000*1.8)/4 = 150. Otherwise it sits at zero.
      float x  =(float)(Screen.width - Screen.height *1.8)/4;
        if ((float)Screen.width/Screen.height > 1.8&& DF.刘海偏移开关)
        {
            transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, 0);
        }
        else
        {
            transform.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        }
    }
    public void ClearSelectPanel()
    {
        DF.dropGroupList.Clear();
        UpdateDropSelectPanel();
    }
    /// <summary>
    /// 添加新的 三组掉落数据
    /// </summary>
    /// <param name="group"></param>
    public void AddNewDropGroup(int[] group)
    {
        // Only arrays of exactly three are queued; anything else just triggers a refresh.
        if (group !=null&&group.Length==3)
        {
            // With six or more groups queued, the oldest is resolved by the element at
            // Utils.GetInt3Index() and removed first, so a full list stays at six after the add.
            if (DF.dropGroupList.Count>=6)
            {
                GameData.IteamDataAnalysisXHQ(DF.dropGroupList[0][Utils.GetInt3Index()],true);
                DF.dropGroupList.RemoveAt(0);
            }
            DF.dropGroupList.Add(group);
            if (XHQDataInfoManger.Instance.isAutoGet)
            {
                AutoGetDropGroup();
            }
        }
        UpdateDropSelectPanel();
    }
    /// <summary>
    /// 同意  获取 处理 所有材料
    /// </summary>
    void AutoGetDropGroup()
    {
        // Resolves every queued group, including the one just added, by the element at
        // Utils.GetInt3Index(), then empties the list. Clearing after the loop keeps the foreach
        // from seeing the list change.
        if (DF.dropGroupList.Count>0)
        {
            foreach (var Value in DF.dropGroupList)
            {
                GameData.IteamDataAnalysisXHQ(Value[Utils.GetInt3Index()], true);                                   
            }
            DF.dropGroupList.Clear();
            UpdateDropSelectPanel();
        }
    }
    /// <summary>
    /// 根据  dropGroupList  里的数据更新 八音内容
    /// </summary>
    public void UpdateDropSelectPanel()
    {
        
        // Rows beyond the list are bound to a zero array, so their items hold id 0 and ignore
        // clicks, and are then hidden. Groups beyond the number of child rows are not shown.
        if (DF.dropGroupList.Count>0)
        {
            selectTeamNode.gameObject.SetActive(true);
            
            for (int i = 0; i < selectTeamNode.childCount; i++)
            {
                Transform NodeObj = selectTeamNode.GetChild(i);
                if (i<DF.dropGroupList.Count)
                {
                    NodeObj.gameObject.SetActive(true);
                    NodeObj.GetComponent<DropSelectTeam>().UpdateDropItemList(DF.dropGroupList[i],i);  
                }
                else 
                {
                    NodeObj.GetComponent<DropSelectTeam>().UpdateDropItemList(new int[3],i);
                    NodeObj.gameObject.SetActive(false);
                }             
            }
        }
        else
        {
             selectTeamNode.gameObject.SetActive(false);
        }
    }
}
