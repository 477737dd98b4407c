/*
 * Fills one arena card from an FArenaData row. On its first call showItem looks up the child
 * widgets; on every call it sets the title art, lock overlay, prompt badge and champion panel from
 * the arena id, the player's rateMaxId and channel permissions. Classic later pushes the player
 * count through setNumber and champion data through setRanking. Clicking the card either sends a
 * token request or makes a redirect call, depending on the per-arena Optional permission. The
 * ranking button opens a ranking window for the stored arena.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using com.hawk.model;
using NetTool;
using com.galvolor.plat.model.show;




public class ClassicItem : MonoBehaviour
{
	private bool isOptional;
	public void showItem (FArenaData aData)
	{
		// Lookups and listeners run only while scTitle is unset, so the enter listener keeps the
		// id from the first aData passed in.
		if (scTitle == null) {
			scTitle = transform.FindChild ("scTitle/Image").GetComponent<Image> ();
			titleBg = transform.FindChild ("scTitle").GetComponent<Image> ();
			champion = transform.FindChild ("Champion/Text").GetComponent<Text> ();
			number = transform.FindChild ("Number/Text").GetComponent<Text> ();
			shadow = transform.FindChild ("Shadow").gameObject;
			awardIcon = transform.FindChild ("Champion/Award/Image").GetComponent<Image> ();
			awardNum = transform.FindChild ("Champion/Award/Text").GetComponent<Text> ();
			deblocking = transform.FindChild ("Deblocking").GetComponent<Image> ();
			dispark = transform.FindChild ("Dispark").gameObject;
			btn = GetComponent<Button> ();
			btn.onClick.AddListener (delegate() {
				btnCallBack_EnterRoom (aData.id);
			});
			ranKingBtn = transform.FindChild ("Champion/RankingBtn").GetComponent<Button> ();
			ranKingBtn.onClick.AddListener (btnCallBack_rank);
			prompt = transform.FindChild ("prompt").GetComponent<Image> ();
		}

		// The lock overlay is reset on every call and shown again below only when the player's
		// rateMaxId is under the arena's enterRate.
		deblocking.gameObject.SetActive (false);
		// Ids 1001 and 1023 have no champion panel. 1023 gets the shadow and dispark overlays and
		// a non-interactable button, while 1001 has the shadow off and stays clickable.
		if (aData.id == 1001 || aData.id == 1023) {
			champion.transform.parent.gameObject.SetActive (false);
			shadow.SetActive (aData.id == 1023);
			dispark.SetActive (aData.id == 1023);
			btn.interactable = !shadow.activeSelf;
		} else {
			// Only ids 1003 and 1022 get a prompt sprite, loaded by name as "Hall_Prompt_" plus
			// the id, and every other id hides the prompt.
			if (aData.id == 1003) {
				prompt.sprite = ResourcesManage.Manage.loadAsset <Sprite> ("Hall/", "hall", string.Format ("Hall_Prompt_{0:D}", aData.id));
				prompt.gameObject.SetActive (true);
				prompt.SetNativeSize ();
			} else if (aData.id == 1022) {
				prompt.sprite = ResourcesManage.Manage.loadAsset <Sprite> ("Hall/", "hall", string.Format ("Hall_Prompt_{0:D}", aData.id));
				prompt.gameObject.SetActive (true);
				prompt.SetNativeSize ();
			} else {
				prompt.gameObject.SetActive (false);
			}

			if (ChannelPermission.Manage.getPermission ("ArenaEntranceTips") == 1) {
				awardIcon.transform.parent.gameObject.SetActive (true);
			} else {
				awardIcon.transform.parent.gameObject.SetActive (false);
			}
			champion.transform.parent.gameObject.SetActive (true);
			if (PlayerDataManager.Manage.Main.Fish.rateMaxId < aData.enterRate) {
				deblocking.sprite = ResourcesManage.Manage.loadAsset <Sprite> ("Hall/", "hall", string.Format ("Hall_SCBl_{0:D}", aData.id));
				deblocking.SetNativeSize ();
				deblocking.gameObject.SetActive (true);
			}
		}
		scTitle.sprite = ResourcesManage.Manage.loadAsset <Sprite> ("Hall/", "hall", string.Format ("Hall_ScTitle_{0:D}", aData.id));
		scTitle.SetNativeSize ();
		titleBg.sprite = ResourcesManage.Manage.loadAsset <Sprite> ("Hall/", "hall", string.Format ("Hall_ScTitleBg_{0:D}", aData.id));
		titleBg.SetNativeSize ();
		arenaData = aData;
		// Runs after the champion panel may have been enabled above, so a zero FishRanking
		// permission hides it for every id.
		if (ChannelPermission.Manage.getPermission ("FishRanking") == 0) {
			champion.transform.parent.gameObject.SetActive (false);
		}
		isOptional = false;
		// For id 1002 the key is "Optional1002", and only a permission value of exactly 1 marks
		// the arena optional; the flag is reset to false first on every call.
		string itemKey = string.Format ("Optional{0:D}", aData.id);
		if (ChannelPermission.Manage.getPermission (itemKey) == 1) {
			isOptional = true;
		}
	}

	private void btnCallBack_EnterRoom (int tempId)
	{
		SoundManager.Manage.playEffect ((int)SoundClip.SoundClip_Public.Button);
		// The id is stored in GameData before either branch, and both paths carry the same
		// two-value list of 6400 and the id.
		GameData.ARENA_TMPL_ID = tempId;
		if (isOptional) {
			CommonData c = new CommonData ();
			c.intNums.Add (6400);
			c.intNums.Add (tempId);
			Net.send (SocketConnectTypes.Hall, MesOpcode.GET_ROOM_TOKEN_FISH, c);
		} else {
			CommonData texts = new CommonData ();
			texts.intNums.Add (6400);
			texts.intNums.Add (tempId);
			RedirFuncManage.Manage.callRedirFunction (4641, texts);
		}
	}

	private void btnCallBack_rank ()
	{
		WindowManage.Manage.createWindow <WGameRanking> (WindowID.GameRanking, delegate (WGameRanking gameRanking) {
			gameRanking.showGameRanking (arenaData.id);
		}
		, null, true);
	}

	/// <summary>
	/// 显示人数
	/// </summary>
	/// <param name="num">人数或财富数量</param>
	public void setNumber (int num)
	{
		number.text = "" + num;
	}

	/// <summary>
	/// 显示排行数据
	/// </summary>
	public void setRanking (ShowRankPlayer rankPlayer)
	{
		if (rankPlayer != null) {
			champion.text = rankPlayer.name;
			if (String.IsNullOrEmpty (rankPlayer.rankAward)) {
				awardIcon.gameObject.SetActive (false);
				awardNum.gameObject.SetActive (false);
			} else {
				// rankAward is split on ':'. The first part names the icon asset and is also
				// parsed as an int, and the second part is the amount.
				string[] award = rankPlayer.rankAward.Split (':');
				awardIcon.sprite = ResourcesManage.Manage.loadAsset <Sprite> ("Icon/", "icon", award [0]);
				awardIcon.SetNativeSize ();
				awardIcon.gameObject.SetActive (true);
				awardNum.gameObject.SetActive (true);
				int num = int.Parse (award [1]);
				// For the 9204 icon the amount is scaled by 0.02 and shown with 元; for example,
				// "9204:500" displays "x10元". Other icons show the raw amount.
				if (int.Parse (award [0]) == 9204) {
					awardNum.text = "x" + (float)(num * 0.02) + "元";
				} else {
					awardNum.text = "x" + num;
				}
			}
		} else {
			// A null entry shows the 暂无 placeholder, clears the amount text and hides the icon.
			champion.text = "暂无";
			awardNum.text = "";
			awardIcon.gameObject.SetActive (false);
		}

	}



	private Image scTitle = null;
	private Image titleBg = null;
	private Text champion = null;
	private Text number = null;
	private Button btn = null;
	private FArenaData arenaData = null;
	private Button ranKingBtn = null;
	private GameObject shadow = null;
	private Image awardIcon = null;
	private Text awardNum = null;
	private Image prompt = null;
	private Image deblocking = null; 
	private GameObject dispark = null;
}
