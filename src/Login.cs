/*
 * Drives the login screen. Awake wires every panel button, starts a retrying coroutine that
 * fetches start-up info (server list, channel permissions, config), and loads locally saved
 * accounts from PlayerPrefs. After start() registers the network handlers, quick start either
 * calls the native SDK login or works against the server picked from the fetched list. On that
 * server it requests the device's account list, auto-registers a random account, logs in with a
 * stored password or opens the manual login panel. A login, register or SDK-login reply opens the
 * hall socket and sends the token, and the hall reply stores the player and shows the hall.
 * Account requests share one 3-second throttle through lastSendMessTime, and accounts persist as
 * comma-joined "name:password" pairs under the UserAccount key.
 */
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 登录界面
/// </summary>
public class Login : MonoBehaviour
{

    /// <summary>
    /// 最后使用的服务器下标
    /// </summary>
    const string LastUserNet = "LastUserNet";
    //测试用客户端类型选择
    Dropdown NETChoice = null;
    /// <summary>
    /// Clear button that calls PlayerPrefs.DeleteAll. It is visible only while the server dropdown
    /// is, that is, when getStartInfo received more than one server address.
    /// </summary>
    GameObject clearBtn = null;
    /// <summary>
    /// getStartInfo sets this to "TestResources" when more than one server is listed and to
    /// "Resources" otherwise. It is static, so it can be read without a Login instance.
    /// </summary>
    public static string LoginResFolder = "";


    //登陆服务器地址
    public List<LoginAddressData> loginAddressList = null;

    //登录按钮
    public Button loginBtn = null;

    //退出按钮
    public Button exitBtn = null;

    //首页
    Text main_LastUserNmae = null;
    /// <summary>
    /// Quick-start button. initSDKLoing hides it when the QQ/WX panel is shown instead.
    /// </summary>
    Button main_StartBtn = null;

    //登陆界面
    GameObject loginPanel = null;
    /// <summary>
    /// Manual login fields. showLoginPanel overwrites both on every open or close, and btn_Login
    /// ignores the click if either is empty.
    /// </summary>
    InputField login_UserName = null;
    InputField login_Password = null;
    /// <summary>
    /// Account picker panel. Its Content holds one LoginAccountListItem row per saved account,
    /// rebuilt by updataAccountList.
    /// </summary>
    GameObject listPanel = null;
    RectTransform listContent = null;

    //注册界面
    GameObject registerPanel = null;
    /// <summary>
    /// Registration fields. btn_Register sends only when the repeat field equals the password.
    /// </summary>
    InputField register_UserName = null;
    InputField register_Password = null;
    InputField register_Repeat = null;


    //用户协议
    Text agreementText = null;

    

    //账号列表
    string[,] accountList = null;

    /// <summary>
    /// 当前用户数据索引
    /// </summary>
    private int _currentUserAccountIndex = 0;


    /// <summary>
    /// 上次发送消息的Unity时间
    /// </summary>
    float lastSendMessTime = 0;


    /// <summary>
    /// 新注册的用户名
    /// </summary>
    string loginUserName = "";

    /// <summary>
    /// 新注册的密码
    /// </summary>
    string loginUserPassword = "";


    /// <summary>
    /// 登录成功后是否需要刷新账户下标(新注册的账号就是最大下标)
    /// true:刷新下标   false:按登录前下标
    /// </summary>
    bool needUpdataIndex = false;


    /// <summary>
    /// Awake only looks up children and attaches listeners. The lambdas read fields such as
    /// registerPanel at click time, so it does not matter that registerPanel is assigned further
    /// down.
    /// </summary>
    void Awake()
    {
        gameObject.name = "LoginPrefab";
        loginAddressList = new List<LoginAddressData>();

        // The coroutine's first yield waits for the web request. Because of that, initLogin and
        // initSDKLoing, which it calls on success, always run after Awake has found main_StartBtn,
        // loginBtn and exitBtn.
        StartCoroutine(getStartInfo());
        GameObject logo = (GameObject)GameObject.Instantiate(Resources.Load<GameObject>("Logo/Logoin_logo"));
        logo.transform.SetParent(transform.FindChild("Main"), false);
        //初始化临时
        clearBtn = transform.FindChild("Clear").gameObject;
        Button btn = clearBtn.GetComponent<Button>();
        btn.onClick.AddListener(() =>
        {
            // Wipes every PlayerPrefs key, including saved accounts, the last server choice and
            // the agreement flag.
            PlayerPrefs.DeleteAll();
        });
        // Hidden by default; getStartInfo shows it together with the server dropdown.
        clearBtn.SetActive(false);
        NETChoice = transform.FindChild("NETChoice").GetComponent<Dropdown>();
        // Hidden until getStartInfo finds more than one server. getNetAddress only honours the
        // dropdown value while the dropdown is active.
        NETChoice.gameObject.SetActive(false);

        //初始化登陆面板
        loginPanel = transform.FindChild("Login").gameObject;
        login_UserName = transform.FindChild("Login/content/username").GetComponent<InputField>();
        login_Password = transform.FindChild("Login/content/password").GetComponent<InputField>();
        //点击登陆
        Button determine = transform.FindChild("Login/content/determine").GetComponent<Button>();
        determine.onClick.AddListener(btn_Login);
        //点击关闭
        Button close = transform.FindChild("Login/content/bg/Close").GetComponent<Button>();
        close.onClick.AddListener(() =>
        {
            // Closing clears both fields before playing the close animation.
            showLoginPanel("", "", false);
        });

        //初始化账号列表界面
        listPanel = transform.FindChild("List").gameObject;
        listContent = transform.FindChild("List/List/Scroll View/Viewport/Content") as RectTransform;
        //创建账号按钮
        Button create = transform.FindChild("List/List/create").GetComponent<Button>();
        create.onClick.AddListener(() =>
        {
            // Opens registration over the account list; submitting it runs btn_Register.
            registerPanel.SetActive(true);
            AnimationTools.animationShow(registerPanel.transform, true);
        });
        //选择账号按钮
        Button determine2 = transform.FindChild("List/List/determine").GetComponent<Button>();
        determine2.onClick.AddListener(() =>
        {
            AnimationTools.animationClose(listPanel.transform, () => { listPanel.SetActive(false); });
            // Confirming the list closes it and quick-starts at once with the last selected row,
            // since each row's toggle sets currentUserAccountIndex through onValueChanged.
            btn_QuickStart();
        });
        //选择账号关闭按钮
        Button close2 = transform.FindChild("List/List/Close").GetComponent<Button>();
        close2.onClick.AddListener(() =>
        {
            AnimationTools.animationClose(listPanel.transform, () => { listPanel.SetActive(false); });
        });

        //初始化首页

        loginBtn = transform.FindChild("Main/Btns/loginBtn").GetComponent<Button>();
        main_LastUserNmae = transform.FindChild("Main/username/text").GetComponent<Text>();
        //更换账号按钮
        Button change = transform.FindChild("Main/username/change").GetComponent<Button>();
        change.onClick.AddListener(() =>
        {
            listPanel.SetActive(true);
            AnimationTools.animationShow(listPanel.transform, true);
        });
        loginBtn.onClick.AddListener(() =>
        {
            // The main login button opens the manual login panel with empty fields.
            showLoginPanel("", "", true);
        });
        //默认账号的快速启动按钮
        main_StartBtn = transform.FindChild("Main/startBtn").GetComponent<Button>();
        main_StartBtn.onClick.AddListener(() =>
        {
            SoundManager.Manage.playEffect(3);
            btn_QuickStart();
        });

        //初始化账号创建页面
        registerPanel = transform.FindChild("Create").gameObject;
        register_UserName = transform.FindChild("Create/content/username").GetComponent<InputField>();
        register_Password = transform.FindChild("Create/content/password").GetComponent<InputField>();
        register_Repeat = transform.FindChild("Create/content/repeat").GetComponent<InputField>();
        Button determine3 = transform.FindChild("Create/content/determine").GetComponent<Button>();
        determine3.onClick.AddListener(btn_Register);
        Button close3 = transform.FindChild("Create/content/bg/Close").GetComponent<Button>();
        close3.onClick.AddListener(() =>
        {
            AnimationTools.animationClose(registerPanel.transform, () => { registerPanel.SetActive(false); });
        });

        exitBtn = transform.FindChild("Main/Btns/ExitBtn").GetComponent<Button>();
        exitBtn.onClick.AddListener(() =>
        {
            // The exit button always shows tip 140; Update shows the same tip for Escape, but only
            // under the LoginQuit permission.
            NotifyManage.Manage.notifyTips(140);
        });



        // The agreement UI exists only when BaseResVersionCode is at least 13. btn_QuickStart
        // applies the same threshold before checking the agreement flag.
        if (NativeConnect.Connect.BaseResVersionCode >= 13)
        {
            agreementText = transform.FindChild("Agreement/Mask/Window/Scroll View/Viewport/Content").GetComponent<Text>();
            Button btnAgreement = transform.FindChild("Agreement/Open").GetComponent<Button>();
            btnAgreement.onClick.AddListener(btn_OpengAgreement);

            Toggle toggleAgreement = transform.FindChild("Agreement/Open/Toggle").GetComponent<Toggle>();
            toggleAgreement.onValueChanged.AddListener(toggle_Agreement);

            // The flag defaults to 1, so a player who never touched the toggle counts as having
            // agreed.
            int isAgreeMent = PlayerPrefs.GetInt("Agreement", 1);
            toggleAgreement.isOn = isAgreeMent != 0;
            if (!toggleAgreement.isOn)
            {
                // A stored 0 opens the agreement text at start-up and shows the blocking mask.
                btn_OpengAgreement();
                GameObject mask = transform.FindChild("Agreement/Mask").gameObject;
                mask.SetActive(true);//弹出时由于未勾选，需要确保阻止
            }
        }
        else
        {
            transform.FindChild("Agreement").gameObject.SetActive(false);
        }


        // Saved accounts are loaded here so the username row shows the last used account before
        // any network reply. When nothing is saved, the row is hidden.
        string user = PlayerPrefs.GetString("UserAccount", "");
        if (!string.IsNullOrEmpty(user))
        {
            updataAccount(user);
        }
        else
        {
            main_LastUserNmae.transform.parent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 启动时配置登录渠道
    /// </summary>
    public void initSDKLoing()
    {
        // The QQ and WX buttons replace the quick-start button only when the native side uses SDK
        // login and the isUseYYB permission is 1; otherwise the quick-start button is re-enabled.
        // getStartInfo calls this after parsing permissions, so the check sees the server's
        // values.
        if (NativeConnect.Connect.UseSdk_Login && ChannelPermission.Manage.getPermission("isUseYYB") == 1)
        {
            GameObject YYB = transform.FindChild("Main/YYB").gameObject;
            YYB.SetActive(true);
            main_StartBtn.gameObject.SetActive(false);
            Button QQ = YYB.transform.FindChild("QQ").GetComponent<Button>();
            QQ.onClick.AddListener(() =>
            {
                // Same 3-second throttle as the other login requests. For example, a click at 10.0
                // s after one at 8.5 s is dropped, while one at 11.6 s goes through and resets the
                // timer.
                if (Time.realtimeSinceStartup - lastSendMessTime < 3)
                    return;
                lastSendMessTime = Time.realtimeSinceStartup;
                // The QQ button passes 1001 and the WX button passes 1002 to the native login
                // call.
                NativeConnect.Connect.callLogin(1001);
            });

            Button WX = YYB.transform.FindChild("WX").GetComponent<Button>();
            WX.onClick.AddListener(() =>
            {
                if (Time.realtimeSinceStartup - lastSendMessTime < 3)
                    return;
                lastSendMessTime = Time.realtimeSinceStartup;
                NativeConnect.Connect.callLogin(1002);
            });
        }
        else
        {
            main_StartBtn.gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// 空壳功能
    /// </summary>
    public void initLogin()
    {
        // Hides the username row and the manual login button when SDK login is used or the
        // CloseAlsaVexAccount permission is nonzero, leaving only quick start or the SDK buttons.
        if (NativeConnect.Connect.UseSdk_Login || ChannelPermission.Manage.getPermission("CloseAlsaVexAccount") != 0)
        {
            transform.FindChild("Main/username").gameObject.SetActive(false);
            loginBtn.gameObject.SetActive(false);
        }

        // The exit button stays only while LoginQuit is nonzero; Escape in Update requires
        // LoginQuit to be exactly 1.
        if (ChannelPermission.Manage.getPermission("LoginQuit") == 0)
        {
            exitBtn.gameObject.SetActive(false);
        }
        // A nonzero LoginPublishInfo replaces the main text with a fixed publishing notice.
        if (ChannelPermission.Manage.getPermission("LoginPublishInfo") != 0)
        {
            Text text = transform.FindChild("Main/Text").GetComponent<Text>();
            text.text = "抵制不良游戏, 拒绝盗版游戏。 注意自我保护, 谨防受骗上当。适度游戏益脑, 沉迷游戏伤身。合理安排时间, 享受健康生活。\n" +
"文网游备字〔2017〕Ｍ-SNG 0034 号、 新广出审[2017]4197 号 出版物号：ISBN 978-7-7979-7562-9\n" +
"著作权人：示例软件工作室 出版单位：样例发行工作室";
        }
    }

    /// <summary>
    /// 启动登录界面
    /// </summary>
    /// <returns></returns>
    public bool start()
    {
        // start() must be called before any reply is handled. It clears player data and resets the
        // network tool first, then registers the handlers, so the listeners are added after the
        // reset. Login, register and SDK-login replies all share netCallBack_LoginAndRegister.
        LogManage.Manage.submitGameLog("EnterLogin", 1540);
        PlayerDataManager.Manage.Clear();
        NetTool.Net.reset();
        NetTool.Net.addMessageListener(MesOpcode.GET_ACCOUNT_LIST, netCallBack_GetAccountList);
        NetTool.Net.addMessageListener(MesOpcode.PALYER_LOGIN, netCallBack_LoginAndRegister);
        NetTool.Net.addMessageListener(MesOpcode.PALYER_REGISTER, netCallBack_LoginAndRegister);

        NetTool.Net.addMessageListener(MesOpcode.START_GAME, netCallBack_EnterHall);

        NetTool.Net.addMessageListener(MesOpcode.LOGIN_SDK, netCallBack_LoginAndRegister);

        // With both SDK login and SDK auto-login enabled, quick start fires on its own 0.1 s later
        // through delayedQuickStart.
        if (NativeConnect.Connect.UseSdk_Login && NativeConnect.Connect.UseSdk_AutoLogin)
        {
            StartCoroutine(delayedQuickStart());
        }
        return true;
    }

    IEnumerator delayedQuickStart()
    {
        yield return new WaitForSeconds(0.1f);
        btn_QuickStart();
    }

    void Start()
    {
        SoundManager.Manage.playBGM(4001);
    }


    private void Update()
    {
        // Escape offers the same quit prompt as the exit button, but only when LoginQuit is
        // exactly 1.
        if (Input.GetKeyDown(KeyCode.Escape) && ChannelPermission.Manage.getPermission("LoginQuit") == 1)
        {
            NotifyManage.Manage.notifyTips(140, null, null);
        }
    }

    /// <summary>
    /// 获取网络地址
    /// </summary>
    /// <returns></returns>
    string getNetAddress()
    {
        // Returns the selected server's path. With three servers the dropdown has four options,
        // the last one blank. Picking the blank option (value 3) is clamped to 2, so the third
        // server is used. While the dropdown is hidden, index 0 is used.
        if (loginAddressList != null && loginAddressList.Count > 0)
        {
            int netType = 0;
            if (NETChoice.gameObject.activeSelf)
            {
                netType = Mathf.Clamp(NETChoice.value, 0, loginAddressList.Count - 1);
            }
            return loginAddressList[netType].serverPath;
        }
        else
        {
            // With no server list yet, the fetch is restarted and an empty string is returned.
            // Every caller checks for empty and then sends nothing.
            StartCoroutine(getStartInfo());
        }
        return "";
    }


    /// <summary>
    /// 按钮点击 快速登录
    /// </summary>
    void btn_QuickStart()
    {
        // Quick start is blocked, and the agreement mask shown, while the stored agreement flag is
        // 0.
        if (NativeConnect.Connect.BaseResVersionCode >= 13)
        {
            int isAgreeMent = PlayerPrefs.GetInt("Agreement", 1);
            if (isAgreeMent == 0)
            {
                GameObject mask = transform.FindChild("Agreement/Mask").gameObject;
                mask.SetActive(true);//弹出隐私协议
                return;
            }
        }
        if (NativeConnect.Connect.UseSdk_Login)
        {
            if (Time.realtimeSinceStartup - lastSendMessTime < 3)
                return;
            lastSendMessTime = Time.realtimeSinceStartup;
            // The SDK path skips local accounts and hands off to native login with the channel ID,
            // under the shared throttle.
            NativeConnect.Connect.callLogin(NativeConnect.Connect.ChannelID);
        }
        else
        {
            // accountList stays null until an account string has been parsed, either from
            // PlayerPrefs in Awake or from the server. Here the device's list is requested with
            // opcode 4884, and netCallBack_GetAccountList then calls this method again.
            if (accountList == null)
            {
                string url = getNetAddress();
                if (!string.IsNullOrEmpty(url))
                {
                    string ds = string.Format("opcode={0:d}&deviceCode={1:s}", 4884, NativeConnect.Connect.UUID);
                    NetTool.Net.createGet(url, ds);
                }
            }
            else
            {
                // Length 0 means the parsed list was empty. updataAccount always assigns a
                // non-null array, so the repeat call never requests the list again. Instead an
                // account with an 8-character random name and password is registered with isAuto
                // true.
                if (accountList.Length == 0)
                {
                    string username = getRandomString(8);
                    string password = getRandomString(8);
                    //注册完成默认使用 最后index
                    needUpdataIndex = false;
                    registerAccount(username, password, true);
                }
                else
                {
                    // Column 1 is null or empty when an entry was saved without a password, such
                    // as "name" or "name:".
                    if (string.IsNullOrEmpty(accountList[currentUserAccountIndex, 1]))
                    {
                        //自动登录账号没有储存密码
                        if (ChannelPermission.Manage.getPermission("CloseAlsaVexAccount") != 0)
                        {
                            //空壳 重新生成一个
                            string username = getRandomString(8);
                            string password = getRandomString(8);
                            //注册完成默认使用 最后index
                            needUpdataIndex = false;
                            registerAccount(username, password, true);
                        }
                        else
                        {
                            // The login panel opens with the name filled in and the password left
                            // for the player.
                            showLoginPanel(accountList[currentUserAccountIndex, 0], "", true);
                        }
                    }
                    else
                    {
                        // With a stored password, the selected account logs in directly.
                        loginAccount(accountList[currentUserAccountIndex, 0], accountList[currentUserAccountIndex, 1]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 点击登陆按钮
    /// </summary>
    public void btn_Login()
    {
        SoundManager.Manage.playEffect(3);
        if (login_UserName.text == "" || login_Password.text == "")
        {
            return;
        }
        loginAccount(login_UserName.text, login_Password.text);
    }

    /// <summary>
    /// 点击注册按钮
    /// </summary>
    public void btn_Register()
    {
        SoundManager.Manage.playEffect(3);
        if (register_UserName.text == "" || register_Password.text == "")
        {
            return;
        }
        // Tip 61 shows when the repeat field is empty and tip 62 when it differs from the
        // password; neither case sends anything.
        if (register_Repeat.text == "")
        {
            NotifyManage.Manage.notifyTips(61, null, null);
        }
        else if (!register_Repeat.text.Equals(register_Password.text))
        {
            NotifyManage.Manage.notifyTips(62, null, null);
        }
        else
        {
            // needUpdataIndex true makes the success handler select the index equal to the current
            // row count.
            needUpdataIndex = true;
            registerAccount(register_UserName.text, register_Password.text);
        }
    }
    #region 请求登录\注册

    /// <summary>
    /// 获取到的账号列表数据
    /// </summary>
    /// <param name="packet"></param>
    void netCallBack_GetAccountList(NetPacket packet)
    {
        com.hawk.model.CommonData body = packet.getBody<com.hawk.model.CommonData>();
        // Parses the server's account string into accountList, then retries quick start, which now
        // takes the non-null branch.
        updataAccount(body.str);
        btn_QuickStart();
    }

    /// <summary>
    /// 登录或注册成功返回的数据
    /// </summary>
    /// <param name="packet"></param>
    void netCallBack_LoginAndRegister(NetPacket packet)
    {
        // Order matters here. Permissions from body.power are applied and the chosen server and
        // account index are saved before the hall socket opens. The name and password stashed by
        // loginAccount or registerAccount are then written to the saved account list.
        com.galvolor.plat.model.show.ShowUserLogin body = packet.getBody<com.galvolor.plat.model.show.ShowUserLogin>();
        //保存当前网络服务器选择
        PlayerPrefs.SetInt(LastUserNet, NETChoice.value);
        //分析权限
        ChannelPermission.Manage.analysisPermission(body.power);
        if (needUpdataIndex)
        {
            // After a manual registration the index becomes the old row count, the slot the new
            // account takes when appended. For example, with 2 saved accounts the new one gets
            // index 2.
            _currentUserAccountIndex = accountList.GetLength(0);
        }
        PlayerPrefs.SetInt("LastUserAccount", _currentUserAccountIndex);

        updataAccountPlayerPrefs(loginUserName, loginUserPassword);
        //创建socket并登陆进入游戏
        NetTool.Net.createSocket(SocketConnectTypes.Hall, body.serverAddr);

        com.hawk.model.CommonData send = new com.hawk.model.CommonData();
        send.str = body.token;
        send.intNum = body.userId;
        // Sends the token and user ID on the hall socket as message 0x1400. START_GAME replies are
        // handled by netCallBack_EnterHall.
        NetTool.Net.send(SocketConnectTypes.Hall, 0x1400, send);
        GoldTable.instance.init();
    }



    /// <summary>
    /// 登录到大厅后返回自己的游戏数据
    /// </summary>
    /// <param name="packet"></param>
    void netCallBack_EnterHall(NetPacket packet)
    {
        com.galvolor.plat.model.show.ShowPlayer body = packet.getBody<com.galvolor.plat.model.show.ShowPlayer>();
        // Stores the returned player as the main player and reports its ID to the native side
        // before the hall is shown.
        PlayerDataManager.Manage.addPlayerData(body);
        PlayerDataManager.Manage.setMain(body.id);

        NativeConnect.Connect.onPlayerLogin(body.id + "");

        string updataInfo = "";
        if (ChannelPermission.Manage.getPermission("updataRole") == 1)
        {
            // When updataRole is 1, role info goes to the SDK as "id#name#level#vip#realMoney",
            // for example "1024#Hero#12#3#500".
            updataInfo = string.Format("{0:D}#{1:s}#{2:D}#{3:d}#{4:d}",
                body.id, body.basic.name, body.basic.lv, body.mall.vip, body.basic.realMoney);

            NativeConnect.Connect.updataRoleinfoToSDK(updataInfo);
        }

        HallMain.showHall();
    }





    /// <summary>
    /// 更新账户列表
    /// </summary>
    /// <param name="str"></param>
    void updataAccount(string str)
    {
        // Replaces the list. If it has rows, the last used index is restored from PlayerPrefs and
        // the picker rebuilt; an empty string yields a 0×0 array and leaves the index and rows
        // unchanged.
        accountList = analysisAccount(str);
        if (accountList.GetLength(0) > 0)
        {
            currentUserAccountIndex = PlayerPrefs.GetInt("LastUserAccount", 0);
            updataAccountList();
        }
    }

    /// <summary>
    /// 当前选择账户的索引
    /// </summary>
    int currentUserAccountIndex
    {
        get
        {
            return _currentUserAccountIndex;
        }
        set
        {
            // The index resets to 0 when it is past the last row, so a saved 5 with 3 accounts
            // becomes 0. The setter then shows that row's name on the main screen and reveals the
            // username row. Nothing is shown while accountList is null.
            _currentUserAccountIndex = value;
            if (accountList != null)
            {
                if (_currentUserAccountIndex >= accountList.GetLength(0))
                    _currentUserAccountIndex = 0;
                main_LastUserNmae.text = accountList[_currentUserAccountIndex, 0];
                main_LastUserNmae.transform.parent.gameObject.SetActive(_currentUserAccountIndex >= 0);
            }
        }
    }

    #region 账号相关
    /// <summary>
    /// 注册账户
    /// </summary>
    /// <param name="username"></param>
    /// <param name="password"></param>
    void registerAccount(string username, string password, bool isAuto = false)
    {
        // Dropped if any account request was sent in the last 3 seconds. The credentials are
        // stashed for the success handler to save. UpDeviceInfo is set because registration always
        // sends device info as imei, so loginAccount stops sending it.
        if (Time.realtimeSinceStartup - lastSendMessTime < 3)
            return;
        lastSendMessTime = Time.realtimeSinceStartup;
        loginUserName = username;
        loginUserPassword = password;

        string url = getNetAddress();
        if (!string.IsNullOrEmpty(url))
        {
            PlayerPrefs.SetInt("UpDeviceInfo", 1);
            // isAutoPwd is 1 only for the random credentials created by quick start.
            string ds = string.Format("opcode={0:d}&spId={1:D}&name={2:s}&password={3:s}&deviceCode={4:s}&imei={5:s}&isAutoPwd={6:D}",
                4880, NativeConnect.Connect.ChannelID, username, password,
                NativeConnect.Connect.UUID, NativeConnect.Connect.getDeviceInfo(), isAuto ? 1 : 0);
            NetTool.Net.createGet(url, ds);
        }
    }

    /// <summary>
    /// 显示界面
    /// </summary>
    /// <param name="show"></param>
    void showLoginPanel(string name, string password, bool show)
    {
        // The fields are overwritten even when hiding, so closing the panel also clears them.
        login_UserName.text = name;
        login_Password.text = password;

        if (show)
        {

            loginPanel.gameObject.SetActive(show);
            AnimationTools.animationShow(loginPanel.transform, true);
        }
        else
        {
            // The panel is deactivated only after the close animation finishes.
            AnimationTools.animationClose(loginPanel.transform, () => { loginPanel.gameObject.SetActive(false); });
        }
    }

    /// <summary>
    /// 登陆账号
    /// </summary>
    /// <param name="str"></param>
    void loginAccount(string username, string password)
    {
        // Shares the throttle with registerAccount. needUpdataIndex is cleared so a login keeps
        // the currently selected index.
        if (Time.realtimeSinceStartup - lastSendMessTime < 3)
            return;
        lastSendMessTime = Time.realtimeSinceStartup;
        loginUserName = username;
        loginUserPassword = password;

        needUpdataIndex = false;
        string url = getNetAddress();
        if (!string.IsNullOrEmpty(url))
        {
            string deviceInfo = "";
            // Device info is sent only while UpDeviceInfo is still 0, that is, on the first such
            // request on this device; later logins send an empty deviceCode.
            if (PlayerPrefs.GetInt("UpDeviceInfo", 0) == 0)
            {
                deviceInfo = NativeConnect.Connect.getDeviceInfo();
                PlayerPrefs.SetInt("UpDeviceInfo", 1);
            }
            string ds = string.Format("opcode={0:d}&name={1:s}&password={2:s}&deviceCode={3:s}", 4881, username, password, deviceInfo);
            NetTool.Net.createGet(url, ds);
        }
    }
    /// <summary>
    /// 刷新账号列表
    /// </summary>
    void updataAccountList()
    {
        // Row 0 is the prefab row and serves as the clone template. The loop covers the larger of
        // row count and account count: existing rows are reused, missing ones are cloned and
        // parented to Content, and extra rows are destroyed. Each row gets its index, account name
        // and onValueChanged, and only the current index is switched on.
        GameObject temp = listContent.GetChild(0).gameObject;

        int max = Mathf.Max(accountList.GetLength(0), listContent.childCount);
        for (int i = 0; i < max; i++)
        {
            if (i < accountList.GetLength(0))
            {
                GameObject go = null;
                LoginAccountListItem temp2 = null;
                if (i < listContent.childCount)
                {
                    go = listContent.GetChild(i).gameObject;
                    if (i == 0)
                    {
                        temp2 = go.AddComponent<LoginAccountListItem>();
                    }
                    else
                    {
                        temp2 = go.GetComponent<LoginAccountListItem>();
                    }
                }
                else
                {
                    go = GameObject.Instantiate<GameObject>(temp);
                    temp2 = go.GetComponent<LoginAccountListItem>();
                }
                go.transform.SetParent(listContent, false);
                temp2.setData(i, accountList[i, 0], onValueChanged);
                temp2.isOn = i == currentUserAccountIndex;
            }
            else
            {
                GameObject.Destroy(listContent.GetChild(i).gameObject);
            }
        }
        Vector2 vect = listContent.sizeDelta;
        // Content height is 42 per child so the scroll view covers every row; 5 children give 210.
        vect.y = listContent.childCount * 42;
        listContent.sizeDelta = vect;
    }

    void onValueChanged(int index)
    {
        // Selecting a row only moves the index; nothing is sent until quick start.
        currentUserAccountIndex = index;
    }

    /// <summary>
    /// 获取制定长度的随机字符串
    /// </summary>
    /// <param name="length"></param>
    /// <returns></returns>
    private string getRandomString(int length)
    {
        // The alphabet has 63 characters. Each output character reads 4 random bytes as an
        // unsigned 32-bit number and uses its remainder by 63 as the index; for example, 100 % 63
        // = 37 picks 'B'.
        StringBuilder str = new StringBuilder("0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ_");
        StringBuilder ret = new StringBuilder();
        RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
        byte[] buffer = new byte[4];
        for (int i = 0; i < length; i++)
        {
            rng.GetBytes(buffer);
            ret.Append(str[(int)(System.BitConverter.ToUInt32(buffer, 0) % (uint)str.Length)]);
        }
        return ret.ToString();
    }

    /// <summary>
    /// 分析账户列表
    /// </summary>
    /// <param name="str"></param>
    /// <returns>
    /// data[index,0] 账户名
    /// data[index,1] 账户密码
    /// </returns>
    static string[,] analysisAccount(string str)
    {
        // Parses comma-separated "name:password" pairs into an N×2 array, so "a:1,b" gives
        // {{"a","1"},{"b",null}}. Null or empty input gives a 0×0 array, never null. Text after a
        // second colon is dropped: "a:1:2" yields password "1".
        string[,] ret = new string[0, 0];
        if (!string.IsNullOrEmpty(str))
        {
            string[] first = str.Split(new char[] { ',' });
            ret = new string[first.Length, 2];
            for (int i = 0; i < first.Length; i++)
            {
                string[] second = first[i].Split(new char[] { ':' });
                ret[i, 0] = second[0];
                ret[i, 1] = second.Length > 1 ? second[1] : null;
            }
        }
        return ret;
    }

    /// <summary>
    /// 加入或登陆账户后更新本地储存
    /// </summary>
    /// <param name="username"></param>
    /// <param name="password"></param>
    public static void updataAccountPlayerPrefs(string username, string password)
    {
        // An existing name gets its password replaced in place; otherwise the pair is appended.
        // With "a:1,b:2" stored, ("b","9") gives "a:1,b:9" and ("c","3") gives "a:1,b:2,c:3". With
        // nothing stored, ("c","3") gives just "c:3".
        string user = PlayerPrefs.GetString("UserAccount", "");
        string[,] users = analysisAccount(user);
        int max = users.GetLength(0);
        bool isUpdate = false;

        for (int i = 0; i < max; i++)
        {
            if (username.Equals(users[i, 0]))
            {
                users[i, 1] = password;
                isUpdate = true;
                break;
            }
        }
        //保存
        StringBuilder strs = new StringBuilder();
        for (int i = 0; i < max; i++)
        {
            strs.Append(users[i, 0]);
            strs.Append(":");
            // A null password appends nothing, so the entry is saved as "name:" and parses back
            // with an empty password.
            strs.Append(users[i, 1]);
            if (i < max - 1)
            {
                strs.Append(",");
            }
        }
        if (!isUpdate)
        {
            if (max >= 1)
            {
                // A comma goes in only when earlier entries were written.
                strs.Append(",");
            }
            strs.Append(username);
            strs.Append(":");
            strs.Append(password);
        }
        PlayerPrefs.SetString("UserAccount", strs.ToString());

    }

    /// <summary>
    /// 将账号数据中删除该账号
    /// </summary>
    /// <param name="username"></param>
    public static void deleteAccountInPlayerPrefs(string username)
    {
        // Keeps every entry whose name differs, in order, matching names exactly. A comma is added
        // only once something has been written, so removing "a" from "a:1,b:2" leaves "b:2".
        string user = PlayerPrefs.GetString("UserAccount", "");
        string[,] users = analysisAccount(user);
        StringBuilder strs = new StringBuilder();
        int max = users.GetLength(0);
        for (int i = 0; i < max; i++)
        {
            if (!username.Equals(users[i, 0]))
            {
                if (strs.Length > 0)
                {
                    strs.Append(",");
                }
                strs.Append(users[i, 0]);
                strs.Append(":");
                strs.Append(users[i, 1]);
            }
        }
        PlayerPrefs.SetString("UserAccount", strs.ToString());
    }
    #endregion





    /// <summary>
    /// SDK登录成功
    /// </summary>
    /// <param name="str"></param>
    public void sdkCallBack_Login(string str)
    {
        com.hawk.model.CommonData body = new com.hawk.model.CommonData();
        body.intNum = NativeConnect.Connect.ChannelID;
        body.strs.Add(NativeConnect.Connect.UUID);
        body.strs.Add(NativeConnect.Connect.getDeviceInfo());
        body.strs.Add(str);
        // Forwards the SDK result str with the channel ID, device code and device info to the
        // login server as opcode 4885, provided a server path is known.
        string url = getNetAddress();
        if (!string.IsNullOrEmpty(url))
        {
            string ds = string.Format("opcode={0:d}&spId={1:d}&deviceCode={2:s}&imei={3:s}&msg={4:s}",
                4885, NativeConnect.Connect.ChannelID, NativeConnect.Connect.UUID, NativeConnect.Connect.getDeviceInfo(), str);
            NetTool.Net.createGet(url, ds);
        }
    }
    #endregion



    /// <summary>
    /// 联网获取账号权限信息 并打开登录
    /// </summary>
    public IEnumerator getStartInfo()
    {
        string beginPath = "http://startinfo.example/try/try.fuck";
        // The reported version is the larger of the stored native version code and
        // BaseResVersionCode.
        int versionCode = PlayerPrefs.GetInt("NativeVersionCode", NativeConnect.Connect.BaseResVersionCode);
        //为了统计增加！
        versionCode = Mathf.Max(versionCode, NativeConnect.Connect.BaseResVersionCode);
        WWWForm frm = new WWWForm();
        frm.AddField("spId", NativeConnect.Connect.ChannelID);
        frm.AddField("version", versionCode);
        frm.AddField("deviceCode", NativeConnect.Connect.UUID);
        bool isRuning = true;

        // Retries until a request succeeds, waiting one second after each failure. There is no
        // retry limit, so the coroutine runs until the server answers.
        while (isRuning)
        {
            WWW www = new WWW(beginPath, frm);
            yield return www;
            if (string.IsNullOrEmpty(www.error) && !string.IsNullOrEmpty(www.text))
            {
                // The reply has three '|'-separated parts: server entries separated by ';', a
                // permission string for ChannelPermission and a config string for ChannelConfig.
                string[] data = www.text.Split('|');

                //加入国内地址
                List<string> options = new List<string>();

                string[] laInfo = data[0].Split(';');
                for (int i = 0; i < laInfo.Length; i++)
                {
                    LoginAddressData lad = new LoginAddressData(laInfo[i]);
                    loginAddressList.Add(lad);
                    options.Add(lad.serverName);
                }

                // With more than one server, the dropdown lists them plus a trailing blank option.
                // Its template is 40 high per option, blank included, capped at 14 options; 3
                // servers give 4 rows, 160 high. The last saved choice is restored.
                if (options.Count > 1)
                {
                    RectTransform template = NETChoice.transform.FindChild("Template") as RectTransform;
                    int maxNum = Mathf.Min(options.Count + 1, 14);//最大14个
                    template.sizeDelta = new Vector2(template.sizeDelta.x, 40 * maxNum);

                    options.Add("");
                    NETChoice.AddOptions(options);
                    NETChoice.value = PlayerPrefs.GetInt(LastUserNet, 0);
                    NETChoice.gameObject.SetActive(true);
                    clearBtn.SetActive(true);
                    //大于1时使用TestResources这个来处理不同渠道的设置！
                    LoginResFolder = "TestResources";
                }
                else
                {
                    NETChoice.gameObject.SetActive(false);
                    NETChoice.value = 0;
                    clearBtn.SetActive(false);
                    LoginResFolder = "Resources";
                }
                
                //主设置
                ChannelPermission.Manage.analysisPermission(data[1]);
                ChannelConfig.Manage.analysisConfig(data[2]);

                // initLogin and initSDKLoing run only after the permissions are parsed, since both
                // read them.
                initLogin();
                initSDKLoing();
                isRuning = false;

            }
            else
            {
                Debug.LogError("获取启动信息  " + www.error);
                yield return new WaitForSeconds(1);
            }
            // The request is disposed on both the success and failure paths.
            www.Dispose();
        }
    }


    private void btn_OpengAgreement()
    {
        // Loads the agreement text only the first time, while the text is empty. Literal
        // backslash-n and backslash-t sequences in the resource become real newlines and tabs. The
        // text rect is then sized to its preferred height so the scroll view can reach the whole
        // text.
        if (string.IsNullOrEmpty(agreementText.text))
        {
            TextAsset ta = Resources.Load<TextAsset>("argument");
            string temp = ta.text.Replace("\\n", "\n");
            temp = temp.Replace("\\t", "\t");

            agreementText.text = temp;

            RectTransform rectTrans = agreementText.transform as RectTransform;
            Vector2 size = rectTrans.sizeDelta;
            size.y = agreementText.preferredHeight;
            rectTrans.sizeDelta = size;
        }
    }


    private void toggle_Agreement(bool isOn)
    {
        // Stores 1 or 0; Awake and btn_QuickStart read this key with a default of 1.
        PlayerPrefs.SetInt("Agreement", isOn ? 1 : 0);
    }
}
