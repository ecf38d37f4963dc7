namespace GuideSystem
{
    /// <summary>
    /// The guide groups; a member's name is the settings key of its saved progress.
    /// </summary>
    public enum GuideGroupID
    {
        Null,
        Riddle,
        HangUpGame,
        TeacherOffice,
        AnswerGame,
    }
}
