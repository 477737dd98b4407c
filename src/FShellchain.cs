/*
 * Chain-lightning shell: checkColliderFish picks a first fish from those FFishManage finds ahead
 * along moveVector, then hops to the nearest unvisited fish, and reports all of them in one
 * message. While firing, Update draws a jagged line through the chain, or a straight one to the
 * first child when no fish was found.
 */
using UnityEngine;
using System.Collections.Generic;

public class FShellChain : FShell
{
	private LineRenderer lineRender = null;
	private Transform endPosition = null;
	/// <summary>
	/// Kept in hit order, and also used as the exclusion list for hops.
	/// </summary>
	private List<FFish> targetFish = null;

	private List<Vector3> linePosList = null;

	private List<Vector3> targetVector = new List<Vector3> ();
	public override void oncCeateShell (FEquip equipData)
	{		
		base.oncCeateShell (equipData);
		lineRender = GetComponent<LineRenderer> ();
		endPosition = transform.GetChild (0);
		targetFish = new List<FFish> ();
		linePosList = new List<Vector3> ();
	}

	private void OnDrawGizmos ()
	{
		Gizmos.color = Color.black;
		for (int i = 0; i < targetVector.Count; i++) {
			Gizmos.DrawLine (transform.position, targetVector [i]);
		}
	}

	public override void checkColliderFish ()
	{
		targetFish.Clear ();
		// targetVector receives the points that OnDrawGizmos draws in the editor.
		FFish[] fishs = FFishManage.Manage.findFishAngle (transform.localPosition, moveVector, out targetVector, 30);
		FFish firstFish = null;
		float min = 100000000;
		// The closest candidate, measured with the fish's height zeroed, becomes the first link.
		for (int i = 0; i < fishs.Length; i++) {
			Vector3 pos = fishs [i].transform.localPosition;
			pos.y = 0;
			float dis = Vector3.Distance (pos, transform.localPosition);
			dis = Mathf.Abs (dis);
			if (dis < min) {
				firstFish = fishs [i];
				min = dis;
			}
		}
		// With no candidate, nothing is hit or sent, and the cleared list makes Update draw the
		// straight beam.
		if (firstFish == null)
			return;
		targetFish.Add (firstFish);
		firstFish.beHit ();
		addCatchFish (firstFish);

		// At most five hops are made, so at most six fish are hit; each search starts from the
		// last link, passes 10 and skips fish already in the chain.
		for (int i = 0; i < 5; i++) {
			
			FFish fish = FFishManage.Manage.findNearestFish (targetFish [targetFish.Count - 1].transform.localPosition, 10, targetFish);
			if (fish == null) {
				break;
			}
			fish.beHit ();
			addCatchFish (fish);
			targetFish.Add (fish);
		}

		sendCatchFishMes ();
	}

	private void Update ()
	{
		if (isFiring) {
			linePosList.Clear ();
			if (targetFish.Count <= 0) {
				linePosList.Add (transform.position);
				linePosList.Add (endPosition.position);
			} else {
				for (int i = 0; i < targetFish.Count; i++) {
					Vector3 startPos;
					if (i == 0) {
						startPos = transform.position;
					} else {
						startPos = targetFish [i - 1].transform.position;
					}
					startPos.y = transform.position.y;
					Vector3 destPos = targetFish [i].transform.position;
					destPos.y = transform.position.y;

					// With detail 1 and displace 1, each segment adds its start point and one
					// randomly offset midpoint.
					collectLinPos (startPos, destPos, 1, 1f);


					// Only the last link adds its end point, so three fish give 3 × 2 + 1 = 7
					// positions.
					if (i == targetFish.Count - 1) {
						linePosList.Add (destPos);
					}

				}
			}
			lineRender.numPositions = linePosList.Count;
			lineRender.SetPositions (linePosList.ToArray ());
		}
	}

	public override void fireAnimation ()
	{
		base.fireAnimation ();
		lineRender.enabled = true;
	}

	public override void ceasefireAnimation ()
	{
		base.ceasefireAnimation ();
		lineRender.enabled = false;
	}

	private void collectLinPos (Vector3 startPos, Vector3 destPos, int detail, float displace)
	{
		// Recursion halves displace until it drops below detail, then adds only the start point,
		// since the next segment adds the shared point. The offset is up to half of displace on
		// every axis, y included.
		if (displace < detail) {
			linePosList.Add (startPos);
		} else {
			//得到中点
			float midX = (startPos.x + destPos.x) / 2;
			float midY = (startPos.y + destPos.y) / 2;
			float midZ = (startPos.z + destPos.z) / 2;
			//添加随机偏移量
			midX += (float)(Random.value - 0.5) * displace;
			midY += (float)(Random.value - 0.5) * displace;
			midZ += (float)(Random.value - 0.5) * displace;

			Vector3 mid = new Vector3 (midX, midY, midZ);

			//对左右路段进行递归
			collectLinPos (startPos, mid, detail, displace / 2);
			collectLinPos (mid, destPos, detail, displace / 2);
		}

	}
}
