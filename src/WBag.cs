/*
 * Drives the bag window: a scrolling grid of BagItem cells mirrors the player's bag list, and
 * selecting a cell routes its item to showDetails. showDetails fills the detail panel and picks
 * action ids, setButton binds up to two of them to buttons, and btnCallBack_ClickBtn turns a click
 * into a server message, a tip or another window. init must run first to cache UI references and
 * subscribe to bag and fish updates, which redraw grid and panel while the window is active.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using com.hawk.model;
using com.galvolor.plat.model.enums;
using com.galvolor.plat.model.show;

public class WBag : GameWindow
{
    /// <summary>
    /// The integer value of each id doubles as the index into btnImage, so the order here must
    /// match the Bag_BtnW_0 to Bag_BtnW_8 sprites.
    /// </summary>
    private enum DetailsBtnId
    {
        zb,//装备
        xf,
        sy,
        fj,//分解
        dk,//打开
        xx,//学习
        hc,//合成
        xxzb,
        zs,//赠送
    }
    private Sprite[] btnImage = null;

    private RectTransform bagContent = null;
    private GridLayoutGroup contentGrid = null;
    //背包详细信息
    private Image icon = null;
    private Text nameText = null;
    private Transform star = null;
    private GameObject equip = null;
    private Text timeText = null;
    private Text detailsText = null;
    private GameObject bgbase = null;
    private Transform cannonEff = null;
    //button
    private Button button0 = null;
    private Button button1 = null;    
    private Image btnImage0 = null;
    private Image btnImage1 = null;

    /// <summary>
    /// Item at index 0 of the last updateBag pass; shown again when the currently shown item has
    /// left the bag.
    /// </summary>
    private ShowItem firstItem = null;
    /// <summary>
    /// Requires the bag to hold at least one item, since item[0] is read directly for the initial
    /// detail panel.
    /// </summary>
    public override void init()
    {
        AssetsInfo assetsInfo_UI = DataManage.Manage.getTable<AssetsInfo>().getData(5440);
        string urlType = "Windows/Bag/";
        string pngName = "";
        btnImage = new Sprite[9];
        for (int i = 0; i < 9; i++)
        {
            pngName = string.Format("Bag_BtnW_{0:D}", i);     
            btnImage[i] = ResourcesManage.Manage.loadAsset<Sprite>(urlType, assetsInfo_UI.assetBundle, pngName);
        }
        Button btn_close = (base.transform.FindChild("bg/close")).GetComponent<Button>();
        btn_close.onClick.AddListener(btnCallBack_Close);

        bagContent = base.transform.FindChild("bg/Scroll View/Viewport/Content") as RectTransform;
        contentGrid = bagContent.GetComponent<GridLayoutGroup>();
        // Child 0 is the cell template, and giving it the BagItem component here means every clone
        // made in updateBag already carries one.
        GameObject itemTemplate = bagContent.GetChild(0).gameObject;
        itemTemplate.AddComponent<BagItem>();

        icon = (base.transform.FindChild("bg/details/icon")).GetComponent<Image>();
        nameText = (base.transform.FindChild("bg/details/nameBG/Text")).GetComponent<Text>();
        star = base.transform.FindChild("bg/details/star");
        equip = (base.transform.FindChild("bg/details/equip")).gameObject;
        timeText = (base.transform.FindChild("bg/details/timeText")).GetComponent<Text>();
        detailsText = (base.transform.FindChild("bg/details/detailsText")).GetComponent<Text>();
        bgbase = (base.transform.FindChild("bg/details/bgbase")).gameObject;
        cannonEff = (base.transform).transform.FindChild("bg/details/CannonEff");  

        button0 = (base.transform.FindChild("bg/details/Button/Button0")).GetComponent<Button>();
        btnImage0 = button0.transform.GetChild(0).GetComponent<Image>();
        button1 = (base.transform.FindChild("bg/details/Button/Button1")).GetComponent<Button>();
        btnImage1 = button1.transform.GetChild(0).GetComponent<Image>();

        // Both handlers stay subscribed for the window's lifetime and return early while it is
        // inactive, so a hidden window does no redraw work.
        PlayerDataManager.Manage.Main.UpdataBag += new UpdataPlayerDataHandler_Bag(UpdataPlayerDataHandler_Bag);
        PlayerDataManager.Manage.Main.UpdataFish += new UpdataPlayerDataHandler_Fish(UpdataPlayerDataHandler_Fish);
        RedirFuncManage.Manage.registerRedirFunction(6406, new RedirFunction(rfCallBack_ItemDecompose));

        icon.sprite = GameTools.loadItemRes(PlayerDataManager.Manage.Main.Bag.item[0].tmplId);
        icon.SetNativeSize();
        detailsText.text = GameTools.getItemData(PlayerDataManager.Manage.Main.Bag.item[0]).remark;
        showDetails(PlayerDataManager.Manage.Main.Bag.item[0]);
        base.Invoke("scrollManage", 1.0f);
    }

    public void showBag()
    {
        animationShow();
        updateBag();
    }

    /// <summary>
    /// Reuses existing cells, clones child 0 for extra items and hides leftover cells rather than
    /// destroying them; looping to the larger count covers both growth and shrinkage. For example,
    /// 7 items over 10 cells fill cells 0 to 6 and hide 7 to 9.
    /// </summary>
    public void updateBag()
    {
        List<ShowItem> items = PlayerDataManager.Manage.Main.Bag.item;
        firstItem = items[0];   

        GameObject itemTemplate = bagContent.GetChild(0).gameObject;
        int itemCount = Mathf.Max(items.Count, bagContent.childCount);
        for (int i = 0; i < itemCount; ++i)
        {
            if (i < items.Count)
            {
                GameObject t_itemObj = null;
                BagItem t_bagItem = null;

                if (i < bagContent.childCount)
                {
                    t_itemObj = bagContent.GetChild(i).gameObject;
                }
                else
                {
                    t_itemObj = GameObject.Instantiate(itemTemplate) as GameObject;
                }
                t_bagItem = t_itemObj.GetComponent<BagItem>();
                
                t_itemObj.transform.SetParent(bagContent, false);
                t_itemObj.SetActive(true);

                // Every cell but the first gets deselected = true, which on first setup turns its
                // toggle off, leaving cell 0 as the default selection.
                t_bagItem.setData(items[i], new BagItemCallBack(showDetails), i != 0);
            }
            else
            {
                bagContent.GetChild(i).gameObject.SetActive(false);
            }
        }
        // Row count is items.Count divided by five, rounded up, which assumes five cells per row;
        // 12 items give 2 rows plus 1 for the remainder, so 3 rows.
        int row = items.Count / 5;
        int modRow = items.Count % 5;
        if (modRow > 0)
        {
            row += 1;
        }
        float t_height = (contentGrid.cellSize.y + contentGrid.spacing.y) * row;
        Vector2 t_sizeDelta = bagContent.sizeDelta;
        t_sizeDelta.y = t_height;
        bagContent.sizeDelta = t_sizeDelta;
    }
    /// <summary>
    /// Item whose details are on screen; the button handlers and the bag update handler act on it.
    /// </summary>
    private ShowItem currentShowItem;
    /// <summary>
    /// Also used as the BagItem selection callback, so every cell click lands here and plays the
    /// click sound.
    /// </summary>
    private void showDetails(ShowItem item)
    {
        SoundManager.Manage.playEffect(3);
        currentShowItem = item;
        FItemData itemData = GameTools.getItemData(item);

        nameText.text = itemData.name;
        detailsText.text = itemData.remark;

        // Optional parts are switched off first, and then weapons switch the effect on while other
        // items switch the icon on, so only one of the two shows.
        icon.gameObject.SetActive(false);
        bgbase.SetActive(false);
        cannonEff.gameObject.SetActive(false);
        if (item.type == ItemType.Weapon)
        {
            bgbase.SetActive(true);
            cannonEff.gameObject.SetActive(true);
            for (int i = 0; i < cannonEff.childCount; i++)
            {
                cannonEff.GetChild(i).gameObject.SetActive(false);
            }

            // Instantiated effects stay under cannonEff with Unity's default clone name, so a
            // weapon seen before is found and reactivated instead of loaded again, while the loop
            // above hides all others.
            string str = "Cannon_" + item.tmplId + "(Clone)";
            if (cannonEff.FindChild(str) != null)
            {
                cannonEff.FindChild(str).gameObject.SetActive(true);
            }
            else
            {
                string pngName = string.Format("Cannon_{0:D}", item.tmplId);

                // The prefab arrives in a callback, so the clone joins cannonEff later and is
                // found by the name searched above on the next visit.
                ResourcesManage.Manage.loadAsset<GameObject>("Cannon_Effect/", string.Format("cannone_{0:D}", item.tmplId), pngName, delegate (GameObject go) {
                    go = UnityEngine.Object.Instantiate(go) as GameObject;
                    go.transform.SetParent(cannonEff, false);
                });
            }
        }
        else
        {
            icon.gameObject.SetActive(true);
            icon.sprite = GameTools.loadItemRes(item.tmplId);
            icon.SetNativeSize();
        }

        // The stack limit text is written first and replaced by the expiry text for time-limited
        // items, so those show only their expiry.
        timeText.text = "";
        if (itemData.stackMax > 0)
        {
            timeText.text = "堆叠上限 : " + itemData.stackMax;
        }
        if (itemData.IsTimeValid > 0)
        {
            TimeSpan gapTime = GameClock.Clock.getDiff_DataTime(item.invalidTime);
            string str_dueTime = "";
            // Only the largest non-zero unit is shown: 1 day 5 hours gives days, 0 days 3 hours
            // gives hours, and a positive span under a minute gives the soon-due text. A
            // non-positive invalidTime or a span with no positive part counts as expired.
            if (item.invalidTime > 0
                && (gapTime.Days > 0 || gapTime.Hours > 0 || gapTime.Minutes > 0 || gapTime.Seconds > 0))
            {
                if (gapTime.Days > 0)
                {
                    str_dueTime = String.Format("剩余时间：{0:d}天", gapTime.Days);
                }
                else if (gapTime.Hours > 0)
                {
                    str_dueTime = String.Format("剩余时间：{0:d}小时", gapTime.Hours);
                }
                else if (gapTime.Minutes > 0)
                {
                    str_dueTime = String.Format("剩余时间：{0:d}分钟", gapTime.Minutes);
                }
                else
                {
                    str_dueTime = "即将到期";
                }
            }
            else
            {
                str_dueTime = "已到期";
            }
            timeText.text = str_dueTime;
        }

        // Collects DetailsBtnId values in display order; setButton shows only the first two, so a
        // third entry such as zs after sy and fj on a material gets no button.
        List<int> buttonName = new List<int>();
        if (item.type == ItemType.Weapon || item.type == ItemType.Armor)
        {
            bool isEquip = (item.tmplId == PlayerDataManager.Manage.Main.Fish.weaponId || item.tmplId == PlayerDataManager.Manage.Main.Fish.armorId);
            equip.SetActive(isEquip);

            star.gameObject.SetActive(true);
            // Assumes the item data for weapons and armour is an FEquip; the cast throws
            // otherwise.
            FEquip equipData = (FEquip)itemData;
            for (int i = 0; i < star.childCount; i++)
            {
                Transform t_star = star.GetChild(i);
                t_star.gameObject.SetActive(i < equipData.star);
            }

            // Equipped items drop the zb action and keep only xf, and only when time-limited;
            // unequipped ones get zb first and xf second.
            if (isEquip)
            {
                if (itemData.IsTimeValid > 0)
                {
                    buttonName.Add((int)DetailsBtnId.xf);
                }
            }
            else
            {
                buttonName.Add((int)DetailsBtnId.zb);
                if (itemData.IsTimeValid > 0)
                {
                    buttonName.Add((int)DetailsBtnId.xf);
                }
            }
        }
        else
        {
            equip.SetActive(false);
            star.gameObject.SetActive(false);
            // Each type adds its own actions; template 4013 gets sy only when none of the earlier
            // types match.
            if (item.type == ItemType.Material)
            {
                buttonName.Add((int)DetailsBtnId.sy);
                if (itemData.splitNum > 0)
                {
                    buttonName.Add((int)DetailsBtnId.fj);
                }
            }
            else if (item.type == ItemType.Box)
            {
                buttonName.Add((int)DetailsBtnId.dk);
            }
            else if (item.type == ItemType.SkillBox)
            {
                buttonName.Add((int)DetailsBtnId.xx);
                buttonName.Add((int)DetailsBtnId.hc);
            }
            else if (itemData.id == 4013)
            {
                buttonName.Add((int)DetailsBtnId.sy);
            }

            if (itemData != null)
            {
                if (itemData.giveAway == 1)
                {
                    buttonName.Add((int)DetailsBtnId.zs);
                }
            }
        }
        setButton(buttonName);
    }

    /// <summary>
    /// Each lambda captures this call's list, so a click uses the ids chosen for the item shown
    /// when the buttons were set.
    /// </summary>
    private void setButton(List<int> buttonName)
    {
        if (buttonName.Count == 0)
        {
            button0.gameObject.SetActive(false);
            button1.gameObject.SetActive(false);
        }
        else if (buttonName.Count == 1)
        {
            btnImage0.sprite = btnImage[buttonName[0]];
            button0.gameObject.SetActive(true);
            button1.gameObject.SetActive(false);
        }
        else
        {
            button0.gameObject.SetActive(true);
            btnImage0.sprite = btnImage[buttonName[0]];
            button1.gameObject.SetActive(true);
            btnImage1.sprite = btnImage[buttonName[1]];
        }
        // Old listeners are cleared first so repeated calls don't stack handlers from earlier
        // items; button1 is hidden whenever fewer than two ids exist, so its lambda only runs when
        // buttonName[1] is present.
        button0.onClick.RemoveAllListeners();
        button1.onClick.RemoveAllListeners();
        button0.onClick.AddListener(()=>{ btnCallBack_ClickBtn(buttonName[0]); });
        button1.onClick.AddListener(()=>{ btnCallBack_ClickBtn(buttonName[1]); });
    }

    /// <summary>
    /// opcord stays 0 for actions handled locally by a window or a tip, and only a positive opcode
    /// sends cData to the hall socket; zb and dk send the current tmplId under 6401 and 6408.
    /// </summary>
    private void btnCallBack_ClickBtn(int id)
    {
        SoundManager.Manage.playEffect(3);
        short opcord = 0;
        CommonData cData = new CommonData();
        switch (id)
        {
            case (int)DetailsBtnId.zb:
                opcord = 6401;
                cData.intNum = currentShowItem.tmplId;
                break;    
            case (int)DetailsBtnId.xf:
                WindowManage.Manage.createWindow<WMall>(WindowID.Mall, delegate (WMall wMall) {
                    wMall.showMall(4);
                }, null, true);
                break;
            // Only materials and skill cards lead to a call here; any other item type that reached
            // sy does nothing.
            case (int)DetailsBtnId.sy:
                if(currentShowItem.type == ItemType.Material)
                {
                    RedirFuncManage.Manage.callRedirFunction(6433, null);
                }
                else if(currentShowItem.type == ItemType.SkillCard)
                {
                    WindowManage.Manage.createWindow<WBroadcast>(WindowID.Broadcast, delegate(WBroadcast wBroadcast)
                    {
                        wBroadcast.showBroadcast();
                    });
                }
                break;
            case (int)DetailsBtnId.dk:
                opcord = 6408;
                cData.intNum = currentShowItem.tmplId;
                break;
            case (int)DetailsBtnId.xx:
                break;
            // Decomposing needs at least splitNum units: with splitNum 5 and num 3, tip 56 reports
            // the requirement, otherwise tip 57 gets the tmplId in its data along with the count
            // and name.
            case (int)DetailsBtnId.fj:
                FItemData itemData = GameTools.getItemData(currentShowItem);
                if (currentShowItem.num < itemData.splitNum)
                {
                    NotifyManage.Manage.notifyTips(56, null, new string[] { itemData.splitNum + "", itemData.name });
                }
                else
                {
                    CommonData t_cd = new CommonData();
                    t_cd.intNum = currentShowItem.tmplId;
                    NotifyManage.Manage.notifyTips(57, t_cd, new string[] { currentShowItem.num + "", itemData.name });
                }
                break;
            case (int)DetailsBtnId.hc:
                WindowManage.Manage.createWindow<WSynthetic>(WindowID.Synthetic, delegate(WSynthetic wSynthetic)
                {
                    wSynthetic.showData(currentShowItem.tmplId);
                });
                break;
            case (int)DetailsBtnId.zs:
                WindowManage.Manage.createWindow<WGiveWarhead>(WindowID.GiveWarhead, delegate (WGiveWarhead wGiveWarhead) {
                    wGiveWarhead.showGiveWarhead(currentShowItem.tmplId,currentShowItem.num);
                });
                break;
            default:
                break;
        }
        if (opcord > 0)
            NetTool.Net.send(SocketConnectTypes.Hall, opcord, cData);
    }

    private void btnCallBack_Close()
    {
        animationClose();
    }

    /// <summary>
    /// Refreshes cells on equipment changes so the equipped markers follow the new weapon or
    /// armour.
    /// </summary>
    private void UpdataPlayerDataHandler_Fish(short opconde, ShowFish fish)
    {
        if (base.gameObject.activeSelf)
        {
            updateBag();
        }
    }

    /// <summary>
    /// After redrawing, an item whose count dropped to 0 is replaced by the first cell: its toggle
    /// is switched on and firstItem is shown. Otherwise the current item is redrawn so counts and
    /// buttons stay current.
    /// </summary>
    private void UpdataPlayerDataHandler_Bag(short opconde, ShowBag bag)
    {
        if (base.gameObject.activeSelf)
        {
            updateBag();

            if (PlayerDataManager.Manage.Main.getItemNumInBag(currentShowItem.tmplId) == 0)
            {
                bagContent.GetChild(0).GetComponent<Toggle>().isOn = true;
                showDetails(firstItem);
            }
            else
            {
                showDetails(currentShowItem);
            }            
        }
    }

    private void rfCallBack_ItemDecompose(CommonData data)
    {
        NetTool.Net.send(SocketConnectTypes.Hall, MesOpcode.BAG_ITEM_DECOMPOS, data);
    }
}
