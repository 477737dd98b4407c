/*
 * Ordinary shell that flies straight or homes on a locked fish, bounces off map edges and opens a
 * net on its first fish hit. Its state picks the visible child: showShell shows the shell sprite,
 * while showNet shows the net and schedules destroyShell half a second later. Only one fish is
 * reported per shell.
 */
using UnityEngine;
using DG.Tweening;

public class FShellCommon : FShell
{
	//子弹状态 显示子弹---显示渔网--爆炸
	protected enum FShellState
	{
		showShell = 1,
		showNet = 2
	}

	protected FShellState _state = FShellState.showShell;

	//子弹模型和渔网效果
	protected GameObject shell {
		get {
			if (_shell == null) {
				// The optional frantic child is only found here, so frantic has an effect only
				// after something has read shell; initShell does so through the state setter.
				_shell = transform.FindChild ("shell").GetComponent<SpriteRenderer> ();
				if (_shell.transform.childCount > 0) {
					Transform trans = _shell.transform.FindChild ("frantic");
					if (trans != null) {
						_franticShell = trans.gameObject;
					}
				}
			}
			return _shell.gameObject;
		}
	}

	private SpriteRenderer _shell = null;
	private GameObject _franticShell = null;
	protected GameObject net {
		
		get {
			if (_net == null) {
				_net = transform.FindChild ("net").gameObject;
			}
			return _net;
		}
	}

	private GameObject _net = null;

	private void Update ()
	{
		if (state == FShellState.showShell) {
			if (lockTarget != null && lockTarget.gameObject.activeSelf) {
				updataMoveVectorByTarget (lockTarget.transform.position);
			}
			transform.localPosition = transform.localPosition + moveVector * Time.deltaTime;
			// Once |x| >= 6 or |z| >= 4 in local space, the shell is removed.
			if (Mathf.Abs (transform.localPosition.x) >= 6 || Mathf.Abs (transform.localPosition.z) >= 4) {

				destroyShell ();
			}
		}
	}

	protected virtual FShellState state {
		get {
			return _state;
		}
		set {
			_state = value;

			if (_state == FShellState.showShell) {
				shell.SetActive (true);
				net.SetActive (false);
			} else if (_state == FShellState.showNet) {
				shell.SetActive (false);
				net.SetActive (true);
				DG.Tweening.Sequence s = DG.Tweening.DOTween.Sequence ();
				// The tween removes the shell 0.5 seconds after the net appears.
				s.InsertCallback (0.5f, destroyShell);
			}
		}
	}

	public override bool frantic{
		get{
			return _frantic;
		}
		set{
			_frantic = value;
			if (_franticShell != null) {
				_shell.enabled = !_frantic;
				_franticShell.SetActive (_frantic);
			}
		}
	}

	public override void initShell (int belongSeatId, bool runLogic)
	{
		base.initShell (belongSeatId, runLogic);
		state = FShellState.showShell;
	}

	//子弹在空中爆炸 很久没有击中鱼,主动爆炸
	public override void shellBlast ()
	{
		// Only a shell still in flight turns into a net, so a second blast does nothing.
		if (state < FShellState.showNet)
			state = FShellState.showNet;
	}

	protected override void colliderFishEnter (FFish fish)
	{
		if (state == FShellState.showShell) {
			// Switching state first makes later contacts fail the showShell check, so a single
			// fish is hit and sent.
			state = FShellState.showNet;
			fish.beHit ();
			addCatchFish (fish);

			sendCatchFishMes ();
		}
	}

	protected override void colliderMap (Collider coll)
	{
		lockTarget = null;
		float angle = 0;
		switch (coll.transform.name) {
		case "Top":
		case "Bottom":
			// This is a reflection: with yaw 30, a Top or Bottom wall gives 150 and flips z, and a
			// Left or Right wall gives 330 and flips x. Clearing lockTarget first stops homing
			// from undoing the bounce.
			angle = 180 - transform.localEulerAngles.y;
			moveVector.z = -moveVector.z;
			break;
		case "Left":
		case "Right":
			angle = 360 - transform.localEulerAngles.y;
			moveVector.x = -moveVector.x;
			break;
		}
		transform.localEulerAngles = new Vector3 (0, angle, 0);
	}
}
