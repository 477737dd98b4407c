/*
 * Net shell whose catch area is the net's box collider, sized from the capture range. The first
 * fish turns the shell into a net, the collider is opened for two physics steps, and every fish
 * reported during showNet is sent as one batch.
 */
using UnityEngine;
using System.Collections;

public class FShellRange : FShellCommon
{
	private BoxCollider boxCollider = null;

	public override void oncCeateShell (FEquip equipData)
	{		
		base.oncCeateShell (equipData);
		boxCollider = net.GetComponent<BoxCollider> ();
	}

	public override void initShell (int belongSeatId, bool runLogic)
	{
		base.initShell (belongSeatId, runLogic);
		if (runLogic) {
			// A range of 2.5 by 1.5 gives a box of 2.5 by 1.5 by 1.
			boxCollider.size = captureRange;
		}
	}

	protected override FShellState state {
		get {
			return _state;
		}
		set {
			// The base setter swaps the visuals and schedules destruction; the capture window is
			// added on top, only for logic shells.
			base.state = value;
			if (_state == FShellState.showNet) {
				if (runLogic)
					StartCoroutine (attackFish ());
			}
		}
	}

	protected override void colliderFishEnter (FFish fish)
	{
		//碰到的第一条鱼 需要播放渔网动态

		if (state == FShellState.showShell) {
			// The first fish is only hit here; capture comes from contacts while the net is open.
			fish.beHit ();
			state = FShellState.showNet;
		} else if (state == FShellState.showNet) {
			addCatchFish (fish);
			//把碰到的鱼 加入到总捕获的鱼列表。
		}
	}

	private IEnumerator attackFish ()
	{
		boxCollider.enabled = true;
		//等待这一帧攻击完毕
		yield return new WaitForFixedUpdate ();
		yield return new WaitForFixedUpdate ();

		boxCollider.enabled = false;
		sendCatchFishMes ();


	}

}
