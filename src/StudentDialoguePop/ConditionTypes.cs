namespace StudentDialoguePop
{
    /// <summary>
    /// When a student dialogue pop may show; an empty condition is Normal.
    /// </summary>
    public enum ConditionTypes
    {
        Normal,
    }
}
