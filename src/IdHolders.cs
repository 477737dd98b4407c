// Names for ids that the tree otherwise writes as bare numbers or strings.

/// <summary>
/// Scene root classes passed to Loading.LoadScene; StartScene adds the one named.
/// </summary>
public class SceneName
{
    public const string HallMain = "HallMain";
    public const string FishWorld = "FishWorld";
    public const string SlotMachine = "SlotMachine";
    public const string FriedgoldenflowerMain = "FriedgoldenflowerMain";
}

/// <summary>
/// The hall's game modes (Hall.onShow).
/// </summary>
public class HallGameType
{
    public const int ClassicID = 1;
    public const int FeatureID = 2;
    public const int MultUnlimID = 3;
}

/// <summary>
/// WMall tab indices: tab 0 sells shop type 1 (GoodsType.gold), tab 1 type 2 (GoodsType.drill).
/// </summary>
public class MallPageType
{
    public const int GoldTag = 0;
    public const int JeWelryTag = 1;
}

/// <summary>
/// The file version passed to FileCacheManage, 1 like its other callers.
/// </summary>
public class FileTaskLV
{
    public const int A = 1;
}

/// <summary>
/// Notify template ids (NotifyTemplate rows).
/// </summary>
public class TipsID
{
    public const int TIPS_GET_AlMS = 73;
    public const int TIPS_ERROR = 180;
    public const int TIPS_ENOUGH_WARHEAD = 181;
}

public enum NotifyID
{
    CheckComing = 182,
}

/// <summary>
/// FSkill.type values, as FSkillManage.useSkill_Normal tells them apart.
/// </summary>
public enum BombAttr
{
    SPEED_UP_REVOLUTION = 3,
    LOCK = 5,
    TOUCH_FIRE = 7,
    AUTO_FIRE = 19,
}

/// <summary>
/// ShowPlayer.moduleId values: the field number of the sub-record that is present.
/// </summary>
public enum ModuleCompent
{
    Basic = 4,
    Info = 5,
    Mall = 6,
    Bag = 7,
    Mailbox = 8,
    Fish = 9,
    AwardPool = 10,
    Tasks = 11,
    Skills = 12,
    Checkin = 13,
    Lottery = 14,
    Guide = 15,
    LoginAward = 18,
    Gflower = 19,
}

/// <summary>
/// ItemRecvData.type: Sum shows the award window, anything else drops the items.
/// </summary>
public enum GetType
{
    Sum = 1,
}

/// <summary>
/// The two WArena cards: the arena templates 1004 and 1005.
/// </summary>
public enum ALevel
{
    Cobblestone = 1004,
    Silver = 1005,
}

public enum ItemIDType
{
    Yuan = 9204,
}
