/*
 * Profile window with two tabs, switched by toggles: an account page, and a coupon page that
 * collects a name, phone number and address. init wires every control once, adds the NickName and
 * CreatePassword popups to child objects and registers the password-change reply. showResume
 * subscribes to the player-data update events and btnCallBack_close unsubscribes, so each opening
 * should end through that close handler. While the window is open, these events refresh the name,
 * level, account and head image. The window also keeps the account name seen when the account tab
 * opened, so that a login-name change can move the stored credentials.
 */
using NativeConnect;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 个人资料窗口。
/// </summary>
public class WResume : GameWindow
{
    private GameObject account = null;
    private GameObject coupon = null;

    private Toggle couponTg = null;
    private Toggle accountTg = null;
    private HeadModle headModle = null;
    //Account部分-----------
    private Button rename = null;
    private Text playername = null;
    private Text lv = null;
    private Scrollbar expBar = null;
    private Text vipLv = null;
    private Button vipLvBtn = null;
    private Text accountNum = null;
    private Text gameId = null;
    private Text phoneNum = null;
    private GameObject alterObject = null;
    private GameObject bindObject = null;

    //Coupon部分-----------
    private InputField csName = null;
    private InputField csPhone = null;
    private InputField csSite = null;

    private NickName _nickName = null;
    private CreatePassword _create = null;
    private GameObject create = null;
    private GameObject nickName = null;

    /// <summary>
    /// Account name from when the account tab was last filled. Later info updates are compared with
    /// it to detect that the login name changed.
    /// </summary>
    private string enterAccount = "";
    /// <summary>
    /// Player name from when the account tab was last filled. UpdataPlayerData_Basic hides the
    /// rename controls once a different name arrives.
    /// </summary>
    private string initialName = "";

    public override void init()
    {
        account = transform.FindChild("Bg/AccountPanel").gameObject;
        coupon = transform.FindChild("Bg/CouponPanel").gameObject;

        accountTg = transform.FindChild("Bg/Right/AccountBtn").GetComponent<Toggle>();
        // Only a switch to on is handled; the toggle turning off does nothing.
        accountTg.onValueChanged.AddListener(arg0 =>
        {
            if (arg0)
            {
                onValueChanged_a();
            }
        });

        couponTg = transform.FindChild("Bg/Right/CouponBtn").GetComponent<Toggle>();
        couponTg.onValueChanged.AddListener(arg0 =>
        {
            if (arg0)
            {
                onValueChanged_c();
            }
        });


        //当前账号部分------------------------------
        playername = account.transform.FindChild("Top/Name/name").GetComponent<Text>();
        lv = account.transform.Find("Top/Lv/Text").GetComponent<Text>();
        expBar = account.transform.FindChild("Top/Lv/Scrollbar").GetComponent<Scrollbar>();
        rename = account.transform.FindChild("Top/Name/Rename").GetComponent<Button>();
        rename.onClick.AddListener(btnCallBack_rename);

        vipLv = account.transform.FindChild("Centre/VIPLV/Text").GetComponent<Text>();
        vipLvBtn = account.transform.FindChild("Centre/VIPLV/LookBtn").GetComponent<Button>();
        vipLvBtn.onClick.AddListener(btnCallBack_vipLv);

        accountNum = account.transform.FindChild("Centre/Account/Text").GetComponent<Text>();
        gameId = account.transform.FindChild("Centre/GID/Text").GetComponent<Text>();
        phoneNum = account.transform.FindChild("Centre/Phone/Text").GetComponent<Text>();

        Button alterBindBtn = account.transform.FindChild("Btn").GetComponent<Button>();
        alterBindBtn.onClick.AddListener(btnCallBack_alter);
        alterObject = alterBindBtn.transform.FindChild("Alter").gameObject;
        bindObject = alterBindBtn.transform.FindChild("Bind").gameObject;

        // Under SDK login, or when the channel permission is non-zero, the alter/bind button is
        // hidden, so neither popup can be opened from this window.
        if (Connect.UseSdk_Login || ChannelPermission.Manage.getPermission("CloseAlsaVexAccount") != 0)
        {
            alterBindBtn.gameObject.SetActive(false);
        }


        //客服账号部分------------------------------
        csName = coupon.transform.FindChild("CSName/InputField").GetComponent<InputField>();
        csPhone = coupon.transform.FindChild("CSPhone/InputField").GetComponent<InputField>();
        csSite = coupon.transform.FindChild("CSSite/InputField").GetComponent<InputField>();

        //确定按钮
        Button submitBtn = coupon.transform.FindChild("SubmitBtn").GetComponent<Button>();
        submitBtn.onClick.AddListener(btnCallBack_submit);

        //关闭按钮
        Button closeBtn = transform.FindChild("Bg/CloseBtn").GetComponent<Button>();
        closeBtn.onClick.AddListener(btnCallBack_close);

        nickName = transform.FindChild("Bg/NickName").gameObject;
        _nickName = nickName.AddComponent<NickName>();
        create = transform.FindChild("Bg/Create").gameObject;
        _create = create.AddComponent<CreatePassword>();

        Transform headTx = transform.FindChild("Bg/AccountPanel/Top/Head/Mask");
        headModle = headTx.gameObject.AddComponent<HeadModle>();
        headModle.setHeadImageByPath(PlayerDataManager.Manage.Main.Info.avatar);

        // Clicking the head opens chooseHead only when the channel permission is granted and the
        // base resource version is at least 30.
        if (ChannelPermission.Manage.getPermission("ChangeHeadImage")!=0 && Connect.BaseResVersionCode >= 30)
        {
            headModle.addButtonCallback(chooseHead);
        }

        // Without this permission, the coupon tab and the account and phone rows are hidden.
        if (ChannelPermission.Manage.getPermission("ExchangeInfo") == 0)
        {
            couponTg.gameObject.SetActive(false);
            
            phoneNum.transform.parent.gameObject.SetActive(false);
            accountNum.transform.parent.gameObject.SetActive(false);
        }
        

        // Fills the account fields once from the current info. Opcode 0 is passed because the
        // handler does not read it.
        UpdataPlayerData_Info(0, PlayerDataManager.Manage.Main.Info);

        // Registered once in init, unlike the update events, which are tied to showResume and the
        // close handler.
        NetTool.Net.addMessageListener(MesOpcode.PLAYER_CHANGEPASSWORD, netCallBack_ChangePassWord);
    }

    /// <summary>
    /// 显示个人资料窗口。num -- 打开后显示哪个Tab。0: 账户信息、其他: 礼品码兑换
    /// </summary>
    public void showResume(int num)
    {
        PlayerDataManager.Manage.Main.UpdataHead += UpdataPlayerData_HeadImage;
        PlayerDataManager.Manage.Main.UpdataBasic += UpdataPlayerData_Basic;
        PlayerDataManager.Manage.Main.UpdataInfo += UpdataPlayerData_Info;
        animationShow();

        // Both toggles are cleared first so that setting one on is a real change. The direct call
        // that follows acts only if the toggle listener has not already activated the panel;
        // otherwise it just plays the sound.
        accountTg.isOn = false;
        couponTg.isOn = false;
        if (num == 0)
        {
            accountTg.isOn = true;
            onValueChanged_a();
        }
        else
        {
            couponTg.isOn = true;
            onValueChanged_c();
        }
    }

    private void UpdataPlayerData_Basic(short opconde, com.galvolor.plat.model.show.ShowBasic basic)
    {
        // A name that differs from the one captured when the tab opened is treated as a completed
        // rename, so the rename popup and button are hidden.
        if (!string.Equals(basic.name, initialName))
        {
            nickName.SetActive(false);
            rename.gameObject.gameObject.SetActive(false);
        }

        playername.text = basic.name;
        lv.text = "Lv." + basic.lv;
        // Clamp01 keeps the bar in range: exp 30 of expMax 120 gives 0.25, and exp above expMax
        // gives 1.
        expBar.size = Mathf.Clamp01(basic.exp * 1.0f / basic.expMax);
    }

    private void UpdataPlayerData_Info(short opconde, com.galvolor.plat.model.show.ShowInfo info)
    {
        // Everything is hidden first, and then the parts matching the new info are shown. This
        // also closes any open rename or password popup.
        alterObject.SetActive(false);
        bindObject.SetActive(false);
        rename.gameObject.SetActive(false);
        create.gameObject.SetActive(false);
        nickName.gameObject.SetActive(false);
        phoneNum.text = info.userPhone;
        accountNum.text = info.userName;
        // An empty phone number is shown as a not-linked notice.
        if (info.userPhone == "") phoneNum.text = "暂未关联";

        rename.gameObject.SetActive(info.isCanChangeNickname);

        if (info.isBuild)
        {
            alterObject.SetActive(true);

            // When the account is bound and the login name has changed since the tab opened, the
            // saved credentials move to the new name. They use the password last typed in the
            // popup, the old entry is deleted, and the new name becomes the baseline.
            if (!string.IsNullOrEmpty(enterAccount) && enterAccount != info.userName)
            {
                Login.updataAccountPlayerPrefs(info.userName, _create.GetPassword());
                Login.deleteAccountInPlayerPrefs(enterAccount);
                enterAccount = info.userName;
            }
        }
        else
        {
            bindObject.SetActive(true);
        }
    }

    private void UpdataPlayerData_HeadImage(short opconde, Texture2D headTexture)
    {
        headModle.setHeadImage(headTexture);
    }

    //个人账户
    private void onValueChanged_a()
    {
        SoundManager.Manage.playEffect(3);
        // If the panel is already visible, nothing is refreshed and only the sound above plays.
        if (account.activeSelf)
        {
        }
        else
        {
            account.SetActive(true);
            coupon.SetActive(false);
            alterObject.SetActive(false);
            bindObject.SetActive(false);
            rename.gameObject.SetActive(false);
            if (PlayerDataManager.Manage.Main.Info.isCanChangeNickname) rename.gameObject.SetActive(true);
            playername.text = PlayerDataManager.Manage.Main.Basic.name;
            // Baseline for the rename detection in UpdataPlayerData_Basic.
            initialName = PlayerDataManager.Manage.Main.Basic.name;
            lv.text = "Lv." + PlayerDataManager.Manage.Main.Basic.lv;
            expBar.size = Mathf.Clamp01(PlayerDataManager.Manage.Main.Basic.exp * 1.0f / PlayerDataManager.Manage.Main.Basic.expMax);
            vipLv.text = "" + PlayerDataManager.Manage.Main.Mall.vip;
            gameId.text = "" + PlayerDataManager.Manage.Main.id;
            accountNum.text = PlayerDataManager.Manage.Main.Info.userName;
            phoneNum.text = PlayerDataManager.Manage.Main.Info.userPhone;
            if (PlayerDataManager.Manage.Main.Info.userPhone == "") phoneNum.text = "暂未关联";

            if (PlayerDataManager.Manage.Main.Info.isBuild)
            {
                alterObject.SetActive(true);
            }
            else
            {
                bindObject.SetActive(true);
            }



            // Read from the label after it has been set, so it holds the account name as of
            // opening the tab.
            enterAccount = accountNum.text;
        }
    }
    //礼品卡兑换
    private void onValueChanged_c()
    {
        SoundManager.Manage.playEffect(3);
        if (coupon.activeSelf)
        {
        }
        else
        {
            // The fields are prefilled from the stored mail details each time the player switches
            // to this tab.
            csName.text = PlayerDataManager.Manage.Main.Info.mailNickname;
            csPhone.text = PlayerDataManager.Manage.Main.Info.mailPhone;
            csSite.text = PlayerDataManager.Manage.Main.Info.mailAddress;

            account.SetActive(false);
            coupon.SetActive(true);
        }
    }

    private void btnCallBack_rename()
    {
        SoundManager.Manage.playEffect(3);
        _nickName.showNickName();
    }
    private void btnCallBack_vipLv()
    {
        SoundManager.Manage.playEffect(3);
        // Closing first unsubscribes the update events before the VIP window opens.
        btnCallBack_close();
        WindowManage.Manage.createWindow<WVIP>(WindowID.VIP,
            wVIP =>
            {
                wVIP.showVIP();
            },
            null,
            true);
    }

    private void btnCallBack_close()
    {
        SoundManager.Manage.playEffect(3);
        // These removals match the additions in showResume. A second showResume without a close in
        // between would subscribe each handler twice.
        PlayerDataManager.Manage.Main.UpdataHead -= UpdataPlayerData_HeadImage;
        PlayerDataManager.Manage.Main.UpdataBasic -= UpdataPlayerData_Basic;
        PlayerDataManager.Manage.Main.UpdataInfo -= UpdataPlayerData_Info;
        animationClose();
    }

    private void btnCallBack_alter()
    {
        SoundManager.Manage.playEffect(3);
        _create.showPassword();
    }
    private void btnCallBack_submit()
    {
        SoundManager.Manage.playEffect(3);
        // All three fields must be non-empty; otherwise the button only plays the sound and the
        // window stays open.
        if (csName.text != "" && csPhone.text != "" && csSite.text != "")
        {
            com.hawk.model.CommonData commonData = new com.hawk.model.CommonData();
            commonData.strs.Add(csName.text);
            commonData.strs.Add(csPhone.text);
            commonData.strs.Add(csSite.text);
            NetTool.Net.send<com.hawk.model.CommonData>(SocketConnectTypes.Hall, MesOpcode.PLAYER_COUPONDATA, commonData);
            btnCallBack_close();
        }
    }

    private void netCallBack_ChangePassWord(NetPacket packet)
    {
        // Only a Param of 0 is acted on. It shows a tip, hides the password popup and stores the
        // typed password under the current user name.
        if (packet.Param == 0)
        {
            NotifyManage.Manage.notifyTips(139);
            create.SetActive(false);
            Login.updataAccountPlayerPrefs(PlayerDataManager.Manage.Main.Info.userName, _create.GetPassword());
        }
    }

    public void chooseHead()
    {
        // Below the VIP threshold, a tip naming the required level is shown and nothing else
        // happens.
        if(PlayerDataManager.Manage.Main.Mall.vip < GameData.UPLOAD_HEAD_IMAGE_VIP)
        {
            NotifyManage.Manage.notifyTips(36, null, GameData.UPLOAD_HEAD_IMAGE_VIP + "");
            return;
        }

        // Otherwise, picking the image is handed to a static method on the Android side through
        // UnityCallAndroid.
        UnityCallAndroid.callStatic("com.alsavex.comtofishing.CTFUnityConnect", "chooseHead", "");
    }
}
