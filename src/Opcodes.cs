/// <summary>
/// The redirect ids of RedirFuncManage and the opcodes it and PlayerData use under these names.
/// A redirect id is the opcode or the WindowID of what it does, e.g. 4641 = ENTER_ROOM, 10030 = PayWay.
/// </summary>
public class Opcodes
{
    /// <summary>
    /// Names down to SERVER_POPUP_UI are the redirect ids, and the rest are opcodes. All are
    /// compile-time constants that can serve as case labels. Names that share a value cannot both
    /// label cases of one switch, such as REEDIR_PLAYERQUIT and PLAYER_EXIT_HALL, which are both
    /// MesOpcode.PLAYER_EXIT.
    /// </summary>
    public const short REEDIR_RETURNLOGIN = 4864;     //返回登陆
    public const short REEDIR_PLAYERQUIT = MesOpcode.PLAYER_EXIT;
    public const short REEDIR_RETURNHALL = 5120;      //返回大厅
    public const short REEDIR_ENTERROOM_IN_HALL = 4641;
    public const short REDIR_OPEN_FORGE = 6433;
    public const short REEDIR_PAYWAY = 10030;
    public const short REDIR_GLODTOCURRENCY = MesOpcode.GOODS_COUPON;
    public const short REDIR_SUREBUY = MesOpcode.BUY_GOODS;
    /// <summary>
    /// Each WindowID value is cast to short inside a constant expression, so a value outside the
    /// short range stops the build instead of wrapping.
    /// </summary>
    public const short REEDIR_PAY = (short)WindowID.FirstPay;
    public const short REEDIR_OPEN_COUPON = (short)WindowID.Coupon;
    public const short REEDIR_OPEN_VIP = (short)WindowID.VIP;
    public const short REEDIR_CLOSE_AGENCY = (short)WindowID.Agency;
    /// <summary>
    /// This has the same value as COM_CHANGEROOM below, since both take MesOpcode.FISH_CHANGE_ROOM.
    /// </summary>
    public const short REQUEST_CHANGEROOM = MesOpcode.FISH_CHANGE_ROOM;
    public const short SERVER_POPUP_UI = MesOpcode.SERVER_POPUP_UI;

    public const short COM_EXIT = MesOpcode.FISH_EXIT_ROOM;
    /// <summary>
    /// COM_READY has the value of MesOpcode.ENTER_ROOM, so the two names cannot be told apart at
    /// run time.
    /// </summary>
    public const short COM_READY = MesOpcode.ENTER_ROOM;
    public const short COM_RECV = MesOpcode.RECV_ITEM;
    public const short COM_CHANGEROOM = MesOpcode.FISH_CHANGE_ROOM;
    public const short FISH_ENTER_BATTERY = MesOpcode.GET_ROOM_TOKEN_FISH;
    public const short SLOT_ENTER_BATTERY = MesOpcode.GET_ROOM_TOKEN_Mini_GAME;
    public const short PLAYER_ENTER_HALL = MesOpcode.START_GAME;
    public const short PLAYER_EXIT_HALL = MesOpcode.PLAYER_EXIT;
    public const short FLUSH_FLOWERGROUND = MesOpcode.FLUSH_FLOWERGROUND;
    public const short REDPOINT_UPDATA = MesOpcode.REDPOINT_UPDATA;
    public const short BAG_REDPOINT_UPDATA = MesOpcode.BAG_REDPOINT_UPDATA;
    public const short UPDATA_MODIFY_HEAD = MesOpcode.CHANGE_HEAD_IMAGE;
}
