/*
 * Static helpers built on DateTime and TimeSpan, for countdown work: fixed offsets from a given
 * time, differences between two times, and second counts written as zero-padded clock text.
 */
using System;
using UnityEngine;

public class TimeTool
{
    public TimeTool()
    {

    }

    /// <summary>
    /// 获取明天时间
    /// </summary>
    public static DateTime GetFutureTime()
    {
        // .Date removes the time of day, so this is local midnight at the start of tomorrow.
        return DateTime.Now.AddDays(1d).Date;
    }

    /// <summary>
    /// 获取现在的时间
    /// </summary>
    public static DateTime GetNowTime()
    {
        return DateTime.Now;
    }

    /// <summary>
    /// 计算时间差
    /// </summary>
    public static double GetLeadTime(DateTime d1,DateTime d2) {
        // Positive when d1 is later. For example, 36 hours apart gives 1.5.
        TimeSpan tSpan = d1 - d2;
        return tSpan.TotalDays;
    }
    /// <summary>
    /// 计算时间差
    /// </summary>
    public static float GetLeadSecondsTime(DateTime d1, DateTime d2)
    {
        TimeSpan tSpan = d1 - d2;

        // Rounded to whole seconds but returned as a float.
        return Mathf.Round((float)tSpan.TotalSeconds) ;
    }

    /// <summary>
    /// 获取当前时间 6时间之后
    /// </summary>
    public static DateTime getSixHourTime(DateTime now)
    {
        return now.AddHours(6);
    }

    /// <summary>
    /// 时间转换 00；00：00
    /// </summary>
    public static string GetTime(float time)
    {
        // For example, 3725 seconds gives h 1, m floor(62.08 - 60) = 2 and s 3725 - 120 - 3600 =
        // 5, so the text is "01:02:05".
        float h = Mathf.FloorToInt(time / 3600f);
        float m = Mathf.FloorToInt(time / 60f - h * 60f);
        float s = Mathf.FloorToInt(time - (m * 60f) - (h * 3600f));
        return h.ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00");
    }

    public static DateTime GerMinute(DateTime now)
    {
        return now.AddMinutes(8);

    }
    /// <summary>
    /// 时间转换 00：00
    /// </summary>
    public static string GetMinuteTime(float time)
    {
        float h = Mathf.FloorToInt(time / 3600f);
        float m = Mathf.FloorToInt(time / 60f - h * 60f);
        float s = Mathf.FloorToInt(time - (m * 60f) - (h * 3600f));
        // Hours are dropped but minutes still wrap at 60, so 3725 seconds shows "02:05".
        return  m.ToString("00") + ":" + s.ToString("00");
    }
}
