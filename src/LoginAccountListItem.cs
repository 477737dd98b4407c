/*
 * Fills a toggle row with a name and reports its index through a callback whenever the toggle
 * switches on.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoginAccountListItem : MonoBehaviour
{
	Toggle toggle = null;
	Text text = null;

	public void setData(int index, string uName, UnityEngine.Events.UnityAction<int> onValueChanged)
	{
		if (toggle == null)
		{
			toggle = transform.GetComponent<Toggle>();
			text = transform.FindChild("Text").GetComponent<Text>();
		}

		// Clearing first keeps a reused row from firing older callbacks.
		toggle.onValueChanged.RemoveAllListeners();
		toggle.onValueChanged.AddListener(
			delegate(bool arg0)
			{
				if (arg0) onValueChanged.Invoke(index);
			});

		text.text = uName;
	}

	public bool isOn
	{
		get { return toggle.isOn; }
		set { toggle.isOn = value; }
	}
}
