/*
 * Shows one leading player's name, profit and avatar, and hides itself when given null.
 */
using UnityEngine;
using UnityEngine.UI;
using com.galvolor.plat.model.show;

public class FGFFirst : MonoBehaviour
{
	private HeadModle headModle = null;
	private Text firstName = null;
	private Text number = null;
	
	public void setShow (ShowResume win)
	{
		// Child lookups happen lazily on the first call, with number serving as the marker, so
		// nothing is looked up before setShow is used.
		if (number == null) {
            headModle = transform.FindChild("Head/Head/Mask").gameObject.AddComponent<HeadModle>();

			firstName = transform.FindChild ("Name").GetComponent<Text> ();
			number = transform.FindChild ("Number").GetComponent<Text> ();
		}

		if (win != null) {

			firstName.text = win.nickname;
			number.text = "" + win.profit;
			headModle.setHeadImageByPath (win.photo);

			gameObject.SetActive (true);
		} else {
			gameObject.SetActive (false);
		}
	}
}
