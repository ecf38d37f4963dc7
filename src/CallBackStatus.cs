/// <summary>
/// Two-state callback result; SUCCEED is 0, so an unset value reads as success.
/// </summary>
public enum CallBackStatus
{
    SUCCEED,
    FAILURE
}
