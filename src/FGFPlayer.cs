/*
 * Base class for the player seat views. Awake finds the head, VIP and money children, and
 * setShowPlyer then fills them from a ShowGflowerActor. For a positive id it registers the player
 * with PlayerDataManager and subscribes to either basic or gflower money updates, chosen by
 * makersType. The next setShowPlyer call unsubscribes and removes that registration unless the
 * player is the main player. Subclasses override Awake and setShowPlyer and call the base
 * versions.
 */
using UnityEngine;
using UnityEngine.UI;
using com.galvolor.plat.model.show;
using com.hawk.model;
using DG.Tweening;

/// <summary>
/// 游戏玩家基类
/// </summary>
public class FGFPlayer : MonoBehaviour
{

    [HideInInspector]
    /// <summary>
    /// 用于点击坐下
    /// </summary>
    public int setId = 0;

	protected GameObject head = null;
	protected HeadModle headModle = null;
	protected GameObject vip = null;
	protected Text vipNum = null;
	protected Text monery = null;

	protected PlayerData playerData = null;

	private Vector3 playerMonePosition = Vector3.zero;


	protected virtual void Awake ()
	{
		head = transform.FindChild ("Head").gameObject;
		headModle = transform.FindChild ("Head/Head/Mask").gameObject.AddComponent<HeadModle> ();

		// Vip and Money are optional, so later code checks vip and monery for null before using
		// them.
		Transform _vip = transform.FindChild ("Vip");
		if (_vip != null) {
			vip = _vip.gameObject;
			vipNum = vip.transform.FindChild ("vipnum").GetComponent<Text> ();
		}

		Transform _monery = transform.FindChild ("Money");
		if (_monery != null) {
			playerMonePosition = _monery.position;
			monery = _monery.GetComponent<Text> ();

		}
	}




	public virtual void setShowPlyer (ShowGflowerActor sgfp)
	{
		if (playerData != null) {
			playerData.UpdataBasic -= updataPlayerBasicData;
			playerData.UpdataGflower -= updataPlayerGFlowerData;
			// The main player's data stays registered and is only unsubscribed; other players are
			// removed and the reference is dropped.
			if (PlayerDataManager.Manage.Main.id != playerData.id) {
				PlayerDataManager.Manage.removePlayerData (playerData.id);
				playerData = null;
			}
		}

		if (sgfp == null) {
			if (vip != null)
				vip.SetActive (false);
			if (monery != null)
				monery.text = "";
		} else {
			// An id of 0 or below (the official banker) means the values come straight from the
			// packet, with no player data held or subscribed.
			if (sgfp.id <= 0) {
				if (vip != null) {
					if (sgfp.vipLv > 0) {
						vipNum.text = "" + sgfp.vipLv;
						vip.SetActive (true);
					} else {
						vip.SetActive (false);
					}
				}
				if (monery != null)
					monery.text = FGFTools.Conversion_GoldNumToString (sgfp.gameMoney);
			} else {

				PlayerData proData = PlayerDataManager.Manage.addPlayerData (sgfp.player);
				if (vip != null) {
					if (proData.Mall.vip > 0) {
						vipNum.text = "" + proData.Mall.vip;
						vip.SetActive (true);
					} else {
						vip.SetActive (false);
					}
				}
				if (monery != null) {
					// makersType 1 shows the basic game money and follows UpdataBasic; other
					// values show the gflower money and follow UpdataGflower.
					if (proData.gflower.makersType == 1) {
						monery.text = FGFTools.Conversion_GoldNumToString (proData.Basic.gameMoney);
						proData.UpdataBasic += new UpdataPlayerDataHandler_Basic (updataPlayerBasicData);
					} else {
						monery.text = FGFTools.Conversion_GoldNumToString (proData.gflower.gameMoney);
						proData.UpdataGflower += new UpdataPlayerDataHandler_Gflower (updataPlayerGFlowerData);
					}
				}
				headModle.setHeadImageByPath (sgfp.player.info.avatar);

				// Stored so that the next call can unsubscribe these handlers.
				playerData = proData;
			}
		}
	}

	private void updataPlayerBasicData (short opconde, ShowBasic basic)
	{
		// Subscribed only when monery exists, so monery is set whenever this handler runs.
		monery.text = FGFTools.Conversion_GoldNumToString (basic.gameMoney);
	}

	private void updataPlayerGFlowerData (short opconde, ShowGflower gflower)
	{
		monery.text = FGFTools.Conversion_GoldNumToString (gflower.gameMoney);
	}

	public int getPlayerId ()
	{
		// Throws if no player with an id above 0 has been shown yet.
		return playerData.id;
	}

	public Vector3 getPlayerPosition ()
	{
		return playerMonePosition;
	}

	public virtual void playerWinOrFail ()
	{

	}
}
