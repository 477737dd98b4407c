using UnityEngine;

/// <summary>
/// Values are written as subtractions but are ordinary constants. Each must stay unique, since two
/// members with the same value cannot be told apart when converted back from an int.
/// </summary>
public enum WindowID
{
    /***************提示***************/
    Notify = 288,              //通知界面

    /// <summary>
    /// 10000 - 4560 evaluates to 5440; Forge is 6433, Synthetic 6407 and GetAward 5442.
    /// </summary>
    Bag = 10000 - 4560,                //背包
    Forge = 8433 - 2000,               //锻造
    Synthetic = 8407 - 2000,           //合成
    GetAward = 7442 - 2000,            //领取奖励

    /// <summary>
    /// From here each value is its five-digit number minus 20000, e.g. SeatSelection 30002 gives
    /// 10002 and ChessPrompt 30065 gives 10065. 30035 and 30051 are left unused.
    /// </summary>
    SeatSelection = 30002 - 20000,     //选择位置
    Arena = 30003 - 20000,             //竞技场
    Sign = 30004 - 20000,              //报名
    Quick = 30005 - 20000,             //选择快速开始
    CountDown = 30006 - 20000,         //倒计时
    Account = 30007 - 20000,           //结算
    Waiting = 30008 - 20000,           //Loading
    ARanList = 30009 - 20000,          //排行榜
    Bonus = 30010 - 20000,             //Bonus界面（满足拔除条件弹出）
    EventTips = 30011 - 20000,         //倒计时活动提示
    Task = 30012 - 20000,              //任务
    Mailbox = 30013 - 20000,           //邮箱
    Fingerling = 30014 - 20000,        //怪物详细信息
    Goods = 30015-20000 ,       //商品详情
    VIP = 30016-20000,                  //vip
    Turntable = 30017 - 20000,          //幸运转盘
    Pay = 30018 - 20000,                //充值
    Checkin = 30019 - 20000,            //签到
    Set = 30020 - 20000,                //设置
    Convert = 30021 - 20000,            //兑换
    Coupon = 30022 - 20000,             //优惠券
    Ranking = 30023 - 20000,            //排行
    ArenaRule = 30024 - 20000,          //竞技场规则
    ChangeCannon = 30025 - 20000,          //更换炮台
    FirstPay = 30026 - 20000,           //首充礼包
    MonthCard = 30027 - 20000,          //月卡
    Guide = 30028 - 20000,              //新手引导
    SetSail = 30029 - 20000,            //出海界面
    PayWay = 30030 - 20000,          //购买提示界面
    LuckBag = 30031 - 20000,            //锦鲤福袋
    NewPackage = 30032 - 20000,    //新手礼包
    BaoFu = 30033 - 20000,  //暴富返利
    Resume = 30034 - 20000, //复出礼包
    CouponTips = 30036 - 20000,  //优惠券提示
    GiveWarhead = 30037 - 20000, //赠送子弹界面
    Broadcast = 30038 -20000,    //系统广播
    Guestbook =30039 - 20000,   //留言界面
    GameList =  30040 - 20000,    //游戏列表
    Activity = 30041 - 20000,    //活动页面
    Agency = 30042 - 20000,   //推广中心
    Menuhelp = 30043 - 20000,//主界面帮助
    SlotMachineHelp = 30044 - 20000,//水果机帮助
    SevenDays = 30045 - 20000,//七日奖励
    RateTurntable = 30046 - 20000, //概率转盘
    TimeBox = 30047 - 20000,   //定时领取宝箱
    Mall = 30048 - 20000,     //商城
    GameRanking = 30049 - 20000,//游戏排行榜界面
    Gather = 30050 - 20000,   //鱼阵集合
    GuaGuaLe =30052 - 20000,     //刮刮乐
    LaBa = 30053 - 20000,        //拉霸
    RechargeRebate = 30054 - 20000,   //充值返利
    forgeDescription = 30055 - 20000, //困难重重说明
    DTRanking = 30056 - 20000, //电玩城排行榜
    Kamisho = 30057 - 20000,   //卡密界面
    Jackpot = 30058 - 20000,   //奖池预估
    Trendchart = 30059 - 20000,   //查看走势
    Chat = 30060 - 20000,   //聊天
    PlayerList = 30061 - 20000,//玩家列表
    Byourker = 30062 - 20000,//购买卡牌
    Introduce = 30063 - 20000, //回合制游戏介绍
    FGFGoldPool = 30064 - 20000,
    ChessPrompt = 30065- 20000,//珠子提示
}
