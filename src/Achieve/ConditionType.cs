namespace Achieve
{
    /// <summary>
    /// What an achievement counts; the config holds the number.
    /// </summary>
    public enum ConditionType
    {
        StudentCollection,
        FirstXXXScore,
        AllBestScore,
        ExStudentCollection,
    }
}
