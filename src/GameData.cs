/// <summary>
/// 游戏数据
/// </summary>
public class GameData {

    public const int OPEN_BONUS_KILL_NUM = 5;
    public const int MAX_IN_GAME_UNLOCK_BET = 37;

    public const string PP_USER_ACCOUNT = "UserAccount";
    public const string PP_LAST_USER_ACCOUNT = "LastUserAccount";
    public const string PP_SOUND_PLAY_STATE = "SoundPlayState";
    public const string PP_UP_DEVICE_INFO = "UpDeviceInfo";
    public const string PP_MINI_GAME_RES = "MiniGameRes_";
    public const string PP_AGREEMENT = "Agreement";

    public enum GameID {
        /// <summary>
        /// The fish and Friedgoldenflower values equal MesOpcode.GAME_FISH and
        /// MesOpcode.FGF_GOLD_FLOWER.
        /// </summary>
        fish = 0x1900,
        slotMachine = 0x1A00,
        Friedgoldenflower = 0x1D00
    }

    /// <summary>
    /// Unlike the constants, these static fields are writable at runtime and start at 0 or an empty
    /// string until something assigns them.
    /// </summary>
    public static int GAME_ID = 0;
    public static int ARENA_TMPL_ID = 0;
    public static int ROOM_ID = 0;

    public const int ARENA_1001 = 1001;
    public const int ARENA_1023 = 1023;
    public const int ARENA_1024 = 1024;

    public static int VERSION_EXCHANGE = 0;
    public static int VERSION_ACTIVITY = 0;

    public static string FILEURL_EXCHANGE = "";
    public static string FILEURL_ACTIVITY = "";

    public static int UPLOAD_HEAD_IMAGE_VIP = 2;
}
