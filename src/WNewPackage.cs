/*
 * Pages through the player's remaining starter gift packs. showNewPackage builds one toggle per
 * shop-type-8 goods entry, then showContent filters and sorts the remaining gift ids into
 * remainArray. showCentre displays the pack at index; the arrow buttons, toggles and buy button
 * all move or read that shared index. Pack pictures are kept in giftDictionary after their first
 * load. A mall update from PlayerDataManager either rebuilds the list or closes the window when no
 * ids remain.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WNewPackage : GameWindow
{
    public override void init()
    {
        item = transform.FindChild("Bg/Item").GetComponent<RawImage>();
        Button buyBtn = item.transform.FindChild("BuyBtn").GetComponent<Button>();
        buyBtn.onClick.AddListener(btnCallBack_buy);

        leftBtn = transform.FindChild("Bg/LeftBtn").GetComponent<Button>();
        leftBtn.onClick.AddListener(() => { btnCallBack_changeIndex(true); });

        rightBtn = transform.FindChild("Bg/RightBtn").GetComponent<Button>();
        rightBtn.onClick.AddListener(() => { btnCallBack_changeIndex(false); });

        Button closeBtn = transform.FindChild("Bg/CloseBtn").GetComponent<Button>();
        closeBtn.onClick.AddListener(btnCallBack_close);

        toggleArray = new List<Toggle>();
        giftDictionary = new Dictionary<int,Texture2D>();

        PlayerDataManager.Manage.Main.UpdataMall += UpdataPlayerData_mall;
    }

    /// <summary>
    /// 更新面板
    /// </summary>
    private void updataUI()
    {
        // Counts goods with shopType 8 to size the toggle row; this count can differ from how many
        // ids showContent later keeps.
        int shuliang = 0;
        foreach (var v in GoldTable.instance.table)
        {
            if (v.Value.shopType == 8)
            {
                shuliang++;
            }
        }
        Transform group = transform.FindChild("Bg/TGroup");
        GameObject child = null;    
        // The loop runs to the larger of the needed and existing toggle counts, so toggles left
        // over from an earlier, larger build are hidden and unchecked.
        int maxCount = Mathf.Max(shuliang, toggleArray.Count);
        for (int i = 0; i < maxCount; i++)
        {
            if (i < shuliang)
            {
                if (i >= toggleArray.Count)
                {
                    GameObject go;
                    // The toggle already under TGroup becomes entry 0 and the template for clones.
                    // Each clone is named by its index so onToggleValueChanged can turn the name
                    // back into index.
                    if (i == 0)
                    {
                        child = group.GetChild(0).gameObject;
                        go = child;
                    }
                    else
                    {
                        go = GameObject.Instantiate(child);
                        go.name = i+"";
                        go.transform.SetParent(group, false);
                    }
                    Toggle tg = go.GetComponent<Toggle>();
                    tg.isOn = false;
                    // Only the switch-on event is acted on, so the toggle that goes off when
                    // another is picked does not run showCentre again.
                    tg.onValueChanged.AddListener((arg0) =>
                    {
                        if (arg0)
                        {
                            onToggleValueChanged(tg.gameObject.name);
                        }
                    });
                    toggleArray.Add(tg);
                }
            }
            else
            {
                toggleArray[i].gameObject.SetActive(false);
                toggleArray[i].isOn = false;
            }
        }
    }

    /// <summary>
    /// 查看新手礼包
    /// </summary>
    /// <param name="giftid"></param>
    public void showNewPackage(int giftid)
    {
        // With three or fewer remaining gift ids, the window is deactivated without being shown.
        if (PlayerDataManager.Manage.Main.Mall.remainGuideGiftId.Count <= 3)
        {
            gameObject.SetActive(false);
            return;
        }
        updataUI();
        animationShow();
        showContent(PlayerDataManager.Manage.Main.Mall, giftid);
    }

    /// <summary>
    /// 把剩余礼包展示出来
    /// </summary>
    /// <param name="mall"></param>
    private void showContent(com.galvolor.plat.model.show.ShowMall mall, int giftid)
    {
        remainArray = new List<int>();
        for (int i = 0; i < toggleArray.Count; i++)
        {
            toggleArray[i].gameObject.SetActive(false);
        }
        List<int> tempArray = new List<int>();
        // Only ids of 56 or more that have a goods entry are kept. The bubble sort below then
        // orders them ascending, e.g. [60, 57, 58] becomes [57, 58, 60].
        for (int i = 0; i < mall.remainGuideGiftId.Count; i++)
        {
            if (mall.remainGuideGiftId[i] >= 56)
            {
                if (GoldTable.instance.getGold(mall.remainGuideGiftId[i]) != null)
                {
                    tempArray.Add(mall.remainGuideGiftId[i]);             
                }
            }
        }
        for (int i = 1; i <= tempArray.Count - 1; i++)//排序
        {
            for (int j = 0; j < tempArray.Count - i; j++)
            {
                if (tempArray[j + 1] < tempArray[j])
                {
                    int m = tempArray[j];
                    tempArray[j] = tempArray[j + 1];
                    tempArray[j + 1] = m;
                }
            }
        }

        // index defaults to the first pack and moves to giftid's position when giftid is non-zero
        // and found. The loop stops after the first id of 63 or more, so [57, 63, 64] keeps 57 and
        // 63 only. Each kept id uses the toggle at the same position.
        index = 0;
        for (int i = 0; i < tempArray.Count; i++)
        {
            toggleArray[i].gameObject.SetActive(true);
            remainArray.Add(tempArray[i]);
            if (giftid != 0 && giftid == tempArray[i])
            {
                index = i;
            }
            if (tempArray[i] >= 63)
            {
                break;
            }
        }
        showCentre();
    }

    /// <summary>
    /// 把第几个礼包的内容显示出来
    /// </summary>
    private void showCentre()
    {
        // An empty list closes the window instead of showing a pack.
        if (remainArray.Count == 0)
        {
            btnCallBack_close();
            return;
        }
        // The arrows hide at the ends of remainArray. Switching an unchecked toggle on raises its
        // listener, which sets index from the toggle's name and calls this method again.
        leftBtn.gameObject.SetActive(index != 0);
        rightBtn.gameObject.SetActive(index != remainArray.Count - 1);
        toggleArray[index].isOn = true;
        // A cached picture is shown at once. Otherwise the callback stores the loaded picture
        // under gid, captured so a later index change does not alter the key, and shows it on
        // arrival even if the user has paged on meanwhile.
        if (giftDictionary.ContainsKey(remainArray[index]))
        {
            item.texture = giftDictionary[remainArray[index]];
            item.SetNativeSize();
            item.enabled = true;
        }
        else
        {
            int gid = remainArray[index];
            com.galvolor.plat.model.template.TemplGoods goods = GoldTable.instance.getGold(gid);
            FileCacheManage.Manage.loadFromCacheOrDownload(goods.photoPath, 1, delegate (WWW www)
            {
                if (!giftDictionary.ContainsKey(gid))
                {
                    giftDictionary.Add(gid, www.texture);
                }
                item.texture = www.texture;
                item.SetNativeSize();
                item.enabled = true;
            });
        }
        item.SetNativeSize();
    }

    /// <summary>
    /// 按钮左右点击事件
    /// </summary>
    /// <param name="left">true是左边</param>
    private void btnCallBack_changeIndex(bool left)
    {
        SoundManager.Manage.playEffect(3);
        indexYS(left);
        showCentre();
    }

    /// <summary>
    /// 索引移动
    /// </summary>
    /// <param name="left">ture 向左移动 false向右移动</param>
    private void indexYS(bool left)
    {
        // Steps one place, and repeats in the same direction while the landing toggle is inactive
        // or its id has no goods entry; at either end, index stays where it is.
        if (left)
        {
            if (index > 0) index--;
        }
        else
        {
            if (index < remainArray.Count - 1)index++;
        }
        if (toggleArray[index].gameObject.activeSelf == false || GoldTable.instance.getGold(remainArray[index]) == null)
        {
            indexYS(left);
        }
    }

    //ToggleButton回调
    private void onToggleValueChanged(string tgName)
    {
        SoundManager.Manage.playEffect(3);
        // Toggle names are the index strings set when each toggle was created.
        index = int.Parse(tgName);
        showCentre();
    }

    //关闭按钮回调
    private void btnCallBack_close()
    {
        animationClose();
    }

    /// <summary>
    /// 购买按钮回调
    /// </summary>
    private void btnCallBack_buy()
    {
        SoundManager.Manage.playEffect(3);
        com.hawk.model.CommonData data = new com.hawk.model.CommonData();
        // Sends the id of the pack currently shown to redirect function 10030.
        data.intNum = remainArray[index];
        RedirFuncManage.Manage.callRedirFunction(10030, data);
    }

    /// <summary>
    /// 更新玩家数据回调
    /// </summary>
    /// <param name="mall"></param>
    private void UpdataPlayerData_mall(short opconde, com.galvolor.plat.model.show.ShowMall mall)
    {
        // Any non-empty update rebuilds the list and resets index to the first pack, since a
        // giftid of 0 is never matched.
        if (mall.remainGuideGiftId.Count == 0)
        {
            btnCallBack_close();
        }
        else
            showContent(mall,0);
    }


    private RawImage item = null;
    // GUI对象
    private List<Toggle> toggleArray = null;
    // GUI对象
    private Button leftBtn = null;
    // GUI对象
    private Button rightBtn = null;
    /// <summary>
    /// 当前聚焦在第几个
    /// </summary>
    private int index = 0;
    /// <summary>
    /// 新手礼包的图片
    /// </summary>
    private Dictionary<int, Texture2D> giftDictionary = null;

    /// <summary>
    /// 存放剩余礼包的礼包ID
    /// </summary>
    private List<int> remainArray = null;
}
