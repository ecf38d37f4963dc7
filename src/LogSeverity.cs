/// <summary>
/// Levels ordered 0 to 6 from Log to LogException, so value comparisons follow declaration order.
/// </summary>
public enum LogSeverity
{
    Log,
    LogDebug,
    LogInfo,
    LogWarning,
    LogAssert,
    LogError,
    LogException
}
