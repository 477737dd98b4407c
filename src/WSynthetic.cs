/*
 * Item synthesis window. showData takes a material's template id, looks up the item it synthesizes
 * into, and colours the owned material count green when it covers the needed amount, red
 * otherwise. The target id is kept in targetId so the synthesize button can send it to the hall
 * server. The button sends whatever showData last set, or 0 before any call.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using com.hawk.model;
using NetTool;
using ProtoBuf;

public class WSynthetic : GameWindow
{
    public override void init()
    {
        Button close = transform.FindChild("bg/Close").GetComponent<Button>();
        close.onClick.AddListener(btnCallBack_Close);

        materialNum = transform.FindChild("bg/content/material/Text").GetComponent<Text>();

        Button synthetic = transform.FindChild("bg/content/Button").GetComponent<Button>();
        synthetic.onClick.AddListener(btnCallBack_Synthetic);
    }

    /// <summary>
    /// 传id
    /// </summary>
    /// <param name="tmplId">材料模板id</param>
    public void showData(int tmplId)
    {
        toTopShow();
        FItemData item = DataManage.Manage.getTable<FItemData>().getData(tmplId);
        // item.synthesis holds the target's template id as text. The target's rawItems is
        // id:count, and only the count is read: owning 3 against "a:5" shows 3 in red.
        targetId = int.Parse(item.synthesis);
        FItemData item2 = DataManage.Manage.getTable<FItemData>().getData(targetId);
        long itemNum = PlayerDataManager.Manage.Main.getItemNumInBag(item.id);
        materialNum.text = (itemNum + "");
        string[] needGoods = item2.rawItems.Split(':');
        int needNum = int.Parse(needGoods[1]);
        materialNum.color = itemNum >= needNum ? Color.green : Color.red;
    }

    /// <summary>
    /// 关闭
    /// </summary>
    void btnCallBack_Close()
    {
        // Closing only deactivates the object, without the close animation that other windows use.
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 合成
    /// </summary>
    void btnCallBack_Synthetic()
    {
        // 请求协议 
        CommonData cd = new CommonData();
        cd.intNum = targetId;
        Net.send(SocketConnectTypes.Hall, MesOpcode.BAG_ITEM_SYNTHETIC, cd);
    }

    Text materialNum = null;
    int targetId = 0;
}
