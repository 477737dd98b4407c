/*
 * Base behaviour for a fired shell: it stores speed, direction, capture range and an optional lock
 * target, turns trigger contacts into virtual hooks for subclasses, and collects caught fish ids
 * until they are reported. Setup runs in order: oncCeateShell sets speed and range from the
 * equipment row, initShell sets the seat and logic flag and empties the harvest, then updataShell
 * and setLockTarget set pose and aim. Subclasses call addCatchFish while hitting and
 * sendCatchFishMes to report the batch, and destroyShell hands the shell back to FShellManage.
 * When runLogic is false nothing is collected or sent, so the shell only plays visuals.
 */
using UnityEngine;
using System.Collections.Generic;

public class FShell : GameObjectItem
{

	protected float moveSpeed = 0f;
	protected Vector3 moveVector = Vector3.zero;
	protected Vector3 captureRange = Vector3.one;
	/// <summary>
	/// When set, OnTriggerEnter ignores every fish except this one.
	/// </summary>
	protected FFish lockTarget = null;

	protected bool _runLogic = true;
	protected int _belongSeatId = 0;

	//收获的鱼的id
	protected List<int> harvest = new List<int> ();

	protected bool _isFiring = false;

	protected bool _frantic = false;

	private void Update ()
	{

	}

	public bool runLogic{
		get{return _runLogic;}
	}

	public int belongSeatId{
		get{return _belongSeatId;}
	}

	public bool isFiring{

		get{
			return _isFiring;
		}
	}

	public virtual bool frantic{
		get{return _frantic;}
		set{_frantic = value;}
	}

	/// <summary>
	/// Ids pile up until sendCatchFishMes sends and clears them.
	/// </summary>
	protected void addCatchFish (FFish fish)
	{
		if (runLogic) {
			harvest.Add (fish.id);
		}
	}

	protected void sendCatchFishMes ()
	{
		if (runLogic) {
			// The packet carries this shell's id in intNum and the caught fish ids in intNums;
			// clearing afterwards keeps a later send from repeating fish.
			com.hawk.model.CommonData cd = new com.hawk.model.CommonData ();
			cd.intNum = id;
			for (int i = 0; i < harvest.Count; i++)
				cd.intNums.Add (harvest [i]);
			NetTool.Net.send<com.hawk.model.CommonData> (SocketConnectTypes.Game, MesOpcode.FISH_SHELL_HIT, cd);
			harvest.Clear ();
		}
	}

	protected void destroyShell ()
	{
		if (gameObject != null) {
			FShellManage.Manage.destroyObject (id);

			// With a bullet cap in the arena, the server is told the main player has spent
			// everything only once their count is zero and their cannon has no shell still alive.
			if (FishWorld.CurrentArena.bulletMax > 0 && PlayerDataManager.Manage.Main.Fish.remainBulletNum <= 0) {
				FCannon cannnon = FUIManage.Manage.getCannonById (PlayerDataManager.Manage.Main.id);
				if (cannnon != null && cannnon.getSurvivalShellNum () <= 0) {
					NetTool.Net.send (SocketConnectTypes.Game, MesOpcode.FISH_SHOOT_ALL_BULLET, false);
				}
			}
		}
	}

	//初始化子弹数据
	public void updataShell (Vector3 position, float angles, Vector3 vector)
	{
		transform.localEulerAngles = new Vector3 (0, -angles, 0);
		transform.localPosition = position;
		// moveSpeed must already be set by oncCeateShell, or the shell does not move.
		moveVector = vector * moveSpeed;
	}

	//如果是自动子弹 需要锁定鱼
	public virtual void setLockTarget (FFish lockTarget, bool onlyModifyDirection = true)
	{
		// True aims once at the fish's current position and forgets it, so the shell then flies
		// straight; false keeps it as a target that subclasses can re-aim at each frame.
		if (onlyModifyDirection) {
			updataMoveVectorByTarget (lockTarget.transform.position);
			this.lockTarget = null;
		} else {
			this.lockTarget = lockTarget;
		}
	}

	protected void updataMoveVectorByTarget (Vector3 target)
	{
		// Flattening keeps the direction in the horizontal plane.
		target.y = transform.position.y;
		Vector3 vector = (target - transform.position).normalized;
		moveVector = vector * moveSpeed;
		// Vector3.Angle is unsigned (0 to 180), so the sign comes from x: direction (1,0,0) gives
		// 90, which becomes -90, so the yaw is 90 and the shell faces +x.
		float angle = Vector3.Angle (vector, Vector3.forward);
		if (vector.x > 0)
			angle = -angle;
		transform.localEulerAngles = new Vector3 (0, -angle, 0);
	}

	public virtual void oncCeateShell (FEquip equipData)
	{
		moveSpeed = equipData.bulletSpeed / 100f;
		if (!string.IsNullOrEmpty (equipData.damageRange)) {
			string[] rangeStr = equipData.damageRange.Split (',');
			// A single value is stored unscaled in x, and FShellPenetrate uses it as a cap on how
			// many fish count. Two values are divided by 100, so "250,150" gives a range of 2.5 by
			// 1.5, with z left at 1.
			if (rangeStr.Length == 1) {
				captureRange.x = int.Parse (rangeStr [0]);
			} else if (rangeStr.Length == 2) {
				captureRange.x = int.Parse (rangeStr [0]) / 100f;
				captureRange.y = int.Parse (rangeStr [1]) / 100f;
			}
		}
	}

	public virtual void initShell (int belongSeatId, bool runLogic)
	{
		_runLogic = runLogic;
		_belongSeatId = belongSeatId;
		harvest.Clear ();
	}

	private void OnTriggerEnter (Collider other)
	{
		//碰撞到鱼
		if (other.transform.CompareTag ("Fish")) {
			FFish fish = FFishManage.Manage.findFishInParent (other.transform);
			// Only fish in the move state can be hit, and a locked shell passes through every
			// other fish.
			if (fish.state == FFishState.move) {
				if (lockTarget == null || lockTarget == fish)
					colliderFishEnter (fish);
			}
		}
		//碰撞到屏幕边缘 反弹
		else if (other.transform.CompareTag ("MapCollider"))
			colliderMap (other);
	}

	public virtual void fireAnimation ()
	{
		_isFiring = true;
	}

	public virtual void ceasefireAnimation ()
	{
		_isFiring = false;
	}

	protected virtual void colliderFishEnter (FFish fish)
	{
	}

	protected virtual void colliderMap (Collider coll)
	{
	}

	public virtual void checkColliderFish ()
	{
	}

	public virtual void shellBlast ()
	{
	}
}
