/*
 * A seat a player can click to sit in. An empty seat shows the SitDown prompt, and clicking it
 * sends FGF_PLAYER_SET with setId over the game socket.
 */
using UnityEngine;
using UnityEngine.UI;
using com.galvolor.plat.model.show;
using com.hawk.model;

public class FGFPlayer_Sit : FGFPlayer
{
	private GameObject sitDown = null;
	protected override void Awake ()
	{
		sitDown = transform.FindChild ("SitDown").gameObject;
		Button btn = GetComponent<Button> ();
		if (btn != null) {
			btn.onClick.AddListener (onBtnClick);
		}

		base.Awake ();

		setShowPlyer (null);
	}


	public void onBtnClick ()
	{
        SoundManager.Manage.playEffect(3);
		// A click sends only while the seat shows as empty, but the sound plays either way.
		if (sitDown.activeSelf) {
			CommonData sendData = new CommonData ();
			sendData.intNum = setId;
			NetTool.Net.send (SocketConnectTypes.Game, MesOpcode.FGF_PLAYER_SET, sendData, false, null);
		}
	}

	public override void setShowPlyer (ShowGflowerActor sgfp)
	{
		if (sgfp == null) {
			sitDown.SetActive (true);
			head.SetActive (false);
		} else {
			sitDown.SetActive (false);
			head.SetActive (true);
		}
		base.setShowPlyer (sgfp);
	}

}
