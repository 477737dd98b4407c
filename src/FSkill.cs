/// <summary>
/// Skill row. prevId points at the preceding skill, and the text columns such as consume and buff1
/// to buff3 stay unparsed in this class.
/// </summary>
public class FSkill : Data
{

    /// <summary>
    /// 技能类型
    /// </summary>
    public int type = 0;

    /// <summary>
    /// 上个技能
    /// </summary>
    public int prevId = 0;

    /// <summary>
    /// 技能品质
    /// </summary>
    public int qulity = 0;

    /// <summary>
    /// 小技能老虎显示
    /// </summary>
    public int tiger = 0;

    /// <summary>
    /// 技能书
    /// </summary>
    public string bookId = "";

    /// <summary>
    /// 升级消耗
    /// </summary>
    public string consume = "";

    /// <summary>
    /// 作用对象
    /// </summary>
    public int obj = 0;

    /// <summary>
    /// 技能cd
    /// </summary>
    public int cd = 0;

    /// <summary>
    /// buff1
    /// </summary>
    public string buff1 = "";

    /// <summary>
    /// buff2
    /// </summary>
    public string buff2 = "";

    /// <summary>
    /// buff3
    /// </summary>
    public string buff3 = "";

    /// <summary>
    /// 解锁VIP等级
    /// </summary>
    public int releaseVip = 0;

    /// <summary>
    /// 释放音效
    /// </summary>
    public int sound = 0;

    /// <summary>
    /// 释放特效
    /// </summary>
    public int res = 0;

    /// <summary>
    /// 技能图标
    /// </summary>
    public int skillPic = 0;

    /// <summary>
    /// 显示技能的显示等级
    /// </summary>
    public int showLv = 0;

}
