/// <summary>
/// Holds numeric settings such as speed, award rate, resource ids, zOrder (default 1) and lock
/// priority.
/// </summary>
public class FFishData : Data
{

    public int speed = 0;

    public int awardRate = 0;

    public int noticeRes = 0;

    public int res = 0;

    public int zOrder = 1;

    public int fishDead = 0;

    public int showBaofu = 0;

    public string speciesOfNote = "";

    public int modelControl = 0;

    public int modelSize = 0;

    public int lockPriority = 0;
}
