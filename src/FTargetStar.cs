/*
 * Marker that follows an FFish: each frame it moves to the fish's target point with y set to 0 and
 * turns 5 degrees, and setFish restarts a double pulse scale tween and shows it.
 */
using UnityEngine;
using DG.Tweening;

public class FTargetStar : GameObjectItem
{
	private FFish _fish;
	
	private void Update(){
		if (_fish != null) {
			Vector3 pos = _fish.getTargetStarPoint ();
			pos.y = 0;
			transform.localPosition = pos;
			transform.Rotate (new Vector3 (0, 0, 1), 5);
		}
	}

	public void setFish (FFish fish)
	{
		_fish = fish;
		transform.DOKill ();
		Sequence seq = DOTween.Sequence ();
		seq.Append (transform.DOScale (Vector3.one * 2, 0.3f));
		seq.Append (transform.DOScale (Vector3.one, 0.3f));
		seq.Append (transform.DOScale (Vector3.one * 2, 0.3f));
		seq.Append (transform.DOScale (Vector3.one, 0.3f));
		Update ();
		gameObject.SetActive (true);
	}
}
