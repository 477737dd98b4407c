/*
 * Lists the cannons whose equipment id is below 3000 in a horizontal scroll view and sends change
 * requests to the game server. init clones the first content child once per cannon, fills each
 * item, and loads each item's effect prefab asynchronously. Bag and fish updates from
 * PlayerDataManager refresh every item with the equipped weapon id and the current bag. Change
 * requests share a static cooldown across every instance of this window.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.hawk.model;
using com.galvolor.plat.model.show;

/// <summary>
/// 更换炮台界面
/// </summary>
public class WChangeCannon : GameWindow
{
	RectTransform content = null;
	// 保存所有炮台组件
	ChangeCannonItem[] ccArray = null;
	// 设置更换炮台cd
	static float lastTime = 0;
	static float offTime = 0;

	public override void init()
	{
		content = base.transform.FindChild("bg/Scroll View/Viewport/Content") as RectTransform;
		// The component is added to the template before cloning, so each Instantiate copy already
		// carries it for the GetComponent call below.
		content.GetChild(0).gameObject.AddComponent<ChangeCannonItem>();
		Button close = base.transform.FindChild("bg/Close").GetComponent<Button>();
		close.onClick.AddListener(btnCallBack_close);
        PlayerDataManager.Manage.Main.UpdataBag += UpdataPlayerDataHandler_Bag;
        PlayerDataManager.Manage.Main.UpdataFish += UpdataPlayerDataHandler_Fish;

        // 获取所有炮台信息
        List<FEquip> equipList = new List<FEquip>();
        // Item order follows the table's enumeration order.
        foreach (KeyValuePair<int, FEquip> _pair in DataManage.Manage.getTable<FEquip>().table)
        {
            if (_pair.Value.id < 3000)
            {
                equipList.Add(_pair.Value);
            }
        }
        // 记录预创建的炮台组件脚本配置
        GameObject _go = content.GetChild(0).gameObject;
        // 创建多个炮台组件
        ccArray = new ChangeCannonItem[equipList.Count];
        for (int i = 0; i < equipList.Count; i++)
        {
            GameObject go = null;
            ChangeCannonItem cci = null;
            // 使用预留的炮台组件
            if (i == 0)
            {
                go = _go;
            }
            // 克隆新的
            else
            {
                go = UnityEngine.Object.Instantiate(_go);
            }
            go.transform.SetParent(content, false);
            cci = go.GetComponent<ChangeCannonItem>();
            ccArray[i] = cci;
            // 加载炮台数据
            cci.ShowData(equipList[i], btnChangeCannonCallBack);
            loadCannone(i, equipList[i].id);
        }
        // 重置scorllerView的content区域
        Vector2 v = content.sizeDelta;
        // Each item takes 228 units of width, so 5 cannons give 1140.
        v.x = 228 * equipList.Count;
        content.sizeDelta = v;
    }

    /// <summary>
    /// 炮台部分组件加载
    /// </summary>
    /// <param name="i"></param>
    /// <param name="id"></param>
    void loadCannone(int i, int id)
    {
        string bundle = string.Format("Cannon_{0:D}", id);
        // The prefab loads asynchronously. The callback parents a copy under the Icon of content
        // child i, the item built for equipList[i].
        ResourcesManage.Manage.loadAsset<GameObject>("Cannon_Effect/", string.Format("cannone_{0:D}", id), bundle, (GameObject go) => {
            go = UnityEngine.Object.Instantiate(go);
            go.transform.SetParent(content.GetChild(i).FindChild("Icon"), false);
        });
    }

    /// <summary>
    /// 炮台界面关闭操作
    /// </summary>
    void btnCallBack_close()
    {
        animationClose();
    }

    public void showChangeCannon()
    {
        // 炮台界面数据加载函数
        base.animationShow();
        // Each open refreshes every item from the cached bag and fish data, and the content is
        // scrolled back to the start.
        UpdataPlayerDataHandler_Bag(5440, PlayerDataManager.Manage.Main.Bag);
        content.anchoredPosition = Vector2.zero;
    }

    public void UpdataPlayerDataHandler_Bag(short opconde, ShowBag bag)
    {
        for (int i = 0; i < ccArray.Length; i++)
        {
            ccArray[i].UpdateItem(PlayerDataManager.Manage.Main.Fish.weaponId, bag);
        }
    }

    public void UpdataPlayerDataHandler_Fish(short opconde, ShowFish fish)
    {
        for (int i = 0; i < ccArray.Length; i++)
        {
            ccArray[i].UpdateItem(fish.weaponId, PlayerDataManager.Manage.Main.Bag);
        }
    }

    private void btnChangeCannonCallBack(int eid)
    {
        SoundManager.Manage.playEffect(3);
        // offTime is 0 until the first request, so the first change always goes through. After
        // that a new request needs 20 s of real time: if one was sent at 100 s, a click at 115 s
        // shows tip 94.
        if (Time.realtimeSinceStartup - lastTime >= offTime)
        {
            CommonData data = new CommonData();
            data.intNum = eid;
            NetTool.Net.send<CommonData>(SocketConnectTypes.Game, MesOpcode.BAG_CHANGE_EQUIP, data, false, null);
            offTime = 20f;
            lastTime = Time.realtimeSinceStartup;
        }
        else
        {
            NotifyManage.Manage.notifyTips(94, null, null);
        }
    }
}
