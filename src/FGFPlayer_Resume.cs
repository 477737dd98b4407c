/*
 * Shows a ShowResume record in a player slot: avatar, VIP level, name and one money figure. A null
 * record hides the slot.
 */
using UnityEngine;
using UnityEngine.UI;
using com.galvolor.plat.model.show;

class FGFPlayer_Resume : FGFPlayer
{
	private Text playerName = null;

	protected override void Awake ()
	{
		Transform _playerName = transform.FindChild ("name");
		if (_playerName != null) {
			playerName = _playerName.GetComponent<Text> ();
		}

		base.Awake ();
	}
	
	public void showResume (ShowResume resume, int showMoneryType = 0)
	{
		// Runs Awake by hand while the fields are still empty, so the slot works even if Unity has
		// not yet called Awake. vip serves as the marker for this.
		if (vip == null) {
			Awake ();
		}
		head.SetActive (resume != null);
		if (resume == null) {
			gameObject.SetActive (false);
		} else {
			headModle.setHeadImageByPath (resume.photo);
			if (resume.vip > 0) {
				vipNum.text = "" + resume.vip;
				vip.SetActive (true);
			} else {
				vip.SetActive (false);
			}

            // 0 shows the formatted profit, 1 the raw money number and 2 the formatted money; any
            // other value leaves the label unchanged.
            switch (showMoneryType)
            {
                case 0:
                    monery.text = FGFTools.Conversion_GoldNumToString(resume.profit);
                    break;
                case 1:
                    monery.text = "" + resume.money;
                    break;  
                case 2:
                    monery.text = FGFTools.Conversion_GoldNumToString(resume.money);
                    break;
            }

			if (playerName != null) {
				playerName.text = resume.nickname;
			}
			gameObject.SetActive (true);
		}
	}
}
