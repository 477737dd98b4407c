/*
 * Flies card objects from this object's origin to a target position with a 0.5 s DOTween move,
 * reusing finished cards through a queue of inactive instances cloned from the first child.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;

/// <summary>
/// 扑克牌生成管理
/// </summary>
public class FGFDealPokerManage : MonoBehaviour
{
	private Queue<Transform> pokerStore = null;
	private GameObject pokerPrefabs = null;

	void Awake ()
	{
		pokerStore = new Queue<Transform> ();
		pokerPrefabs = transform.GetChild (0).gameObject;
	}

	private Transform createPoker ()
	{
		// Pooled cards come back inactive, so the caller must reactivate them.
		if (pokerStore.Count > 0) {
			return pokerStore.Dequeue ();
		} else {
			GameObject go = Instantiate (pokerPrefabs) as GameObject;
			return go.transform;
		}
	}

	private void destroyPoker (Transform poker)
	{
		poker.gameObject.SetActive (false);
		pokerStore.Enqueue (poker);
	}

	public void prokerFlyPosition (Vector3 position, Action<int[]> overCall, params int[] index)
	{
		Transform pokertf = createPoker ();
		pokertf.SetParent (transform, false);
		pokertf.localPosition = Vector3.zero;
		pokertf.gameObject.SetActive (true);

		// OnKill runs whether the tween completes or is killed, so the callback receives the
		// passed index values and the card returns to the pool in either case.
		pokertf.DOMove (position, 0.5f).OnKill (() => {
            if (overCall != null)
                overCall(index);
			destroyPoker (pokertf);
		});
	}
}
