/*
 * Animates coins between players and betting areas with 0.5 s DOTween moves, drawing coins from a
 * pool of inactive instances. initByDesktops must run before the desktop methods, because it
 * records each area's position and creates the per-area lists of coins resting on the table.
 * playerGoldToDesktop adds coins to those lists and desktopGoldToPlayer takes them back off.
 * goldToPosition flies coins straight through without keeping them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;

/// <summary>
/// 金币飞行动  管理类
/// </summary>
public class FGFGoldManage : MonoBehaviour
{
	private Vector3[] desktopPositions = null;
    /// <summary>
    /// Width and height of the random landing spread around an area's position.
    /// </summary>
    private Vector2 desktopSize = new Vector2(0.7f, 0.4f);
	private List<Transform>[] desktopGolds = null;

	private Queue<Transform> goldStore = null;

	private GameObject goldPrefabs = null;

	void Awake ()
	{
		goldStore = new Queue<Transform> ();

		goldPrefabs = transform.GetChild (0).gameObject;

		// The prefab itself is the first pooled coin, so it is handed out before any clone is
		// made.
		goldStore.Enqueue (goldPrefabs.transform);
	}


	public void initByDesktops (FGFDesktop[] desktops)
	{
		desktopGolds = new List<Transform>[desktops.Length];
		desktopPositions = new Vector3[desktops.Length];
		for (int i = 0; i < desktops.Length; i++) {
			desktopGolds [i] = new List<Transform> ();
			desktopPositions [i] = desktops [i].getDesktopPosition ();
		}
	}


	private Transform createGold ()
	{
		if (goldStore.Count > 0) {
			return goldStore.Dequeue ();
		} else {
			GameObject go = Instantiate (goldPrefabs) as GameObject;
			return go.transform;
		}
	}

	private void destroyGold (Transform gold)
	{
		gold.gameObject.SetActive (false);
		goldStore.Enqueue (gold);
	}


	public void playerGoldToDesktop (Vector3 pPositon, int desktopIndex, long num)
	{

		int createNum = 1;
		// Larger stakes throw more coins. For example, 10000 gives 3 and 10000000 gives 10, and
		// any amount not listed gives 1.
		switch (num) {
		case 10000:
			createNum = 3;
			break;
		case 100000:
			createNum = 5;
			break;
		case 1000000:
			createNum = 7;
			break;
		case 10000000:
			createNum = 10;
			break;
		default:
			createNum = 1;
			break;
		}
		Vector3[] positions = Tools.getRandomPositionsInRect (desktopPositions [desktopIndex], desktopSize, createNum, 0.1f, false);
		for (int i = 0; i < createNum; i++) {
			Transform goldtf = createGold ();
			goldtf.SetParent (transform, false);
			goldtf.position = pPositon;
			goldtf.gameObject.SetActive (true);

			goldtf.DOMove (positions [i], 0.5f).OnKill (() => {
				// Resets local z to 0 so that every landed coin sits in the parent's plane.
				Vector3 localposition = goldtf.localPosition;
				localposition.z = 0;
				goldtf.localPosition = localposition;
				// Each area keeps at most 200 coins; extra coins go back to the pool when they
				// land.
				if (desktopGolds [desktopIndex].Count < 200) {
					desktopGolds [desktopIndex].Add (goldtf);
				} else {
					destroyGold (goldtf);
				}
			});
		}
	}

	public void desktopGoldToPlayer (Vector3 pPositon, int desktopIndex, int num)
	{
        SoundManager.Manage.playEffect(6004);
		// Caps the count at the coins present and takes the most recently added coins first.
		num = Mathf.Min (num, desktopGolds [desktopIndex].Count);
		for (int i = 0; i < num; ++i) {
			int lastIndex = desktopGolds [desktopIndex].Count - 1;

			Transform goldtf = desktopGolds [desktopIndex] [lastIndex];
			desktopGolds [desktopIndex].RemoveAt (lastIndex);

			goldtf.DOMove (pPositon, 0.5f).OnKill (() => {
				destroyGold (goldtf);
			});
		}
	}


	public void goldToPosition (Vector3 start, Vector3 end, int num)
	{
		StartCoroutine (goldTO (start, end, num));
	}

	private IEnumerator goldTO (Vector3 start, Vector3 end, int num)
	{
		for (int i = 0; i < num; i++) {
			Transform goldtf = createGold ();
			goldtf.SetParent (transform, false);
			goldtf.position = start;
			goldtf.gameObject.SetActive (true);
			
			goldtf.DOMove (end, 0.5f).OnKill (() => {
				destroyGold (goldtf);
			});
			// A 0.01 s pause between coins staggers them into a stream.
			yield return new WaitForSeconds (0.01f);
		}
	}
	
}
