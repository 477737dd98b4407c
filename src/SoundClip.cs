/*
 * Groups numeric sound identifiers into nested enums, one per game area. Each enum starts at its
 * own base value, so the ranges of the separate groups do not overlap. Members without an explicit
 * value take the previous member's value plus one.
 */
using UnityEngine;

public class SoundClip
{

    /// <summary>
    /// The enum starts at 3, so LvUp is 4 and by_manygold is 7.
    /// </summary>
    public enum SoundClip_Public { 
        Button = 3,
        LvUp,
        FpProp,
        by_com_gold,
        by_manygold,

    }

    #region 多捕鱼
    /// <summary>
    /// Each fishdead_N equals 3000 + N; for example, fishdead_28 is 3028.
    /// </summary>
    public enum SoundClip_FishDead
    {
        fishdead_1 = 3001,
        fishdead_2,
        fishdead_3,
        fishdead_4,
        fishdead_5,
        fishdead_6,
        fishdead_7,
        fishdead_8,
        fishdead_9,
        fishdead_10,
        fishdead_11,
        fishdead_12,
        fishdead_13,
        fishdead_14,
        fishdead_15,
        fishdead_16,
        fishdead_17,
        fishdead_18,
        fishdead_19,
        fishdead_20,
        fishdead_21,
        fishdead_22,
        fishdead_23,
        fishdead_24,
        fishdead_25,
        fishdead_26,
        fishdead_27,
        fishdead_28,
    }

    /// <summary>
    /// The values run from 2003 to 2009, ending with dtSkill.
    /// </summary>
    public enum SoundClip_Game
    {
        LobyZhuanpan = 2003,
        ChangeBet,
        gunShot,
        labaEnd,
        labaAward,
        doubleTime,
        dtSkill,
    }

    /// <summary>
    /// log 
    /// </summary>
    public enum SoundClip_Login
    {
        LoginMusic = 4001,
    }

    #endregion

    #region 大厅
    public enum SoundClip_Hall
    {
        Research = 1001,
        HallMusic,
    }

    #endregion

    #region 老虎机和万能转盘

    /// <summary>
    /// Inserting a member here shifts every later value. For example, countDown is 5010 and
    /// bigWinMusic is 5030.
    /// </summary>
    public enum SoundClip_SlotMachine
    {
        button_1 = 5001,
        button_2,
        button_3,
        button_4,
        button_5,
        button_6,
        button_7,
        button_8,
        button_9,
        countDown,
        bgMusic,
        runlight_1,
        runlight_2,
        runlight_3,
        som_1,
        som_2,
        som_3,
        som_4,
        som_5,
        som_6,
        som_7,
        som_8,
        som_9,
        bgWinMusic,
        LuckyMusic,
        eventMusic_1,
        eventMusic_2,
        eventMusic_2_3,
        eventMusic_3,
        bigWinMusic,
    }

    #endregion

    #region 棋牌 六人德州 eg不变
    /// <summary>
    /// bgMusic comes out as 6009, while the slot machine's bgMusic is 5011.
    /// </summary>
    public enum SoundClip_Chess
    {
        button = 6001,
        licensing,
        bonusPoolLottery,
        goldMusic,
        openCard,
        loseMoney,
        bettingTips,
        winning,
        bgMusic
    }

    #endregion
}
