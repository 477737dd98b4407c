/*
 * Converts between local DateTime and millisecond timestamps counted from dt_1970, with an
 * eight-hour shift.
 */
using UnityEngine;
using System;

public class TimeTool
{
    /// <summary>
    /// 使用1970为基础的时间戳（毫秒）
    /// </summary>
    static DateTime dt_1970 = new DateTime(1970, 1, 1);

    /// <summary>
    /// 获取客户端当前时间戳
    /// </summary>
    public static long TimeStamp
    {
        get
        {
            TimeSpan _ts = (DateTime.Now - dt_1970);
            // MillisecondsToDateTime_1970 adds the same eight hours back, so converting TimeStamp
            // returns local now.
            _ts -= TimeSpan.FromHours(8);
            return (long)_ts.TotalMilliseconds;
        }
    }

    /// <summary>
    /// 转换1970毫秒数为日期格式
    /// </summary>
    public static DateTime MillisecondsToDateTime_1970(long milliseconds)
    {
        TimeSpan _ts = TimeSpan.FromMilliseconds(milliseconds) + TimeSpan.FromHours(8);
        return dt_1970 + _ts;
    }
}
