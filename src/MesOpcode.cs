using UnityEngine;
/// <summary>
/// 消息编码
/// </summary>
public class MesOpcode {
    /// <summary>
    /// Values must fit in a short, up to 0x7FFF.
    /// </summary>
    public const short MESSAGE_RIGHT_CODE = 0; //消息正常
    /// <summary>
    /// 288, 289 and 290 are decimal, that is 0x0120 to 0x0122.
    /// </summary>
    public const short SERVER_POPUP_WINDOW = 288; //通知客户端打开界面
    public const short HEARTBEAT = 289; //心跳信息
    public const short GET_SERVER_TIME = 290; //时间同步信息  
    public const short NET_RECONNECT = 0x0111;//请求重连



    /// <summary>
    /// Codes from 0x1300 cover login, register and the account list.
    /// </summary>
    public const short ENTER_LOGIN = 0x1300; //进入登录
    public const short PALYER_REGISTER = 0x1310; //玩家注册
    public const short PALYER_LOGIN = 0x1311; //玩家登录
    public const short GET_ACCOUNT_LIST = 0x1314;//请求账户列表
    public const short SERVER_POPUP_UI = 0x142D;//通知客户端打开界面

    /// <summary>
    /// PlayerBasic 玩家基本数据处理协议
    /// </summary>
    public const short PLAYER_DATA_BASIC = 0x1500; //收到载入玩家数据的回应
    /// <summary>
    /// Codes from 0x15xx are player data: info, bag, mail and guidance.
    /// </summary>
    public const short PLAYER_DATA_INFO = 0x1510; //玩家载入个人信息


    /// <summary>
    /// PlayerBag 玩家背包数据处理协议
    /// </summary>
    public const short PLAYER_BAG = 0x1540; //加载玩家背包的回应
    /// <summary>
    /// Codes in 0x19xx are in-room fishing actions, even inside the bag group.
    /// </summary>
    public const short BAG_CHANGE_EQUIP = 0x1901; //物品使用，装备
    public const short BAG_ITEM_DECOMPOS = 0x1906; //物品分解
    public const short BAG_ITEM_SYNTHETIC = 0x1907; //物品合成
    public const short BAG_UNLOCK_BET = 0x1921; //解锁炮倍
    public const short BAG_OPEN_BOX = 0x1908; //开商店箱子
    public const short BAG_LOOK = 0x1544; //查看背包道具
    public const short BAG_GAVEGIFT = 0x1541; //赠送礼物给基友
    public const short BAG_FORGE = 0x192A; //强化装备
    public const short BAG_REDPOINT_UPDATA = 0x1545; //背包红点 (the cause given to UpdataItem)
    /// <summary>
    /// PlayerMall 玩家商店数据处理协议
    /// </summary>
    public const short GAME_MALL = 0x1420; //加载玩家商店的回应
    public const short BUY_GOODS = 0x1422; //购买商品的回应
    /// <summary>
    /// Codes from 0x03xx are payment and IAP messages.
    /// </summary>
    public const short GET_PAY_INFO = 0x0301;//读取订单信息
    public const short PAY_INFO_RECEIPT = 0x0304;//订单接收确认
    public const short PAY_IAP_VERIFY_PURCHASE = 0x0305;	// IAP购买验证
    public const short PAY_IAP_VERIFY_PURCHASE_OFF_LINE = 0x0306;	// 离线IAP购买验证 
    public const short PAY_REQ_STATE = 0x0307; //买东西回应
    public const short BUY_GOODSNum = 0x1426;    //批量买进
    public const short GAME_CONVERT = 0x1543;    //渠道兑换
    public const short GOODS_COUPON = 0x1428; //商品兑换
    public const short GET_GOODSNUM = 0x1429; //获取已购买商品数量
    public const short GET_RECORD = 0x142A; //兑换记录
    public const short GET_EXCHANGE_TABLE = 0x142B; //兑换配置
    public const short GET_GOLDS_TEMPL = 0x142C; //转盘配置
    public const short VIP_LOTTERY = 0x1550; //vip可转抽奖箱子状态
    public const short VIP_LOTTERY_START = 0x1551; //vip可转抽奖开始
    public const short VIP_LOTTERYT_END = 0x1552; //vip可转抽奖结束


    /// <summary>
    /// PlayerSigninI 玩家每日签到数据处理协议
    /// </summary>
    public const short GAME_CHECKIN = 0x1720; //签到状态
    public const short CHECKIN_SIGN = 0x1721; //玩家签到
    public const short CHECKIN_REPAIR = 0x1722; //玩家补签
    public const short SEVEN_LOGIN = 0x1723;//七日登录 

    /// <summary>
    /// PlayerRanking 玩家排名数据处理协议
    /// </summary>
    public const short GAME_RANKING = 0x1600; //加载玩家排名


    /// <summary>
    /// PlayerMail
    /// </summary>
    public const short GAME_MAIL_BOX = 0x1520; //加载玩家邮箱数据
    public const short MAIL_GET_ITEM = 0x1521; //获取邮件附件
    public const short MAIL_DELETE = 0x1522; //邮件删除
    /// <summary>
    /// Same value as GAME_OPENWINDOWS, so a listener for either receives both.
    /// </summary>
    public const short MAIL_LOOK = 0x1523;  //查看邮件


    /// <summary>
    /// PlayerTasks
    /// </summary>
    public const short GAME_TASKS = 0x1630; //加载玩家数据
    public const short TASKS_GET_TASK = 0x1631; //领取任务奖励
    public const short TASKS_GET_ACTIVTY = 0x1632; //领取活跃度奖励

    /// <summary>
    /// PlayerGuidance
    /// </summary>
    public const short GAME_GUIDANCE = 0x1530; //加载玩家数据
    public const short UPDATA_GUIDANCE = 0x1531; //更新指引步骤

    /// <summary>
    /// 幸运转盘PlayerFish
    /// </summary>
    public const short GET_ALMS = 0x1905;//领取救济金
    public const short GET_AWARD = 0x1542;//转盘领取奖励活动

    /// <summary>
    /// M大厅
    /// </summary>
    public const short START_GAME = 0x1400; //开启游戏
    public const short PLAYER_EXIT = 0x1401; //玩家退出大厅
    public const short UPDATA_PLAYER_DATA = 0x1402; //定时刷新玩家数据

    public const short GET_PLAYER_DATA = 0x1403; //获取其他玩家数据
    public const short RECV_ITEM = 0x1404; //服务器通知获得道具 (Param: the cause)
    public const short REDPOINT_UPDATA = 0x1405; //只更新红点 (a Param of UPDATA_PLAYER_DATA)

    public const short ENTER_HALL = 0x1410; //进入大厅，请求身份验证
    public const short GET_ROOM_LIST = 0x1412;  //请求房间列表

    public const short GET_ROOM_TOKEN_Mini_GAME = 0x1411;   //请求房间token

    public const short GET_ROOM_TOKEN_FISH = 0x1413; //获取房间Token请求  (小游戏通用)
    public const short GET_ROOM_PEOPLENUMBER = 0x1414; //请求房间人数（2015-6-23添加）

    public const short GET_ROOM_RANKING = 0x1609; //房间金币排行榜(2015 7.10添加)

    /// <summary>
    /// Same value as PROMOTER_APPLY, so a listener for either receives both.
    /// </summary>
    public const short CHANGE_HEAD_IMAGE = 0x1515; //更改头像，上传图片
    /// <summary>
    /// 捕鱼
    /// </summary>
    public const short ENTER_ROOM = 0x1221; //进入房间，请求房间初始化数据
    public const short FISH_EXIT_ROOM = 0x1222;  //退出房间
    /// <summary>
    /// Equals GameData.GameID.fish.
    /// </summary>
    public const short GAME_FISH = 0x1900;  //小游戏操作
    public const short FISH_CHANGE_ROOM = 0x1236; //更换房间
    public const short FISH_GET_ROOM_INFO = 0x1231; //获取房间信息
    public const short FISH_UPDATA_ROOM_INFO = 0x1213; //房间状态更新
    public const short FISH_PLAYER_ENTER = 0x1234;  //玩家进入
    public const short FISH_PLAYER_LEAVE = 0x1235;  //玩家离开
    public const short FISH_CREATE_MONSTER = 0x1203;  //创建鱼
    public const short FISH_FISH_DIE = 0x1204;  //同步打死的鱼
    public const short FISH_SYN_SHELL = 0x1902;   //同步发炮
    public const short FISH_SHELL_HIT = 0x1903;   //同步炮弹碰撞数据
    public const short FISH_CHANGE_RATE = 0x1904; //同步切换炮倍
    public const short FISH_CLEAR_SHELL = 0x190E; //同步清理炮弹

    public const short FISH_FISH_TIDE = 0x1911;  //鱼潮数据通知
    public const short FISH_BOSS_STATE = 0x1912;  //Boss 状态通知

    public const short FISH_AEWNA_ACCOUNT = 0x1922;  //渔场统计消息
    public const short FISH_GETI_BIG_AEWNA_INFO = 0x1923;  //请求渔场信息
    public const short FISH_SIGN_UP = 0x1924;  //渔场报名
    public const short FISH_UPDATA_SIGN = 0x1925;  //渔场报名状态通知
    public const short FISH_GET_GROUP_RANK = 0x1927;  //渔场分数排名通知
    public const short FISH_GAME_REPORT = 0x1928;  //战报
    public const short FISH_PLAYER_LEVEL_UP = 0x190B; //玩家升级通知
    public const short FISH_GAME_OVER = 0x192B;  //渔场比赛结束通知
    public const short FISH_CHECK_MONSTER_MOVE = 0x192D; //鱼心跳监听
    public const short FISH_SHOOT_ALL_BULLET = 0x1926; //子弹打完
    public const short FISH_RESET = 0x1909; //重置 (a Param of UPDATA_PLAYER_DATA)
    public const short FLUSH_FLOWERGROUND = 0x1913; //捕获到鲜花 (a Param of RECV_ITEM)

    public const short FISH_BONUSES_DATA = 0x1710; //Bonus数据
    public const short FISH_BONUS = 0x190A; //Bonus
    public const short FISH_BONUS_END = 0x190D;  //Bonus End

    /// 捕鱼技能
    public const short GAME_SKILL = 0x1700; //获取技能信息
    public const short FISH_SKILL = 0x1931; //使用技能
    public const short FISH_SKILL_EFFECT = 0x1932; //持续性技能生效返回
    public const short FISH_SKILL_SUMMON = 0x1933; //召唤怪物技能
    public const short FISH_SKILL_LOCK = 0x1934; //锁定技能
    public const short FISH_SKILL_KILL = 0x1935; //秒杀技能
    public const short FISH_SKILL_STOP = 0x1936; //冰冻技能
    public const short FISH_SKILL_KILL_DT = 0x192C; //推送技能鱼 击杀消息
    

 

    /// <summary>
    /// WPlayerAccountSecurity
    /// </summary>
    public const short GAME_OPENWINDOWS = 0x1523;//开启绑定
    public const short PLAYER_BINDACCOUNT = 0x1511;//绑定账户
    public const short PLAYER_CHANGEPASSWORD = 0x1512;//更改密码
    public const short PLAYER_CHANGENIKENAME = 0x1513;//更改昵称
    public const short PLAYER_COUPONDATA = 0x1514;//兑换码兑换物品

    public const short OPEN_REBATEGIFT = 0x1421;//开启返利

    public const short REQUEST_UPDATEPLAYER = 0x1406;//请求更新玩家基本数据

    public const short PAY_SUCCESS = 0x0302; //玩家充值成功
    public const short WORLD_BROADCAST = 0x1612; //顶层消息滚动（大喇叭）
    public const short GUESTBOOK_GET = 0x1614; //获取留言
    public const short GUESTBOOK_SEND = 0x1615; //发送留言

    //-----------------------------
    public const short SLOT_MACHINE_INIT = 0x1A01;//老虎机界面数据刷新
    public const short SLOT_MACHINE_LOTTERY = 0x1A02;//老虎机摇奖
    public const short SLOT_MACHINE_GET_QUOTA = 0x1A13;//领取救济
    public const short SLOT_MACHINE_REQUEST_BETS = 0x1A12;//请求刷新倍数列表
    public const short SLOT_MACHINE_SENDCHAT = 0x1A11;//聊天


    public const short GET_VIPAWARD = 0x1427;    //领取VIP奖励
    public const short PROMOTER_APPLY = 0x1515;//推广员申请
    public const short PROMOT_INFORMATION = 0x1516;//推广信息
    public const short LOGIN_SDK = 0x1315;  //登录


    /// <summary>
    /// 转盘treasureBoxProtocol
    /// </summary>
    public const short NOWOPEN_BOX = 0x1724;   //当前开启宝箱
    public const short RECEIVE_BOX = 0x1725;   //领取宝箱宝箱
    public const short REWARDTASK_RANKING = 0x1951;  //宝箱任务炮倍排名
    public const short REWARDTASK_END = 0x1950;   //宝箱任务结束

    public const short GET_CardAWARD = 0x1726;  //领取月卡等级

    /// <summary>
    /// 刮刮卡
    /// </summary>
    public const short SCRATCHTICKET_PRIZE = 0x1952; //刮刮卡获得奖池值
    public const short SCRATCHTICKET_GET = 0x1953;  //刮刮卡获得奖励

    /// <summary>
    /// 拉霸
    /// </summary>
    public const short LABA_PULL = 0x190F;  //拉霸拉动
    public const short LABA_GETAWARD = 0x1910;  //拉霸领取奖励

    /// <summary>
    /// Codes from 0x1D00 belong to Friedgoldenflower. This value equals its GameID.
    /// </summary>
    public const short FGF_GOLD_FLOWER = 0x1D00;    //炸金花请求进入
    public const short FGF_INIT_GAME = 0x1D01;  //初始化炸金花
    public const short FGF_BANKER = 0x1D14; //请求上庄
    public const short FGF_PLAYER_SET = 0x1D15; //玩家坐在游戏桌
    public const short FGF_SET_PLAYER_LEAVE = 0x1D16;   //玩家离开座位
    public const short FGF_OTHER_PLAYER_SET = 0x1D17;   //其他玩家离开座位
    public const short FGF_PLAYER_BECOME_BANKER = 0x1D18;   //玩家上庄 强制上庄
    public const short FGF_REQUEST_BANKER_LIST = 0x1D19; //请求庄家列表
    public const short FGF_PLAYER_BET = 0x1D12; //下注
    public const short FGF_SET_PLAYER_BAT = 0x1D1A; //设置下注
    public const short FGF_DESKTOP_BAT = 0x1D1B; //桌面下注
    public const short FGF_UPDATE_STATE = 0x1D1C;   //更新押注状态
    public const short FGF_LOTTERY_DRAW = 0x1D1D; //开奖
    public const short FGF_RECORD = 0x1D1E; //炸金花记录
    public const short FGF_FOLLOW_BANKER = 0x1D1F;  //跟庄
    public const short FGF_FOLLOW_BANKER_LIST = 0x1D22; //跟庄名单
    public const short FGF_UPDATA_FOLLOW_BANKER_LIST = 0x1D23; //跟庄记录
    public const short FGF_POOL_INFO = 0x1D21;  //奖池信息
    public const short FGF_RANKING = 0x1D24;    //炸金花排名
    public const short FGF_MACHINE_SENDCHAT = 0x1D11;   //炸金花聊天
    public const short FGF_FOLLOW_PLAYER = 0x1D20;  //跟玩家

    //---------------------------------
    public MesOpcode() {
    }
}
