/*
 * Seat panel showing a player's gold, stones, remaining bullets and score, kept current by
 * PlayerData update events. setListenerTarget subscribes and draws the initial values; initShow
 * and opengExtraShowData decide which widgets exist and where they sit, and the animation methods
 * pulse texts and fade a gain tip. Text references are found lazily by child path and cached, so
 * reassigning the cache fields redirects later updates.
 */
using UnityEngine;
using com.galvolor.plat.model.show;
using UnityEngine.UI;
using DG.Tweening;

public class FShowMoney : MonoBehaviour
{
	private Text _gold = null;

	private Text gold {
		get {
			if (_gold == null) {
				_gold = transform.FindChild ("GoldText").GetComponent<Text> ();
			}
			return _gold;
		}
	}

	private Text _stone = null;

	private Text stone {
		get {
			if (_stone == null) {
				_stone = transform.FindChild ("StoneText").GetComponent<Text> ();
			}
			return _stone;
		}
	}

	private Text _shell = null;
	//子弹数量
	private Text shell {
		get {
			if (_shell == null) {
				// Until opengExtraShowData replaces it, the bullet count writes to the same
				// GoldText element as gold.
				_shell = transform.FindChild ("GoldText").GetComponent<Text> ();
			}
			return _shell;
		}
	}

	private Text _score = null;
	//积分
	private Text score {
		get {
			if (_score == null) {
				Transform trans = transform.FindChild ("Point/number/pointText");
				_score = trans.GetComponent<Text> ();
			}
			return _score;
		}
	}

	private Text _tipsText = null;
	//显示得到金币的提示
	private Text tipsText {
		get {
			if (_tipsText == null) {
				_tipsText = transform.FindChild ("TipsText").GetComponent<Text> ();
			}
			return _tipsText;
		}
	}

	//显示UI更新
	public void initShow (bool inUp)
	{
		// The score group is the grandparent of the score text.
		if (FishWorld.CurrentArena.IsSing || FishWorld.CurrentArena.groupActorNum > 0) {//显示积分
			RectTransform Jf = score.transform.parent.parent as RectTransform;
			Jf.gameObject.SetActive (true);
			if (inUp) {
				
				Vector3 pos = Jf.anchoredPosition3D;
				// Mirrors the vertical anchor for an upper seat, e.g. y -80 becomes 80.
				pos.y = -pos.y;
				Jf.anchoredPosition3D = pos;
			}

		} else {
			score.transform.parent.parent.gameObject.SetActive (false);

		}
		if (FishWorld.CurrentArena.isBulletMoney == 0) {//子弹从钻石中扣除
			Image image = transform.FindChild ("Icon1").GetComponent<Image> ();
			image.sprite = ResourcesManage.Manage.loadAsset<Sprite> ("Fish/UI/",
				"fish",
				"Fish_battle_102"
			);
		}
	}

	public void opengExtraShowData (bool showJF, bool showZD)
	{
		GameObject pre = ResourcesManage.Manage.loadAsset<GameObject> ("Fish/UI/", "fish", "ExtraShowData");
		GameObject obj = GameObject.Instantiate<GameObject> (pre);
		obj.transform.SetParent (transform.parent, false);

		Transform esd1 = obj.transform.FindChild ("esd1");
		esd1.gameObject.SetActive (showJF);
		if (showJF) {
			// Replacing the cached fields makes later score and bullet updates write to the new
			// panel instead.
			score.transform.parent.parent.gameObject.SetActive (false);
			_score = esd1.transform.FindChild ("number/pointText").GetComponent<Text> ();
		}

		Transform esd2 = obj.transform.FindChild ("esd2");
		esd2.gameObject.SetActive (showZD);
		if (showZD) {
			_shell = esd2.transform.FindChild ("number/pointText").GetComponent<Text> ();
		}
	}

	//初始化显示数据
	public void setListenerTarget (PlayerData pd)
	{
		pd.UpdataBasic += UpdataPlayerData_Basic;
		// Called once with opcode 0 so values show before the first event.
		UpdataPlayerData_Basic (0, pd.Basic);
		// In arena type 2, only the main player's own panel shows bullets left.
		if (FishWorld.CurrentArena.type == 2) {
			//只是在自己的炮台上显示剩余数量
			isUpdataShellNum = pd.id == PlayerDataManager.Manage.Main.id;
		} else {
			isUpdataShellNum = true;
		}
		if (FishWorld.CurrentArena.bulletMax > 0) {
			pd.UpdataFish += UpdataPlayerData_Fish;
			UpdataPlayerData_Fish (0, pd.Fish);
		}
	}

	private bool isUpdataShellNum = false;

	//当玩家身上最基本的数量（鱼币和宝石）发生变化时
	private void UpdataPlayerData_Basic (short opconde, ShowBasic basic)
	{
		// Gold text is only written when isBulletMoney is 1.
		if (FishWorld.CurrentArena.isBulletMoney == 1) {
			gold.text = "" + basic.gameMoney;
		}
		stone.text = "" + basic.realMoney;
	}

	//当玩家身上钓鱼信息数据（子弹和积分和最后一枪）发生变化时
	private void UpdataPlayerData_Fish (short opconde, ShowFish fish)
	{
		if (fish == null)
			return;
		if (FishWorld.CurrentArena.bulletMax > 0 && isUpdataShellNum) {

			shell.text = "" + fish.remainBulletNum;
		}
		// The gain is measured against the score on screen, with empty counting as 0: shown "120"
		// and new score 150 give 30, so the score pulses, while no change or a drop does not.
		long change = fish.score - (score.text == "" ? 0 : long.Parse (score.text));
		score.text = fish.score + "";
		if (change > 0) {
			fromBigToSmall (score.transform);
		}

	}
		
	//金币放大的效果
	public void showGetGoldAnimation (long num)
	{
		fromBigToSmall (gold.transform);
		showTips (num);
	}

	public void showGetStoneAnimation ()
	{
		fromBigToSmall (stone.transform);
	}

	private void fromBigToSmall (Transform atf)
	{
		// Killing running tweens first lets a new pulse restart from scale 2 and shrink back to 1
		// over 0.3 seconds.
		atf.DOKill ();
		atf.localScale = new Vector3 (2, 2, 2);
		atf.DOScale (Vector3.one, 0.3f);
	}

	//动画效果扩散
	private void showTips (long num)
	{
		tipsText.text = "+" + num;
		tipsText.DOKill ();
		tipsText.color = Color.white;
		// The tip stays white for one second, then fades to clear over another second.
		tipsText.DOColor (new Color (1, 1, 1, 0), 1).SetDelay (1);
	}
}
