/*
 * Runs the skill bar of the fishing game. It builds one FSkillGrid per skill the player owns under
 * the "skill" child, keeps those slots in step with player-data pushes, and turns a skill request
 * into a network message chosen by the skill template's type. Server pushes registered in Awake
 * come back through the netCallBack methods, which mark the local slot as used, play freeze, kill
 * and summon effects, and apply attribute changes to cannons or fish. Static Manage points at this
 * instance from Awake until OnDestroy clears it. In the arena whose type is 10, the highlighted
 * template in TmplId replaces the id passed to useSkill.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.galvolor.plat.model.show;
using com.galvolor.plat.model.enums;
using com.hawk.model;

public class FSkillManage : MonoBehaviour
{
		private Transform skillParent = null;
		/// <summary>
		/// Slots keyed by skill template id; when an upgraded template arrives, its slot moves from
		/// the prevId key to the new id, so the key follows the template the slot now shows.
		/// </summary>
		private Dictionary<int,FSkillGrid> skillArray = new Dictionary<int, FSkillGrid> ();
		/// <summary>
		/// Template id of the highlighted slot, where 0 means none chosen yet; written by
		/// updateSkillPitchOn or a slot's upgrade callback and read by useSkill in the arena of
		/// type 10.
		/// </summary>
		private int TmplId = 0;
		/// <summary>
		/// Fixed once in Awake from the current arena's type; it selects the kill opcode, the
		/// default-slot choice, warhead use and the shake rules.
		/// </summary>
		private bool isDTArena = false;

		/// <summary>
		/// Set to the id of the last type 5, 7 or 3 skill that passed its cannon check in
		/// useSkill_Normal; nothing in this class clears it.
		/// </summary>
		public static int lockSkillId = 0;

		private static FSkillManage _Manager = null;
		public static	FSkillManage Manage {
				get { return _Manager;}
		}
	
		private void Awake ()
		{
				// Assigned first, so calls made from the rest of Awake already find this instance
				// through Manage.
				_Manager = this;
				isDTArena = FishWorld.CurrentArena.type == 10;

				skillParent = transform.FindChild ("skill");

				if (PlayerDataManager.Manage.Main.Skills != null) {
						List<CommonData> lst = PlayerDataManager.Manage.Main.Skills.skill;
						for (int i=0; i<lst.Count; i++) {
								// The key is the template id in intNum and the first entry of
								// intNums goes to the slot; a repeated intNum would make
								// Dictionary.Add throw.
								skillArray.Add (lst [i].intNum, FSkillGrid.createSkillGrid (skillParent, lst [i].intNum, lst [i].intNums [0]));
						}
				}

				NetTool.Net.addMessageListener (MesOpcode.FISH_SKILL, netCallBack_UseSkillNormal);
				NetTool.Net.addMessageListener (MesOpcode.FISH_SKILL_EFFECT, netCllBack_ChangeEffect);
				
				NetTool.Net.addMessageListener (MesOpcode.FISH_SKILL_LOCK, netCallBack_UpdataSkillLock);
				NetTool.Net.addMessageListener (MesOpcode.FISH_SKILL_KILL, netCallBack_UseSkillKill);
				NetTool.Net.addMessageListener (MesOpcode.FISH_SKILL_SUMMON, netCallBack_Summon);
				// Both kill opcodes share one handler, which checks isDTArena itself.
				NetTool.Net.addMessageListener (MesOpcode.FISH_SKILL_KILL_DT, netCallBack_UseSkillKill);
				
				PlayerDataManager.Manage.Main.UpdataSkills += updataPlayerSkill;
				// This runs once at start so the slots and the prompt array exist before the first
				// push. It is skipped when Skills is null, as in the loop above.
				if (PlayerDataManager.Manage.Main.Skills != null) {
						updataPlayerSkill (0, PlayerDataManager.Manage.Main.Skills);
				}
		}

		private void OnDestroy ()
		{
				_Manager = null;
		}

		/// <summary>
		/// Tip objects of the first five slots, rebuilt after each skill update; indexes at or past
		/// skillParent.childCount stay null, and useSkill and useSkill_Normal read indexes 0, 1 and
		/// 2 directly.
		/// </summary>
		public static Transform[] prompt = null;

		/// <summary>
		/// Merges a skill list into the slots: a known id updates its slot in place, a new id whose
		/// template's prevId has a slot takes over that slot under the new key, and any other id
		/// gets a fresh slot. For example, receiving 102 with prevId 101 while key 101 exists
		/// upgrades that grid and rekeys it to 102. opconde is not used.
		/// </summary>
		private void updataPlayerSkill (short opconde, ShowSkills showSkills)
		{
				List<CommonData> lstSkillInfo = showSkills.skill;
				for (int i=0; i<lstSkillInfo.Count; i++) {
						FSkill skillTmpl = DataManage.Manage.getTable<FSkill> ().getData (lstSkillInfo [i].intNum);

						if (skillArray.ContainsKey (lstSkillInfo [i].intNum)) {
								skillArray [lstSkillInfo [i].intNum].updataSkill (skillTmpl, lstSkillInfo [i], updateSkillPitchOn);
						} else {
								// A prevId of 0 means no predecessor; a prevId without a slot also
								// gets a new grid.
								if (skillTmpl.prevId == 0 || !skillArray.ContainsKey (skillTmpl.prevId)) {
										skillArray.Add (lstSkillInfo [i].intNum, FSkillGrid.createSkillGrid (skillParent, lstSkillInfo [i].intNum, lstSkillInfo [i].intNums [0]));
								} else {
										FSkillGrid skillGrid = skillArray [skillTmpl.prevId];
										// This callback only stores the id and does not change the
										// highlight on other slots.
										skillGrid.updataSkill (skillTmpl, lstSkillInfo [i], (tmplId)=>{
												TmplId = tmplId;
										});
										// Removed before the Add so the grid sits under one key
										// only.
										skillArray.Remove (skillTmpl.prevId);
										skillArray.Add (lstSkillInfo [i].intNum, skillGrid);
								}
						}

						// In the arena of type 10, while nothing is selected, pick a default: the
						// first listed skill whose cost item is in the bag, else the current
						// entry's template. With list [201, 202] where only 202's cost item is
						// held, 202 is highlighted; once TmplId is set, later entries skip this.
						if (TmplId == 0 && isDTArena) {
								int defaultTmplID = skillTmpl.id;
								for (int j=0; j<lstSkillInfo.Count; j++) {
										FSkill skill = DataManage.Manage.getTable<FSkill> ().getData (lstSkillInfo [j].intNum);
										// The text before the first ':' of consume is taken as the
										// cost item's template id; a non-numeric part makes
										// int.Parse throw.
										string[] cost = skill.consume.Split (':');
										int costTmplID = int.Parse (cost [0]);
										if (PlayerDataManager.Manage.Main.getItemNumInBag (costTmplID) > 0) {
												defaultTmplID = skill.id;
												break;
										}
								}
								updateSkillPitchOn (defaultTmplID);
						}
				}

				// Recreated on every update, so each found tip starts hidden and the array matches
				// the current children of skillParent.
				prompt = new Transform[5];
				for (int j=0; j<5; j++) {
						if (j < skillParent.childCount) {
								prompt [j] = skillParent.GetChild (j).FindChild ("tips");
								prompt [j].gameObject.SetActive (false);
						}
				}
		}

		/// <summary>
		/// Highlights each slot whose tmplId equals the argument and clears the rest; an id that no
		/// slot has leaves every slot unselected.
		/// </summary>
		private void updateSkillPitchOn (int tmplId)
		{
				TmplId = tmplId;
				foreach (FSkillGrid vSkillGrid in skillArray.Values) {
						vSkillGrid.setSkillPitchOnState (vSkillGrid.tmplId == tmplId);
				}
		}

		/**被动推送或入场解析技能使用*/
		private void useSkillGrid (int skillId)
		{
				// Pushes for skills without a slot are ignored.
				if (skillArray.ContainsKey (skillId)) {
						skillArray [skillId].useSkill ();
				}
		}
	
		/**
			* 使用技能
	 */
		public void useSkill (int tmplId, int monsterId = 0)
		{
				// In the arena of type 10 the caller's id is ignored and the highlighted template
				// is used.
				tmplId = isDTArena ? TmplId : tmplId;
				FSkill skill = DataManage.Manage.getTable<FSkill> ().getData (tmplId);
				
				// Dispatch by template type: kill and summon send their own messages, type 19 only
				// toggles the cannon locally, and any other type goes through useSkill_Normal.
				if (skill.type == 8) {
						//击杀
						useSkill_Kill (skill, monsterId);
				} else if (skill.type == 4) {
						//召唤
						prompt [2].gameObject.SetActive (false);
						useSkill_Summon (skill);
				} else if (skill.type == 19) {
						//自动发射
						useSkill_Auto (skill);
				} else {
						//主动推送
						useSkill_Normal (skill);
				}

		}

		/**
		  *停止技能
		  */
		public void stopSkill (int tmplId)
		{
				// Only the template id is set on the FISH_SKILL_STOP message; the other fields
				// keep their defaults.
				ShowSkill ss = new ShowSkill ();
				ss.skillId = tmplId;
				if (ss != null) {
						NetTool.Net.send<ShowSkill> (SocketConnectTypes.Game, MesOpcode.FISH_SKILL_STOP, ss);
				}
		}

		/*
			 * 技能请求
		 */
		private void useSkill_Normal (FSkill skill)
		{

				// The local cannon gates the request: type 5 is dropped while Locked is set, type
				// 7 unless SendBulletNum is 1, and type 3 while Furied is set, and lockSkillId
				// changes only when the request goes ahead.
				FCannon cannon = FUIManage.Manage.getCannonById (PlayerDataManager.Manage.Main.id);
				ShowSkill ss = new ShowSkill ();
				ss.senderId = PlayerDataManager.Manage.Main.id;
				ss.skillId = skill.id;

				switch (skill.type) {
				case 5:
						prompt [0].gameObject.SetActive (false);
						if (cannon.attrib.getAttribBool (AttribType.Locked)) {
								return;
						}
						lockSkillId = ss.skillId;
						break;
				case 7:
						if (cannon.attrib.getAttrib (AttribType.SendBulletNum) != 1) {
								return;
						}
						lockSkillId = ss.skillId;
						break;
				case 3:
						if (cannon.attrib.getAttribBool (AttribType.Furied)) {
								return;
						}
						lockSkillId = ss.skillId;
						break;
				case 6:
						prompt [1].gameObject.SetActive (false);
						// Type 6 fills ss.effect with targets; a null result means no fish
						// qualified and nothing is sent.
						ss = useSkill_Ice (ss, skill);
						break;
				}

				if (ss != null) {
						NetTool.Net.send<ShowSkill> (SocketConnectTypes.Game, MesOpcode.FISH_SKILL, ss);
				}

		}

		/// <summary>
		/// Chooses up to 20 distinct random fish to freeze in at most 100 draws; a draw is kept
		/// when its index was not kept before and the fish is moving or not immune to control. Each
		/// kept fish becomes one ShowSkillEffect holding only its id, and null comes back when none
		/// was kept, including for an empty fish list.
		/// </summary>
		private ShowSkill useSkill_Ice (ShowSkill ss, FSkill skill)
		{
				List<FFish> lst = FFishManage.Manage.getAllFish ();
				if (lst.Count > 0) {
						List<int> indexLst = new List<int> ();
						int cicleTimes = 20;
						for (int i=0; i<100; i++) {
								int index = Random.Range (0, lst.Count);
								//忽略重复
								for (int j=0; j<indexLst.Count; j++) {
										if (indexLst [j] == index) {
												index = -1;
												break;
										}
								}
								if (index >= 0 && (lst [index].state == FFishState.move || !lst [index].immuneControl)) {
										ShowSkillEffect sse = new ShowSkillEffect ();
										sse.objActorId = lst [index].id;
										ss.effect.Add (sse);
										indexLst.Add (index);
										cicleTimes--;
								}
								if (cicleTimes <= 0) {
										break;
								}
						}
				}

				if (ss.effect.Count > 0) {
						return ss;
				}

				return null;
		}


		/*
		 * 被动推送
		 * */
		private void netCallBack_UseSkillNormal (NetPacket packet)
		{
				ShowSkill ss = packet.getBody<ShowSkill> ();
				// Only the sender's own push with action 1 on its first effect marks the slot
				// used; effect[0] is read without a count check, so the body is expected to carry
				// at least one effect.
				if (ss.senderId == PlayerDataManager.Manage.Main.id && ss.effect [0].action == 1) {
						useSkillGrid (ss.skillId);
				}
				
				if (ss.skillId > 0) {
						FSkill skill = DataManage.Manage.getTable<FSkill> ().getData (ss.skillId);
						// The freeze animation plays for every player's type 6 push with action 1,
						// not only the sender's.
						if (skill.type == 6 && ss.effect [0].action == 1) {
								StartCoroutine (showIce ());
						}
				}
				
				for (int i=0; i<ss.effect.Count; i++) {
						applySkillEffect (ss.effect [i]);
				}
		}

		/// <summary>
		/// Plays effect 3 at each point returned by Tools.getRandomPointOnCircle around the origin,
		/// 0.05 s apart.
		/// </summary>
		private IEnumerator showIce ()
		{
				Vector3[] vector = Tools.getRandomPointOnCircle (Vector3.zero, 5, 10, 0.8f);
				for (int i=0; i<vector.Length; i++) {
						FEffectsManage.Manage.playEffects (3, vector [i]);
						yield return  new WaitForSeconds (0.05f);
				}
		}


		/*
		 * 技能特效改变
		 * */
		void netCllBack_ChangeEffect (NetPacket packet)
		{
				ShowSkillEffect se = packet.getBody<ShowSkillEffect> ();
				applySkillEffect (se);
		}
    
		/// <summary>
		/// Routes one attribute change by type: the four cannon attributes are written to the
		/// cannon whose id is objActorId, MoveSpeedPercent goes to the fish freeze path, and any
		/// other type is ignored. A missing cannon logs an error and drops the change.
		/// </summary>
		public void applySkillEffect (ShowSkillEffect se)
		{
				switch (se.attribChange.type) {
				case AttribType.AttackSpeed:
				case AttribType.SendBulletNum:
				case AttribType.Locked:
				case AttribType.Furied:
						{
								/* 加特林子弹限制*/
								/* 雷达技能*/
								/* 狂暴炮台子弹颜色*/
								FCannon cannon = FUIManage.Manage.getCannonById (se.objActorId);
								if (cannon == null) {
										Debug.LogError ("Wrong sender id " + se.objActorId);
										return;
								}
								cannon.attrib.setAttrib (se.attribChange.type, se.attribChange.valueNew);
						}
						break;
				
				case AttribType.MoveSpeedPercent:
						{
								property_Ice (se);
						}
						break;
				}
		}
		
		//冰冻技能
		private void property_Ice (ShowSkillEffect se)
		{
				// valueNew becomes the fish's time scale, and the frozen state changes only for an
				// effect naming a type 6 skill: on when action is 1, off otherwise.
				FFish fish = FFishManage.Manage.getFish (se.objActorId);
				if (fish != null) {
						fish.setTimeScale (se.attribChange.valueNew);
						if (se.skillId > 0) {
								FSkill skill = DataManage.Manage.getTable<FSkill> ().getData (se.skillId);
								if (skill != null && skill.type == 6) {
										fish.frozen (se.action == 1);
								}
						}
				}
		}

		/*更新锁定*/
		void netCallBack_UpdataSkillLock (NetPacket packet)
		{
				// Passes the server's lock target to the sender's cannon; an unknown sender only
				// logs an error.
				ShowChangeLock msg = packet.getBody<ShowChangeLock> ();
				FCannon cannon = FUIManage.Manage.getCannonById (msg.senderId);
				if (cannon == null) {
						Debug.LogError ("FSkillManage 407 (cannon == null) senderId=" + msg.senderId);
						return;
				}

				cannon.setLockTarget (msg.armorId, msg.monsterId, null);
		}

		/**
	 * 击杀技能伤害
	 * */
		private void useSkill_Kill (FSkill skill, int monsterId)
		{
				// In the arena of type 10, only the skill id and then the monster id go out as a
				// CommonData on the separate opcode; elsewhere the whole ShowSkillKill is sent.
				ShowSkillKill ssk = new ShowSkillKill ();
				ssk.senderId = PlayerDataManager.Manage.Main.id;
				ssk.skillId = skill.id;

				ShowMonsterAward sma = new ShowMonsterAward ();
				sma.monsterId = monsterId;

				ssk.monster = sma;

				if (isDTArena) {
						CommonData cd = new CommonData ();
						cd.intNums.Add (ssk.skillId);
						cd.intNums.Add (sma.monsterId);
						NetTool.Net.send<CommonData> (SocketConnectTypes.Game, MesOpcode.FISH_SKILL_KILL_DT, cd, false);
				} else {
						NetTool.Net.send<ShowSkillKill> (SocketConnectTypes.Game, MesOpcode.FISH_SKILL_KILL, ssk);
				}
		}

		/**
	 * 击杀技能效果
	 * */
		void netCallBack_UseSkillKill (NetPacket packet)
		{
				// Warheads are used only outside the arena of type 10, while the kill animation
				// runs in both.
				ShowSkillKill ssk = packet.getBody<ShowSkillKill> ();
				if (!isDTArena) FWarheadManage.Manage.useWarhead (ssk);
				StartCoroutine (userKill (ssk));
		}

		/// <summary>
		/// Marks the fish, plays sound and effect at its position, waits 0.4 s, hits the fish and
		/// removes its mark, shakes the world, waits 0.2 s, then hands out rewards. The shake is
		/// strength 1 for the sender only in the arena of type 10, and strength 2 for every player
		/// elsewhere.
		/// </summary>
		private IEnumerator userKill (ShowSkillKill ssk)
		{
				FFish fish = null;
				// A monsterId of 0 or less means no fish target, so sp stays at the origin.
				if (ssk.monster.monsterId > 0) {
						fish = FFishManage.Manage.getFish (ssk.monster.monsterId);
				}

				Vector3 sp = Vector3.zero;
				// Rewards fly toward the sender's cannon.
				Vector3 tp = FUIManage.Manage.getCannonPostion (ssk.senderId);
				if (fish != null) {
						sp = fish.transform.position;
						FTargetStarManage.Manage.showTargetStar(fish.id,fish);
				}
				
				SoundManager.Manage.playEffect(2009);
				FEffectsManage.Manage.playEffects (7, sp);
				yield return new WaitForSeconds (0.4f);
				if (fish != null) {
						fish.beHit ();
						FTargetStarManage.Manage.destroyObject(fish.id);
				}
				if (isDTArena) {
						if (ssk.senderId == PlayerDataManager.Manage.Main.id) {
								FishWorld.World.shakeWorld (1);
						}
				} else {
						FishWorld.World.shakeWorld (2);
				}
				yield return new WaitForSeconds (0.2f);
				
				// For the local sender, the first item with template 1003 opens the WBaoFu window
				// with its amount, and the break keeps it to one window.
				if (ssk.senderId == PlayerDataManager.Manage.Main.id) {
						for (int i=0; i<ssk.monster.item.Count; i++) {
								if (ssk.monster.item [i].tmplId == 1003) {
										/*爆肥技能获得的索福币*/
										WindowManage.Manage.createWindow<WBaoFu> (WindowID.BaoFu, (wBaoFu) => {
												wBaoFu.showBaoFu (ssk.monster.item [i].num);
										});
										break;
								}
						}
				}
				// A known fish with rewards dies through FFishManage with the whole award;
				// otherwise the items drop from sp toward the cannon.
				if (fish != null && ssk.monster.item.Count > 0) {
						FFishManage.Manage.fishDie (ssk.monster, ssk.senderId, tp);
				} else {
						DropItemManage.Manage.dropItem (ssk.monster.item, sp, tp,-1,0,14);
				}
		}

		/*
		 * 召唤
		 * */
		/**
	 * 召唤请求
	 * */
		void useSkill_Summon (FSkill skill)
		{
				ShowSkillSummon ssk = new ShowSkillSummon ();
				ssk.senderId = PlayerDataManager.Manage.Main.id;
				ssk.skillId = skill.id;
				NetTool.Net.send<ShowSkillSummon> (SocketConnectTypes.Game, MesOpcode.FISH_SKILL_SUMMON, ssk);
		}
	
		/**
	 * 召唤回馈
	 * */
		void netCallBack_Summon (NetPacket packet)
		{
				// Only the sender's slot is marked used, but the summoned fish is created for
				// every player.
				ShowSkillSummon ssk = packet.getBody<ShowSkillSummon> ();
				if (ssk.senderId == PlayerDataManager.Manage.Main.id) {
						useSkillGrid (ssk.skillId);
				}
				FFishManage.Manage.createFish (ssk.monster.monster, ssk.monster.attrib, true);
		}

		/*
		 * 无限子炮
		 * */
		void useSkill_Auto (FSkill skill)
		{
				// Turning auto fire on always happens, while turning it off is skipped while the
				// cannon is Locked.
				FCannon cannon = FUIManage.Manage.getCannonById (PlayerDataManager.Manage.Main.id);
				if (cannon.autoAttack) {
						if (!cannon.attrib.getAttribBool (AttribType.Locked)) {
								cannon.autoAttack = false;
						}
				} else {
						cannon.autoAttack = true;
				}
		}


}
