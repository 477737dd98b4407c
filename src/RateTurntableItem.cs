/*
 * Fills its child Text label with a random whole number from 0 through 9.
 */
using UnityEngine;
using UnityEngine.UI;
using com.hawk.model;

public class RateTurntableItem : MonoBehaviour
{
	
	public void showData() {
        Text _text = transform.FindChild("Text").GetComponent<Text>();
        _text.text = UnityEngine.Random.Range(0, 10) + "";
    }
}
