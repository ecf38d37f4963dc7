/*
 * Per-question answer record, stored as values in AnswerGameCtrl._AnswerStatistics by question ID.
 */
namespace AnswerGameSystem
{
    public class AnswerState
    {
        public string QuestionID;
        public string ShownAnswerID;
        public int Order;
        public bool IsComplete;
        public bool AnswerChooseRight;
        public int WatchAdTimes;
    }
}
