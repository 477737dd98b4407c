/*
 * Keeps one PlayerData per player id and tracks which id belongs to the main player. The lazily
 * built singleton registers a permanent listener for opcode 0x1402 that updates only players
 * already stored, while addPlayerData creates or refreshes entries. After destroy, Manage returns
 * null for the rest of the run, because isDestroy is only ever set back to true.
 */
using UnityEngine;
using System.Collections.Generic;
using com.galvolor.plat.model.show;

/// <summary>
/// 玩家数据管理
/// </summary>
public class PlayerDataManager
{
    private static PlayerDataManager _manage;
    private static bool isDestroy = false;

    public static PlayerDataManager Manage
    {
        get
        {
            if (_manage == null && !isDestroy)
            {
                _manage = new PlayerDataManager();
            }
            return _manage;
        }
    }

    private Dictionary<int, PlayerData> playerDataDic;  //玩家数据组

    private int mainId = 0;                            //当前控制玩家ID

    private PlayerDataManager()
    {
        playerDataDic = new Dictionary<int, PlayerData>();

        NetTool.Net.addMessageListenerForever(0x1402, new MessageListener(netCallBack_UpdtaPlayerData));
    }

    public void destroy()
    {
        playerDataDic.Clear();
        playerDataDic = null;
        _manage = null;
        isDestroy = true;
    }
    /// <summary>
    /// 清空玩家数据
    /// </summary>
    public void Clear()
    {
        playerDataDic.Clear();
    }
    /// <summary>
    /// 清空游戏数据,仅保留金币，钻石，蜂币等
    /// </summary>
    public void cleatr()
    {
        // Keys are copied first because removePlayerData modifies the dictionary, which cannot be
        // changed while its keys are being enumerated.
        List<int> rList = new List<int>();
        foreach (var item in playerDataDic.Keys)
        {
            rList.Add(item);
        }

        for (int i = 0; i < rList.Count; i++)
        {
            // The main player is kept and only trimmed through its own cleatr; every other entry
            // is destroyed and removed.
            if (rList[i] == mainId)
            {
                Main.cleatr();
            }
            else
            {
                removePlayerData(rList[i]);
            }
        }
    }
    /// <summary>
    /// 设置当前ID
    /// </summary>
    public void setMain(int id)
    {
        mainId = id;
    }

    public PlayerData addPlayerData(ShowPlayer sp)
    {
        // An existing entry is updated in place, so references already handed out stay current.
        if (playerDataDic.ContainsKey(sp.id))
        {
            playerDataDic[sp.id].setData(sp);
        }
        else
        {
            PlayerData pd = new PlayerData();
            pd.setData(sp);
            playerDataDic.Add(sp.id, pd);
        }
        return playerDataDic[sp.id];
    }

    public void removePlayerData(int id)
    {
        if (playerDataDic.ContainsKey(id))
        {
            playerDataDic[id].destroy();
            playerDataDic.Remove(id);
        }
    }

    public PlayerData getPlayerData(int id)
    {
        if (playerDataDic.ContainsKey(id))
        {
            return playerDataDic[id];
        }else
            return null;
    }

    public PlayerData Main
    {
        get
        {
            // Null until setMain has been called and that id has been added.
            if (playerDataDic.ContainsKey(mainId))
            {
                return playerDataDic[mainId];
            }
            else
            {
                return null;
            }
        }
    }

    /// <summary>
    /// 更新玩家数据
    /// </summary>
    private void netCallBack_UpdtaPlayerData(NetPacket packet)
    {
        ShowPlayer FShowPlayer = packet.getBody<ShowPlayer>();
        // Packets for ids not stored here are ignored; packet.Param is passed along with the body.
        if (playerDataDic.ContainsKey(FShowPlayer.id))
        {
            playerDataDic[FShowPlayer.id].updtaPlayerData(packet.Param, FShowPlayer);
        }
    }
}
