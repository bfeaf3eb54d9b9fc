/*
 * Runs a start panel that reads a saved choice, fetches a notice text over HTTP and builds one
 * toggle for each entry in togs that has a matching entry in types. Picking a toggle copies that
 * entry's ip, port and version into the panel and rebinds okBtn, either to connect and check the
 * server version or to load the local scene. Awake must run before Start, since it sets instance
 * and togs, which 默认选择Fun and Langue read. Langue runs once from Start and again when the notice
 * arrives, each time rebuilding the toggles and reselecting 默认选择.
 */
using Grpc.Core;
using MagicOnion.Client;
using MessagePack;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System;
using UnityEngine.Networking;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NetPanelLocal : MonoBehaviour
{
    public bool adsTog;
    /// <summary>
    /// Index into togs of the chosen toggle. 默认选择Fun restores it from PlayerPrefs, and a toggle's
    /// listener updates it when that toggle turns on.
    /// </summary>
    int 默认选择;
    /// <summary>
    /// Each entry whose type equals a togs element gets its own toggle, so two entries with the
    /// same type give two toggles.
    /// </summary>
    public List<NetInfo> types = new List<NetInfo>();
    /// <summary>
    /// Filled only by 平台选择, with a single entry, so the only valid index is 0.
    /// </summary>
    List<NetType> togs;
    public Transform togSNode;
    public GameObject netTog;
    public Button okBtn;
    public Transform LoginPanel;

    /// <summary>
    /// The okBtn listeners read ipAddress and port when clicked, not when they are added.
    /// </summary>
    private string ipAddress;
    private int port;
    public Text titleText;
    public Text contentText;
    public Text goBtnText;

    private void Awake()
    {
        // Awake runs before Start, so text data, instance and togs are ready when Start uses them.
        Singleton<TextDataManger>.Instance.InitData();
        instance = this;
        平台选择();
    }
    public IEnumerator GetRequest()
    {
        // The host comes from GAME_SERVER_HOST, or loopback when that variable is unset.
        string uri = "http://" + (Environment.GetEnvironmentVariable("GAME_SERVER_HOST") ?? "127.0.0.1") + "/Notice.txt";

        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();

            // On failure webStr keeps its previous value, and Langue is not called again.
            if (webRequest.isHttpError || webRequest.isNetworkError)
            {
                Debug.LogError(webRequest.error + "\n" + webRequest.downloadHandler.text);
            }
            else
            {
                DF.webStr = webRequest.downloadHandler.text;
                if (NetPanelLocal.instance != null)
                {
                    NetPanelLocal.instance.Langue();
                }
            }
        }
    }

    public static NetPanelLocal instance;
    public int ls_计数cc;
    public Toggle agreeXY;
    public Button okXY;
    public Transform xyNode;
    public Button watchXY;

    void Start()
    {
        // Setting agreeXY.isOn here also fires the agreeXY listener below.
        okXY.onClick.AddListener(() =>
        {
            xyNode.gameObject.SetActive(false);
            agreeXY.isOn = true;
        });

        // Stores the key only when the toggle turns on. Turning it off leaves any stored value in
        // place.
        agreeXY.onValueChanged.AddListener((bool value) =>
        {
            DF.agreeXY = value;
            if (value)
            {
                PlayerPrefs.SetInt("agreeXY", 1);
            }
        });
        // The coroutine pauses at SendWebRequest, so the Langue call below runs first with
        // whatever webStr already holds.
        StartCoroutine(GetRequest());
        默认选择Fun();
        Langue();
        // Creates the GameManger prefab only when no object has the clone's name, so reloading the
        // panel does not add a second one.
        if (GameObject.Find("GameManager(Clone)") == null)
        {
            Instantiate(GameManger);
        }
    }
    public GameObject GameManger;
    void Update()
    {
        // Checked every frame, so okBtn stays disabled until agreeXY is on.
        okBtn.interactable = agreeXY.isOn;
    }
    public void 平台选择()
    {
        togs = new List<NetType>() { NetType.TapTap };
        DF.QQGroup = "  [  QQ Group : 100000000  ] "; 
    }

    public void Langue()
    {
        titleText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(699); //"活动公告";
        contentText.text = DF.webStr;
        goBtnText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(704); //"已知晓";
        // Rebuilds the toggles first and then reselects 默认选择, so okBtn gets the listener for that
        // entry.
        ChangeNetType();
        选择并附上信息(默认选择);
    }
    private void 默认选择Fun()
    {
        // A stored index is used only if it is below togs.Count. For example, a stored 3 with one
        // entry falls back to 0.
        if (PlayerPrefs.HasKey("NetSelectIndex") && togs.Count > PlayerPrefs.GetInt("NetSelectIndex"))
            默认选择 = PlayerPrefs.GetInt("NetSelectIndex");
        else
            默认选择 = 0;
    }

    #region 联网部分

    public void InvokeFunc()
    {
        // Runs 2 seconds after Connect through Invoke. If the connection is still down, adsTog
        // decides between the localized text plus the group text and a fixed message.
        if (!NetManager.Instance.IsConnected)
        {
            if (DF.adsTog)
            {
                GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(325) + DF.QQGroup, 45, 1f, "版本校验", null);
            }
            else
            {
                GameManager.Instance.OpenMessageBox(" 游戏更新  请去平台更新(不用删，直接下载覆盖，保护好密码账号别忘了) ", 45, 1f, "版本校验", null);
            }
            Debug.Log("erro = >InvokeFunc");
        }
    }
    //离线
    public void Original()
    {
        // Shows this panel at normal scale and hides LoginPanel.
        transform.localScale = Vector3.one;
        Debug.Log("UNITY_ANDROID enter ->  TalletiaSDKManger.instance.LoginIn()");
        LoginPanel.gameObject.SetActive(false);
    }
    //在线
    public async void CheckVersion()
    {

        Debug.Log(" -> CheckVersion");
        // The steps below run only after the gateway returns its version.
        int version = await NetManager.Instance.GatewayService.GetVersion();
        DF.NetVersoin = version;
        // Hides this panel by scaling it to zero. LoginPanel is activated but also scaled to zero.
        transform.localScale = Vector3.zero;
        Debug.Log("UNITY_ANDROID enter ->  TalletiaSDKManger.instance.LoginIn()");
        LoginPanel.gameObject.SetActive(true);
        LoginPanel.transform.localScale = Vector3.zero;
        TalletiaSDKManger.instance.LoginIn();
        LoginUI.Instance.UpdateLoginUINetClient(true);

        CloseWaitingPanelFun();
    }

    public void CloseWaitingPanelFun()
    {
        // Runs after NetVersoin is set. A zero or any mismatch shows the message, for example a
        // server version of 5 against an entry version of 4.
        if (DF.NetVersoin == 0 || DF.NetVersoin != DF.GameVersoin)
        {
            if (DF.adsTog)
            {
                GameManager.Instance.OpenMessageBox(Singleton<TextDataManger>.Instance.LocalLanguageDesc(325) + DF.QQGroup, 45, 1f, "版本校验", null);
            }
            else
            {
                GameManager.Instance.OpenMessageBox("游戏更新了 删了原包 再去平台下载就好了  如有疑问请咨询客服", 45, 1f, "版本校验", null);
            }
            Debug.Log("erro = >CloseWaitingPanelFun");
        }
    }

    private void ChangeNetType()
    {
        // Clears every existing toggle before new ones are created.
        for (int i = 0; i < togSNode.childCount; i++)
        {
            Destroy(togSNode.GetChild(i).gameObject);
        }
        if (togs.Count > 0)
        {
            for (int i = 0; i < togs.Count; i++)
            {
                // Passes i so each toggle's listener records its position in togs.
                NetTog(togs[i], i);
            }
        }
    }

    /// <summary>
    /// For each types entry that matches togs[index], turns on the child toggle at index and
    /// applies that entry the same way a toggle's own listener does.
    /// </summary>
    void 选择并附上信息(int index)
    {
        foreach (var item in types)
        {
            if (togs[index] == item.type)
            {
                togSNode.GetChild(index).GetComponent<Toggle>().isOn = true;
                ipAddress = item.ip;
                port = item.port;
                DF.GameVersoin = item.versions;
                // Removes the runtime listeners first so that repeated selections don't stack
                // handlers on okBtn.
                okBtn.onClick.RemoveAllListeners();
                if (item.是否联网操作)
                {
                    // Online path: sets mode 1, saves the index, connects with insecure
                    // credentials, schedules InvokeFunc after 2 seconds and starts CheckVersion.
                    okBtn.onClick.AddListener(() =>
                    {
                        Debug.Log(" okBtn -> CheckVersion");
                        DF.XHQ_1网络_2单机 = 1;
                        PlayerPrefs.SetInt("NetSelectIndex", index);
                        DF.adsTog = adsTog;
                        NetManager.Instance.Connect(ipAddress, port, ChannelCredentials.Insecure);
                        Invoke("InvokeFunc", 2f);
                        CheckVersion();
                    });
                }
                else
                {
                    // Offline path: sets mode 2, saves the index and loads the local scene.
                    okBtn.onClick.AddListener(() =>
                    {
                        DF.XHQ_1网络_2单机 = 2;
                        PlayerPrefs.SetInt("NetSelectIndex", index);
                        DF.adsTog = adsTog;
                        GameManager.Instance.GotoXHQLocalScence();
                    });
                }
            }
        }
    }

    private void NetTog(NetType tog, int index)
    {
        foreach (var item in types)
        {
            if (item.type == tog)
            {
                GameObject go = Instantiate(netTog, togSNode);
                go.transform.SetParent(togSNode);
                go.GetComponent<Toggle>().isOn = false;
                go.GetComponent<Toggle>().group = togSNode.GetComponent<ToggleGroup>();
                // The label text is looked up by the entry's name id.
                go.transform.Find("Label").GetComponent<Text>().text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(item.name);
                // When this toggle turns on, the listener repeats the steps of 选择并附上信息 and also
                // sets 默认选择, so a later Langue keeps this choice.
                go.GetComponent<Toggle>().onValueChanged.AddListener((bool value) =>
                {
                    if (value)
                    {
                        默认选择 = index;
                        ipAddress = item.ip;
                        port = item.port;
                        DF.GameVersoin = item.versions;
                        okBtn.onClick.RemoveAllListeners();
                        if (item.是否联网操作)
                        {
                            okBtn.onClick.AddListener(() =>
                            {
                                Debug.Log(" okBtn -> CheckVersion");
                                DF.XHQ_1网络_2单机 = 1;
                                PlayerPrefs.SetInt("NetSelectIndex", index);
                                DF.adsTog = adsTog;
                                NetManager.Instance.Connect(ipAddress, port, ChannelCredentials.Insecure);
                                Invoke("InvokeFunc", 2f);
                                CheckVersion();
                            });
                        }
                        else
                        {
                            okBtn.onClick.AddListener(() =>
                            {
                                DF.XHQ_1网络_2单机 = 2;
                                PlayerPrefs.SetInt("NetSelectIndex", index);
                                DF.adsTog = adsTog;
                                GameManager.Instance.GotoXHQLocalScence();
                            });
                        }
                    }
                });
            }
        }
    }
    #endregion
}
