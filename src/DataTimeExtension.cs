using System;
using UnityEngine;

public class DataTimeExtensionConst {
    /// <summary>
    /// 返回时间格式
    /// </summary>
    public const string DateTimeFormatString = "yyyy-MM-dd HH:mm:ss";

    /// <summary>
    /// 只返回 小时和分钟
    /// </summary>
    public const string DateHmFormatString = "yyyy-MM-dd HH:mm";

    /// <summary>
    /// 只返回日期
    /// </summary>
    public const string DateFormatString = "yyyy-MM-dd";

    /// <summary>
    /// 时间戳值
    /// </summary>
    public const long TiksUtc1970 = 621355968000000000L;
}

public static class DateTimeExtension {
    /// <summary>
    /// 时间转换为时间戳
    /// </summary>
    /// <param name="dt">时间转</param>
    /// <param name="millisecond">是否为毫秒 false为秒单位</param>
    /// <returns>换算后时间戳值</returns>
    public static long ToTimestamp(this DateTime dt, bool millisecond = false) {
        // Divisor in ticks: 10,000 per millisecond, 10,000,000 per second.
        long ticksPerUnit = millisecond ? TimeSpan.TicksPerMillisecond : TimeSpan.TicksPerSecond;
        // Unspecified-kind values are treated as local before conversion. Example: 1970-01-01
        // 00:00:10 UTC gives 10, or 10000 in milliseconds. Integer division truncates toward zero.
        return (dt.ToUniversalTime().Ticks - DataTimeExtensionConst.TiksUtc1970) / ticksPerUnit;
    }

    /// <summary>
    /// 时间戳转换为时间
    /// </summary>
    /// <param name="timestamp">Unix时间戳</param>
    /// <param name="localTime">是否为本地时间 true:换算本地时间</param>
    /// <param name="millisecond">是否为毫秒 false为秒单位</param>
    /// <returns>换算后时间</returns>
    public static DateTime? ToDateTime(this long timestamp, bool localTime = false, bool millisecond = false) {
        try {
            long ticksPerUnit = millisecond ? TimeSpan.TicksPerMillisecond : TimeSpan.TicksPerSecond;
            // Ticks outside the DateTime range throw, and the catch turns that into a logged error
            // and null.
            DateTime dt = new DateTime(DataTimeExtensionConst.TiksUtc1970 + timestamp * ticksPerUnit, DateTimeKind.Utc);
            // Without localTime the result stays in UTC.
            if (localTime) {
                dt = dt.ToLocalTime();
            }
            return dt;
        }
        catch (Exception) {
            Debug.LogError(string.Format("时间戳转本地时间错误:{0}", timestamp));
            return null;
        }

    }

    /// <summary>
    /// 时间戳转换为时间
    /// </summary>
    /// <param name="timestamp">Unix时间戳 int类型</param>
    /// <param name="localTime">是否为本地时间 true:换算本地时间</param>
    /// <param name="millisecond">是否为毫秒 false为秒单位</param>
    /// <returns>换算后时间</returns>
    public static DateTime? ToDateTime(this string timestamp, bool localTime = false, bool millisecond = false) {
        long stamp;
        // Null, empty or non-numeric text returns null without logging.
        if (long.TryParse(timestamp, out stamp)) {
            return ToDateTime(stamp, localTime, millisecond);
        }
        return null;
    }
}
