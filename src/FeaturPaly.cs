/*
 * Drives a panel with two entries: an arena identified by ARENA_TMPL_ID and a second game entry
 * whose visibility depends on a channel permission. The first showFeaturPaly call finds the
 * widgets, wires the buttons and registers the two network listeners. Every call then reactivates
 * the panel and asks the server for player counts and rankings, whose replies fill the two count
 * texts and the top name.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using NetTool;
using com.hawk.model;
using com.galvolor.plat.model.show;

public class FeaturPaly : MonoBehaviour
{
	public void showFeaturPaly (Action callback_close)
	{
		// dtArena doubles as the set-up flag, so listeners and button handlers are added only
		// once, however often the panel is shown.
		if (dtArena == null) {
			dtArena = transform.FindChild ("Center/0");
			zhajinhuaDtArena = transform.FindChild ("Center/1");
			overlord = dtArena.FindChild ("Overlord").GetComponent <Text> ();
			number = dtArena.FindChild ("NumberBg/Number/Text").GetComponent <Text> ();
			zhajinhuaNumber = zhajinhuaDtArena.FindChild ("NumberBg/Number/Text").GetComponent <Text> ();
			Button enterBtn = dtArena.FindChild ("Btn0").GetComponent<Button> ();
			enterBtn.onClick.AddListener (btnCallBack_EnterRoom);
			Button FriedgoldenflowerEnterBtn = zhajinhuaDtArena.FindChild ("Btn0").GetComponent<Button> ();
			FriedgoldenflowerEnterBtn.onClick.AddListener (btnCallBack_Friedgoldenflower);
			Button closeBtn = transform.FindChild ("CloseBtn").GetComponent<Button> ();
			// The panel is hidden only when a close callback was given; a null callback leaves it
			// open.
			closeBtn.onClick.AddListener (delegate {
				if (callback_close != null) {
					callback_close ();
					gameObject.SetActive (false);
				}
			});
			Button rankBtn = dtArena.FindChild ("RankingBtn").GetComponent<Button> ();
			rankBtn.onClick.AddListener (delegate {
				WindowManage.Manage.createWindow <WDTRanking> (WindowID.DTRanking, delegate (WDTRanking wDTRanking) {
					wDTRanking.showRanking ();
				}
				, null, true);
			});
			Net.addMessageListener (MesOpcode.GET_ROOM_PEOPLENUMBER, netCallBack_GetNumber);
			Net.addMessageListener (MesOpcode.GET_ROOM_RANKING, netCallBack_Ranking);


			CommonData c = new CommonData ();
			c.intNums.Add (ARENA_TMPL_ID);
			c.intNums.Add (2010);
			Net.send (SocketConnectTypes.Hall, MesOpcode.GET_ROOM_PEOPLENUMBER, c);
		}
		string itemKey = string.Format ("Optional{0:D}", ARENA_TMPL_ID);
		// isOptional is only ever set to true here, so once granted it stays true on later calls.
		if (ChannelPermission.Manage.getPermission (itemKey) == 1)
			isOptional = true;
		gameObject.SetActive (true);
		CommonData comData = new CommonData ();
		comData.intNums.Add (ARENA_TMPL_ID);
		comData.intNums.Add (2010);
		// The second entry is only switched on here and never off.
		if (ChannelPermission.Manage.getPermission ("isOPenFlower") == 1) {
			zhajinhuaDtArena.gameObject.SetActive (true);
		}
		Net.send (SocketConnectTypes.Hall, MesOpcode.GET_ROOM_PEOPLENUMBER, comData);
		Net.send (SocketConnectTypes.Hall, MesOpcode.GET_ROOM_RANKING);
	}

	private void netCallBack_Ranking (NetPacket packet)
	{
		ShowRankPlayerList rankList = packet.getBody<ShowRankPlayerList> ();
		// Only the first ranking entry's name is shown, and an empty list leaves the previous text
		// in place.
		if (rankList.rank.Count > 0) {
			overlord.text = rankList.rank [0].name;
		}
	}

	private void btnCallBack_EnterRoom ()
	{
		SoundManager.Manage.playEffect ((int)SoundClip.SoundClip_Public.Button);
		GameData.ARENA_TMPL_ID = ARENA_TMPL_ID;
		// Both branches send the same two-value list of 6400 and the arena id; they differ only in
		// whether it goes out as a token request or through redirect 4641.
		if (isOptional) {
			CommonData c = new CommonData ();
			c.intNums.Add (6400);
			c.intNums.Add (GameData.ARENA_TMPL_ID);
			Net.send (SocketConnectTypes.Hall, MesOpcode.GET_ROOM_TOKEN_FISH, c);
		} else {
			CommonData texts = new CommonData ();
			texts.intNums.Add (6400);
			texts.intNums.Add (GameData.ARENA_TMPL_ID);
			RedirFuncManage.Manage.callRedirFunction (4641, texts);
		}
	}

	private void btnCallBack_Friedgoldenflower ()
	{
		SoundManager.Manage.playEffect ((int)SoundClip.SoundClip_Public.Button);
		CommonData c = new CommonData ();
		c.intNums.Add ((int)GameData.GameID.Friedgoldenflower);
		c.intNums.Add (2010);
		RedirFuncManage.Manage.callRedirFunction (4641, c);
	}

	private void netCallBack_GetNumber (NetPacket packet)
	{
		CommonData commonData = packet.getBody<CommonData> ();
		// The first value goes to the arena count and the second to zhajinhuaNumber, the same
		// order as the request list of ARENA_TMPL_ID then 2010.
		number.text = "" + commonData.intNums [0];
		zhajinhuaNumber.text = "" + commonData.intNums [1];
	}



	private Transform dtArena = null;
	private Text overlord = null;
	private Text number = null;
	private bool isOptional = false;
	private Transform zhajinhuaDtArena = null;
	private Text zhajinhuaNumber = null;
	private int ARENA_TMPL_ID = 1024;
}
