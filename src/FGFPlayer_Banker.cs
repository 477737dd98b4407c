/*
 * Banker seat view. A non-positive id shows the official win head with the packet's name, a
 * positive id shows the player's own head and basic name, and null clears everything. The base
 * class then fills in VIP and money.
 */
using UnityEngine;
using UnityEngine.UI;
using com.galvolor.plat.model.show;
using com.hawk.model;

class FGFPlayer_Banker : FGFPlayer
{
	private GameObject officialHead_win = null;
	private GameObject officialHead_fail = null;
	private Text offcilName = null;
	protected override void Awake ()
	{
		// These children are found before base.Awake, because the setShowPlyer(null) call that
		// follows needs them.
		officialHead_win = transform.FindChild ("OfficialHead_win").gameObject;
		officialHead_fail = transform.FindChild ("OfficialHead_fail").gameObject;

		offcilName = transform.FindChild ("name").GetComponent<Text>();

		base.Awake ();

		setShowPlyer (null);
	}


	public override void setShowPlyer (ShowGflowerActor sgfp)
	{
		if (sgfp == null) {
			officialHead_win.SetActive (false);
			officialHead_fail.SetActive (false);
			head.SetActive (false);
			offcilName.text = "";
		} else {
			if (sgfp.id <= 0) {
				officialHead_win.SetActive (true);
				officialHead_fail.SetActive (false);
				head.SetActive (false);
				offcilName.text = sgfp.name;
			} else {
				officialHead_win.SetActive (false);
				officialHead_fail.SetActive (false);
				head.SetActive (true);
				offcilName.text = sgfp.player.basic.name;
			}

		}
		// Runs after the head and name are set, so the base class can drop the previous player and
		// fill in VIP and money.
		base.setShowPlyer (sgfp);
	}
}
