/*
 * Estimates the offset between the client and server clocks and converts server timestamps with
 * it. setClock clears the samples and sends five time requests. Each reply records client time
 * minus server time, and the fifth reply sets the static average that getServerTime and
 * getDataTime apply. The reply listener is registered once, in the private constructor reached
 * through Clock.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using NetTool;
using com.hawk.model;

public class GameClock
{
    private static GameClock _clock;
    public static GameClock Clock
    {
        get
        {
            if (_clock == null)
            {
                _clock = new GameClock();
            }
            return _clock;
        }
    }

    /// <summary>
    /// 计算服务器与客户端时间差的 总数
    /// </summary>
    public static long TIME_DIFFERENCE = 0;
    /// <summary>
    /// Offsets in milliseconds, one per reply received since the last setClock.
    /// </summary>
    List<long> sTime = new List<long>();
    int maxRequestNum = 5;

    GameClock()
    {
        Net.addMessageListener(MesOpcode.GET_SERVER_TIME, netCallBack_GetServerTime);
    }
    public void destroy()
    {
        _clock = null;
    }

    /// <summary>
    /// 设置客户端与服务器时间差
    /// </summary>
    public void setClock()
    {
        sTime.Clear();
        for (int i = 0; i < maxRequestNum; i++)
        {
            Net.send(Net.HeartbeatLocation, MesOpcode.GET_SERVER_TIME, true);
        }
    }

    /// <summary>
    /// 获取服务器发送的消息返回时间
    /// </summary>
    private void netCallBack_GetServerTime(NetPacket packet)
    {
        com.hawk.model.CommonData _commondata = packet.getBody<CommonData>();
        // Positive when the client clock is ahead; it also includes the reply's travel time, since
        // the client stamp is taken on arrival.
        long _diff = TimeTool.TimeStamp - _commondata.longNum;

        sTime.Add(_diff);

        // The average is computed only when exactly five offsets are stored; later replies are
        // ignored.
        if (sTime.Count != maxRequestNum)
            return;
        long serTime = 0;
        for (int i = 0; i < sTime.Count; i++)
        {
            serTime += sTime[i];
        }
        // Integer division truncates: offsets 100, 102, 98, 101 and 100 sum to 501 and give 100.
        TIME_DIFFERENCE =serTime/ maxRequestNum;
    }

    /// <summary>
    /// 时间戳与此时时间差
    /// </summary>
    public TimeSpan getDiff_DataTime(long time)
    {
        // Positive while the converted moment is still ahead of local now.
        DateTime _dt = getDataTime(time);
        TimeSpan _ts = _dt - DateTime.Now;
        return _ts;
    }

    /// <summary>
    /// 获取服务器时间
    /// </summary>
    public DateTime getServerTime()
    {
        TimeSpan _ts = new TimeSpan(DateTime.Now.Ticks);
        // Shifts local now back by the offset; with an offset of 2000 the result is two seconds
        // earlier than DateTime.Now.
        _ts = TimeSpan.FromMilliseconds((long)_ts.TotalMilliseconds - TIME_DIFFERENCE);
        DateTime _dt = new DateTime(0) + _ts;
        return _dt;
    }

    /// <summary>
    /// 时间戳转换
    /// </summary>
    public DateTime getDataTime(long time)
    {
        // Moves a server timestamp onto the client clock: with an offset of 2000, server stamp
        // 10000 becomes 12000 before conversion.
        return TimeTool.MillisecondsToDateTime_1970(time + TIME_DIFFERENCE);
    }
}
