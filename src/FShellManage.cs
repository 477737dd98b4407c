/*
 * Singleton pool for shells: it builds shell objects from equipment rows and prefabs, tracks which
 * shells each seat has alive, and handles two server messages. A sync message hands another
 * player's shot to that player's cannon, and a hit message blasts the reported shell and kills the
 * listed fish. createShell configures a new shell and registers it by seat, and onObjDestroy
 * removes it again, so per-seat counts reflect live shells.
 */
using UnityEngine;
using System.Collections.Generic;
using com.galvolor.plat.model.show;
using DG.Tweening;

/// <summary>
///管理所有子弹 子弹 ---鱼
/// </summary>
/// 
public class FShellManage : GameObjectManage<FShell>
{
	public const int maxSurvivalShellNum = 20;

	private static FShellManage _Manage;

	public static FShellManage Manage {

		get{ return _Manage;}
	}

	//保存每个玩家生效的 子弹
	private Dictionary<int, List<FShell>> playerHaveShell =  null;

	#region 回调
	protected override void Awake ()
	{
		base.Awake ();
		_Manage = this;
		playerHaveShell = new Dictionary<int, List<FShell>> ();
		NetTool.Net.addMessageListener (MesOpcode.FISH_SYN_SHELL, netCallBack_SYNShell);
		NetTool.Net.addMessageListener (MesOpcode.FISH_SHELL_HIT, netCallBack_ShellHit);
	}

	protected override void OnDestroy ()
	{
		base.OnDestroy ();
		playerHaveShell.Clear ();
		playerHaveShell = null;
		_Manage = null;
	}

	protected override FShell onObjCreate (int typeId, int param)
	{
		// A missing equipment row yields null instead of a shell.
		FEquip equipData = DataManage.Manage.getTable<FEquip> ().getData (typeId);
		if (equipData == null) {
			Debug.Log ("equipData 模版数据错误！");
			return null;
		}
		GameObject shellPrefab = null;
		// Prefabs are loaded once per typeId and cached in prefabsDis, with names formed as Shell_
		// plus the type id, e.g. Shell_12.
		if (prefabsDis.ContainsKey (typeId)) {
			shellPrefab = prefabsDis [typeId];
		} else {
			string name = string.Format ("Shell_{0:D}", typeId);
			shellPrefab = ResourcesManage.Manage.loadAsset<GameObject> ("Fish/Shell/", "fishshell", name);
			prefabsDis.Add (typeId, shellPrefab);
		}
		shellPrefab = GameObject.Instantiate (shellPrefab) as GameObject;
		shellPrefab.transform.SetParent (transform, false);

		FShell shell = null;
		// Every shell built here gets the FShellCommon behaviour, whatever the prefab.
		shell = shellPrefab.AddComponent<FShellCommon> ();
		shell.typeId = typeId;
		shell.oncCeateShell (equipData);
		return shell;
	}

	protected override void onObjDestroy (FShell shallSpcr)
	{
		// Relies on createShell having made the list for this seat.
		playerHaveShell [shallSpcr.belongSeatId].Remove (shallSpcr);
	}
	#endregion

	#region	网络处理回调
	//收到同步子弹的信息
	private void netCallBack_SYNShell (NetPacket packet)
	{
		ShowSend showSend = packet.getBody<ShowSend> ();
		if (showSend == null)
			return;
		// This only logs when the server echoes the main player's own shot; the shot is still
		// passed on.
		if (PlayerDataManager.Manage.Main.id == showSend.senderId) {
			Debug.LogError ("转发了自己的子弹");
		}
		FCannon cannon = FUIManage.Manage.getCannonById (showSend.senderId);
		if (cannon != null)
			cannon.addShellInfo (showSend);
	}

	private void netCallBack_ShellHit (NetPacket packet)
	{
		ShowHitAward showHit = packet.getBody<ShowHitAward> ();
		// A bullet id of zero or less means there is no shell to blast; fish deaths are still
		// processed when the player's seat is known.
		if (showHit.bulletId > 0)
		{
			shellBlast (showHit.bulletId);
		}
		if (!FUIManage.Manage.playerSeatContainsKey (showHit.playerId))
			return;
		UnityEngine.Vector3 cannonPos = FUIManage.Manage.getCannonPostion (showHit.playerId);
		for (int i = 0; i < showHit.monster.Count; i++) {
			// Each dead fish is credited to the player, using their cannon position.
			FFishManage.Manage.fishDie (showHit.monster [i], showHit.playerId, cannonPos);
		}
	}

	#endregion

	//获取某个玩家已生效的子弹数量
	public int getHaveShellNum (int barrelId)
	{
		if (playerHaveShell.ContainsKey (barrelId)) {
			return playerHaveShell [barrelId].Count;
		}
		return 0;
	}

	public List<FShell> getHaveShell (int barrelId)
	{
		// Returns the live list itself, or null for a seat with no shells yet.
		if (playerHaveShell.ContainsKey (barrelId)) {
			return playerHaveShell [barrelId];
		}
		return null;
	}

	//创建一发子弹 服务器多发确认后创建
	//参数释义 barrelId：炮台id shellId:子弹id typeId:表中 equipId  sp：发射点 angles: 角度 vector中点方向（已经归一化处理）
	public void createShell (int barrelId, int shellId, int typeId, Vector3 sp, float angles, Vector3 vector, bool runLogic, FFish lockTarget, bool isFrantic)
	{
		// A duplicate shell id is ignored, so repeated confirmations don't spawn the same shell
		// twice.
		if (survivalContainsKey (shellId))
			return;
		FShell shell = createObject (typeId, shellId);
		// Order matters: initShell sets the state, and with it finds the frantic child, before
		// frantic is assigned, and updataShell needs the speed set at creation.
		shell.initShell (barrelId, runLogic);
		shell.updataShell (sp, angles, vector);
		// False stores the target for homing; null means free flight.
		shell.setLockTarget (lockTarget, false);
		shell.frantic = isFrantic;
		shell.gameObject.SetActive (true);

		if (!playerHaveShell.ContainsKey (barrelId)) {
			
			playerHaveShell.Add (barrelId, new List<FShell> ());
		}

		playerHaveShell [barrelId].Add (shell);
	}

	public FShell getShell (int id)
	{
		return getItem (id);
	}

	//修正子弹移动方向 更改自动锁定目标的子弹 或者切换自动与手动
	public void updataShellLockTarget (int barrelId, FFish lockTarget)
	{
		if (playerHaveShell.ContainsKey (barrelId)) {
			for (int i = 0; i < playerHaveShell [barrelId].Count; i++) {
				// Passing true re-aims each live shell of the seat once and drops its homing.
				playerHaveShell [barrelId] [i].setLockTarget (lockTarget, true);
			}
		}
	}

	public void shellBlast (int id)
	{
		if (survivalContainsKey (id)) {
			FShell shell = getItem (id);
			shell.shellBlast ();
		}
	}
}
