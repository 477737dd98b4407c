/*
 * Builds the in-game shop window. WMall lays out five category tabs, a featured-goods panel and a
 * scrolling grid of goods taken from GoldTable, and MallItem draws one grid slot and handles its
 * buy and preview clicks. Selecting a tab calls onValueChanged, which filters and sorts the table
 * for that tab, sizes the grid, and fills or pads the slots through MallItem.showData. It then
 * refreshes the featured panel through showDisplay. WMall subscribes to GoldTable and player-data
 * update events, whose handlers re-run the tab refresh, so the field label (the selected tab's id)
 * is state they share. WMenuhelp is a separate small window that shows an arena-dependent help
 * image and sets a static flag when it is closed.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using com.galvolor.plat.model.template;

//----------------------游戏商城-------------------------//
public class WMall : GameWindow
{
    private Text gold = null;
    private Text gem = null;
    private Image vipLv = null;
    private Image vipNextLv = null;
    private Image vipBar = null;

    /// <summary>
    /// Five tab toggles built in init; their GameObject names (1, 2, 3, 5, 6) are the type ids
    /// passed to onValueChanged, and index 4 is the gift tab named 6.
    /// </summary>
    private Toggle[] tgArray = null;
    /// <summary>
    /// Id of the currently selected tab; it stays 0 until a tab is first chosen, so the re-toggle
    /// in initMallUI finds no match before then.
    /// </summary>
    private int label = 0;

    private RawImage showImage = null;
    private Image consume = null;
    private Text price = null;
    private Button buyBtn = null;

    private RectTransform content = null;
    /// <summary>
    /// Goods id most recently chosen, either by a slot's buy callback or by showDisplay from the
    /// featured goods; payGoods sends it.
    /// </summary>
    private int goodsId = -1;

    /// <summary>
    /// Cleared once the cannon effects are loaded into the first tab-3 slots, so revisiting that
    /// tab does not instantiate them again.
    /// </summary>
    private bool isFirst = true;

    private int giftNum = 0;
    /// <summary>
    /// Remaining guide-gift ids of 56 or above, sorted ascending, rebuilt each time tab 6 is
    /// selected.
    /// </summary>
    private List<int> giftArray = null;

    /// <summary>
    /// Wires the window once: top bar, five tabs made from the first child of Bg/TgGroup, the
    /// featured panel and the grid template. It then runs a first refresh and subscribes initMallUI
    /// to GoldTable updates, which OnDestroy undoes.
    /// </summary>
    public override void init()
    {
        Button backBtn = transform.FindChild("Bg/Top/BackBtn").GetComponent<Button>();
        backBtn.onClick.AddListener(() =>
        {
            animationClose();
        });

        gold = transform.FindChild("Bg/Top/Gold/Text").GetComponent<Text>();
        gem = transform.FindChild("Bg/Top/Gem/Text").GetComponent<Text>();
        vipLv = transform.FindChild("Bg/Top/VIP/CurrentLv").GetComponent<Image>();
        vipNextLv = transform.FindChild("Bg/Top/VIP/NextLv").GetComponent<Image>();
        vipBar = transform.FindChild("Bg/Top/VIP/ProgressBar").GetComponent<Image>();
        Button vipInfo = transform.FindChild("Bg/Top/VIPBtn").GetComponent<Button>();
        vipInfo.onClick.AddListener(() =>
        {
            WindowManage.Manage.createWindow<WVIP>(WindowID.VIP, (wVIP) =>
            {
                wVIP.showVIP();
            });
        });

        AssetsInfo assetsInfo = DataManage.Manage.getTable<AssetsInfo>().getData(10048);

        Transform cTrans = transform.FindChild("Bg/TgGroup");
        tgArray = new Toggle[5];
        for (int toggIndex = 0; toggIndex < tgArray.Length; toggIndex++)
        {
            GameObject tg = null;
            // Child 0 is used as it is and cloned four times; the clone for index 4 is moved to
            // first sibling so the gift tab comes first in the group.
            if (toggIndex == 0)
            {
                tg = cTrans.GetChild(0).gameObject;
            }
            else
            {
                tg = UnityEngine.Object.Instantiate(cTrans.GetChild(0).gameObject);
                tg.transform.SetParent(cTrans);
            }
            // Index 3 is named 5 and index 4 is named 6, so the parsed type ids are 1, 2, 3, 5 and
            // 6 rather than following the index.
            if (toggIndex == 3)
            {
                tg.name = "5";
            }
            else if (toggIndex == 4)
            {
                tg.transform.SetAsFirstSibling();
                tg.name = "6";
            }
            else
                tg.name = (toggIndex + 1).ToString();                                

            tgArray[toggIndex] = tg.transform.GetComponent<Toggle>();

            Image typeA = tg.transform.Find("typeA").GetComponent<Image>();
            // Sprites are picked by index, not by tab name, e.g. Mall_TypeA_4 for the gift tab
            // named 6.
            typeA.sprite = ResourcesManage.Manage.loadAsset<Sprite>(assetsInfo.assetPath, "mall", string.Format("Mall_TypeA_{0:D}", toggIndex));
            typeA.SetNativeSize();               

            Image typeB = tg.transform.Find("typeB").GetComponent<Image>();
            typeB.sprite = ResourcesManage.Manage.loadAsset<Sprite>(assetsInfo.assetPath, "mall", string.Format("Mall_TypeB_{0:D}", toggIndex));
            typeB.SetNativeSize();            
            // typeB is the selected-state image; it starts hidden and the listener below shows it
            // only while the toggle is on.
            typeB.gameObject.SetActive(false);      

            Toggle tog = tg.transform.GetComponent<Toggle>();
            tog.onValueChanged.AddListener(arg0 =>
            {
                typeB.gameObject.SetActive(arg0);
                // A toggle also fires with false when another tab takes over, so only the switch
                // to on refreshes the grid, using the tab name parsed back into a type id.
                if (arg0)
                {
                    SoundManager.Manage.playEffect(3); //播放商城按钮点击音效 商城？
                    onValueChanged(int.Parse(tg.name));
                }
            });          
        }      

        Transform display = transform.FindChild("Bg/Display/showImage");
        showImage = display.GetComponent<RawImage>();
        Button showImageBtn = display.GetComponent<Button>();     
        showImageBtn.onClick.AddListener(() =>
        {  
            // The featured panel always refers to GoldTable.pushGoodsId, not to a selected slot;
            // what opens depends on its shopType, and other types do nothing.
            TemplGoods good = GoldTable.instance.getGold(GoldTable.instance.pushGoodsId);            
            if (good.shopType == 7)
            {   
                //首次购买礼包
                if (PlayerDataManager.Manage.Main.Mall.isFirstGiftBay)
                {
                    NotifyManage.Manage.notifyTips(175, null, null);
                }
                else
                {
                    WindowManage.Manage.createWindow<WFirstPay>(WindowID.FirstPay, (wFirstPay)=> 
                    {
                        wFirstPay.showFirstPay();
                    });
                }
                
            }
            else if(good.shopType == 8)
            {
                // A type 8 pack that is still in remainGuideGiftId opens the pack window; one missing
                // from that list shows tip 175.
                bool isHave = false;
                //新手礼包
                for (int index = 0; index < PlayerDataManager.Manage.Main.Mall.remainGuideGiftId.Count; index++)
                {
                    if (good.id == PlayerDataManager.Manage.Main.Mall.remainGuideGiftId[index])
                    {
                        isHave = true;
                        break;
                    }
                }
                if(isHave)
                {
                    WindowManage.Manage.createWindow<WNewPackage>(WindowID.NewPackage, (wNewPackage) =>
                    {
                        wNewPackage.showNewPackage(good.id);
                    });
                }
                else
                {
                    NotifyManage.Manage.notifyTips(175, null, null);
                }
            }
            else if (good.shopType == 11)
            {
                WindowManage.Manage.createWindow<WMonthCard>(WindowID.MonthCard, monthCard => 
                {
                    monthCard.showMonthCard();
                });
            }
        } );

        buyBtn = transform.FindChild("Bg/Display/BuyBtn").GetComponent<Button>();             
        consume = buyBtn.transform.FindChild("Image").GetComponent<Image>();
        price = buyBtn.transform.FindChild("Text").GetComponent<Text>();

        content = transform.FindChild("Bg/Scroll View/Viewport/Content") as RectTransform;
        // Only the first grid child gets MallItem here; onValueChanged clones that child, so every
        // slot created later carries the component too.
        content.GetChild(0).gameObject.AddComponent<MallItem>();

        GameObject NoRecharge = transform.FindChild("Bg/Text").gameObject;
        // The no-recharge notice stays visible unless the channel permission PayFailure is 0.
        if (ChannelPermission.Manage.getPermission("PayFailure")==0)
        {
            NoRecharge.SetActive(false);
        }
        initMallUI();
        // Subscribed after the first call, so each later GoldTable update rebuilds tab visibility
        // and reselects the current tab.
        GoldTable.instance.updataGoldTable += initMallUI;
    }

    void OnDestroy()
    {
        // The two player-data handlers were attached in onValueChanged; removing a handler that
        // was never added is harmless for C# events.
        GoldTable.instance.updataGoldTable -= initMallUI;
        PlayerDataManager.Manage.Main.UpdataBasic -= UpdataPlayerData_Basic;
        PlayerDataManager.Manage.Main.UpdataMall -= UpdataPlayerData_Mall;
    }

    /// <summary>
    /// Decides whether the gift tab (tgArray[4], named 6) is shown, then forces a refresh of the
    /// selected tab; it does nothing while the goods table is null or empty.
    /// </summary>
    public void initMallUI()
    {
        int tatolNum = 0;
        if (GoldTable.instance.table == null || GoldTable.instance.table.Count <= 0)
        {
            return;
        }

        foreach (var item in GoldTable.instance.table)
        {
            // A type 7 item adds one while isFirstGiftBay is false, and a type 8 item adds one for
            // each remaining guide-gift id at or above its own id; e.g. ids {60, 70} against item
            // 65 add one.
            if (item.Value.shopType == 7 && !PlayerDataManager.Manage.Main.Mall.isFirstGiftBay)
            {
                tatolNum++;
            }
            else if (item.Value.shopType == 8)
            {
                for (var i = 0; i < PlayerDataManager.Manage.Main.Mall.remainGuideGiftId.Count; i++)
                {
                    if (PlayerDataManager.Manage.Main.Mall.remainGuideGiftId[i] >= item.Value.id)
                    {
                        tatolNum++;
                    }
                }
            }
        }        
        // With no gifts the tab is hidden and switched off so that it cannot stay selected while
        // invisible.
        if (tatolNum <= 0)
        {
            tgArray[4].gameObject.SetActive(false);
            tgArray[4].isOn = false;
        }        
        else
        {
            tgArray[4].gameObject.SetActive(true);
        }
            
        for (var i = 0; i < tgArray.Length; i++)
        {
            // Turning the matching toggle off and then on makes onValueChanged fire even if it was
            // already on, since setting the same value raises no event.
            if (tgArray[i].name == label.ToString())
            {
                tgArray[i].isOn = false;
                tgArray[i].isOn = true;
            }
        }
    }

    /// <summary>
    /// Rebuilds the grid for one tab id. Tab 3 lists shop types 3 and 4, tab 6 lists gift packs of
    /// types 7 and 8, and any other id lists goods whose shopType equals it. The result is sorted
    /// by order, padded to whole rows, laid into slots, followed by a featured-panel refresh and a
    /// player-data resubscription.
    /// </summary>
    private void onValueChanged(int typeId)
    {
        if (GoldTable.instance.table == null || GoldTable.instance.table.Count <= 0)
        {
            return;
        }

        List<TemplGoods> goodSort = new List<TemplGoods>();

        // Stored before filtering so that player-data updates and initMallUI can re-run the same
        // tab.
        label = typeId;

        if (typeId == 6)
        {
            giftArray = new List<int>();
            for(var i = 0;i < PlayerDataManager.Manage.Main.Mall.remainGuideGiftId.Count; i++)
            {
                // Guide gifts below 56 are left out of this tab; the kept ids are then
                // bubble-sorted ascending.
                if (PlayerDataManager.Manage.Main.Mall.remainGuideGiftId[i] >= 56)
                {
                    giftArray.Add(PlayerDataManager.Manage.Main.Mall.remainGuideGiftId[i]);
                }
            }

            for (int i = 1; i <= giftArray.Count - 1; i++)
            {
                for (var j = 0; j < giftArray.Count - i; j++)
                {
                    if (giftArray[j + 1] < giftArray[j])
                    {
                        var temp = giftArray[j];
                        giftArray[j] = giftArray[j + 1];
                        giftArray[j + 1] = temp;
                    }
                }
            }
        }

        foreach (var item in GoldTable.instance.table)
        {
            if (typeId == 3)
            {
                if(item.Value.shopType == 3 || item.Value.shopType == 4)
                {
                    goodSort.Add(item.Value);
                }
            }
            else if(typeId == 6)
            {
                giftNum = 0;
                if (item.Value.shopType == 7 && !PlayerDataManager.Manage.Main.Mall.isFirstGiftBay)
                {
                    goodSort.Add(item.Value);
                    giftNum++;
                }
                else if (item.Value.shopType == 8)
                {
                    for(var i = 0;i < giftArray.Count; i++)
                    {                        
                        if (item.Value.id == giftArray[i])
                        {
                            // Among kept ids above 63, a pack is listed only if no kept id from 63
                            // up to its own id remains, so at most one such pack shows. Example:
                            // kept {56, 63, 65, 70} lists 56 and 63; kept {65, 70} lists only 65.
                            if (item.Value.id > 63)
                            {
                                bool isadd = true;
                                for (var j = 0;j < giftArray.Count; j++)
                                {
                                    if(giftArray[j] >= 63 && giftArray[j] < item.Value.id)
                                    {
                                        isadd = false;
                                        break;
                                    }
                                }

                                if(isadd)
                                    goodSort.Add(item.Value);
                            }
                            else
                            {
                                goodSort.Add(item.Value);
                            }
                        }
                    }                    
                }
                giftNum += PlayerDataManager.Manage.Main.Mall.remainGuideGiftId.Count;
            }
            else
            {
                if (item.Value.shopType == typeId)
                {
                    goodSort.Add(item.Value);
                }
            }
        }

        //防止月卡领取后 还会判断月卡的商城有物品显示
        if (goodSort.Count <= 0)
        {
            tgArray[4].gameObject.SetActive(false);
            tgArray[4].isOn = false;
            tgArray[0].isOn = true;
            return;
        }
        // Ascending by the order column; List.Sort is unstable, so goods with equal order have no
        // fixed relative position.
        goodSort.Sort((TemplGoods x, TemplGoods y) =>
        {
            return x.order.CompareTo(y.order);
        });

        int count = goodSort.Count;
        // At least 6 slots (two rows of 3); above that, count + (3 - count % 3). Examples: 7 gives
        // 9, 8 gives 9, and 9 gives 12 because an exact multiple still adds 3.
        count = (count <= 6) ? 6 : (count + (3 - count % 3));

        int row = count / 3;
        Vector2 size = content.sizeDelta;
        // Each row is 240 units tall, so 9 slots give 3 rows and a content height of 720.
        size.y = (240) * row;
        content.sizeDelta = size;

        GameObject item1 = content.GetChild(0).gameObject;
        // Runs past count when an earlier tab created more children, so the surplus slots can be
        // hidden.
        int num = Mathf.Max(count, content.childCount);
        for (int index = 0; index < num; index++)
        {
            if (index < count)
            {
                GameObject item = null;
                MallItem mall = null;
                // Existing children are reused; new slots clone the first child, which already
                // holds MallItem.
                if (index < content.childCount)
                {
                    item = content.GetChild(index).gameObject;
                }
                else
                {
                    item = GameObject.Instantiate(item1);
                }
                // Passing false keeps the template's local layout under the content instead of its
                // world position.
                item.transform.SetParent(content, false);
                item.SetActive(true);

                mall = item.GetComponent<MallItem>();
                // Slots beyond the real goods only pad out the last row and are drawn with state
                // 1, the empty Hide look.
                if (index < goodSort.Count)
                {
                    // The first callback records the chosen id for payGoods; the second is the
                    // preview callback, which ends in showDisplay.
                    mall.showData(goodSort[index], (int id) =>
                    {
                        goodsId = id;
                    },
                    (gid) =>
                    {
                        showDisplay(gid);
                    },
                    0);
                }
                else
                {
                    mall.showData(null, null, null, 1);
                }
            }
            else
            {
                content.GetChild(index).gameObject.SetActive(false);
            }
        }
        // On the first visit to tab 3, each type 3 item among the first three slots gets its
        // cannon effect; grid child i was just filled with goodSort[i].
        if (typeId == 3 && isFirst)
        {
            for (int i = 0; i < 3 && i < goodSort.Count; i++)
            {
                if (goodSort[i].shopType == 3)
                {
                    loadCannon(i, goodSort[i].iconId);
                }
            }
            isFirst = false;
        }
        // The featured panel is refreshed on every tab change; showDisplay does not use its
        // argument.
        showDisplay(0);   

        // Removing before adding keeps exactly one subscription of each handler even though this
        // method runs on every refresh.
        PlayerDataManager.Manage.Main.UpdataBasic -= UpdataPlayerData_Basic;
        PlayerDataManager.Manage.Main.UpdataMall -= UpdataPlayerData_Mall;
        PlayerDataManager.Manage.Main.UpdataBasic += UpdataPlayerData_Basic;  
        PlayerDataManager.Manage.Main.UpdataMall += UpdataPlayerData_Mall;
    }

    /// <summary>
    /// Loads the cannon effect prefab for an icon id and instantiates it under the Show/Icon node
    /// of grid child i; MallItem.showData later shows or hides these children by shop type.
    /// </summary>
    private void loadCannon(int i, int awardIcon)
    {
        string nodeName = string.Format("Cannon_{0:D}", awardIcon);
        ResourcesManage.Manage.loadAsset<GameObject>("Cannon_Effect/", string.Format("cannone_{0:D}", awardIcon), nodeName, (go) =>
        {
            go = UnityEngine.Object.Instantiate(go);
            go.transform.SetParent(content.GetChild(i).FindChild("Show/Icon"), false);
        });
    }

    /// <summary>
    /// 玩家购买物品
    /// </summary>
    public void payGoods()
    {
        SoundManager.Manage.playEffect(3); //播放商城按钮点击音效 商城？
        // BUY_GOODS carries only goodsId, so a slot's buy callback or showDisplay must have set it
        // first.
        com.hawk.model.CommonData cMap = new com.hawk.model.CommonData();
        cMap.intNum = goodsId;
        NetTool.Net.send(NetTool.Net.HeartbeatLocation, MesOpcode.BUY_GOODS, cMap);       
    }

    /// <summary>
    /// Mirrors gameMoney and realMoney in the gold and gem labels; called on each basic-data update
    /// and once from showMall.
    /// </summary>
    private void UpdataPlayerData_Basic(short opconde, com.galvolor.plat.model.show.ShowBasic basic)
    {
        gold.text = basic.gameMoney + "";
        gem.text = basic.realMoney + "";
    }

    /// <summary>
    /// Updates the VIP badges and progress bar, then re-runs the tabs whose contents depend on
    /// purchase state: tabs 1 and 2, and the gift tab 6.
    /// </summary>
    private void UpdataPlayerData_Mall(short opconde, com.galvolor.plat.model.show.ShowMall mall)
    {
        int vipLvCode = mall.vip;
        // Level 0 has no current badge and level 9 has no next badge; between them both badges
        // show, for the current and the next level.
        if(vipLvCode == 0)
        {
            vipLv.gameObject.SetActive(false);
            vipNextLv.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", string.Format("P_VIP_{0:D}", 1));
        }
        else if(vipLvCode == 9)
        {
            vipNextLv.gameObject.SetActive(false);
            vipLv.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", string.Format("P_VIP_{0:D}", 9));
        }
        else
        {
            vipLv.gameObject.SetActive(true);
            vipNextLv.gameObject.SetActive(true);
            vipLv.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", string.Format("P_VIP_{0:D}", vipLvCode));
            vipNextLv.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", string.Format("P_VIP_{0:D}", vipLvCode + 1));
        }               
        vipLv.SetNativeSize();
        vipNextLv.SetNativeSize();        

        // Progress is measured against the next level's rmb value, or level 9's at the top.
        // Example: vip 3, vipExp 150 and a level 4 rmb of 300 give a fill of 0.5.
        VIPData vip = DataManage.Manage.getTable<VIPData>().getData(vipLvCode == 9 ? vipLvCode : vipLvCode + 1);       
        vipBar.fillAmount = Mathf.Clamp01(mall.vipExp * 1.0f / vip.rmb);

        if (label == 1 || label == 2)
            onValueChanged(label);

        if(label == 6)
        {
            // This local hides the field; it counts one when isFirstGiftBay is false plus one for
            // each remaining guide gift with id 56 or above.
            int giftNum = 0;
            if (!mall.isFirstGiftBay)
                giftNum++;
            for (var i = 0; i < mall.remainGuideGiftId.Count; i++)
            {
                if (mall.remainGuideGiftId[i] >= 56)
                {
                    giftNum++;
                }
            }
            if (giftNum > 0)
            {
                this.giftNum = giftNum;
                onValueChanged(label);
            }                
            else
            {
                tgArray[4].gameObject.SetActive(false);
                // Type id 0 lists goods with shopType 0; when there are none, the empty-list
                // branch of onValueChanged turns the first tab on.
                onValueChanged(0);                
            }                
        }
           
    }

    /// <summary>
    /// Shows the featured goods from GoldTable whatever gid is: it loads the picture from cache or
    /// download, sets the price and currency icon, and rebinds the large buy button.
    /// </summary>
    private void showDisplay(int gid)
    {
        // Kept hidden until the texture callback has set and sized the new picture, so the old one
        // is not shown while it loads.
        showImage.gameObject.SetActive(false);
        FileCacheManage.Manage.loadFromCacheOrDownload(GoldTable.instance.pushPhoto, 1, (www) =>
        {
            showImage.texture = www.texture;
            showImage.SetNativeSize();
            showImage.gameObject.SetActive(true);
        });

        // A tab change therefore resets goodsId to the featured goods.
        goodsId = GoldTable.instance.pushGoodsId;
        TemplGoods gdata = GoldTable.instance.getGold(GoldTable.instance.pushGoodsId);
        price.text = gdata.consumeItem.num + "";
        consume.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", string.Format("P_Consume_{0:D}", gdata.consumeItem.tmplId));
        consume.SetNativeSize();
        // Clearing first stops a handler piling up each time this method runs.
        buyBtn.onClick.RemoveAllListeners();
        buyBtn.onClick.AddListener(() => {
            com.hawk.model.CommonData cMap = new com.hawk.model.CommonData();
            cMap.intNum = gdata.id;
            // Goods id 1 goes to redirect function 10030; any other id opens tip 136 with price
            // and name, the price labelled 人民币 when the currency template is 1001 and 金币
            // otherwise.
            if (gdata.id == 1)
            {
                RedirFuncManage.Manage.callRedirFunction(10030, cMap);
            }
            else
            {
                NotifyManage.Manage.notifyTips(136, cMap, new string[] { string.Format("{0:D}{1:s}", gdata.consumeItem.num, gdata.consumeItem.tmplId == 1001 ? "人民币" : "金币"), gdata.name });
            }
        });
    }

    /// <summary>
    /// Opens the window on tab index (default 4, the gift tab named 6) after loading current gold,
    /// gem and VIP data; it does nothing if the goods table is empty. Setting isOn raises
    /// onValueChanged only if the tab was off.
    /// </summary>
    public void showMall(int index = 4)
    {
        if(GoldTable.instance.table == null || GoldTable.instance.table.Count <= 0)
        {
            return;
        }

        //设置充值的转动动画
        animationShow();
        UpdataPlayerData_Basic(0, PlayerDataManager.Manage.Main.Basic);
        UpdataPlayerData_Mall(0, PlayerDataManager.Manage.Main.Mall);

        tgArray[index].isOn = true;
    }
}

/// <summary>
/// One grid slot: showData binds a goods row to the slot or shows the empty Hide look, and the buy
/// and preview buttons then act on the stored row and callbacks.
/// </summary>
public class MallItem : MonoBehaviour
{
    private GameObject show_Go = null;
    private GameObject hide_Go = null;
    private Text goodsName = null;
    private Image icon = null;
    private Image consume = null;
    private Text timeLimit = null;
    private Text price = null;
    private Button buyBtn = null;
    private Button showBtn = null;
    private TemplGoods gData = null;
    private Action<int> action_buy = null;
    private Action<int> action_setDisplay = null;
    /// <summary>
    /// Price text with a currency word, set only for shop types 3, 4 and 5 and passed to tip 136 on
    /// buy.
    /// </summary>
    private string str = "";

    private GameObject goldTag = null;
    private GameObject tagBg1 = null;
    private GameObject tagBg2 = null;
    private Text tagString = null;

    private Text remarkFirst = null;

    /// <summary>
    /// state 1 draws padding and ignores good; state 0 dereferences good, so it must not be null
    /// then.
    /// </summary>
    public void showData(TemplGoods good, Action<int> action_Int, Action<int> actionCallBack, int state)
    {
        // Lookups and button hooks run only on the first call, so a reused slot does not gain
        // duplicate listeners.
        if (show_Go == null)
        {
            show_Go = transform.FindChild("Show").gameObject;
            hide_Go = transform.FindChild("Hide").gameObject;
            goodsName = show_Go.transform.FindChild("Name").GetComponent<Text>();
            icon = show_Go.transform.FindChild("Icon").GetComponent<Image>();
            timeLimit = show_Go.transform.FindChild("TimeLimit").GetComponent<Text>();
            consume = show_Go.transform.FindChild("Btn/consume").GetComponent<Image>();
            price = show_Go.transform.FindChild("Btn/Text").GetComponent<Text>();
            remarkFirst = show_Go.transform.FindChild("RemarkFirst").GetComponent<Text>();
            goldTag = show_Go.transform.FindChild("Activity").gameObject;
            tagBg1 = goldTag.transform.FindChild("bg1").gameObject;
            tagBg2 = goldTag.transform.FindChild("bg2").gameObject;
            tagString = goldTag.transform.FindChild("Text").GetComponent<Text>();
            buyBtn = show_Go.transform.FindChild("Btn").GetComponent<Button>();
            buyBtn.onClick.AddListener(btnCallBack_buy);
            showBtn = show_Go.GetComponent<Button>();
            showBtn.onClick.AddListener(btnCallBack_show);
        }

        show_Go.SetActive(false);
        hide_Go.SetActive(false);
        if(state == 1)
        {
            hide_Go.SetActive(true);
        }
        else
        {
            // Type 7 is hidden once isFirstGiftBay is set, and type 8 unless its id is still in
            // remainGuideGiftId; in those cases the slot keeps its previous gData and callbacks.
            if(good.shopType == 7 && PlayerDataManager.Manage.Main.Mall.isFirstGiftBay)
            {
                hide_Go.SetActive(true);
            }
            else
            {
                if (good.shopType == 8)
                {
                    bool isHave = false;
                    for (var i = 0;i < PlayerDataManager.Manage.Main.Mall.remainGuideGiftId.Count; i++)
                    {
                        if (good.id == PlayerDataManager.Manage.Main.Mall.remainGuideGiftId[i])
                        {
                            isHave = true;
                            break;
                        }
                    }
                    if (!isHave)
                    {
                        hide_Go.SetActive(true);
                        return;
                    }
                }

                show_Go.SetActive(true);

                // Icon children, such as the cannon effects added by WMall.loadCannon, are hidden
                // first; only type 3 shows them again below.
                for (int i = 0; i < icon.transform.childCount; i++)
                {
                    icon.transform.GetChild(i).gameObject.SetActive(false);
                }
                goodsName.text = good.name;
                price.text = good.consumeItem.num + "";
                timeLimit.text = "";
                tagString.text = "";
                remarkFirst.text = "";
                icon.enabled = true;
                showBtn.enabled = false;
                goldTag.SetActive(false);
                if (good.shopType == 1 || good.shopType == 2)
                {
                    if (good.remark.Count > 0)
                    {
                        remarkFirst.text = good.remark[0];
                    }
                    FileCacheManage.Manage.loadFromCacheOrDownload(good.iconPath, 1, (www) =>
                    {
                        Sprite sp = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), Vector2.zero);
                        icon.sprite = sp;
                        icon.SetNativeSize();
                    });
                    // Once buyTimes has an entry for this goods, the second tag and remark are
                    // used instead of the first. Example: tags {"1:A", "2:B"} show B on the bg2
                    // background after a purchase.
                    bool isBuy = false;
                    for (int index = 0; index < PlayerDataManager.Manage.Main.Mall.buyTimes.Count; index++)
                    {
                        if (good.id == PlayerDataManager.Manage.Main.Mall.buyTimes[index].tmplId)
                        {
                            isBuy = true;
                            break;
                        }
                    }
                    int x = (isBuy) ? 1 : 0;
                    if (good.tag.Count > x)
                    {
                        setTag(good.tag[x]);
                    }
                    else
                    {
                        setTag("");
                    }
                    if (good.remark.Count > x)
                    {
                        remarkFirst.text = good.remark[x];                       
                    }
                    else
                    {
                        remarkFirst.text = "";
                    }
                }
                else if (good.shopType == 3 || good.shopType == 4)
                {
                    if(good.shopType == 3)
                    {
                        icon.enabled = false;
                        for (int i = 0;i < icon.transform.childCount;i++)
                        {
                            icon.transform.GetChild(i).gameObject.SetActive(true);                           
                        }                        
                    }
                    else
                    {
                        icon.sprite = GameTools.loadItemRes(good.iconId);
                    }
                    str = good.consumeItem.num + "金币";      //价格   
                    // funcTime is in milliseconds; 604800000 divided by 86400000 gives 7 days.
                    timeLimit.text = string.Format("有效时限:{0:D}天", good.funcTime / (24 * 60 * 60 * 1000));
                }
                else if (good.shopType == 5)
                {                    
                    icon.sprite = GameTools.loadItemRes(good.iconId);
                    str = good.consumeItem.num + "钻石";
                }
                else
                {
                    // Only this branch enables the slot's own click, which opens the detail window
                    // for gift types.
                    showBtn.enabled = true;
                    if (good.tag.Count > 0)
                    {
                        setTag(good.tag[0]);
                    }
                    if (good.remark.Count > 0)
                    {
                        remarkFirst.text = good.remark[0];
                    }
                    FileCacheManage.Manage.loadFromCacheOrDownload(good.iconPath, 1, (www) =>
                    {
                        Sprite sp = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), Vector2.zero);
                        icon.sprite = sp;
                        icon.SetNativeSize();
                    });
                }
                // Sizes from the sprite present now; a downloaded icon is resized again in its
                // callback.
                icon.SetNativeSize();
                consume.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", string.Format("P_Consume_{0:D}", good.consumeItem.tmplId));
                consume.SetNativeSize();
                gData = good;
                action_buy = action_Int;
                action_setDisplay = actionCallBack;
            }  
        }      
    }
   
    /// <summary>
    /// Expects the form kind:text; kind 1 picks background bg1, anything else bg2, and a null or
    /// empty string hides the tag.
    /// </summary>
    private void setTag(string tagStr)
    {
        if(string.IsNullOrEmpty(tagStr))
        {
            goldTag.SetActive(false);
        }
        else
        {
            string[] tg = tagStr.Split(':');
            if(tg[0].Equals("1"))
            {
                tagBg1.SetActive(true);
                tagBg2.SetActive(false);
            }
            else
            {
                tagBg1.SetActive(false);
                tagBg2.SetActive(true);
            }
            tagString.text = tg[1];
            goldTag.SetActive(true);
        }
    }

    /// <summary>
    /// Reports the chosen id to WMall first; shop types 1, 2, 7 and 8 then go to redirect function
    /// 10030 with the id, and all others open tip 136 with the stored price text and name.
    /// </summary>
    void btnCallBack_buy()
    {
        SoundManager.Manage.playEffect(3); //播放商城按钮点击音效 商城？
        if (action_buy != null) action_buy(gData.id);
        com.hawk.model.CommonData cMap = new com.hawk.model.CommonData();
        cMap.intNum = gData.id;
        if (gData.shopType == 1 || gData.shopType == 2 || gData.shopType == 7 || gData.shopType == 8)
        {
            RedirFuncManage.Manage.callRedirFunction(10030, cMap);
        }
        else
        {
            NotifyManage.Manage.notifyTips(136, cMap, new string[] { str, goodsName.text });
        }
    }

    /// <summary>
    /// Types 3 and 4 pass the id to the preview callback, types 7 and 8 open their pack windows,
    /// and other types do nothing.
    /// </summary>
    void btnCallBack_show()
    {
        SoundManager.Manage.playEffect(3); //播放商城按钮点击音效 商城？
        if(gData.shopType == 3 || gData.shopType == 4)
        {
            if (action_setDisplay != null) action_setDisplay(gData.id);
        }
        else if(gData.shopType == 7)
        {
            WindowManage.Manage.createWindow<WFirstPay>(WindowID.FirstPay, (wFirstPay) =>
            {
                wFirstPay.showFirstPay();
            });
        }
        else if(gData.shopType == 8)
        {
            WindowManage.Manage.createWindow<WNewPackage>(WindowID.NewPackage, (wNewPackage) =>
            {
                wNewPackage.showNewPackage(gData.id);
            });
        }
    }
}

//菜单帮助界面
public class WMenuhelp : GameWindow
{
    /// <summary>
    /// Static flag set when the help window is closed; nothing in this class clears it.
    /// </summary>
    public static bool isclose = false;

    /// <summary>
    /// Loads the help image from asset 10043, picking Guide_help_DT for arena type 10 and
    /// Guide_help_PT for any other.
    /// </summary>
    public override void init()
    {
        Button menuhelp = transform.FindChild("help/Button").GetComponent<Button>();
        menuhelp.onClick.AddListener(btnCallBack_close);

        AssetsInfo assetsInfo = DataManage.Manage.getTable<AssetsInfo>().getData(10043);
        string path = (FishWorld.CurrentArena.type == 10) ? "Guide_help_DT" : "Guide_help_PT";
        Image help = transform.FindChild("help").GetComponent<Image>();
        help.sprite = ResourcesManage.Manage.loadAsset<Sprite>(assetsInfo.assetPath, assetsInfo.assetBundle, path);
    }

    //关闭界面
    void btnCallBack_close()
    {
        isclose = true;
        animationClose();
    }
    /// <summary>
    /// 打开菜单帮助信息
    /// </summary>
    public void showmenuhelp()
    {
        animationShow();
    }
}
