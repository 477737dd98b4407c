/*
 * Builds the arena-selection panel from the type-1 rows of the FArenaData table, cloning the first
 * child of the scroll content once per arena and handing each clone's ClassicItem its row.
 * showClassic stores the close callback and calls toshow, which recenters the three-position strip
 * and requests player counts and rankings. The two listeners registered in Awake write the replies
 * into the items by position. itemCount holds every item in table order, while itemList skips ids
 * 1001 and 1023 and is the only target for ranking entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using NetTool;
using com.hawk.model;
using com.galvolor.plat.model.show;

public class Classic : MonoBehaviour
{
	void Awake ()
	{
		List<FArenaData> fArena = new List<FArenaData> ();
		foreach (var item in DataManage.Manage.getTable<FArenaData>().table) {
			if (item.Value.type == 1) {
				fArena.Add (item.Value);
			}
		}
		// Arena 1023 is dropped unless its channel permission is non-zero, and toshow requests
		// 1023 only when the same permission is non-zero.
		if (ChannelPermission.Manage.getPermission ("Arena1023") == 0) {
			fArena.Remove (DataManage.Manage.getTable<FArenaData> ().getData (1023));
		}
		center = transform.FindChild ("Scroll View/Viewport/Content") as RectTransform;
		GameObject obj_item = center.GetChild (0).gameObject;
		obj_item.AddComponent<ClassicItem> ();

		itemList = new List<ClassicItem> ();
		itemCount = new ClassicItem[fArena.Count];

		for (int i = 0; i < fArena.Count; i++) {
			GameObject temp_item = null;
			ClassicItem temp_actionCss = null;
			// The template child is reused as the first item, so n arenas give exactly n children.
			if (i == 0) {
				temp_item = obj_item;
			} else {
				temp_item = Instantiate (obj_item) as GameObject;
				temp_item.transform.SetParent (center,false);
			}
			temp_actionCss = temp_item.GetComponent<ClassicItem> ();
			temp_actionCss.showItem (fArena [i]);
			itemCount [i] = temp_actionCss;
			if (fArena [i].id != 1001 && fArena [i].id != 1023) {
				itemList.Add (temp_actionCss);
			}
		}

		// Runs after all clones exist, so child i gets the Hall_SC_ prefab of fArena[i]; for
		// example, id 1002 loads "Hall_SC_1002". SetAsFirstSibling makes it draw behind the item's
		// own graphics.
		for (int i = 0; i < center.childCount; i++) {
			GameObject temp_obj = Instantiate (ResourcesManage.Manage.loadAsset <GameObject> ("Hall/", "hall", string.Format ("Hall_SC_{0:D}", fArena [i].id))) as GameObject;
			temp_obj.transform.SetParent (center.GetChild (i), false);
			temp_obj.transform.SetAsFirstSibling ();
		}

		Button closeBtn = transform.FindChild ("CloseBtn").GetComponent<Button> ();
		closeBtn.onClick.AddListener (delegate() {
			SoundManager.Manage.playEffect ((int)SoundClip.SoundClip_Public.Button);
			if (callBack != null)
				callBack ();
		});

		leftBtn = transform.FindChild ("Left").GetComponent<Button> ();
		leftBtn.onClick.AddListener (delegate() {
			btnCallBack_move (-1);
		});

		rightBtn = transform.FindChild ("Right").GetComponent<Button> ();
		rightBtn.onClick.AddListener (delegate() {
			btnCallBack_move (1);
		});

		// These are three anchored x offsets for the content strip, and vecIndex 0, 1 and 2 select
		// 380, 0 and -380.
		vecArray = new Vector2[]{ new Vector2(380, 0), Vector2.zero, new Vector2(-380, 0) };

		Net.addMessageListener (MesOpcode.GET_ROOM_PEOPLENUMBER, netCallBack_GetNumber);
		Net.addMessageListener (MesOpcode.GET_ROOM_RANKING, netCallBack_Ranking);
	}

	/// <summary>
	/// 每一次显示房间类型主界面
	/// </summary>
	private void toshow ()
	{
		vecIndex = 1;
		center.anchoredPosition = vecArray [vecIndex];
		CommonData cData = new CommonData ();
		cData.intNums.Add (1001);
		cData.intNums.Add (1002);
		cData.intNums.Add (1003);
		cData.intNums.Add (1022);
		if (ChannelPermission.Manage.getPermission ("Arena1023") > 0) {
			cData.intNums.Add (1023);
		}
		Net.send (SocketConnectTypes.Hall, MesOpcode.GET_ROOM_PEOPLENUMBER, cData);
		Net.send (SocketConnectTypes.Hall, MesOpcode.GET_ROOM_RANKING);

		// Players with rateMaxId below 19 start on index 0 (x 380), those at 37 or above start on
		// index 2 (x -380), and 19 to 36 stay centered.
		if (PlayerDataManager.Manage.Main.Fish.rateMaxId < 19) {
			btnCallBack_move (-1);
		} else if (PlayerDataManager.Manage.Main.Fish.rateMaxId >= 37) {
			btnCallBack_move (1);
		}
	}

	public void showClassic (Action callback_close)
	{
		gameObject.SetActive (true);
		callBack = callback_close;
		toshow ();
	}

	/// <summary>
	/// 返回服务器数据(人数,财富)
	/// </summary>
	private void netCallBack_GetNumber (NetPacket packet)
	{
		CommonData comData = packet.getBody<CommonData> ();
		// Reply values are applied by position to itemCount, so the server's order has to line up
		// with the table order of the created items.
		for (int i = 0; i < comData.intNums.Count; i++) {
			itemCount [i].setNumber (comData.intNums [i]);
		}
	}

	/// <summary>
	/// 返回服务器数据(排行)
	/// </summary>
	private void netCallBack_Ranking (NetPacket packet)
	{
		ShowRankPlayerList rankList = packet.getBody<ShowRankPlayerList> ();
		// Ranking entries fill itemList in order, and entries beyond its length are ignored.
		for (int i = 0; i < rankList.rank.Count; i++) {
			if (i < itemList.Count) {
				itemList[i].setRanking (rankList.rank [i]);
			}
		}
	}
	void Update ()
	{
		// With offsets of 380, 0 and -380, the 350 thresholds hide the left button only at index 0
		// and the right button only at index 2.
		leftBtn.gameObject.SetActive (center.anchoredPosition.x <= 350.0f);
		rightBtn.gameObject.SetActive (center.anchoredPosition.x >= -350.0f);
	}
	private void btnCallBack_move (int temp)
	{
		// Clamps vecIndex to 0..2, so a step past either end returns without moving; for example,
		// index 2 with temp 1 stays at 2.
		if (temp > 0) {
			if (vecIndex == 2)
				return;
			else
				vecIndex += temp;
		} else {
			if (vecIndex == 0)
				return;
			else
				vecIndex += temp;
		}
		center.anchoredPosition = vecArray [vecIndex];
	}

	private Action callBack = null;
	private List<ClassicItem> itemList = null;
	private ClassicItem[] itemCount = null;
	private RectTransform center = null;
	private Button leftBtn = null;
	private Button rightBtn = null;
	private Vector2[] vecArray = null;
	private int vecIndex = 1;
}
