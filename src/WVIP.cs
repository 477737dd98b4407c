/*
 * Shows a VIP level page: level icons, a progress bar, a perk list, a price and a preview cannon,
 * with arrows to page through levels 1 to 9. init caches all widgets once and subscribes to mall
 * updates. Every mall update, including the one showVIP triggers, resets the page to the player's
 * VIP level and redraws the progress bar. Paging and the claim button both work through nowindex,
 * the level currently on screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using model = com.galvolor.plat.model.show;
using packet = com.hawk.model;

/// <summary>
/// Built by the window manager; init must run before showVIP or any mall event.
/// </summary>
public class WVIP : GameWindow
{

    private Image nowLv = null;
    private Image nextLv = null;
    private Image sbr = null;
    private Text viplv = null;
    private Transform texts = null;
    private GameObject lockGO = null;
    private Transform cannonParent = null;

    /// <summary>
    /// Level on screen, kept within 1..9 by upShow and the arrow handlers.
    /// </summary>
    private int nowindex = 0;

    private Image iconName = null;
    private Text rmb = null;
    private Button leftBtn = null;
    private Button rightBtn = null;
    private Text barText = null;
    private Text[] textArray = null;

    public override void init()
    {
        nowLv = transform.FindChild("Bg/Up/NowLV").GetComponent<Image>();
        nextLv = transform.FindChild("Bg/Up/NextLV").GetComponent<Image>();
        sbr = transform.FindChild("Bg/Up/Bar/Image").GetComponent<Image>();
        viplv = transform.FindChild("Bg/Centre/LV").GetComponent<Text>();
        texts = transform.FindChild("Bg/Centre/Texts");
        cannonParent = transform.FindChild("Bg/Centre/Parent");
        lockGO = transform.FindChild("Bg/Centre/Lock").gameObject;
        iconName = transform.FindChild("Bg/Centre/Name").GetComponent<Image>();
        iconName.gameObject.SetActive(false);
        rmb = transform.FindChild("Bg/Centre/Rmb/T").GetComponent<Text>();
        barText = transform.FindChild("Bg/Up/Text").GetComponent<Text>();

        Button payBtn = transform.FindChild("Bg/Up/PayBtn").GetComponent<Button>();
        payBtn.onClick.AddListener(btnCallBack_pay);
        Button getBtn = transform.FindChild("Bg/Centre/GetBtn").GetComponent<Button>();
        getBtn.onClick.AddListener(btnCallBack_get);
        leftBtn = transform.FindChild("Bg/LeftBtn").GetComponent<Button>();
        leftBtn.onClick.AddListener(btnCallBack_left);
        rightBtn = transform.FindChild("Bg/RightBtn").GetComponent<Button>();
        rightBtn.onClick.AddListener(btnCallBack_right);
        Button closeBtn = transform.FindChild("Bg/CloseBtn").GetComponent<Button>();
        closeBtn.onClick.AddListener(btnCallBack_close);

        PlayerDataManager.Manage.Main.UpdataMall += updataMall;

        // Each perk row holds its text in its first child; rows are cached in child order to match
        // the sketch entries.
        textArray = new Text[texts.childCount];
        for (int i = 0; i < texts.childCount; i++)
        {
            textArray[i] = texts.GetChild(i).GetChild(0).GetComponent<Text>();
        }
    }

    public void showVIP()
    {
        // The open animation only plays when the window is hidden; an open window just refreshes.
        if (!gameObject.activeSelf)
        {
            animationShow();
        }
        updataMall(0, PlayerDataManager.Manage.Main.Mall);
    }

    public void upShow(int index)
    {
        // VIP 0 is shown as level 1, since the table is read for levels 1..9 only.
        index = Mathf.Clamp(index, 1, 9);
        nowindex = index;

        viplv.text = "" + index;
        rmb.text = "" + DataManage.Manage.getTable<VIPData>().getData(index).rmb;
        string tsettingStr = DataManage.Manage.getTable<VIPData>().getData(index).sketch;
        // Perks are split on ';' and filled in order; with sketch "a;b" and four rows, rows 0–1
        // show and rows 2–3 are hidden.
        string[] tsettingArray = tsettingStr.Split(';');
        for (int i = 0; i < texts.childCount; i++)
        {
            if (i < tsettingArray.Length)
            {
                textArray[i].text = tsettingArray[i];
                texts.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                texts.GetChild(i).gameObject.SetActive(false);
            }
        }

        // The lock covers levels above the player's current VIP.
        lockGO.SetActive(PlayerDataManager.Manage.Main.Mall.vip < index);
        leftBtn.gameObject.SetActive(index > 1);
        rightBtn.gameObject.SetActive(index < 9);
        showCannone(index);
    }
    private void showCannone(int i)
    {
        // The cannon and its name icon are chosen by the level's awardIcon.
        int cannonid = DataManage.Manage.getTable<VIPData>().getData(i).awardIcon;
        for (int i2 = 0; i2 < cannonParent.childCount; i2++)
        {
            cannonParent.GetChild(i2).gameObject.SetActive(false);
        }
        // A cannon already created for this id is reused by child name, e.g. id 3 gives
        // "Cannon_3".
        string cannoneName = string.Format("Cannon_{0:D}", cannonid);
        Transform cannon = cannonParent.FindChild(cannoneName);
        if (cannon == null)
        {
            // The prefab is loaded through a callback that instantiates it under cannonParent and
            // names it so later lookups find it.
            StartCoroutine(creatCannon(cannonid));
        }
        else
        {
            cannon.gameObject.SetActive(true);
        }
        string cannonIconName = string.Format("P_Name_{0:D}", cannonid);
        iconName.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", cannonIconName);
        iconName.SetNativeSize();
        iconName.gameObject.SetActive(true);
    }
    private IEnumerator creatCannon(int awardicon)
    {
        //创建炮台
        string str = string.Format("cannone_{0:D}", awardicon);
        string cannoneName = string.Format("Cannon_{0:D}", awardicon);
        ResourcesManage.Manage.loadAsset<GameObject>("Cannon_Effect/", str, cannoneName,
            (go) =>
            {
                GameObject obj = Instantiate<GameObject>(go);
                obj.transform.SetParent(cannonParent, false);
                obj.name = cannoneName;
                obj.SetActive(true);
            });

        yield return true;
    }

    /// <summary>
    /// 设置进度条
    /// </summary>
    /// <param name="mall"></param>
    private void setSbr(model.ShowMall mall)
    {
        //设置vip等级
        int nowLv = Mathf.Clamp(mall.vip + 1, 1, 9);
        // The local nowLv is the next level, vip + 1 clamped to 1..9; the field is reached through
        // this. E.g. vip 0 hides the current icon and targets level 1, and vip 9 targets 9 again.
        string nowName = string.Format("P_VIP_{0:D}", mall.vip);
        if (mall.vip == 0)
        {
            this.nowLv.gameObject.SetActive(false);
        }
        else
        {
            this.nowLv.gameObject.SetActive(true);
            this.nowLv.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", nowName);
        }
        string nextName = string.Format("P_VIP_{0:D}", nowLv);
        this.nextLv.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", nextName);
        this.nowLv.SetNativeSize();
        this.nextLv.SetNativeSize();
        VIPData data = DataManage.Manage.getTable<VIPData>().getData(nowLv);
        // Progress is vipExp over the target level's rmb, clamped 0..1; vipExp 50 with rmb 100
        // fills half and shows "50/100".
        sbr.fillAmount = Mathf.Clamp01(mall.vipExp * 1f / data.rmb);
        barText.text = mall.vipExp + "/" + data.rmb;
    }

    private void updataMall(short opconde, model.ShowMall mall)
    {
        // Any mall change snaps the page back to the player's own level.
        upShow(mall.vip);
        setSbr(mall);
    }

    private void btnCallBack_pay()
    {
        SoundManager.Manage.playEffect(3);
        // The mall window is opened on page 4.
        WindowManage.Manage.createWindow<WMall>(WindowID.Mall,
            (wMall) => { wMall.showMall(4); }, null, true);
    }
    //领取
    private void btnCallBack_get()
    {
        SoundManager.Manage.playEffect(3);
        packet.CommonData packets = new packet.CommonData();
        // The request carries the displayed level, not necessarily the player's own.
        packets.intNum = nowindex;
        NetTool.Net.send(NetTool.Net.HeartbeatLocation, MesOpcode.GET_VIPAWARD, packets);
    }
    //左选择
    private void btnCallBack_left()
    {
        SoundManager.Manage.playEffect(3);
        // Same bounds as the arrow visibility in upShow.
        if (nowindex > 1)
        {
            nowindex--;
            upShow(nowindex);
        }
    }
    //右选择
    private void btnCallBack_right()
    {
        SoundManager.Manage.playEffect(3);
        if (nowindex < 9)
        {
            nowindex++;
            upShow(nowindex);
        }
    }

    private void btnCallBack_close()
    {
        SoundManager.Manage.playEffect(3);
        animationClose();
    }
}
