/*
 * A lazily created singleton that holds the wheel goods table sent by the hall server. init
 * registers the GET_GOLDS_TEMPL reply listener and then sends the request. The reply rebuilds the
 * table, stores the first push goods id and photo, and raises updataGoldTable. Until the reply
 * arrives the table is null and every lookup returns null.
 */
using UnityEngine;
using com.galvolor.plat.model.show;
using System.Collections.Generic;
using com.galvolor.plat.model.template;
using System;

/// <summary>
/// 转盘配置表
/// </summary>
public class GoldTable {

    public static GoldTable instance {
        get {
            if (GoldTable._instance == null) {
                GoldTable._instance = new GoldTable();
            }
            return GoldTable._instance;
        }
    } 

    private int _pushGoodsId = 0;
    public int pushGoodsId { get { return this._pushGoodsId; } }

    private string _pushPhoto = "";
    public string pushPhoto { get { return this._pushPhoto; } }

    private static GoldTable _instance = null;

    //key:商品Id value:转盘配置
    Dictionary<int, TemplGoods> golds = null;

    private GoldTable() {

    }

    ~GoldTable() {
        _instance = null;
    }

    public event Action updataGoldTable;

    public void init() {
        // The listener is added before the request goes out, so the reply cannot arrive unhandled.
        NetTool.Net.addMessageListener(MesOpcode.GET_GOLDS_TEMPL, netCallBack_GetTemplGolds);
        NetTool.Net.send(SocketConnectTypes.Hall, MesOpcode.GET_GOLDS_TEMPL, false);
    }

    /// <summary>
    /// 请求转盘配置表
    /// </summary>
    void netCallBack_GetTemplGolds(NetPacket packset) {
        ShowGoodsList goodsList = packset.getBody<ShowGoodsList>();
        if (goodsList.pushGoodsId.Count > 0) {
            this._pushGoodsId = goodsList.pushGoodsId[0];
            this._pushPhoto = goodsList.pushPhoto[0];
        }
        // Each reply replaces the whole table, and Dictionary.Add throws if two goods share an id.
        golds = new Dictionary<int, TemplGoods>();
        for (int i = 0; i < goodsList.goodsList.Count; i++) {
            golds.Add(goodsList.goodsList[i].id, goodsList.goodsList[i]);
        }
        if (updataGoldTable != null) updataGoldTable();
    }

    /// <summary>
    /// 根据id查询礼物数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public TemplGoods getGold(int id) {
        if (golds != null && golds.ContainsKey(id)) {
            return golds[id];
        } else
            return null;
    }

    /// <summary>
    /// 查询节日红包
    /// </summary>
    /// <returns></returns>
    public TemplGoods getLuckBag() {
        // Returns the first goods with shopType 9 whose order equals the player's blessBagLv, or
        // null; when several match, the pick follows dictionary enumeration order.
        if (table != null) {
            foreach (KeyValuePair<int, TemplGoods> gifts in table) {
                if (gifts.Value.shopType == 9
                    && PlayerDataManager.Manage.Main.Mall.blessBagLv == gifts.Value.order) {
                    return gifts.Value;
                }
            }
        }
        return null;
    }

    public Dictionary<int, TemplGoods> table { get { return golds; } }
}
