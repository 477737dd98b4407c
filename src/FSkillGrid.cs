/*
 * One skill button in the battle UI. createSkillGrid loads the skill template and the prefab, adds
 * this component and calls setSkillInfo. setSkillInfo sets icons, parses the consume cost,
 * subscribes to bag updates and registers cannon attribute listeners. updataSkill applies the
 * state from CommonData, and updataConsume then shows either the owned item count or the token
 * price. A press checks sign-up and the local cooldown, then sends the template id to a callback
 * in dt arenas or to FSkillManage otherwise. useSkill plays the cooldown mask, and onCDKill resets
 * the state and the cannon attributes.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using com.galvolor.plat.model.template;
using DG.Tweening;
using com.galvolor.plat.model.enums;
using com.hawk.model;

public class FSkillGrid : MonoBehaviour {
	enum SkillState{
		allowUse,
		cding,
		stop
	}
	Image skillIcon = null;
	Image cmMask = null;
	Text itemNum = null;
	Image tokenIcon=null;
	Text tokenNum = null;
	Image level = null;
	GameObject lockIcon= null;
	GameObject pitchOnEffects=null;//选择的技能特效
	GameObject free= null;//免费氷弹
	[HideInInspector]
	public int tmplId=1;
	int consumeItemId=0;
	/// <summary>
	/// Local cooldown state, separate from skillState, which comes from the template and server
	/// data.
	/// </summary>
	SkillState state = SkillState.allowUse;
	float cdTime=1;
	int skillType=0;
	bool allowToken = false;
	/// <summary>
	/// A value of 0 shows the lock icon, and a value of 1 shows the free marker and item count and
	/// hides the token price.
	/// </summary>
	int _skillState=0;
	private int skillState{
		get{
			return _skillState;
		}
		set{
			_skillState=value;	
			lockIcon.SetActive (_skillState==0);
			if(_skillState==1){				
				free.SetActive(true);
				itemNum.gameObject.SetActive(true);
				tokenIcon.transform.parent.gameObject.SetActive (false);
			}else{
				free.SetActive(false);
			}
		}
	}
	private Action<int> useSkillCallBack = null;
	// Use this for initialization
	void Awake () {
		skillIcon = transform.GetComponent<Image>();
		cmMask = transform.FindChild("cdMask").GetComponent<Image>();
		itemNum = transform.FindChild("itemNum").GetComponent<Text>();
		tokenIcon = transform.FindChild("token/icon").GetComponent<Image>();
		tokenNum = transform.FindChild("token/num").GetComponent<Text>();
		level = transform.FindChild("level").GetComponent<Image>();
		lockIcon = transform.FindChild("lockIcon").gameObject;
		pitchOnEffects = transform.FindChild("DTPitchOn").gameObject;//选择的技能特效
		free = transform.FindChild("free").gameObject ;//免费氷弹
		cmMask.gameObject.SetActive(false);
		Button button = transform.GetComponent<Button>();	
		button.onClick.AddListener(btnCallBack_UseSkill);
	}
	
	/// <summary>
	/// The consume string takes the form "id:num[,id:num]": only the first id is kept as the
	/// consumed item, and an optional second pair gives the token item and its price, so
	/// "1001:1,2:50" sets consumeItemId 1001 and shows item 2's icon with "50".
	/// </summary>
	private void setSkillInfo(FSkill skill,int state,bool itemNumFlip){
		this.tmplId = skill.id;
		skillType=skill.type;
		this.cdTime = skill.cd/1000f;
		// When itemNumFlip is true, an x scale of -1 mirrors the mask, token and count.
		Vector3 reversvV3=new Vector3(itemNumFlip?-1:1,1,1);
		if(FishWorld.CurrentArena.type==10){
			//神炮加抛物线技能需要特殊处理图片,技能技能表最后加后缀_DT
			skillIcon.sprite = ResourcesManage.Manage.loadAsset<Sprite>("Skill/", "skillicon",skill.skillPic+"_DT");
		}else{
			skillIcon.sprite = ResourcesManage.Manage.loadAsset<Sprite>("Skill/", "skillicon",skill.skillPic+"");
		}
		skillIcon.SetNativeSize ();
		// Skill type 8 gets a different mask sprite from all other types.
		string cmMaskName = string.Format("Fish_battle_{0:D}",skill.type==8?120:119);
		cmMask.sprite =ResourcesManage.Manage.loadAsset<Sprite>("Fish/UI/","fish",cmMaskName)  ;
		cmMask.transform.localScale=reversvV3;//图片翻转
		cmMask.SetNativeSize();
		if (!string.IsNullOrEmpty(skill.consume)) {
			string[] consumes = skill.consume.Split(',');
			//消耗
			string[] dataStr = consumes[0].Split(':');
			this.consumeItemId = int.Parse(dataStr[0]);
			//代替物
			allowToken=consumes.Length>1;
			if(allowToken){
				dataStr = consumes[1].Split(':');
				tokenIcon.sprite = GameTools.loadItemRes(int.Parse(dataStr[0]));
				tokenNum.text = dataStr[1];
			}
			tokenIcon.transform.parent.gameObject.SetActive(allowToken);
			tokenIcon.transform.parent.localScale=reversvV3;//图片翻转
			//数据
			updataConsume();
			// Bag updates are subscribed only for skills that have a consume cost.
			PlayerDataManager.Manage.Main.UpdataBag += updataPlayerBag;
		}else{
			itemNum.gameObject.SetActive(false);
			tokenIcon.transform.parent.gameObject.SetActive(false);
		}
		itemNum.transform.localScale=reversvV3;//图片翻转
		changeLvSprite (skill.showLv);
		this.skillState = state;
		// onCDKill reads skillType, which is set above, to reset the cannon attributes, and it
		// also sets state to allowUse.
		onCDKill();//必须放置再后面
		if(skill.type==(Int32)BombAttr.AUTO_FIRE){//自动打炮的处理ß
			var cannon = FUIManage.Manage.getCannonById(PlayerDataManager.Manage.Main.id);
			cannon.attrib.addListener(AttribType.IsAuto,onAutoChange); 
		}else if(skill.type==(Int32)BombAttr.SPEED_UP_REVOLUTION){
			var cannon = FUIManage.Manage.getCannonById(PlayerDataManager.Manage.Main.id);
			cannon.attrib.addListener(AttribType.Furied ,onAutoChange); //狂炮技能
		}else if(skill.type==(Int32)BombAttr.TOUCH_FIRE){
			var cannon = FUIManage.Manage.getCannonById(PlayerDataManager.Manage.Main.id);
			cannon.attrib.addListener(AttribType.SendBulletNum ,onAutoChange); //连射技能
		}
	}
	private void changeLvSprite(int lv){
		if(lv>0){			
			string levelName = string.Format("P_lv{0:D}", lv);
			level.sprite =ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/","publicimage",levelName) ;
		}else{
			level.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// 刷新消耗
	/// </summary>
	public void updataConsume(){
		// The free state keeps the count written by updataSkill, and a consumeItemId of 0 means no
		// consume cost was parsed.
		if (skillState == 1)return;
		if(consumeItemId==0)return;
		int num = PlayerDataManager.Manage.Main.getItemNumInBag(consumeItemId);
		// With 0 owned and a token, the token price is shown; with 0 owned and no token, "0" is
		// shown.
		if(num>=1||!allowToken){
			itemNum.text = num.ToString();
			itemNum.gameObject.SetActive(true);
			tokenIcon.transform.parent.gameObject.SetActive(false);
		}else{
			itemNum.gameObject.SetActive(false);
			tokenIcon.transform.parent.gameObject.SetActive(true);
		}
	}
	public void updataSkill(FSkill skill,CommonData data,Action<int> _useSkillCallBack){
		tmplId = skill.id;
		changeLvSprite (skill.showLv);
		// intNums[0] holds the skill state and, in the free state, intNums[1] holds the count to
		// display.
		this.skillState=data.intNums[0];
		if(data.intNums[0]==1){
			itemNum.text =data.intNums[1].ToString();		
		}
		updataConsume();
		// Only the first callback passed in is kept, and later ones are ignored.
		if (useSkillCallBack == null) {
			useSkillCallBack = _useSkillCallBack;
		}
	}
	void updataPlayerBag(Int16 opconde,com.galvolor.plat.model.show.ShowBag bag){
		updataConsume();
	}
	/// <summary>
	/// 使用技能，播放CD UI
	/// </summary>
	public void useSkill(){
		if(state == SkillState.allowUse){
			cmMask.fillAmount = 1f;
			cmMask.gameObject.SetActive(true);
			// The fill falls linearly from 1 to 0, so a cd of 3000 takes 3 seconds, and OnKill
			// fires when the finished tween is killed, which ends the cooldown.
			cmMask.DOFillAmount(0, cdTime).SetEase(Ease.Linear).OnKill(onCDKill);
			state = SkillState.cding;
		}else{
			NotifyManage.Manage.notifyTips(30);
		}
	}
	/// <summary>
	/// 设置CD状态到正常状态
	/// </summary>
	void onCDKill(){
		state = SkillState.allowUse;
		// Only these three skill types change cannon attributes when a cooldown ends.
		if (skillType == (Int32)BombAttr.SPEED_UP_REVOLUTION ||skillType == (Int32)BombAttr.TOUCH_FIRE||skillType==(Int32)BombAttr.LOCK) {
			var cannon = FUIManage.Manage.getCannonById(PlayerDataManager.Manage.Main.id);
			if(skillType == (Int32)BombAttr.SPEED_UP_REVOLUTION){
				cannon.attrib.setAttrib(AttribType.Furied ,0);
			}else if(skillType == (Int32)BombAttr.TOUCH_FIRE){
				cannon.attrib.setAttrib(AttribType.SendBulletNum ,1);
			}
			// Clears Locked only when nothing else is active: at most one bullet per shot and
			// not furied.
			if (cannon.attrib.getAttrib(AttribType.SendBulletNum)<=1 && !cannon.attrib.getAttribBool(AttribType.Furied)  ) {
				cannon.attrib.setAttrib(AttribType.Locked,0);
			}
		}
	}
	/// <summary>
	/// 刷新按钮状态
	/// </summary>
	/// <param name="autoState">Auto state.</param>
	void onAutoChange(float autoState){
	}
	/// <summary>
	/// 设置按钮状态 
	/// </summary>
	bool setState(float state){
		// TOUCH_FIRE counts as on for values above 1, such as a bullet count of 3, and other types
		// only for exactly 1.
		return (skillType==(int)BombAttr.TOUCH_FIRE)?state>1:state==1;
	}
	/// <summary>
	/// 按钮按下
	/// </summary>
	void btnCallBack_UseSkill()
	{
		SoundManager.Manage.playEffect(3);
		// An unsigned player in a sign-up arena gets a tip and the skill is not used.
		if (FishWorld.CurrentArena.IsSing && !PlayerDataManager.Manage.Main.Fish.isSigned) {
			NotifyManage.Manage.notifyTips(65);
			return;
		}
		// The else below belongs to the arena check, so it runs only in the allowUse state, and a
		// press during cooldown does nothing.
		if(state == SkillState.allowUse)
		if(FishWorld.CurrentArena.type==(Int32)FArenaData.FArenaType.dt)
		{
			// 神炮竞技处理技能使用
			if (useSkillCallBack != null)
				useSkillCallBack (tmplId);
		}
		else{
			FSkillManage.Manage.useSkill(tmplId);
		}
		
	}
	
	public static FSkillGrid createSkillGrid(Transform parent,int tmplId,int state,bool itemNumFlip=false)
	{
		GameObject skillGrid;
		
		FSkill skill = DataManage.Manage.getTable<FSkill>().getData(tmplId);
		// An unknown template id returns null before any prefab is loaded.
		if (skill == null)return null;
		
		skillGrid = null;
		// skillGrid is assigned inside this callback, so the lines below need the callback to have
		// run before loadAsset returns.
		ResourcesManage.Manage.loadAsset<GameObject>("Fish/UI/","fish","skillGrid",(GameObject go)=>{
			skillGrid = GameObject.Instantiate(go);
			skillGrid.transform.SetParent(parent, false);
		});
		// Adding the component to an active object runs Awake at once, which finds the child parts
		// that setSkillInfo uses.
		FSkillGrid fskillGrid = skillGrid.AddComponent<FSkillGrid>();
		fskillGrid.setSkillInfo(skill,state,itemNumFlip);
		return fskillGrid;
	}
	//设置选中的技能情况
	public void setSkillPitchOnState(bool isShow)
	{
		pitchOnEffects.SetActive (isShow);
	}
}
