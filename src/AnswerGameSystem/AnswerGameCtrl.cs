using System.Collections.Generic;

namespace AnswerGameSystem
{
    /// <summary>
    /// The answer state of each question of the answer game, by question ID.
    /// </summary>
    public class AnswerGameCtrl : Singleton<AnswerGameCtrl>
    {
        public Dictionary<string, AnswerState> _AnswerStatistics = new Dictionary<string, AnswerState>();
    }
}
