/*
 * Draws one card from a suit image and a number image taken from FGFResManager, and fills both
 * image references lazily.
 */
using UnityEngine;
using UnityEngine.UI;

public class FGFPoker : MonoBehaviour
{
	private Image typeImage= null;
	private Image numImage = null;

	public void setShow (int index)
	{
		if (index >= 0) {
			// Example: index 13 gives type 13 % 4 + 1 = 2 and num 13 / 4 + 1 = 4, while index 0
			// gives type 1 and num 1.
			int type = index % 4 + 1;
			int num = index / 4 + 1;
			setShow (type, num);
		} else {
			// A negative index maps to type 0, which shows the type-0 sprite with no number; only
			// a negative type hides the card completely.
			setShow (0, 0);
		}

	}

	public void setShow (int type, int num)
	{		
		// The lookup runs on the first call, so setShow works before Awake would have set anything
		// up.
		if (typeImage == null) {

			typeImage = GetComponent<Image> ();
			numImage = transform.GetChild (0).GetComponent<Image> ();
		}

		if (type < 0) {
			typeImage.enabled = false;
			numImage.enabled = false;
		} else {
			typeImage.enabled = true;
			typeImage.sprite = FGFResManager.Manager.getPokerSprite (type, 0);

			if (type == 0) {
				numImage.enabled = false;
			} else {
				numImage.sprite = FGFResManager.Manager.getPokerSprite (type, num);
				numImage.enabled = true;
			}
		}


	}
}
