using System;


/// <summary>
/// 竞技场数据
/// </summary>
public class FArenaData : Data
{
    /// <summary>
    /// Values of type. The field stores a plain int, not this enum.
    /// </summary>
    public enum FArenaType
    {
        /// <summary>
        /// 新手场
        /// </summary>
        pt = 1,
        /// <summary>
        /// 晋级场
        /// </summary>
        dj = 2,
        /// <summary>
        /// 决赛场
        /// </summary>
        qm = 3,
        /// <summary>
        /// 8人快速
        /// </summary>
        ks8 = 4,
        /// <summary>
        /// 40人快速
        /// </summary>
        ks40 = 5,
        /// <summary>
        /// 4人快速
        /// </summary>
        ks4 = 6,
        /// <summary>
        /// 飞镖场
        /// </summary>
        fb = 7,
        /// <summary>
        /// 射击场
        /// </summary>
        sgj = 8,

        /// <summary>
        /// 2人快速
        /// </summary>
        ks2 = 9,

        /// <summary>
        /// 斗地主
        /// </summary>
        dt = 10,
    }
    /// <summary>
    /// 竞技场类型
    /// </summary>
    public int type = 0; // 1 2 3..10 

    /// <summary>
    /// 竞技场等级
    /// </summary>
    public int lv = 0;

    /// <summary>
    /// 开启的概率
    /// </summary>
    public int enterRate = 0;

    /// <summary>
    /// 涨降概率范围
    /// </summary>
    public string rateRange = "";

    /// <summary>
    /// 是否能够降级
    /// </summary>
    public int canRateDown = 0;

    /// <summary>
    /// 晋级能力规则
    /// </summary>
    public string rateRule = "";

    /// <summary>
    /// 进入场次消耗
    /// </summary>
    public string enterConsume = "";

    /// <summary>
    /// 统计积分
    /// </summary>
    public int isScoreable = 0;

    /// <summary>
    /// 统计弹药
    /// </summary>
    public int isBulletMoney = 0;

    /// <summary>
    /// 最大弹药数量
    /// </summary>
    public int bulletMax = 0;

    /// <summary>
    /// 组队人数
    /// </summary>
    public int groupActorNum = 0;

    /// <summary>
    /// 开放时间
    /// </summary>
    public string openTime = "";

    /// <summary>
    /// 排名奖励
    /// </summary>
    public string rankAward = "";

    /// <summary>
    /// 背景音乐
    /// </summary>
    public int bgm = 0;

    /// <summary>
    /// 配置文件资源
    /// </summary>
    public int res = 1;

    public int optional = 0;

    public string monsters = "";

    public string fishMoney = "";

    /// <summary>
    /// True only for type 2 and 3, the dj and qm arenas in FArenaType.
    /// </summary>
    public bool IsSing
    {
        get
        {
            return type == 2 || type == 3;
        }
    }

    /// <summary>
    /// 快速场
    /// </summary>
    public bool isQuick
    {
        // Quick matches are ks8, ks40, ks4 and ks2 (4, 5, 6, 9). Every other type, including 10,
        // returns false.
        get
        {
            switch (type)
            {
                case 4:
                case 5:
                case 6:
                case 9:
                    return true;
            }
            return false;
        }
    }

    private int[,] _rankAwardArr = null;

    /// <summary>
    /// Parsed once from rankAward. Pairs are comma-separated here, unlike the ';' used by
    /// FBetLvData.OpenItem, so "1:100,2:50" gives two rows. An empty rankAward throws on first
    /// read.
    /// </summary>
    public int[,] rankAwardArr
    {
        get
        {
            if (_rankAwardArr == null)
            {
                string[] cfgA = rankAward.Split(',');
                _rankAwardArr = new int[cfgA.Length, 2];
                for (int i = 0; i < cfgA.Length; i++)
                {
                    string[] itA = cfgA[i].Split(':');
                    _rankAwardArr[i, 0] = int.Parse(itA[0]);
                    _rankAwardArr[i, 1] = int.Parse(itA[1]);
                }
            }
            return _rankAwardArr;
        }
    }
}
