/// <summary>
/// How IRewardPlayer.PlayReward ended: its own network showed, the A_Auto fallback showed, or nothing could.
/// </summary>
public enum RewardPlayResult
{
    ViableAndSuc,
    FallbackSuc,
    NofillAny
}
