using UnityEngine;

public class Log
{
    // 调试信息
    public static void i(object message) {
        Debug.Log(message);
    }

    // 警告
    public static void w(object message) {
        Debug.LogWarning(message);
    }

    // 错误
    public static void e(object message) {
        Debug.LogError(message);
    }

    /// <summary>
    /// Errors are written only when EVVANOR.Platform.IsDebug is true; otherwise the message is
    /// dropped.
    /// </summary>
    public static void report(object message) { 
        if (EVVANOR.Platform.IsDebug) {
            e(message);
        }
    }
}
