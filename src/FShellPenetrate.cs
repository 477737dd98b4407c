/*
 * Beam shell drawn by a LineRenderer from itself to its first child; it hits every fish inside its
 * box collider during a short window. checkColliderFish opens the window, while fireAnimation and
 * ceasefireAnimation drive the beam width.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FShellPenetrate : FShell
{
	private LineRenderer lineRender = null;
	private BoxCollider boxCollider = null;
	private Transform endPosition = null;
	private Vector3[] linePosList = null;

	private int animationState = 0;//正数 增加 负数减小 0静止
	private float currentWidth = 1;

	public override void oncCeateShell (FEquip equipData)
	{		
		base.oncCeateShell (equipData);
		lineRender = GetComponent<LineRenderer> ();
		lineRender.startWidth = currentWidth;
		lineRender.endWidth = currentWidth;
		boxCollider = GetComponent<BoxCollider> ();
		linePosList = new Vector3[2];

		endPosition = transform.GetChild (0);
	}

	private void Update ()
	{

		if (animationState != 0) {
			// Width moves 0.1 per frame and is clamped to 0..1. After ceasefire it drops from 1 to
			// 0 in ten frames and stops; after fire it is already 1, so it stops at once.
			currentWidth += (animationState * 0.1f);
			currentWidth = Mathf.Clamp01 (currentWidth);
			lineRender.startWidth = currentWidth;
			lineRender.endWidth = currentWidth;
			if (currentWidth <= 0 || currentWidth >= 1)
				animationState = 0;
		}

		linePosList [0] = transform.position;
		linePosList [1] = endPosition.position;
		lineRender.SetPositions (linePosList);
	}

	protected override void colliderFishEnter (FFish fish)
	{
		fish.beHit ();
		// Every fish in the beam is hit visually, but only the first captureRange.x are reported;
		// with a single-value range of 3, the fourth fish onward is not counted.
		if (harvest.Count < captureRange.x) {
			addCatchFish (fish);
		}
	}


	public override void checkColliderFish ()
	{
		StartCoroutine (attackFish ());
	}

	private IEnumerator attackFish ()
	{
		// Two physics steps let trigger callbacks run with the collider on, before it is turned
		// off and the batch is sent.
		boxCollider.enabled = true;
		//等待这一帧攻击完毕
		yield return new WaitForFixedUpdate ();
		yield return new WaitForFixedUpdate ();
		boxCollider.enabled = false;
		sendCatchFishMes ();

	}


	public override void fireAnimation ()
	{
		base.fireAnimation ();
		animationState = 1;
		currentWidth = 1;
		lineRender.startWidth = currentWidth;
		lineRender.endWidth = currentWidth;
	}

	public override void ceasefireAnimation ()
	{
		base.ceasefireAnimation ();
		animationState = -1;
	}
}
