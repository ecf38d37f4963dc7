/// <summary>
/// Bonus kinds for answers, with Null at 0 as the value of any unset field.
/// </summary>
public enum AnswerBonusType
{
    Null,
    ClassCommittee,
    LearnPoint,
    StarPoint
}
