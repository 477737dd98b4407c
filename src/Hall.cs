/*
 * Runs the main lobby screen. Awake looks up fixed child paths, caches the labels and hint dots,
 * and wires the buttons to open windows, call redirects or send server requests. init must run
 * after Awake. It applies channel permissions and purchase state to hide entries, starts label
 * downloads, fills the player labels, and subscribes to player data update events that keep the
 * labels and the five hint dots current. It then registers listeners and sends ENTER_HALL, whose
 * reply sets heartbeat and file settings and schedules addGetGold. The centre buttons go through
 * onShow, which drives the animator and hides the settings button until the opened panel calls
 * offShow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.galvolor.plat.model.show;
using com.hawk.model;

/// <summary>
/// The component reads an Animator from its own object; its integer parameter aid is set to 2 when
/// a mode panel opens and to 3 when it closes.
/// </summary>
public class Hall : MonoBehaviour {

  /// <summary>
  /// Awake fills these label references from fixed child paths; init and the update handlers then
  /// rewrite their text.
  /// </summary>
  private Text leve = null, vipLeve = null, goldText = null, playerName = null, playerId = null;
  private HeadModle headModle = null;
  private Text ticketText = null, gemText = null;
  /// <summary>
  /// init and UpdataPlayerData_Mall hide these entries according to channel permissions and
  /// purchase state, and nothing in this class sets them active again.
  /// </summary>
  private GameObject monthLight = null, newBag = null, firstGift = null, firstLight = null, ticket = null, exchange = null, ranking = null;
  /// <summary>
  /// Awake fixes the index order: 0 mailbox, 1 bag, 2 sign-in, 3 task, 4 turntable. The handlers
  /// address the dots by these numbers, so reordering the array initialiser silently moves every
  /// hint to the wrong button.
  /// </summary>
  private GameObject[] hintList = null;
  /// <summary>
  /// These are children 0 to 3 of Center, taken by sibling index, so the hierarchy order decides
  /// which one is the classic, feature, arena or tank entry.
  /// </summary>
  private RectTransform center1 = null, center2 = null, center3 = null, center4 = null;
  private Button characteristic = null;

  private Classic _classic = null;
  private FeaturPaly _featurPaly = null;

  /// <summary>
  /// These static positions are shared by every Hall instance and can only be read, through the
  /// getters below.
  /// </summary>
  private static Vector3 _bagPosition = new Vector3(-3.0f, 0.0f, -2.5f);
  private static Vector3 _goldBoxPosition = new Vector3(-1.9f, 0.0f, 2.8f);
  private static Vector3 _gemBoxPosition = new Vector3(1.0f, 0.0f, 2.8f);
  private Animator hall_amt = null;
  public static Vector3 BagPosition { get { return _bagPosition; } }

  public static Vector3 GoldBoxPosition { get { return _goldBoxPosition; } }

  public static Vector3 GemBoxPosition { get { return _gemBoxPosition; } }

  private GameObject setBtn = null;

  private GameObject GoTips = null;

  private GameObject activityGo = null;

  private GameObject guestbookGo = null;  

  /// <summary>
  /// This holds the last VIP experience seen. UpdataPlayerData_Mall compares each update against it
  /// to decide whether to open the VIP window.
  /// </summary>
  private int vipExp = 0;

  /// <summary>
  /// Every FindChild path here must exist. A missing child returns null, and the chained
  /// .gameObject or GetComponent call then throws, which leaves the later buttons unwired.
  /// </summary>
  private void Awake() {
    //新手引导标识
    FishWorld.CurrentArena = null;
    //功能重定向初始化
    RedirFuncManage.Manage.init();

    // onShow and closeGO drive this Animator's aid parameter; it is read from the same object this
    // component sits on.
    hall_amt = transform.GetComponent<Animator>();

    //初始化红色提示点
    GameObject mailboxHint = transform.FindChild("Bottom/Buttons/Mailbox/hint").gameObject;
    GameObject bagHint = transform.FindChild("Bottom/Buttons/Bag/hint").gameObject;
    GameObject signInHint = transform.FindChild("Right/Sign/hint").gameObject;
    GameObject taskHint = transform.FindChild("Bottom/Buttons/Task/hint").gameObject;
    GameObject turntableHnit = transform.FindChild("Right/Turntable/hint").gameObject;
    hintList = new GameObject[] { mailboxHint, bagHint, signInHint, taskHint, turntableHnit };

    //左
    ticket = transform.FindChild("Top/Ticket").gameObject;
    monthLight = transform.FindChild("Left/Month/MonthLight").gameObject;
    Button monthButton = transform.FindChild("Left/Month").GetComponent<Button>();
    // The month glow goes off on the first click and stays off, because nothing here turns it back
    // on.
    monthButton.onClick.AddListener(delegate() {
      monthLight.SetActive(false);
      WindowManage.Manage.createWindow<WMonthCard>(WindowID.MonthCard, delegate (WMonthCard wMonthCard) {
        wMonthCard.showMonthCard();
      });
    });
    newBag = transform.FindChild("Left/NewBag").gameObject;
    Button newButton = transform.FindChild("Left/NewBag/Button").GetComponent<Button>();
    newButton.onClick.AddListener(delegate () {
      WindowManage.Manage.createWindow<WNewPackage>(WindowID.NewPackage, delegate (WNewPackage wNewPackage) {
        wNewPackage.showNewPackage(0);
      });
    });

    firstGift = transform.FindChild("Left/First").gameObject;
    firstLight = firstGift.transform.FindChild("FirstLight").gameObject;
    Button firstGiftButton = firstGift.GetComponent<Button>();
    firstGiftButton.onClick.AddListener(delegate() {
      firstLight.SetActive(false);
      WindowManage.Manage.createWindow<WFirstPay>(WindowID.FirstPay, delegate (WFirstPay wFirstPay) {
        wFirstPay.showFirstPay();
      });
    });

    Button forgeButton = transform.FindChild("Bottom/Buttons/Forge").GetComponent<Button>();
    forgeButton.onClick.AddListener(delegate () {
      // Forge opens no window of its own. It hands function id 6433 to the redirect manager with
      // no data.
      RedirFuncManage.Manage.callRedirFunction(6433, null);
    });

    Button taskButton = transform.FindChild("Bottom/Buttons/Task").GetComponent<Button>();
    taskButton.onClick.AddListener(delegate () {
      WindowManage.Manage.createWindow<WTask>(WindowID.Task, delegate (WTask wTask) {
        wTask.showTask();
      });
    });

    Button gemImage = transform.FindChild("Top/Gem/addButton").GetComponent<Button>();
    gemImage.onClick.AddListener(delegate () {
      // With isFirstGiftBay set, the mall opens directly, unless more than 3 guide gifts remain;
      // in that case the new package window shows first and the mall opens from its closeAction.
      // Without isFirstGiftBay, the first pay window shows first and opens the mall on close. For
      // example, 5 remaining gifts lead to the new package, then the jewelry page.
      if (PlayerDataManager.Manage.Main.Mall.isFirstGiftBay) {
        if(PlayerDataManager.Manage.Main.Mall.remainGuideGiftId.Count > 3) {
          WindowManage.Manage.createWindow<WNewPackage>(WindowID.NewPackage, delegate (WNewPackage wNewPackage) {
            wNewPackage.closeAction = delegate() {
              WindowManage.Manage.createWindow<WMall>(WindowID.Mall, delegate (WMall wMall) {
                wMall.showMall(MallPageType.JeWelryTag);
              });
            };
            wNewPackage.showNewPackage(0);
          });
        } else {
          WindowManage.Manage.createWindow<WMall>(WindowID.Mall, delegate (WMall wMall) {
            wMall.showMall(MallPageType.JeWelryTag);
          });
        }
      } else  {
        WindowManage.Manage.createWindow<WFirstPay>(WindowID.FirstPay, delegate (WFirstPay wFirstPay) {
          wFirstPay.closeAction = delegate() {
            WindowManage.Manage.createWindow<WMall>(WindowID.Mall, delegate (WMall wMall) {
              wMall.showMall(MallPageType.JeWelryTag);
            });
          };
          wFirstPay.showFirstPay();
        });
      } 
  });


    guestbookGo = transform.FindChild("Bottom/Guestbook").gameObject;
    Button guestbookButton = guestbookGo.GetComponent<Button>();
    guestbookButton.onClick.AddListener(delegate () {
      WindowManage.Manage.createWindow<WGuestbook>(WindowID.Guestbook, delegate (WGuestbook wGuestbook) {
        wGuestbook.showGuestbook();
      });
    });

    Button details = transform.FindChild("Top/Ticket/addButton").GetComponent<Button>();
    details.onClick.AddListener(delegate () {
      WindowManage.Manage.createWindow<WCoupon>(WindowID.Coupon, delegate (WCoupon wCoupon) {
        wCoupon.showCoupon();
      });
    });


    //中
    Transform center = transform.FindChild("Center");
    // The assignment order here is irrelevant; only the GetChild index decides which field gets
    // which child.
    center1 = center.GetChild(0) as RectTransform;
    center4 = center.GetChild(3) as RectTransform;
    center2 = center.GetChild(1) as RectTransform;
    center3 = center.GetChild(2) as RectTransform;
    GameObject gameClassicGo = transform.FindChild("GM/Classic").gameObject;
    // Awake adds a fresh Classic component to the GM/Classic object. onShow later calls it with
    // offShow as its close callback.
    _classic = gameClassicGo.AddComponent<Classic>();
    Button classicButton = center1.GetComponent<Button>();
    classicButton.onClick.AddListener(delegate() {
      onShow(HallGameType.ClassicID);
      SoundManager.Manage.playEffect((int)SoundClip.SoundClip_Public.Button);
    });

    GameObject gameFeaturPalyGo = transform.FindChild("GM/FeaturPaly").gameObject;
    // The feature panel is added to GM/FeaturPaly the same way as Classic. The button is kept in a
    // field so init can hide it by permission.
    _featurPaly = gameFeaturPalyGo.AddComponent<FeaturPaly>();    
    characteristic = center2.GetComponent<Button>();
    characteristic.onClick.AddListener(delegate () {
      onShow(HallGameType.FeatureID);
      SoundManager.Manage.playEffect((int)SoundClip.SoundClip_Public.Button);
    });

    Button arena = center3.GetComponent<Button>();
    arena.onClick.AddListener(delegate() {
      onShow(HallGameType.MultUnlimID);
      SoundManager.Manage.playEffect((int)SoundClip.SoundClip_Public.Button);
    });

    Button tank = center4.GetComponent<Button>();
    tank.onClick.AddListener(delegate() {
      SoundManager.Manage.playEffect((int)SoundClip.SoundClip_Public.Button);
      // The tank entry opens nothing; it only plays the click sound and posts the CheckComing
      // notice.
      NotifyManage.Manage.notifyTips((int)NotifyID.CheckComing, null);
    });

    Button redeem = transform.FindChild("Bottom/QuicSktart/Image").GetComponent<Button>();
    redeem.onClick.AddListener(delegate() {
      SoundManager.Manage.playEffect((int)SoundClip.SoundClip_Public.Button);
      CommonData data = new CommonData();
      // Quick start: the enter-room redirect with the fish game id alone, so no arena is chosen.
      data.intNums.Add((int)GameData.GameID.fish);
      RedirFuncManage.Manage.callRedirFunction(4641, data);
    });

    //下
    Button bagButton = transform.FindChild("Bottom/Buttons/Bag").GetComponent<Button>();
    bagButton.onClick.AddListener(delegate () {
      // The bag request goes to the hall socket as the window is created, so the window opens
      // without waiting for the reply.
      NetTool.Net.send(SocketConnectTypes.Hall, MesOpcode.PLAYER_BAG);
      WindowManage.Manage.createWindow<WBag>(WindowID.Bag, delegate (WBag wBag) {
        wBag.showBag();
      });
    });

    Button mailboxButton = transform.FindChild("Bottom/Buttons/Mailbox").GetComponent<Button>();
    mailboxButton.onClick.AddListener(delegate () {
      NetTool.Net.send(SocketConnectTypes.Hall, MesOpcode.GAME_MAIL_BOX);
      WindowManage.Manage.createWindow<WMailbox>(WindowID.Mailbox, delegate (WMailbox wMailbox) {
        wMailbox.showMailBox();
      });
    });

    Button mallButton = transform.FindChild("Bottom/Shop").GetComponent<Button>();
    mallButton.onClick.AddListener(delegate() {
      WindowManage.Manage.createWindow<WMall>(WindowID.Mall, delegate (WMall wMall) {
        wMall.showMall(MallPageType.JeWelryTag);
      });
    });

    Button vipButton = transform.FindChild("Left/VIP").GetComponent<Button>();
    vipButton.onClick.AddListener(delegate () {
      WindowManage.Manage.createWindow<WVIP>(WindowID.VIP, delegate (WVIP wVIP) {
        wVIP.showVIP();
      });
    });

    Button goldButton = transform.FindChild("Top/Gold/addButton").GetComponent<Button>();
    goldButton.onClick.AddListener(delegate () {
        // This follows the same branching as the gem button, with one difference: after the first
        // pay window closes, the mall opens on the gold page instead of the jewelry page.
        if (PlayerDataManager.Manage.Main.Mall.isFirstGiftBay) {
          if(PlayerDataManager.Manage.Main.Mall.remainGuideGiftId.Count > 3) {
            WindowManage.Manage.createWindow<WNewPackage>(WindowID.NewPackage, delegate (WNewPackage wNewPackage) {
              wNewPackage.closeAction = delegate() {
                WindowManage.Manage.createWindow<WMall>(WindowID.Mall, delegate (WMall wMall) {
                  wMall.showMall(MallPageType.JeWelryTag);
                });
              };
              wNewPackage.showNewPackage(0);
            });
          } else {
            WindowManage.Manage.createWindow<WMall>(WindowID.Mall, delegate (WMall wMall) {
              wMall.showMall(MallPageType.JeWelryTag);
            });
          }
        } else {
          WindowManage.Manage.createWindow<WFirstPay>(WindowID.FirstPay, delegate (WFirstPay wFirstPay) {
            wFirstPay.closeAction = delegate() {
              WindowManage.Manage.createWindow<WMall>(WindowID.Mall, delegate (WMall wMall) {
                wMall.showMall(MallPageType.GoldTag);
              });
            };
            wFirstPay.showFirstPay();
          });
        }
      });

    Button checkinButton = transform.FindChild("Right/Sign").GetComponent<Button>();
    checkinButton.onClick.AddListener(delegate() {
      WindowManage.Manage.createWindow<WCheckin>(WindowID.Checkin, delegate (WCheckin wCheckin) {
        // The check-in window is opened with a null argument here.
        wCheckin.showCheckin(null);
      });
    });

    setBtn = transform.FindChild("Top/SetButton").gameObject;
    Button setButton = setBtn.GetComponent<Button>();
    setButton.onClick.AddListener(delegate () {
      WindowManage.Manage.createWindow<WSet>(WindowID.Set, delegate (WSet wSet) {
        wSet.showSet();
      });
    });

    exchange = transform.FindChild("Bottom/Buttons/Exchange").gameObject;
    Button exchangeButton = exchange.GetComponent<Button>();
    exchangeButton.onClick.AddListener(delegate () {
      WindowManage.Manage.createWindow<WCoupon>(WindowID.Coupon, delegate (WCoupon wCoupon) {
        wCoupon.showCoupon();
      });
    });

    //活动
    activityGo = transform.FindChild("Right/Activity").gameObject;
    Button activity = activityGo.GetComponent<Button>();
    activity.onClick.AddListener(delegate () {
      // The first child of the activity button is hidden on click and is never shown again here.
      activity.transform.GetChild(0).gameObject.SetActive(false);
      WindowManage.Manage.createWindow<WRechargeRebate>(WindowID.RechargeRebate, delegate (WRechargeRebate wRechargeRebate) {
        wRechargeRebate.showRechargeRebat();
      });
    });

    ranking = transform.FindChild("Bottom/Buttons/Ranking").gameObject;
    Button rankingButton = ranking.GetComponent<Button>();
    rankingButton.onClick.AddListener(delegate () {
      WindowManage.Manage.createWindow<WRanking>(WindowID.Ranking, delegate (WRanking wRanking) {
        wRanking.showRanking();
      });
    });

    //头像
    GameObject headImage = transform.FindChild("Top/Portrait/Mask").gameObject;
    // HeadModle is added in Awake, but init sets its image path and click callback, so the
    // portrait does nothing until init has run.
    headModle = headImage.AddComponent<HeadModle>();
    leve = transform.FindChild("Top/Portrait/Level/Text").GetComponent<Text>();
    vipLeve = transform.FindChild("Top/Portrait/VIPLevel/Text").GetComponent<Text>();
    goldText = transform.FindChild("Top/Gold/Text").GetComponent<Text>();
    playerName = transform.FindChild("Top/Portrait/UserName/Name").GetComponent<Text>();
    playerId = transform.FindChild("Top/Portrait/UserId/Text").GetComponent<Text>();
    ticketText = transform.FindChild("Top/Ticket/Text").GetComponent<Text>();
    gemText = transform.FindChild("Top/Gem/Text").GetComponent<Text>();
  }

  /// <summary>
  /// init needs the fields that Awake sets, and it always returns true. It adds event handlers with
  /// += and removes none, so calling it a second time registers each handler twice.
  /// </summary>
  public bool init() {   
    if (PlayerDataManager.Manage.Main.Mall != null) {
      // With no mall data, the month glow is hidden outright. Otherwise it is hidden when any
      // component of the returned TimeSpan is positive. For example, 0 days, 0 hours and 5 minutes
      // hides it, while an all-zero or all-negative span keeps it lit.
      TimeSpan ts = GameClock.Clock.getDiff_DataTime(PlayerDataManager.Manage.Main.Mall.monthCardLastTime);
      if (ts.Days > 0 || ts.Hours > 0 || ts.Minutes > 0 || ts.Seconds > 0) {
        monthLight.SetActive(false);
      } 
    } else {
      monthLight.SetActive(false);
    }

    // The rule "more than 3 remaining guide gifts" matches the add buttons: the NewBag entry stays
    // only while they would still route through the new package window.
    if (PlayerDataManager.Manage.Main.Mall != null && PlayerDataManager.Manage.Main.Mall.remainGuideGiftId.Count <= 3) {
      newBag.SetActive(false);
    }

    if (PlayerDataManager.Manage.Main.Mall != null && PlayerDataManager.Manage.Main.Mall.isFirstGiftBay) {
      firstGift.SetActive(false);
    }

    if (PlayerDataManager.Manage.Main.Mall != null && PlayerDataManager.Manage.Main.Mall.isFirstPay) {
      firstLight.SetActive(false);
    }

    // tip can only reach 1, so the turntable dot shows exactly when supremeCardRecv is true.
    // UpdataPlayerData_Lottery can later override it.
    int tip = 0;
    if (PlayerDataManager.Manage.Main.Mall != null && PlayerDataManager.Manage.Main.Mall.supremeCardRecv) tip++;
    hintList[4].SetActive(tip > 0);

    //是否显示强制玩新手引导
    if (ChannelPermission.Manage.getPermission("NewbieGuide") != 0) {
      // The guide starts only when its permission is nonzero and the guide value is 2 or below.
      // The seven-days window at the end needs a value above 2, so both never open in the same
      // init.
      if (PlayerDataManager.Manage.Main.guide.value <= 2) {
        GuideManage guideManage = new GuideManage();
        guideManage.init();
      }
    }

    //根据权限判断是否显示比赛系统
    if (ChannelPermission.Manage.getPermission("Exchange") == 0) {
      ticket.SetActive(false);
      exchange.SetActive(false);
      // Exchange permission 0 also hides the first child of the classic and arena entries, not
      // just the ticket and exchange objects.
      center1.GetChild(0).gameObject.SetActive(false);
      center3.GetChild(0).gameObject.SetActive(false);
    }

    //根据权限判断是否显示对战按钮
    if (ChannelPermission.Manage.getPermission("MiniGameEntrance") == 0) {
      center4.gameObject.SetActive(false);
    }

    //根据权限判断是否显示特色玩法
    if (ChannelPermission.Manage.getPermission("Characteristic") == 0) {
      characteristic.gameObject.SetActive(false);
    }

    //根据权限判断是否显示乱斗模式
    if (ChannelPermission.Manage.getPermission("ArenaEntrance") == 0) {
      center3.gameObject.SetActive(false);
    }

    //根据权限判断是否显示排行
    if (ChannelPermission.Manage.getPermission("Ranking") == 0) {
      ranking.SetActive(false);
    }

    //根据权限判断是否显示活动按钮
    if (ChannelPermission.Manage.getPermission("Activity") == 0) {
      activityGo.SetActive(false);
    }

    //根据渠道权限表确定是否显示留言板按钮
    if (ChannelPermission.Manage.getPermission("GuestBook") == 0) {
      guestbookGo.SetActive(false);
    }

    //下载经典模式按钮小图片
    Image centerLabel1 = center1.FindChild("Image/Image").GetComponent<Image>();
    centerLabel1.gameObject.SetActive(false);
    string centerLabel1URL = string.Format("http://{0:s}DJBlabel{1:s}.png",
                                     ChannelConfig.Manage.getConfig("ResPath"),
                                     ChannelConfig.Manage.getConfig("DJBlabel"));
    FileCacheManage.Manage.loadFromCacheOrDownload(centerLabel1URL, FileTaskLV.A, delegate (WWW www) {
      Texture2D texture = www.texture;
      Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
      // The callback re-finds the label if the captured reference reads as null, because it can
      // run after the label has been destroyed.
      if(centerLabel1 == null) {
        centerLabel1 = center1.FindChild("Image/Image").GetComponent<Image>();
      } 
      centerLabel1.sprite = sprite;
      centerLabel1.gameObject.SetActive(true);
    });

    //下载兑换商店按钮小图片
    string sprite_url = string.Format("http://{0:s}DDQtips{1:s}.png",
                                     ChannelConfig.Manage.getConfig("ResPath"),
                                     ChannelConfig.Manage.getConfig("DDQtips"));
    GoTips = transform.FindChild("Bottom/Buttons/Exchange/Tips").gameObject;
    // The tip is hidden and then shown again right after the download starts. It is visible for 10
    // seconds whether or not the sprite has arrived yet, and close_Tips hides it after that.
    GoTips.SetActive(false);
    FileCacheManage.Manage.loadFromCacheOrDownload(sprite_url, FileTaskLV.A, delegate (WWW www) {
      Texture2D texture = www.texture;
      Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
      Image image = GoTips.GetComponent<Image>();
      image.sprite = sprite;
    });
    GoTips.SetActive(true);
    // CancelInvoke() with no argument drops every pending Invoke on this component, not just
    // close_Tips. That includes addGetGold if the welcome response has already scheduled it.
    CancelInvoke();
    Invoke("close_Tips", 10.0f);

    //下载对战模式按钮小图片
    Image centerLabel2 = center3.FindChild("Image/Image").GetComponent<Image>();
    string centerLabel2URL = string.Format("http://{0:s}DJJlabel{1:s}.png",
                                     ChannelConfig.Manage.getConfig("ResPath"),
                                     ChannelConfig.Manage.getConfig("DJJlabel"));
    FileCacheManage.Manage.loadFromCacheOrDownload(centerLabel2URL, FileTaskLV.A, delegate (WWW www) {
      Texture2D texture = www.texture;
      Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
      centerLabel2.sprite = sprite;
    });

    // The ticket label is the bag count of item 9204 times 0.02, shown as float. For example, 250
    // items gives 5.0, printed as "5元".
    ticketText.text = (float)(PlayerDataManager.Manage.Main.getItemNumInBag(9204) * 0.02) + "元";
    gemText.text = PlayerDataManager.Manage.Main.Basic.realMoney + "";
    // The lottery and task handlers are attached before the first manual refresh, so later server
    // updates keep the turntable and task dots current.
    PlayerDataManager.Manage.Main.UpdataLottery += new UpdataPlayerDataHandler_Lottery(UpdataPlayerData_Lottery);
    PlayerDataManager.Manage.Main.UpdataTasks += new UpdataPlayerDataHandler_Tasks(UpdataPlayerData_Tasks);
    // This calls the task handler directly once with the current tasks, so the task dot is right
    // before any update arrives.
    UpdataPlayerData_Tasks(0, PlayerDataManager.Manage.Main.Tasks);

    // vipExp is seeded only when mall data exists. If it is null here, vipExp stays 0, and the
    // first mall update with nonzero experience opens the VIP window.
    if (PlayerDataManager.Manage.Main.Mall != null) {
      vipLeve.text = PlayerDataManager.Manage.Main.Mall.vip + "";
      vipExp = PlayerDataManager.Manage.Main.Mall.vipExp;
    }
    leve.text = "Lv." + PlayerDataManager.Manage.Main.Basic.lv;
    goldText.text = PlayerDataManager.Manage.Main.Basic.gameMoney + "";
    playerName.text = PlayerDataManager.Manage.Main.Basic.name;
    playerId.text = PlayerDataManager.Manage.Main.id + "";
    // The sign-in dot is the inverse of isTodayCheckin; UpdataPlayerData_Checkin applies the same
    // rule on later updates.
    if (PlayerDataManager.Manage.Main.checkin.isTodayCheckin) {
      hintList[2].gameObject.SetActive(false);
    } else {
      hintList[2].gameObject.SetActive(true);
    }

    headModle.setHeadImageByPath(PlayerDataManager.Manage.Main.Info.avatar);
    headModle.addButtonCallback(delegate() {
      WindowManage.Manage.createWindow<WResume>(WindowID.Resume, delegate (WResume wResume) {
        wResume.showResume(0);
      });
    });
    PlayerDataManager.Manage.Main.UpdataBasic += new UpdataPlayerDataHandler_Basic(UpdataPlayerData_Basic);
    PlayerDataManager.Manage.Main.UpdataMall += new UpdataPlayerDataHandler_Mall(UpdataPlayerData_Mall);
    PlayerDataManager.Manage.Main.UpdataBag += new UpdataPlayerDataHandler_Bag(UpdataPlayerData_Bag);
    PlayerDataManager.Manage.Main.UpdataItem += new UpdataPlayerDataHandler_Item(UpdataPlayerData_Item);
    PlayerDataManager.Manage.Main.UpdataCheckin += new UpdataPlayerDataHandler_Checkin(UpdataPlayerData_Checkin);
    PlayerDataManager.Manage.Main.UpdataHead += new UpdataPlayerDataHandler_Head(UpdataPlayerData_HeadImage);

    // This runs after the task refresh at the top of init. When item 5680 is present, its count
    // decides the task dot and replaces the result of checkTask.
    UpdataPlayerData_Item(0, PlayerDataManager.Manage.Main.item);

    // Both listeners are registered before ENTER_HALL is sent, so the welcome reply cannot
    // arrive before its handler exists.
    NetTool.Net.addMessageListener(MesOpcode.ENTER_HALL, new MessageListener(netCallBack_EnterHall));
    NetTool.Net.addMessageListener(MesOpcode.GET_ROOM_LIST, new MessageListener(netCallBack_GetRoomList));
    //reqEnterHall 
    NetTool.Net.send(SocketConnectTypes.Hall, MesOpcode.ENTER_HALL);
    PayManage.Manage.init();

    // The seven-days window needs the guide past stage 2, a positive Exchange permission and at
    // least one login award time.
    if (PlayerDataManager.Manage.Main.guide.value > 2 && ChannelPermission.Manage.getPermission("Exchange") > 0) {
      if (PlayerDataManager.Manage.Main.loginaward.times > 0) {     
        WindowManage.Manage.createWindow<WSevenDays>(WindowID.SevenDays, delegate (WSevenDays wSevenDays) {
          wSevenDays.showSevenDays();
        });
      }  
    }

    return true;
  }
	
  void Start() {
    SoundManager.Manage.playBGM((int)SoundClip.SoundClip_Hall.HallMusic);
  }

  private void close_Tips() {
    GoTips.SetActive(false);
  }

  /// <summary>
  /// Only "1", "2" and "3" do anything: they map to arena templates 1001, 1002 and 1003. For
  /// example, "2" sets ARENA_TMPL_ID to 1002. Any other name only plays the click sound.
  /// </summary>
  public void btnCallBack_SelectArena(string name) {
    SoundManager.Manage.playEffect((int)SoundClip.SoundClip_Public.Button);
    switch (name) {
      case "1":
        GameData.ARENA_TMPL_ID = 1001;
        break;
      case "2":
        GameData.ARENA_TMPL_ID = 1002;
        break;
      case "3":
        GameData.ARENA_TMPL_ID = 1003;
        break;
      default:
        break;
    }

    // This test repeats the switch cases, so an unknown name never reaches the table lookup with a
    // stale ARENA_TMPL_ID.
    if ((name == "1") || (name == "2") || (name == "3")) {
      FArenaData data = DataManage.Manage.getTable<FArenaData>().getData(GameData.ARENA_TMPL_ID);
      // When optional is 1, the choice goes to the server, whose reply opens seat selection
      // through netCallBack_GetRoomList. Otherwise the same data is passed to the enter-room
      // redirect.
      if (data.optional == 1) {
        CommonData commonData = new CommonData();
        commonData.intNums.Add((int)GameData.GameID.fish);
        commonData.intNums.Add(GameData.ARENA_TMPL_ID);
        NetTool.Net.send<CommonData>(SocketConnectTypes.Hall, MesOpcode.GET_ROOM_LIST, commonData);
      } else {
        CommonData commonData = new CommonData();
        commonData.intNums.Add((int)GameData.GameID.fish);
        commonData.intNums.Add(GameData.ARENA_TMPL_ID);
        RedirFuncManage.Manage.callRedirFunction(4641, commonData);
      }
    }
  }

  private void netCallBack_EnterHall(NetPacket packet) {
    // The server reply supplies the heartbeat interval, and heartbeats are bound to the hall
    // socket from now on.
    ShowHall show = packet.getBody<ShowHall>();
    NetTool.Net.HeartbeatIntervalTime = show.heartbeatSecond;
    NetTool.Net.HeartbeatLocation = SocketConnectTypes.Hall;

    // The file URLs, versions and head-upload VIP level are stored in static GameData fields for
    // other screens to read.
    GameData.FILEURL_ACTIVITY = show.activityFileUrl;
    GameData.FILEURL_EXCHANGE = show.exchangeFileUrl;
    GameData.VERSION_ACTIVITY = show.activityVersion;
    GameData.VERSION_EXCHANGE = show.exchangeVersion;
    GameData.UPLOAD_HEAD_IMAGE_VIP = show.changePhotoVip; 
    
    // The clock is set only after the hall reply arrives, so time differences read in init come
    // before this call.
    GameClock.Clock.setClock();
    LogManage.Manage.submitGameLog("EnterHall", 1540);
    // addGetGold runs one second later through Invoke. A CancelInvoke in init that runs after this
    // reply would drop it.
    Invoke("addGetGold", 1.0f);
  }

  private void addGetGold() {
    // A GetGold component is added on every call, and the Right/GetGold child must exist or this
    // throws.
    Transform getGold = transform.FindChild("Right/GetGold");
    getGold.gameObject.AddComponent<GetGold>();
  }

  private void netCallBack_GetRoomList(NetPacket packet) {
    ShowArena arena = packet.getBody<ShowArena>();
    // Each room list reply opens the seat selection window with the arena data from that packet.
    WindowManage.Manage.createWindow<WSeatSelection>(WindowID.SeatSelection, delegate (WSeatSelection wSeatSelection) {
      wSeatSelection.showData(arena);
    });
  }

  /// <summary>
  /// This handler refreshes level, gold, name and gems; the player id and VIP level labels are not
  /// touched here.
  /// </summary>
  private void UpdataPlayerData_Basic(short opconde, ShowBasic basic) {
    leve.text = "Lv." + basic.lv;
    goldText.text =  basic.gameMoney + "";
    playerName.text = basic.name;
    gemText.text = basic.realMoney + "";
  }

  private void UpdataPlayerData_Mall(short opconde, ShowMall mall) {
    vipLeve.text = mall.vip + "";
    // The VIP window opens on any change in experience, up or down. For example, a stored 100 and
    // an incoming 150 opens it once, and 150 is stored so the same value won't open it again.
    if (vipExp != mall.vipExp) {
      WindowManage.Manage.createWindow<WVIP>(WindowID.VIP, delegate (WVIP wVIP) {
        wVIP.showVIP();
      });
      vipExp = mall.vipExp;
    }

    // These two checks only hide entries; a mall update can never bring NewBag or the first gift
    // back.
    if (mall.remainGuideGiftId.Count <= 3) {
      newBag.SetActive(false);
    }

    if (mall.isFirstGiftBay) {
      firstGift.SetActive(false);
    }
  }

  /// <summary>
  /// The bag argument is ignored. The count of item 9204 is re-read through PlayerDataManager with
  /// the same 0.02 rule used in init.
  /// </summary>
  private void UpdataPlayerData_Bag(short opconde, ShowBag bag) {
    ticketText.text = (float)(PlayerDataManager.Manage.Main.getItemNumInBag(9204) * 0.02) + "元";
  }

  /// <summary>
  /// Only items 5680 and 5408 matter: they drive the task dot and the mailbox dot. A count of
  /// exactly 1 lights the dot, and any other count, such as 0 or 2, hides it.
  /// </summary>
  private void UpdataPlayerData_Item(short opconde, ShowItem[] itemList) {
    for (int i = 0; i < itemList.Length; i++) {
      if (itemList[i].id == 5680) {
        if (itemList[i].num == 1) {
          hintList[3].SetActive(true);
        } else {
          hintList[3].SetActive(false);
        }
      }

      if (itemList[i].id == 5408) {
        if (itemList[i].num == 1) {
          hintList[0].SetActive(true);
        } else {
          hintList[0].SetActive(false);
        }
      }
    }
  }

  private void UpdataPlayerData_Checkin(short opconde, ShowCheckin checkin) {
    if (checkin.isTodayCheckin) {
      hintList[2].gameObject.SetActive(false);
    } else {
      hintList[2].gameObject.SetActive(true);
    }
  }

  /// <summary>
  /// Updated head textures go straight to the HeadModle that Awake added.
  /// </summary>
  private void UpdataPlayerData_HeadImage(short opconde, Texture2D headTexture) {
    headModle.setHeadImage(headTexture);
  }

  private void UpdataPlayerData_Lottery(short opconde, ShowLottery lottery) {
    // The turntable dot shows whenever vipTodayRemainTimes is nonzero, which replaces the
    // supremeCardRecv result from init.
    if (lottery.vipTodayRemainTimes == 0) {
      hintList[4].gameObject.SetActive(false);
    } else {
      hintList[4].gameObject.SetActive(true);
    }
  }

  /// <summary>
  /// Whichever of this handler and UpdataPlayerData_Item runs last decides the task dot.
  /// </summary>
  private void UpdataPlayerData_Tasks(short opconde, ShowTasks tasks) {
    if (checkTask(tasks)) {
      hintList[3].SetActive(true);
    } else {
      hintList[3].SetActive(false);
    }
  }

  /// <summary>
  /// The method scans daily tasks and then weekly tasks, and returns true at the first task whose
  /// value equals its target. With no tasks in either list, it returns false.
  /// </summary>
  private bool checkTask(ShowTasks tasks) {
    for (int i = 0; i < tasks.day.task.Count; i++) {
      TaskData data = DataManage.Manage.getTable<TaskData>().getData(tasks.day.task[i].id);
      // This is exact equality: a value of 10 against a target of 10 lights the dot, but 12
      // against 10 does not.
      if (tasks.day.task[i].value == data.getTaskTarget) {
        return true;
      }
    }

    for (int i = 0; i < tasks.week.task.Count; i++) {
      TaskData data = DataManage.Manage.getTable<TaskData>().getData(tasks.week.task[i].id);
      if (tasks.week.task[i].value == data.getTaskTarget) {
        return true;
      }
    }

    return false;
  }

  /// <summary>
  /// aid is set to 2 before the panel opens. A gameType that matches no branch still plays the
  /// animation and hides the settings button, with nothing to call offShow afterwards.
  /// </summary>
  private void onShow(int  gameType){
    hall_amt.SetInteger("aid", 2);
    if (gameType == HallGameType.ClassicID) {
      _classic.showClassic(offShow);
    } else if (gameType == HallGameType.MultUnlimID) {
      WindowManage.Manage.createWindow<WArena>(WindowID.Arena, delegate (WArena wArena) {
        // The arena window gets the same offShow callback as the other panels, so closing it also
        // restores the hall.
        wArena.show(offShow);
      });
    } else if (gameType == HallGameType.FeatureID) {
      _featurPaly.showFeaturPaly(offShow);
    }
    // The settings button is hidden while a mode panel is open; closeGO shows it again.
    setBtn.SetActive(false);
  }
  /// <summary>
  /// Each panel calls this when it closes. Starting a coroutine requires this component to be
  /// active.
  /// </summary>
  private void offShow(){
    StartCoroutine(closeGO());
  }

  IEnumerator closeGO(){
    // The classic object is deactivated on every close, including when the feature or arena panel
    // was the one open. Waiting one frame before setting aid to 3 delays the return animation
    // until the end of the current frame.
    _classic.gameObject.SetActive(false);
    yield return new WaitForEndOfFrame();
    hall_amt.SetInteger("aid", 3);
    setBtn.SetActive(true);
    yield return new WaitForSeconds(1.0f);
  }
}
