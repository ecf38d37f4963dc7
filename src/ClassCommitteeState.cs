/// <summary>
/// Values are given explicitly, so reordering the members keeps their numbers.
/// </summary>
public enum ClassCommitteeState
{
	/// <summary>
	/// 没有班委
	/// </summary>
	Null = 0,
	/// <summary>
	/// 在职
	/// </summary>
	Work = 1,
	/// <summary>
	/// 裁撤
	/// </summary>
	Exit = 2
}
