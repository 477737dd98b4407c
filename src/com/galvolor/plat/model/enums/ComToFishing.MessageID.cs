/*
 * Holds the wire-level enums used with protobuf-net, plus a few plain enums and delegates used
 * across the game client. The enums marked ProtoContract and ProtoEnum are serialized by their
 * numeric values. Each one starts at 1, and later members count up implicitly, so the order of
 * members fixes the numbers sent. The unmarked enums set every value explicitly. The two delegates
 * take either a CommonData payload or a float.
 */
using com.galvolor.plat.model.enums;
using UnityEngine;
using com.galvolor.plat.model.show;
using UnityEngine.UI;
using ProtoBuf;

public delegate void RedirFunction(com.hawk.model.CommonData data);
public delegate void OnAttributeValueChange(float newValue);


namespace com.galvolor.plat.model.enums
{
    #region PlayerType
    [ProtoContract]
    public enum PlayerType
    {
        /// <summary>
        /// Implicit numbering gives Zhuang 2, PaiDui 3 and He 4. Inserting a member before them
        /// shifts every later value and changes what is read from the wire.
        /// </summary>
        [ProtoEnum] PuTong = 1,
        [ProtoEnum] Zhuang,
        [ProtoEnum] PaiDui,
        [ProtoEnum] He
    }
    #endregion

    #region CardType
    [ProtoContract]
    public enum CardType
    {
        [ProtoEnum] DanPai = 1,
        [ProtoEnum] Dui,
        [ProtoEnum] Shun,
        [ProtoEnum] TongHua,
        [ProtoEnum] TongHuaShun,
        /// <summary>
        /// BaoZi resolves to 6, counting on from DanPai = 1.
        /// </summary>
        [ProtoEnum] BaoZi
    }
    #endregion

    #region GflowerType
    [ProtoContract]
    public enum GflowerType
    {
        /// <summary>
        /// These values are written out, so reordering the lines leaves their numbers unchanged.
        /// </summary>
        [ProtoEnum] tian = 1,
        [ProtoEnum] di = 2,
        [ProtoEnum] xuan = 3,
        [ProtoEnum] huang = 4
    }
    #endregion

    #region LampType
    [ProtoContract]
    public enum LampType
    {
        [ProtoEnum] LampApple = 1,  //苹果
        [ProtoEnum] LampOrange,     //橙子
        [ProtoEnum] LampLemon,      //柠檬
        [ProtoEnum] LampBells,      //金铃铛
        [ProtoEnum] LampWatermelon, //西瓜
        [ProtoEnum] LampStar,       //星星
        [ProtoEnum] LampSeven,      //777
        /// <summary>
        /// LampKing resolves to 8 through the implicit count from LampApple = 1.
        /// </summary>
        [ProtoEnum] LampKing        //王冠
    }
    #endregion

    #region ItemType
    [ProtoContract]
    public enum ItemType
    {
        [ProtoEnum] Virtual = 1,
        [ProtoEnum] Weapon,
        [ProtoEnum] Armor,
        [ProtoEnum] SkillCard,
        [ProtoEnum] Material,
        [ProtoEnum] Box,
        [ProtoEnum] SkillBox,
        [ProtoEnum] Skill,
        [ProtoEnum] Ticket
    }
    #endregion

    #region AttribType
    [ProtoContract]
    public enum AttribType
    {
        [ProtoEnum] Hp = 1,
        [ProtoEnum] AttackSpeed,
        [ProtoEnum] MoveSpeedPercent,
        [ProtoEnum] PoisonDispute,
        [ProtoEnum] FireDispute,
        [ProtoEnum] IceDispute,
        [ProtoEnum] CanAttack,
        [ProtoEnum] CanSkill,
        [ProtoEnum] SendBulletNum,
        [ProtoEnum] HitNumMax,
        [ProtoEnum] CritRate,
        [ProtoEnum] BeCritPercent,
        [ProtoEnum] HpMax,
        [ProtoEnum] KillRate,
        [ProtoEnum] Locked,
        [ProtoEnum] Attack,
        [ProtoEnum] Furied,
        /// <summary>
        /// IsAuto resolves to 18, counting on from Hp = 1.
        /// </summary>
        [ProtoEnum] IsAuto
    }
    #endregion

    #region GoodsType
    [ProtoContract]
    public enum GoodsType
    {
        [ProtoEnum] gold = 1,
        [ProtoEnum] drill,
        [ProtoEnum] arms,
        [ProtoEnum] armor,
        [ProtoEnum] article,
        [ProtoEnum] exchange,
        [ProtoEnum] firstBuy,
        [ProtoEnum] gift,
        [ProtoEnum] blessBag
    }
    #endregion

    #region GoodsCondition
    [ProtoContract]
    public enum GoodsCondition
    {
        /// <summary>
        /// This enum has a single member. None of the proto enums here defines a member with value
        /// 0.
        /// </summary>
        [ProtoEnum] rateLv = 1,
    }
    #endregion
}


//名称：状态机游戏
public enum FGFGameState
{
    /// <summary>
    /// This enum has no proto attributes, and each state carries an explicit number from 1 to 4.
    /// </summary>
    Stake = 1,                         //下注时间(游戏开始时间)

    DealPoker = 2,                     //发牌时间

    LotteryDraw = 3,                   //摇奖时间

    Sleep = 4                         //没押注休息时间
}

public enum FFishState
{
    move = 1,
    die = 2
}

public enum FShellType
{
    common = 1,
    range = 2,
    penetrate = 3,
    chain = 4
}
