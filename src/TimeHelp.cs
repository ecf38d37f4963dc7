/*
 * Keeps a clock in Unix seconds that prefers a time fetched from public HTTP endpoints over the
 * device clock. Init seeds the stored stamp with local time and starts a retrying coroutine that
 * fires one request per endpoint. It keeps the first parsed stamp that passes a range check and a
 * drift check, then saves it to settings and broadcasts a sync event. Readers go through
 * NowTimeStampTicks, which adds seconds since startup to the stored stamp and, when the sum is
 * outside a fixed range, sets LocalDataManager.RefuseSave and returns device time. The static
 * helpers convert between Unix stamps, DateTime values and day counts.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// 时间管理器
/// </summary>
#pragma warning disable 0649
public class TimeHelp
{
    private const int RETRY_TIME = 10;

    public static TimeHelp _Instance;
    
    /// <summary>
    /// 当前网络连接是否正常作为获取服务器时间的条件之一
    /// </summary>
    public static bool NetVisible => Application.internetReachability != NetworkReachability.NotReachable;

    //时那场戳返回的是秒
    public static int NowTimeStampTicks
    {
        get
        {
            if (IsTimeError)
            {
                // While the sum is out of range, every read sets the refuse flag and opens the
                // error popup again before returning the device clock.
                LocalDataManager.RefuseSave = true;
                MonoSingleton<PopWindowManager>.Instance.OpenWindow<Pop_SaveError>(PopWindowName.Pop_SaveError);
                return NowLocalTimeStampTicks;
            }

            // Seconds since app start plus the stamp stored by Init or by the last accepted sync.
            return (int) UnityEngine.Time.realtimeSinceStartup + Instance.ServerTimeSynced;
        }
    }

    /// <summary>
    /// 判断时间是否异常
    /// </summary>
    public static bool IsTimeError
    {
        get
        {
            if(Instance == null)
            {
                Debug.LogError("TimeHelp Instance 空指针");
                return true;
            }
            // Same sum that NowTimeStampTicks returns, tested against fixed bounds in seconds.
            int stamp =(int) UnityEngine.Time.realtimeSinceStartup + Instance.ServerTimeSynced;
            if (stamp < 1589365325 || stamp > 1735660800)
            {
                Debug.LogError(
                    $"时间异常, 服务器时间={Instance.ServerTimeSynced}，Unity运行时间={(int) UnityEngine.Time.realtimeSinceStartup}，本地时间={NowLocalTimeStampTicks}, 是否已同步={Instance.IsServerTimeSynced},url={Instance.sucSyncFromUrl}");
                return true;
            }

            return false;
        }
    }

    public static DateTime NowDateTime => GetDateTimeFrom1970Ticks_Local(NowTimeStampTicks);
    /// <summary>
    /// UTC now as milliseconds since the epoch, divided by 1000 to get whole seconds.
    /// </summary>
    public static int NowLocalTimeStampTicks => (int) (ConvertDateTimeToInt(DateTime.Now.ToUniversalTime()) / 1000L);

    public static TimeHelp Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new TimeHelp();
            }

            return _Instance;
        }
    }

    public bool IsServerTimeSynced
    {
        get { return _IsServerTimeSynced; }
        private set { _IsServerTimeSynced = value; }
    }

    public bool InSynchronous { get; private set; }

    /// <summary>
    /// 初始化，在http初始化后自行调用
    /// </summary>
    public void Init()
    {  
        // Seeds the stored stamp with device time so NowTimeStampTicks has a value before any
        // endpoint answers.
        ServerTimeSynced = NowLocalTimeStampTicks;
        SyncServerTime();
    }
    
    /// <summary>
    /// 同步服务器时间
    /// </summary>
    public void SyncServerTime()
    {
        // A second call is ignored while a sync loop is running; InSynchronous is cleared only
        // when that loop ends.
        if (InSynchronous) return;
        CoroutineManager.Instance.AddCoroutine("ServerTime", ISyncServerTime());
    }
    
    private IEnumerator ISyncServerTime()
    {
        InSynchronous = true;

        // Polls once per second until some network is reachable before sending anything.
        while (!NetVisible)
        {
            yield return new WaitForSeconds(1);
        }
        // Starts at -1 so the first round counts as 0 and only later rounds are logged as retries.
        int retryTimes = -1;
        while (!IsServerTimeSynced)
        {
            retryTimes++;
            if (retryTimes >= 1)
            {
                Debug.LogError($"重新请求获取服务器时间,次数{retryTimes}");
            }
            // Each round gives every endpoint RETRY_TIME (10 s) to answer, then stops any request
            // still pending before the next round.
            AddSyncCoroutine();
            yield return new WaitForSeconds(RETRY_TIME);
            RemoveSyncCoroutine();
        }
        yield return new WaitUntil(() => IsServerTimeSynced);
        InSynchronous = false;
    }

    void AddSyncCoroutine()
    {
        for (int i = 0,cnt=timeSyncUrls.Length; i < cnt; i++)
        {
            // Keys follow the array index so RemoveSyncCoroutine can stop these requests by the
            // same names.
            var str = "ServerTimeSync_" + i.ToString();
            CoroutineManager.Instance.AddCoroutine(str, ISyncServerTimeRequest(timeSyncUrls[i].url,timeSyncUrls[i].regexMatch));
        }
    }

    void RemoveSyncCoroutine()
    {
        for (int i = 0, cnt = timeSyncUrls.Length; i < cnt; i++)
        {
            var str = "ServerTimeSync_" + i.ToString();
            CoroutineManager.Instance.RemoveCoroutine(str);
        }
    }
    
    /// <summary>
    /// 从url同步服务器事件戳
    /// </summary>
    /// <param name="url">地址</param>
    /// <param name="regexRegular">正则匹配表达式</param>
    /// <returns></returns>
    private IEnumerator ISyncServerTimeRequest(string url,string regexRegular)
    {
        using (WWW www = new WWW(url))
        {
            yield return www;

            // Checked again after the wait because another endpoint may have synced while this
            // request was pending, so the first accepted answer wins.
            if (!IsServerTimeSynced && www.isDone)
            {
                var text = www.text;
                if (!string.IsNullOrEmpty(text))
                {
                    Match match = Regex.Match(text, regexRegular);
                    if (match.Success)
                    {
                        string content = match.Value;
                        // The parsed time is stored in ServerTimeSynced only once it passes the
                        // range and SDK checks; a failed parse or a rejected value leaves the
                        // stored time as it was.
                        if (!IsServerTimeSynced && int.TryParse(content, out int syncedTime))
                        {
                            long minStamp = 1514736000L;
                            long maxStamp = 4102416000L;

                            if (syncedTime < maxStamp && syncedTime > minStamp)
                            {
                                const int interval = 3600;
                                var curUploadStamp = (int) EVVANOR.Tools.GetNowTimeStamp();
                                var diff = syncedTime - curUploadStamp;
                                // Accepts the stamp only within one hour of the value from
                                // GetNowTimeStamp: a difference of 3000 s passes, while 4000 s is
                                // logged and dropped, leaving the flag false so the retry loop
                                // goes on.
                                if (diff < -interval || diff > interval)
                                {
                                    Debug.Log($"NPT时间校验失败");
                                    var error = $"NPT时间校验失败,url={url},读取到的http时间string={content},ntp时间={curUploadStamp}，当前http文本内容：{text},是否取到NTP时间{EVVANOR.GetServerData.IsGetServerTime}";
                                    Debug.LogError($"ServerTimeError:{error}");
                                }
                                else
                                {
                                    ServerTimeSynced = syncedTime;
                                    Debug.Log($"同步时间成功! Time={ServerTimeSynced} , url={url} , content={www.text}");

                                    sucSyncFromUrl = url;
                                    // Set before OnSyncComplete so ServerTimeBackUp, which checks
                                    // this flag, saves the stamp; the retry loop also ends at its
                                    // next check.
                                    IsServerTimeSynced = true;
                                    OnSyncComplete();
                                    RemoveSyncCoroutine();
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    private string SplitString(String text)
    {
        // Returns the first run of 13 or more digits in text, or an empty string when there is
        // none.
        Regex re = new Regex(@"[0-9]{13,}");
        MatchCollection mc = re.Matches(text);
        if (mc.Count == 0)
        {
            Debug.Log("time trans erro ");
            return "";
        }
        Debug.Log(mc[0].Value);
        return mc[0].Value;
    }

    /// <summary>
    /// 在和服务器同步完成后调用
    /// </summary>
    private void OnSyncComplete()
    {
        Debug.Log("Sync suc");
        ServerTimeBackUp();
        EventCentre.Broadcast(GameEventType.OnServerTimeSynced_NoArgs);
    }

    /// <summary>
    /// 在http请求成功了后备份时间戳 保存在本地
    /// 可以再destory中调用 因为在下次进入游戏后会重新获取一次时间

    //pc中对象的析构函数通过debug结果得出并不会调用
    /// </summary>
    private void ServerTimeBackUp()
    {
        if (IsServerTimeSynced)
        {
            // Stored as decimal text under the ServerTime setting and saved at once.
            LocalDataCtrl.Instance._GameSettings.SetString(GameSettingType.ServerTime, ServerTimeSynced.ToString());
            LocalDataCtrl.Instance.SaveSettings();
        }
    }

    #region 工具方法

    public static string GetTimeStamp(DateTime time, int length = 13)
    {
        // Cuts the millisecond count from the left, so length 13 keeps all of a 13-digit value and
        // length 10 leaves whole seconds; a value shorter than length makes Substring throw.
        string ts = ConvertDateTimeToInt(time).ToString();
        return ts.Substring(0, length);
    }

    /// <summary>
    /// 获取 1970年1月1日
    /// </summary>
    /// <returns></returns>
    private static DateTime Get_UTC_1970(DateTimeKind TimeKind = DateTimeKind.Utc)
    {
        return new DateTime(1970, 1, 1, 0, 0, 0, 0, TimeKind);
    }

    public static long ConvertDateTimeToInt(DateTime time)
    {
        DateTime dateutc1970 = Get_UTC_1970();
        // One tick is 100 ns, so dividing the tick difference by 10000 yields milliseconds: one
        // second, 10,000,000 ticks, becomes 1000. The Kind of time is ignored, so a local time
        // gives a count shifted by its UTC offset.
        long t = (time.Ticks - dateutc1970.Ticks) / 10000;  //除10000调整为13位
        return t;
    }

    /// <summary>
    /// 将Unix时间戳转换为c# DateTime时间格式
    /// </summary>
    /// <returns></returns>
    public static DateTime GetDateTimeFrom1970Ticks_Local(long curSeconds)
    {
        DateTime utcTime = Get_UTC_1970(DateTimeKind.Utc);
        utcTime = utcTime.AddSeconds(curSeconds);
        // For example 3600 gives one hour past the epoch in UTC, then converted to the device's
        // time zone.
        return TimeZoneInfo.ConvertTimeFromUtc(utcTime, TimeZoneInfo.Local);
    }

    /// <summary>
    /// 通过时间戳得到具体时间 1970.1.1 00:00:00 至今的时间
    /// </summary>
    /// <param name="dayFrom1970"></param>
    /// <returns></returns>
    public static TimeSpan GetTimeSpanFrom1970Ticks(DateTime dayFrom1970)
    {
        // DateTime subtraction ignores Kind, so a local time yields a span that includes the local
        // UTC offset.
        return dayFrom1970 - Get_UTC_1970();
    }

    /// <summary>
    /// 通过时间戳得到具体时间 1970.1.1 00:00:00 至今的时间
    /// </summary>
    /// <returns></returns>
    public static TimeSpan GetTimeSpanFrom1970Ticks()
    {
        return GetTimeSpanFrom1970Ticks(NowDateTime);
    }

    /// <summary>
    /// 获取时间戳表达的天
    /// </summary>
    public static int GetStampDay(long? timestampSecond = null)
    {
        if (timestampSecond == null)
            timestampSecond = NowTimeStampTicks;
        // Converting to local first makes the day count follow the device's time zone: in UTC+8,
        // stamp 57600 (16:00 UTC on day 0) is local midnight of day 1, so 1 is returned.
        var localTime = GetDateTimeFrom1970Ticks_Local(timestampSecond.Value);
        var ts = GetTimeSpanFrom1970Ticks(localTime);
        return ts.Days;
    }

    /// <summary>
    /// 检查时间的有效性（参数单位分钟）
    /// </summary>
    public static bool IsTime(long time, double interval)
    {
        DateTime givenTime = GetDateTimeFrom1970Ticks_Local(time);
        DateTime windowEnd = NowDateTime.AddMinutes(interval);
        // Both ends are open, so with interval 5 a time exactly five minutes from now is rejected;
        // NowDateTime is read separately for each end.
        DateTime windowStart = NowDateTime.AddMinutes(interval * -1);
        if (givenTime > windowStart && givenTime < windowEnd)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 检测传入的时间是不是当前天 精确到小时  用于公会副本的时间检测
    /// </summary>
    /// <param name="time"></param>
    public static bool IsTime(string time)
    {
        // Keeps the 8 leading digits of the millisecond count of local now; for a 13-digit count
        // that drops 5 digits, so two times match when they fall in the same 100,000 ms block.
        var nowPrefix = GetTimeStamp(NowDateTime, 8);
        if (nowPrefix.Equals(time))
        {
            return true;
        }
        return false;
    }
    
    #endregion 获取一天的时间
	/// <summary>              
    /// 时间相关记录
    /// </summary>
    private string sucSyncFromUrl;

    /// <summary>
    /// 取得的服务器的时间戳字符串 最长维持当天的时间戳
    /// 比如 今天Int32 1508161648  2020-07-14 12:00:00 - 今天Int32 1594641600  2020-07-14 23:59:59
    /// 当天的时间戳是起始时间 所以我们显示天数时间用时间戳计算会有少一天的现象 所以往后跑1天
    /// </summary>
    private int ServerTimeSynced;

    /// <summary>
    /// 当与服务器同步后为True，否则只能使用客户端时间
    /// </summary>
    private bool _IsServerTimeSynced;

    /// <summary>
    /// 时间信息
    /// </summary>
    private TimeSyncInfo[] timeSyncUrls = new TimeSyncInfo[]
    {
        new TimeSyncInfo("https://api.m.taobao.com/rest/api3.do?api=mtop.common.getTimestamp", "(?<=\"t\":\")[0-9]{10}"),
        new TimeSyncInfo("https://www.hko.gov.hk/cgi-bin/gts/time5a.pr?a=2", "(?<=0\\=)[0-9]{10}"),
        new TimeSyncInfo("https://www.papabox.cn/api/time_json.php", "(?<=\"time\":)[0-9]{10}"),
    };

    
    /// <summary>
    /// Pairs an endpoint URL with a pattern whose lookbehind is not part of the match, so
    /// Match.Value in ISyncServerTimeRequest holds only the digits that int.TryParse reads.
    /// </summary>
    public class TimeSyncInfo
    {
        public string url;
        public string regexMatch;
        
        public TimeSyncInfo(string url, string regexMatch)
        {
            this.url = url;
            this.regexMatch = regexMatch;
        }
    }
}
#pragma warning restore 0649
