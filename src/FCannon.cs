/*
 * Drives one seat's cannon in the fish-shooting scene. It looks up its child UI nodes by path and
 * caches them, reads the local player's mouse input, and sends fire, bet-change and shell-clear
 * requests to the game server. Every ShowSend fire packet, whether from this player or another,
 * goes into launchShellInfo. Update then plays one packet per AttackSpeed interval through the
 * FGunBarrel list. The attrib listeners added in initAttrib, together with setGunBarrel and
 * onSendBulletNumChange, keep that barrel list in step. Awake must run before anything else,
 * because setGunBarrel and Update index the lists it creates.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using com.hawk.model;
using com.galvolor.plat.model.enums;
using com.galvolor.plat.model.show;
using Spine.Unity;
using DG.Tweening;
using System;
using Spine;
using System.Linq;

public class FCannon : MonoBehaviour
{
    /// <summary>
    /// doubleTime is -1 while no gold-double countdown runs (the field starts at -1 and
    /// updataDouble sets it back to -1), so any non-negative value means the countdown is active.
    /// </summary>
    public bool isDoubleTime {
        get {
            return doubleTime >= 0;
        }
    }

    /// <summary>
    /// The lists are allocated here because setGunBarrel, Update and addShellInfo index them
    /// directly. Resetting the counter to 0 makes the first getShellId call return 1.
    /// </summary>
    void Awake()
    {
        _currentShellIndex = 0;
        launchShellInfo = new List<ShowSend>();
        _gunBarrel = new List<FGunBarrel>();
    }
    /// <summary>
    /// Each child reference below is found by hierarchy path on first access and cached in its
    /// backing field, so renaming or moving a node in the prefab breaks only the accessor that uses
    /// that path.
    /// </summary>
    Image barbette
    {
        get
        {
            if (_barbette == null) {
                Transform tmp = transform.FindChild("Cannon/Barbette");
                _barbette = tmp.GetComponent<Image>();
            }
            return _barbette;
        }
    }
    GameObject wait
    {
        get
        {
            if (_wait == null) {
                _wait = transform.FindChild("Wait").gameObject;
            }
            return _wait;
        }
    }
    Text costText
    {
        get
        {
            if (_costText == null)
            {
                _costText = transform.FindChild("Cannon/Cost/Text").GetComponent<Text>();
            }
            return _costText;
        }
    }
    GameObject buttons
    {
        get
        {
            if (_buttons == null)
            {
                _buttons = transform.FindChild("Cannon/Buttons").gameObject;
            }
            return _buttons;
        }
    }
    /// <summary>
    /// The click listener is attached inside the null check, so it is registered exactly once, on
    /// first access; setData reads this property, which wires up the button.
    /// </summary>
    Button btnDecrease
    {
        get
        {
            if (_btnDecrease == null)
            {
                _btnDecrease = buttons.transform.FindChild("Decrease").GetComponent<Button>();
                _btnDecrease.onClick.AddListener(() =>
                {
                    changeCost(-1);
                });
            }
            return _btnDecrease;
        }
    }
    Button btnAdd
    {
        get
        {
            if (_btnAdd == null)
            {
                _btnAdd = buttons.transform.FindChild("Add").GetComponent<Button>();
                _btnAdd.onClick.AddListener(() =>
                {
                    changeCost(1);
                });
            }
            return _btnAdd;
        }
    }
    Transform dial
    {
        get
        {
            if (_dial == null)
            {
                _dial = transform.FindChild("Cannon/dial");
            }
            return _dial;
        }
    }
    Text dialText
    {
        get
        {
            if (_dialText == null)
            {
                _dialText = dial.FindChild("Text").GetComponent<Text>();
            }
            return _dialText;
        }
    }
    Image dialIcon
    {
        get
        {
            if (_dialIcon == null)
            {
                _dialIcon = dial.FindChild("Image").GetComponent<Image>();
            }
            return _dialIcon;
        }
    }
    public ActorAttrib attrib
    {
        get
        {
            if (_attrib == null)
            {
                _attrib = new ActorAttrib();
            }
            return _attrib;
        }
    }
    /// <summary>
    /// Write-only. The lock node is resolved on the first assignment, and then only its active
    /// state changes.
    /// </summary>
    bool ratelock
	{
		set {
			if(_lock == null) {
				_lock = transform.FindChild("Cannon/Cost/lock").gameObject;
			}
			_lock.gameObject.SetActive(value);
		}
	}
	bool bankrupt
	{
		set {
			if(_bankrupt == null) {
				_bankrupt = transform.FindChild("Bankrupt").gameObject;
			}
			_bankrupt.gameObject.SetActive(value);
		}
	}
	GameObject positionTips
	{
		get{
			if(_positionTips == null) {
				_positionTips = transform.FindChild("Cannon/Tips").gameObject;
			}
			return _positionTips;
		}
	}

    #region 特效

    GameObject KuangBao
	{
		get{
			if(_kuangBao == null) {
				_kuangBao = transform.FindChild("kuangbao").gameObject;
			}
			return _kuangBao;
		}
	}

    /// <summary>
    /// 倍率加成
    /// </summary>
    GameObject RateUp
	{
		get{
			if(_rateUp == null) {
				_rateUp = transform.FindChild("RateUp").gameObject;
			}
			return _rateUp;
		}
	}

    UnityEngine.UI.Image RankingImage
    {
        get
        {
            if (_ranking == null)
            {
                _ranking = transform.FindChild("Ranking").GetComponent<UnityEngine.UI.Image>();
            }
            return _ranking;
        }
    }

    UnityEngine.UI.Text TaskAward
    {
        get
        {
            if (_taskAward == null)
            {
                _taskAward = transform.FindChild("Ranking/Award/Text").GetComponent<UnityEngine.UI.Text>();
            }
            return _taskAward;
        }
    }

    /// <summary>
    /// title
    /// </summary>
    Image title {
        get{
            if(_title == null) {
                _title = transform.FindChild("Title").GetComponent<Image>();
            }
            return _title;
        }
    }

    /// <summary>
    /// 金币翻倍
    /// </summary>
    GameObject GoldDouble
	{
		get{
			if(_goldDouble == null) {
				_goldDouble = transform.FindChild("Double").gameObject;
			}
			return _goldDouble;
		}
	}

    Image DoubleTime {
        get {
            if(_doubleTime == null) {
                _doubleTime = transform.FindChild("Double/time").GetComponent<Image>();
            }
            return _doubleTime;
        }
    }

    GameObject CannonEff {
        get {
            if(_cannonEff == null) {
                _cannonEff = transform.FindChild("Cannon/GunBarrel/cannonEff").gameObject;
            }
            return _cannonEff;
        }
    }
    #endregion
    ActorAttrib _attrib = null;
    Image _barbette = null;
    GameObject _wait = null;
    Text _costText = null;
    GameObject _buttons = null;
    Button _btnAdd = null;
    Button _btnDecrease = null;
    GameObject _lock = null;
    GameObject _bankrupt = null;
    GameObject _positionTips = null;
    GameObject _kuangBao = null;
    GameObject _rateUp = null;
    Image _ranking = null;
    Text _taskAward = null;
    Image _title = null;
    GameObject _goldDouble = null;
    Image _doubleTime = null;
    int _shellType = 0;
    int _shellTmplId = 0;
    int _currentGunBarrel = 0;
    int quick_rateCurId = 1;
    Image _enterEffects = null;
    Image EnterVIPLv = null;
    //当前玩家（炮台）所在位置,[1,6]
    int _seatId = 1;
    /// <summary>
    /// The seat number feeds both barrel ids (seatId*100+index) and shell ids
    /// (seatId*maxShellId+counter), so it must be set before any barrel is created or any shell is
    /// fired.
    /// </summary>
    int seatId
    {
        get
        {
            return _seatId;
        }
        set
        {
            _seatId = value;
        }
    }
    /// <summary>
    /// Every read returns the current index and then advances it, wrapping once it reaches
    /// SendBulletNum. With 3 barrels, successive reads give 0, 1, 2, 0, so the value is a
    /// round-robin cursor and each read consumes a step.
    /// </summary>
    int currentGunBarrel
    {
        get
        {
            int index = _currentGunBarrel;
            _currentGunBarrel++;
            if (_currentGunBarrel >= attrib.getAttrib(AttribType.SendBulletNum))
            {
                _currentGunBarrel = 0;
            }
            return index;
        }
    }
    int _currentShellIndex = 0;
    /// <summary>
    /// Increments first and wraps to 1 at maxShellId, so results run from 1 to 999999 and are never
    /// 0. Combined at the shell-building step, seat 3 with counter 42 gives id 3000042, which keeps
    /// ids from different seats apart.
    /// </summary>
    int getShellId()
    {
        _currentShellIndex++;

        if (_currentShellIndex >= maxShellId) _currentShellIndex = 1;
        return _currentShellIndex;
    }
    int weaponId = 0;
    int armorId = 0;
    
    bool _barrelUpward = true;
    /// <summary>
    /// lastNotifyAttackTime rate-limits sending fire requests, while lastAttackTime rate-limits
    /// playing queued packets. Both use realtimeSinceStartup and AttackSpeed as the interval.
    /// </summary>
    float lastNotifyAttackTime = 0;
    float lastAttackTime = 0;
    /// <summary>
    /// FIFO of pending fire packets. Entries are appended in addShellInfo and removed from the
    /// front in fireBullet, one per attack interval.
    /// </summary>
    List<ShowSend> launchShellInfo = null;

    int playerMaxBet = 1;
    int _currentShowBet = 0;
    /// <summary>
    /// The setter uses at least 1 for the table lookup but stores the raw value. For example,
    /// assigning 0 shows the rate of bet 1 while _currentShowBet becomes 0. The lock icon and scale
    /// pulse apply only to the player's own cannon in bet type 0, and the pulse plays only when the
    /// value changes.
    /// </summary>
    int currentShowBet
    {
        get
        {
            return _currentShowBet;
        }
        set
        {
            int bet = value < 1 ? 1 : value;
			costText.text = DataManage.Manage.getTable<FBetLvData>().getData(bet).rate+"";
			if(playerControl) 
			{
				if(FishWorld.ArenaBetType == 0)
				{
					ratelock = bet > playerMaxBet;
					if(bet != _currentShowBet)
					{
						// Killing running tweens first stops rapid bet changes from stacking scale
						// animations on the label.
						costText.rectTransform.DOKill();
						Sequence q = DOTween.Sequence();
						q.Append(costText.rectTransform.DOScale(Vector3.one * 1.5f, 0.2f));
						q.Append(costText.rectTransform.DOScale(Vector3.one * 1f, 0.1f));
					}
				}
				else
				{
					ratelock = false;
				}
			}
			_currentShowBet = value;
        }
    }

    public int shellTmplId
    {
        get
        {
            return _shellTmplId;
        }
    }
    public bool barrelUpward
    {
        get
        {
            return _barrelUpward;
        }
    }
	//是否是玩家控制
    public bool playerControl {
        get {
            return _playerControl;
        }
    }
    public float shellType
    {
        get
        {
            return _shellType;
        }
    }


    /// <summary>
    /// Clearing the held flag on pause stops a press that was still down when the app paused from
    /// firing on after resume, since the release may never be seen.
    /// </summary>
    void OnApplicationPause(bool isPause)
    {
        isMouseDown = false;
    }

	private const int maxShellId = 1000000;

    /// <summary>
    /// Arena type 10 uses the single-click skill path. Only fireBullet also drains the shell queue
    /// and ticks the gold-double countdown, so in type 10 Update does neither.
    /// </summary>
    void Update()
    {
        if (FishWorld.CurrentArena.type == 10)
        {
            fireKILL();
        }
        else
        {
            fireBullet();
        }
    }

	//运气炮
	void fireKILL()
	{
		// Acts on release rather than press, ignores releases over UI, and allows at most one shot
		// per 0.5 s of real time. isMouseUp is cleared on each press, so one press yields at most
		// one skill use.
		if(playerControl)
		{
			if(Input.GetMouseButtonDown(0))
			{
				isMouseUp = false;
			}
			else
			if(Input.GetMouseButtonUp(0) && !ClickUI.IsPointerOverUIObject(Input.mousePosition))
			{
				if(!isMouseUp && Time.realtimeSinceStartup - lastMouseUpTime > 0.5f)
				{
					lastMouseUpTime = Time.realtimeSinceStartup;
					isMouseUp = true;
					//攻击
					Vector3 v = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					v.y = transform.position.y;
					Vector3 targetDirection = v;
					targetDirection.y = 0f;
					FFish targetFish = FFishManage.Manage.findFishByRay(v, targetDirection - v,0.5f);
					if (targetFish != null && targetFish.state == FFishState.move)
					{
						// The skill is used only on a fish in the move state; otherwise the click
						// does nothing but hide the position tips.
						FSkillManage.Manage.useSkill(0, targetFish.id);
                    }
					positionTips.SetActive(false);
				}
			}
		}
	}

	bool isMouseDown = false;
	bool lastMouseButtonState = false;
	bool isMouseUp = false;
	float lastMouseUpTime = 0f;

	//发射子弹
	void fireBullet()
	{
		// Input is handled only for the local player's cannon. The playback block further down
		// runs for every cannon.
		if(playerControl)
		{
			if(Input.GetMouseButtonDown(0))
			{
				// Presses over UI are ignored. In a sign-in arena an unsigned player gets the sign
				// panel, but isMouseDown is still set; checkPlayerLaunchShell then refuses to
				// fire.
				if (!ClickUI.IsPointerOverUIObject(Input.mousePosition))
				{
                    if(FishWorld.CurrentArena.IsSing && !PlayerDataManager.Manage.Main.Fish.isSigned)
                    {
                        FUIManage.Manage.changeSignShowState(true);
                    }
                    isMouseDown = true;
				}
			}
			else
			if(Input.GetMouseButtonUp(0))
			{
				isMouseDown = false;
				// For shell type 3 and above, releasing the mouse notifies each barrel and sends
				// an action-0 packet with an empty bullet list.
				if(shellType >= 3) 
				{
                    ShowSend clickUp = new ShowSend();
                    clickUp.action = 0;
                    for (int i = 0; i < _gunBarrel.Count; i++)
                    {
                        _gunBarrel[i].onMouseUp();
                    }
                    NetTool.Net.send(SocketConnectTypes.Game, MesOpcode.FISH_SYN_SHELL, clickUp, true);
				}
			}

			// In locked mode a new target is picked only on the frame the press starts (last state
			// false, now true). The barrel that receives it comes from the round-robin cursor, so
			// repeated clicks spread targets across barrels. Every active barrel re-aims at its
			// target each frame.
			if(attrib.getAttribBool(AttribType.Locked))
			{
				if(!lastMouseButtonState && isMouseDown)
				{
					//锁定一个目标
					Vector3 v = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					v.y = transform.position.y;
					Vector3 targetDirection = v;
					targetDirection.y = 0f;
					FFish targetFish = FFishManage.Manage.findFishByRay(v,
						targetDirection - v, 0.5f);
					if (targetFish != null && targetFish.state == FFishState.move)
					{
						int barrelId = currentGunBarrel;
						setLockTarget(barrelId, 0, targetFish);
					}
				}
				for(int i = 0; i < attrib.getAttrib(AttribType.SendBulletNum);i++)
				{
					_gunBarrel[i].towardLockTarget();
				}
			}
			else 
			{
				// Without a lock only barrel 0 follows the pointer, and only while the button is
				// held.
				if (isMouseDown)
				{
					Vector3 screenPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					_gunBarrel[0].towardTarget(screenPosition);
				}
			}
			// checkPlayerLaunchShell has its own rate limit, so calling it every frame while held
			// or on auto is expected.
			if(autoAttack || isMouseDown)
			{
				checkPlayerLaunchShell();
			}
			lastMouseButtonState = isMouseDown;
		}
		// Plays at most one queued packet per AttackSpeed interval. Bullet i goes to barrel i, and
		// the flag passed is true for the own cannon or when the packet's helperId is the local
		// player.
		if(launchShellInfo.Count > 0 &&
			Time.realtimeSinceStartup - lastAttackTime >= attrib.getAttrib(AttribType.AttackSpeed))
		{
			ShowSend showSend = launchShellInfo[0];
			//子弹数量与炮管数量判断一致。但是为了防止意料之外的情况出错
			//做一次保护
			for (int i = 0; i < showSend.bullet.Count; i++)
			{
				// A null bullet or barrel entry is logged and skipped, so the rest of the packet
				// still plays.
				if (showSend.bullet[i] == null || _gunBarrel[i] == null)
				{
                    Debug.Log((showSend.bullet[i] == null ? "bullet is null " + i : "") + (_gunBarrel[i] == null ? "_gunBarrel is null " + i : ""));
					continue;
				}
                _gunBarrel[i].launchShell(showSend.bullet[i], playerControl || PlayerDataManager.Manage.Main.id == showSend.helperId);
			}
			if(playerControl)
				SoundManager.Manage.playAttack();
			// The packet is dequeued and the timer restarted only after launching, so the next
			// packet waits a full interval.
			launchShellInfo.RemoveAt(0);
			lastAttackTime = Time.realtimeSinceStartup;
		}

        updataDouble();
    }

	/// <summary>
	/// Barrel angles travel as integers: a z angle of 45.123456 degrees becomes 4512345 after
	/// scaling and truncation.
	/// </summary>
	public const float anglesExpand = 100000f;

	//检测 是否进行检测
	void checkPlayerLaunchShell()
	{
		// The checks run in order: rate limit, sign-in, bullets left in bullet-limited arenas, the
		// live-shell cap of 20, then cost. Early returns do not stamp lastNotifyAttackTime, so the
		// check runs again on the next frame.
		if(Time.realtimeSinceStartup - lastNotifyAttackTime < attrib.getAttrib(AttribType.AttackSpeed)) return;
        if (FishWorld.CurrentArena.IsSing && !PlayerDataManager.Manage.Main.Fish.isSigned)
        {
            return;
        }
		if(FishWorld.CurrentArena.bulletMax > 0 &&
			!(PlayerDataManager.Manage.Main.Fish.remainBulletNum > 0))
		{
            // Running out of bullets turns off both lock and auto attack, so firing stops until
            // the player acts again.
            attrib.setAttrib(AttribType.Locked, 0);
			autoAttack = false;
			NotifyManage.Manage.notifyTips(27, null, null);
			return;
		}
		int num = getSurvivalShellNum();
		if (num >= 20) {
			NotifyManage.Manage.notifyTips(31, null, null);
			return;
		}
		
		// The cost is the rate of the currently shown bet, read from the bet-level table.
		int sendCost = DataManage.Manage.getTable<FBetLvData>().getData(currentShowBet).rate;
		if(FishWorld.CurrentArena.isBulletMoney == 1)
		{
			// A shown bet above the unlocked maximum is pulled back to the maximum instead of
			// firing. Which notice appears depends on whether the maximum is at least 37.
			if(currentShowBet > playerMaxBet)
			{
				currentShowBet = playerMaxBet;
				if(playerMaxBet >= 37)
				{
					NotifyManage.Manage.notifyTips(64, null, null);
				}
				else {
					NotifyManage.Manage.notifyTips(93, null, null);
				}
				return;
			}
			// The auto-downgrade scans from the current bet down to the first bet whose rate the
			// player can afford, requests it and skips this shot. For example, with rates 10, 20,
			// 50 for bets 1, 2, 3, money 25 and bet 3, it requests bet 2.
			if(FishWorld.CurrentArena.canRateDown == 1)
			{
				if(PlayerDataManager.Manage.Main.Basic.gameMoney < sendCost && 
					FishWorld.ArenaBetType == 0) 
				{
					if (currentShowBet > 1) 
					{
						for(int b = currentShowBet; b > 0; b--)
						{
							if(DataManage.Manage.getTable<FBetLvData>().getData(b).rate <= PlayerDataManager.Manage.Main.Basic.gameMoney)
							{
								sendChangeCost(b);
								lastNotifyAttackTime = Time.realtimeSinceStartup;
								return;
							}
						}
					}
				}
			}
		}
		// Still unable to pay, so held fire, lock and auto are all cleared and a notice is shown
		// whose kind depends on the arena type.
		if(FishWorld.CurrentArena.isBulletMoney == 1 && PlayerDataManager.Manage.Main.Basic.gameMoney < sendCost) 
		{
            isMouseDown = false;
            attrib.setAttrib(AttribType.Locked, 0);
            autoAttack = false;
			if(FishWorld.CurrentArena.type == 2)
			{
				NotifyManage.Manage.notifyTips(85, null, null);
			} 
			else 
			{
				NotifyManage.Manage.notifyTips(32, null, null);
			}
		} 
		else 
		{
			// Builds one action-1 bullet per active barrel. A barrel already holding a shell
			// reuses that shell's id; otherwise a new seat-scoped id is made.
			ShowSend send = new ShowSend();
			send.action = 1;
			for(int i = 0;i < attrib.getAttrib(AttribType.SendBulletNum); i++)
			{
				ShowBullet showBullet = new ShowBullet ();
				FShell holdShell = _gunBarrel[i].holdShell;
				if(holdShell == null)
				{
					showBullet.id = _seatId * maxShellId + getShellId ();
				}
				else
				{
					showBullet.id = holdShell.id;
				}

				showBullet.dir = (int)((_gunBarrel[i].transform.localEulerAngles.z) * anglesExpand);
				
				send.bullet.Add(showBullet);
			}
			// The same packet is sent and also queued locally, so the own cannon plays its shots
			// through the same playback path used for other players' packets.
			NetTool.Net.send(SocketConnectTypes.Game, MesOpcode.FISH_SYN_SHELL, send, true);
			addShellInfo(send);
			lastNotifyAttackTime = Time.realtimeSinceStartup;
			positionTips.SetActive(false);
		}
	}
	/// <summary>
	/// Handles only error param 31. It collects the ids of every shell held by each barrel and asks
	/// the server to clear them. It is registered in setData for the local player's cannon only.
	/// </summary>
	void netError_SynShell(NetPacket packet)
	{
		if(packet.Param == 31) 
		{
			NotifyManage.Manage.notifyTips(packet.Param,null,null);
			CommonData cd = new CommonData();
			for (int i = 0; i < _gunBarrel.Count; i++) {	
				List<FShell> fs = FShellManage.Manage.getHaveShell(_gunBarrel[i].barrelId);
				if (fs != null && fs.Count > 0) {	
					for (int j = 0; j < fs.Count; j ++) {	
						cd.intNums.Add(fs[j].id);
					}
				}
			}
			NetTool.Net.send(SocketConnectTypes.Game, MesOpcode.FISH_CLEAR_SHELL, cd, true);
		}
	}
	/// <summary>
	/// 获取当前炮台列表中存活的子弹数量
	/// </summary>
	/// <returns></returns>
	public int getSurvivalShellNum()
	{
		// Sums live shells across all barrels by barrel id; the 20-shell cap in
		// checkPlayerLaunchShell relies on this total.
		int returnNum = 0;
		for (int i = 0; i < _gunBarrel.Count; i++) {
			returnNum += FShellManage.Manage.getHaveShellNum(_gunBarrel[i].barrelId);
		}
		return returnNum;
	}
	
	/// <summary>
	/// EnterVIPLv is resolved in the same branch, so it holds a value only after this property has
	/// been read once. setData reads EnterEffects before it uses EnterVIPLv.
	/// </summary>
	Image EnterEffects
	{
		get{
			if(_enterEffects == null) {
				_enterEffects = transform.FindChild("EnterEffects").GetComponent<Image>();
                EnterVIPLv = transform.FindChild("EnterEffects/VIP").GetComponent<Image>();
			}
			return _enterEffects;
		}
	}
	
	GameObject _cannonEff = null;
	bool _playerControl = false;
	//设置数据
    public void setData(int seat, PlayerData pd, Font font) {
		seatId = seat;
		dialText.font = font;
		_playerControl = pd.id == PlayerDataManager.Manage.Main.id;
        if(FishWorld.CurrentArena.type == 10)
        {
            buttons.SetActive(false);
        }
        else
        {
            buttons.SetActive(playerControl);
            currentShowBet = pd.Fish.rateCurId;
        }
		bool show = FishWorld.ArenaBetType == 0;
		// This first read of btnAdd and btnDecrease also attaches their click listeners.
		btnAdd.gameObject.SetActive(show);
        btnDecrease.gameObject.SetActive(show);
        if (playerControl) {
			updataPlayerMaxBet();
            positionTips.SetActive(true);
			SoundManager.Manage.setAttackSound (2005);
            if (FishWorld.CurrentArena.type != 10)
            {
                Button bt = transform.FindChild("Cannon/PlayButton").GetComponent<Button>();
                bt.onClick.AddListener(showMenu);
            }

            NetTool.Net.addErrorListener(MesOpcode.FISH_SYN_SHELL, netError_SynShell);
        }
        else {
            ratelock = false;
        }
        pd.UpdataFish += UpdataPlayerData_Fish;
        UpdataPlayerData_Fish(0, pd.Fish);
        // Money-based bankruptcy is tracked only in bullet-money arenas; elsewhere the bankrupt
        // marker is simply hidden.
        if(FishWorld.CurrentArena.isBulletMoney == 1) {
            pd.UpdataBasic += UpdataPlayerData_Basic;
            UpdataPlayerData_Basic(0, pd.Basic);
        } else {
            bankrupt = false;
        }
        if(pd.Fish.title > 0) {
            TitleData titleData = DataManage.Manage.getTable<TitleData>().getData(pd.Fish.title);
            if(titleData.icon > 0) {
                title.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", "Title_" + titleData.icon);
                title.gameObject.SetActive(true);
            }
        } else {
            title.gameObject.SetActive(false);
        }
        // The VIP background has three brackets: 1 to 3 gives 1, 4 to 6 gives 2, and 7 or higher
        // gives 3. VIP 5 loads VIPEnter_Bg_2 and VIPEnter_Lv_5. Invoke calls the hide method by
        // its string name after 4 seconds, so renaming concealEnterEffects would leave the banner
        // visible.
        if(null != pd.Mall && pd.Mall.vip > 0)
        {
            int index;
            if(pd.Mall.vip >0 && pd.Mall.vip <4)
            {
                index = 1;
            }else if(pd.Mall.vip >=4 && pd.Mall.vip <7)
            {
                index = 2;
            }else
            {
                index = 3;
            }
            EnterEffects.sprite = ResourcesManage.Manage.loadAsset<Sprite>("Fish/UI/", "fish", string.Format("{0}{1}","VIPEnter_Bg_",index));
            EnterVIPLv.sprite = ResourcesManage.Manage.loadAsset<Sprite>("Fish/UI/", "fish", string.Format("{0}{1}","VIPEnter_Lv_",pd.Mall.vip));
            EnterEffects.gameObject.SetActive(true);
            Invoke("concealEnterEffects",4f);
        }
    }
    private void concealEnterEffects()
    {
        EnterEffects.gameObject.SetActive(false);
    }
    /// <summary>
    /// 属性 from数据库 通过服务器广播获得
    /// </summary>
    public void initAttrib(List<ShowAttrib> saList)
    {
        // Attributes are reset and auto attack is turned off, and the three listeners are
        // registered before the server list is applied.
        attrib.init();
        autoAttack = false;
        attrib.addListener(AttribType.SendBulletNum, onSendBulletNumChange);
        attrib.addListener(AttribType.Locked, onLockedAttackChange);
		attrib.addListener(AttribType.Furied, onFuriedStateChange);
		attrib.setAttrib(saList);
    }

    void updataPlayerMaxBet()
    {
        // This can overwrite the shared ArenaBetRange lower bound for that arena id. In bet type 0
        // the maximum is the unlocked rateMaxId capped by the arena's upper bound: with rateMaxId
        // 30 and an upper bound of 20, it is 20. In other bet types it is the current bet.
        if (FishWorld.CurrentArena.id == 1001 &&
            PlayerDataManager.Manage.Main.Fish.rateMaxId >= 12)
        {
            FishWorld.ArenaBetRange[0] = 12;
        }
        if (FishWorld.CurrentArena.type != 10)
        {
            if (FishWorld.ArenaBetType == 0)
            {
                playerMaxBet = PlayerDataManager.Manage.Main.Fish.rateMaxId;
                if (playerMaxBet > FishWorld.ArenaBetRange[1])
                    playerMaxBet = FishWorld.ArenaBetRange[1];
            }
            else
            {
                playerMaxBet = PlayerDataManager.Manage.Main.Fish.rateCurId;
            }
        }
    }

    /// <summary>
    /// Seats 1 and 2 keep angle 0 (barrel upward); other seats rotate 180 degrees about y and z.
    /// Several child labels get their own rotations, and on even seats the title and entry banner
    /// are mirrored across x.
    /// </summary>
    public void setSetIndex(int seatid) {
        _barrelUpward = seatid <= 2;
        float angles = barrelUpward ? 0 : 180;
        Vector3 v3 = new Vector3(0, angles, angles);

        transform.localEulerAngles = v3;
        costText.transform.parent.localEulerAngles = v3;
        wait.transform.localEulerAngles = v3;
        dial.transform.localEulerAngles = v3;

        RankingImage.transform.localEulerAngles = new Vector3(angles, 0, 0);

        GoldDouble.transform.localEulerAngles = new Vector3(angles, 0, 0);

        if(seatid % 2 == 0) {
            Vector3 titleV3 = title.transform.localPosition;
            titleV3.x = -titleV3.x;
            title.transform.localPosition = titleV3;

            Vector3 entVector3 = EnterEffects.transform.localPosition;
            entVector3.x = -entVector3.x;
            EnterEffects.transform.localPosition = entVector3;
        }
        title.transform.localEulerAngles = new Vector3(angles, 0, 0);
        EnterEffects.transform.localEulerAngles = new Vector3(angles,0,0);
    }
    /// <summary>
    /// Loads the barbette sprite named by the armor id. The prefab loaded by callback is added as
    /// an inactive child, and onSendBulletNumChange later toggles the barbette's first child.
    /// </summary>
    public void setBarbette(int barbetteId) {
        armorId = barbetteId;
        barbette.sprite = ResourcesManage.Manage.loadAsset<Sprite>("ItemRes/", "itemres", armorId + "");
        barbette.SetNativeSize();

        string assetName = string.Format("Fission_{0:D}", armorId);
		ResourcesManage.Manage.loadAsset<GameObject>("Fish/Fission/", string.Format("fission_{0:D}", armorId), assetName,
            (go) =>
            {
                go = Instantiate<GameObject>(go);
                go.transform.SetParent(barbette.transform, false);
                go.SetActive(false);
            }
            );
    }

#region 枪管管理 gunbarrel manage
    List<FGunBarrel> _gunBarrel = null;
    /// <summary>
    /// Does nothing if the weapon is unchanged. The first call builds barrel 0 from the existing
    /// node; later calls reskin every barrel and reset its rotation.
    /// </summary>
    public void setGunBarrel(int gunBarrelId) {
        if (weaponId == gunBarrelId) return;

        weaponId = gunBarrelId;

        if (_gunBarrel.Count == 0)
        {
			Transform tmp = transform.FindChild("Cannon/GunBarrel");
			addGunBarrelScripts(tmp.gameObject, 0);
        }
        else
        {
            for (int i = 0; i < _gunBarrel.Count; i++)
            {
                _gunBarrel[i].setGunBarrelImage(weaponId);
                _gunBarrel[i].transform.localEulerAngles = Vector3.zero;
            }
        }
        /*炮台切换，初始化原炮台*/
        if (dial.childCount > 2) {
            onDialKill(null);
            Destroy(dial.GetChild(0).gameObject);
        }
        
        string assetName = string.Format("Gun_{0:D}", weaponId);
        ResourcesManage.Manage.loadAsset<GameObject>("Fish/Cannon/", string.Format("gun_{0:D}", weaponId), assetName,
            (go) =>
            {
                go = Instantiate<GameObject>(go);
                go.transform.SetParent(dial, false);
                go.transform.SetSiblingIndex(0);
                // _dialSG is assigned only when this callback runs, and showDial uses it to play
                // the dial animation.
                _dialSG = go.transform.GetChild(0).GetComponent<SkeletonGraphic>();
            }
            );

        // weaponId is already updated at this point, so if the table row is missing, shell type
        // and template id stay at the previous weapon's values.
        FEquip data = DataManage.Manage.getTable<FEquip>().getData(weaponId);
        
        if (data == null) {
            Debug.Log("equipData 模版数据错误！");
            return;
        }
        _shellType = data.bulletType;
		_shellTmplId = data.id;
	}

    /// <summary>
    /// Reuses an FGunBarrel already on the object or adds one. The list index must equal the barrel
    /// index, which holds because barrels are added in ascending order.
    /// </summary>
    void addGunBarrelScripts(GameObject go, int index) {
        FGunBarrel _gb = go.GetComponent<FGunBarrel>();
        if (_gb == null) {
            _gb = go.AddComponent<FGunBarrel>();
        }
        _gb.setGunBarrel(this, getBarrelIdByIndex(index));
        _gb.setGunBarrelImage(weaponId);
        _gunBarrel.Add(_gb);
    }

    /// <summary>
    /// With seat 4 and index 2, the id is 402, and getBarrelIdById(402) returns 2. The mapping
    /// holds only while index stays below 100.
    /// </summary>
    int getBarrelIdByIndex(int index) {
        int barrelId = seatId * 100 + index;
        return barrelId;
    }

    public int getBarrelIdById(int id) {
        return id % 100;
    }
    #endregion
    /// <summary>
    /// Hiding clears locks, effects, title, bankruptcy and the pending packet queue, so no queued
    /// shots play for a seat that has been emptied.
    /// </summary>
    public void showCannon(bool show)
    {
        wait.SetActive(!show);
        if (!show)
        {
            for (int i = 0; i < _gunBarrel.Count; i++)
            {
                _gunBarrel[i].lockTarget = null;
            }
            KuangBao.gameObject.SetActive(false);
            RateUp.SetActive(false);
			RankingImage.gameObject.SetActive(false);
			bankrupt = false;
            title.gameObject.SetActive(false);
            launchShellInfo.Clear();
        }
        barbette.transform.parent.gameObject.SetActive(show);
    }
    
    /// <summary>
    /// Fire packets (action 1) are queued for timed playback. Other actions go straight to each
    /// active barrel, with bullet i or null when the packet carries no bullets, as in the mouse-up
    /// packet.
    /// </summary>
    public void addShellInfo(ShowSend showSend)
    {
        if (showSend.action == 1)
        {
            launchShellInfo.Add(showSend);
        }
        else {
            for (int i = 0; i < attrib.getAttrib(AttribType.SendBulletNum); i++)
            {
                _gunBarrel[i].updataShell(showSend.action,
                    showSend.bullet.Count > 0 ? showSend.bullet[i] : null);
            }
        }
    }

	/// <summary>
	/// Steps the bet by ±1 within the arena's rules. Going below the lower bound wraps to the
	/// maximum only if money covers the current bet. Going above the maximum offers rateMaxId+1 as
	/// a locked preview if a table row exists; otherwise it wraps to the lower bound. Example: max
	/// 10, rateMaxId 10, bet 10, +1 gives 11, which is shown locked without a request.
	/// </summary>
	void changeCost(int coefficient)
	{
		if(playerControl)
			{
			if (FishWorld.CurrentArena.canRateDown != 1) return;
			SoundManager.Manage.playEffect (2004);
			int targetBet = currentShowBet;
			targetBet += coefficient;
			if (targetBet < FishWorld.ArenaBetRange[0]) {
				//检查 是否可以自动降低倍率
				if (PlayerDataManager.Manage.Main.Basic.gameMoney >= 
					DataManage.Manage.getTable<FBetLvData>().getData(currentShowBet).rate) 
				{
					targetBet = playerMaxBet;
				}

			} else {
				if(targetBet > playerMaxBet)
					{
					if (targetBet == PlayerDataManager.Manage.Main.Fish.rateMaxId) {
						targetBet = playerMaxBet;
					}
					else {
						//从炮倍表里获取的理论应该解锁的最高倍率
						int r = PlayerDataManager.Manage.Main.Fish.rateMaxId + 1;
						if (targetBet > r
							|| DataManage.Manage.getTable<FBetLvData>().getData(r) == null) {
							targetBet = FishWorld.ArenaBetRange[0];
						}
						else {
							targetBet = r;
						}
					}
				}
			}
            // Bets within the maximum are requested from the server; a bet above it only changes
            // the display, which shows the lock icon.
            if (targetBet < 1) targetBet = 1;
            if (targetBet <= playerMaxBet)
            {
                if(targetBet != currentShowBet) sendChangeCost(targetBet);
            }
            else
            {

                currentShowBet = targetBet;
            }
		}
	}
	/// <summary>
	/// Only sends the request and does not change currentShowBet.
	/// </summary>
	void sendChangeCost(int targetBet)
	{
		CommonData cd = new CommonData();
		cd.intNum = targetBet;
		NetTool.Net.send(SocketConnectTypes.Game, MesOpcode.FISH_CHANGE_RATE, cd, true);
	}
	/// <summary>
	/// Always mirrors the bet held in the data. In bet type -2, rule rows are scanned from the
	/// last: with rows {100,1}, {50,2}, {10,3} and 30 bullets left, row 1 matches and bet 2 is
	/// requested if it differs. A reset refreshes the maximum and requests it.
	/// </summary>
	void UpdataPlayerData_Fish(short opconde, ShowFish fish)
    {
		currentShowBet = fish.rateCurId;
		if(playerControl)
		{
			if(FishWorld.ArenaBetType == -2)
			{
				for(int i = FishWorld.ArenaBetRule.GetLength(0) - 1;i >= 0 ;i--)
				{
					if(fish.remainBulletNum <= FishWorld.ArenaBetRule[i,0])
					{
						if(currentShowBet != FishWorld.ArenaBetRule[i,1])
						{
							sendChangeCost(FishWorld.ArenaBetRule[i,1]);
						}
					    break ;
					}
				}
			}
			if(opconde == MesOpcode.FISH_RESET)
			{//重置之后会相应 更新最大倍率
				updataPlayerMaxBet();
				sendChangeCost(playerMaxBet);
			}
		}
		if(fish.weaponId != weaponId) {
            setGunBarrel(fish.weaponId);
        }
        // In quick arenas a change of bet pops the RateUp effect: it scales in over 0.5 s, holds
        // for 2 s, then scales out over 0.5 s.
        if (FishWorld.CurrentArena.isQuick)
        { 
            if (quick_rateCurId != fish.rateCurId)
            {
                quick_rateCurId = fish.rateCurId;
                RateUp.SetActive(true);
                RateUp.transform.localScale = UnityEngine.Vector3.zero;
                Sequence quickSnake = DOTween.Sequence();
                quickSnake.Append(RateUp.transform.DOScale(Vector3.one, 0.5f));
                quickSnake.Append(RateUp.transform.DOScale(Vector3.one, 2f));
                quickSnake.Append(RateUp.transform.DOScale(Vector3.zero, 0.5f));
            }
        }
        // The countdown starts only when none is running. Milliseconds become seconds: 10000 gives
        // 10 s for both the remaining and the total time.
        if(doubleTime == -1 && fish.doubleTime > 0) {
            doubleTime = fish.doubleTime / 1000f;
            doubleCountTime = fish.doubleTime / 1000f;
        }
    }
    /// <summary>
    /// On the first tick the remaining time equals the total, so the effects switch on once. Each
    /// frame then subtracts deltaTime; at zero or below the effects revert, the arena BGM plays
    /// again and the timer returns to -1. The fill shows remaining over total, so 2.5 s into 10 s
    /// shows 0.75.
    /// </summary>
    void updataDouble()
    {
        if(doubleTime >= 0) {
            if(doubleTime >= doubleCountTime) {
                GoldDouble.SetActive(true);
                CannonEff.SetActive(false);
                for (int i = 0; i < _gunBarrel.Count; i++)
                {
                    _gunBarrel[i].setDoubleEff(true);
                }
                if (playerControl)
                    SoundManager.Manage.playBGM(2008);
            }
            doubleTime -= Time.deltaTime;
            if (doubleTime <= 0)
            {
                CannonEff.SetActive(true);
                GoldDouble.SetActive(false);
                for (int i = 0; i < _gunBarrel.Count; i++) {
                    _gunBarrel[i].setDoubleEff(false);
                }
                
                SoundManager.Manage.playBGM(FishWorld.CurrentArena.bgm);
                doubleTime = -1;
            }
            DoubleTime.fillAmount= Mathf.Clamp01(doubleTime / doubleCountTime);
        }
    }
    float doubleTime = -1;
    float doubleCountTime = 0;

    /// <summary>
    /// Shows the bankrupt marker when game money is zero or negative.
    /// </summary>
    void UpdataPlayerData_Basic(short opconde, ShowBasic basic) {
        bankrupt = basic.gameMoney <= 0;
    }

#region 菜单 menu

    /// <summary> 炮台按钮打开菜单</summary>
    void showMenu() {
        if(playerControl) {
            FPlayerMenu.PButton.showOrHide();
        }
    }
#endregion
    /// <summary>
    /// 获取炮台位置
    /// </summary>
    /// <returns></returns>
    public Vector3 getCannonPosition() {
        return Tools.cleanY(transform.position);
    }

#region 攻击
    /// <summary>
    /// Backed by the IsAuto attribute as 0 or 1, so attribute listeners and any other writers of
    /// that attribute share the state.
    /// </summary>
    public bool autoAttack
    {
        get
        {
            return attrib.getAttribBool(AttribType.IsAuto);
        }
        set
        {
            attrib.setAttrib(AttribType.IsAuto, (value ? 1 : 0));
        }
    }
    /// <summary>
    /// Locking turns auto attack on. Unlocking turns it off and clears every barrel's target, so
    /// barrels stop tracking fish.
    /// </summary>
    public void onLockedAttackChange(float num)
    {
        bool isLock = attrib.getAttribBool(AttribType.Locked);
        autoAttack = isLock;
        if (!isLock)
        {
            for (int i = 0; i < _gunBarrel.Count; i++)
            {
                _gunBarrel[i].lockTarget = null;
            }
        }
    }
    /// <summary>
    /// armorId here is a barrel index and hides the field of the same name. When no fish is passed,
    /// it is looked up by monsterId.
    /// </summary>
    public void setLockTarget(int armorId, int monsterId, FFish fish = null)
    {
        if (fish == null)
        {
            fish = FFishManage.Manage.getFish(monsterId);
        }
        _gunBarrel[armorId].lockTarget = fish;
    }
    public FFish getGunBarrelLockTarget(int index)
    {
        return _gunBarrel[index].lockTarget;
    }

    /// <summary>
    /// Barrel count is at least 1, and the loop starts at index 1, so barrel 0 is never hidden.
    /// Missing barrels are cloned from the original GunBarrel node, and surplus ones are hidden and
    /// unlocked rather than destroyed. With 3 existing barrels and num 2, barrel 1 shows and barrel
    /// 2 hides. The barbette image shows only for a single barrel, and its first child only for
    /// more than one.
    /// </summary>
    void onSendBulletNumChange(float num)
    {
        if (num < 1)
        {
            num = 1f;
        }
        GameObject newTmp = null;
        int maxCount = Mathf.Max((int)num, _gunBarrel.Count);

        float showNum = 1f;

        for (int i = 1; i < maxCount; i++)
        {
            if (i >= _gunBarrel.Count)
            {
                //没有炮管，就增加炮管，
                if (newTmp == null)
                {
                    newTmp = transform.FindChild("Cannon/GunBarrel").gameObject;
                }
                GameObject go = Instantiate<GameObject>(newTmp);
                go.transform.SetParent(newTmp.transform.parent, false);
                go.transform.SetSiblingIndex(2);
                addGunBarrelScripts(go, i);
            }
            if (i < num)
            {
                _gunBarrel[i].isShowGunBarrel(true);
            }
            else
            {
                _gunBarrel[i].isShowGunBarrel(false);
                _gunBarrel[i].lockTarget = null;
            }
        }
        showNum = num > 1 ? 1f : 0f;
        barbette.enabled = showNum == 0;
        if (barbette.transform.childCount > 0)
        {
            barbette.transform.GetChild(0).gameObject.SetActive(!(showNum == 0));
        }
    }
#endregion

#region 冰冻转盘 dial
    Transform _dial = null;
	SkeletonGraphic _dialSG = null;
    Text _dialText = null;
    Dictionary<int, Sprite> dialIconDic = new Dictionary<int, Sprite>();
    Image _dialIcon = null;
    /// <summary>
    /// In arena type 10 icon sprites are cached per template id. If the dial is hidden, the
    /// non-looping "yuanpan" animation plays and its completion hides the dial. If it is already
    /// visible, it is reset and shown again with the new text.
    /// </summary>
    public void showDial(string text, int tmplId) {
        dialText.text = text;
        if (FishWorld.CurrentArena.type == 10)
        {
            if (!dialIconDic.ContainsKey(tmplId))
            {
                Sprite sp = ResourcesManage.Manage.loadAsset<Sprite>("Icon/", "icon", tmplId + "");
                dialIconDic.Add(tmplId, sp);
            }
            dialIcon.sprite = dialIconDic[tmplId];
            dialIcon.SetNativeSize();
            dialIcon.gameObject.SetActive(true);
        }
        if (!dial.gameObject.activeSelf) {
            dialText.transform.localEulerAngles = Vector3.zero;
            _dialSG.AnimationState.SetAnimation(0, "yuanpan", false);
            _dialSG.AnimationState.Complete += onDialKill;
            if (playerControl) {
                SoundManager.Manage.playEffect(2003);
            }
        } else {
            onDialKill(null);
        }

        dial.gameObject.SetActive(true);
    }

    /// <summary>
    /// Also used as the Spine completion handler, which is why it takes an unused TrackEntry.
    /// </summary>
    void onDialKill(TrackEntry trackEntry) {
        dialText.DOKill(false);
        dial.gameObject.SetActive(false);
    }

#endregion
#region 狂暴状态 Furied
    /// <summary>
    /// The rage effect follows the Furied attribute on every change.
    /// </summary>
    void onFuriedStateChange(float num)
    {
        KuangBao.SetActive(attrib.getAttribBool(AttribType.Furied));
    }
#endregion

    /// <summary>
	/// 排行
	/// </summary>
	/// <param name="sprite"></param>
	/// <param name="awardNum"></param>
    public void taskRanking(UnityEngine.Sprite sprite,string awardNum)
    {
        // A null sprite hides the whole ranking badge. An empty award string keeps the badge but
        // hides the award box.
        if(null == sprite)
        {
            RankingImage.gameObject.SetActive(false);
            return;
        }
        RankingImage.gameObject.SetActive(true);
        RankingImage.sprite = sprite;
        RankingImage.SetNativeSize();
        if(string.IsNullOrEmpty(awardNum))
        {
            TaskAward.transform.parent.gameObject.SetActive(false);
            return;
        }
        TaskAward.transform.parent.gameObject.SetActive(true);
        TaskAward.text = awardNum;
    }
}
