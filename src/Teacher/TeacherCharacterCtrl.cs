using System.Collections.Generic;

namespace Teacher
{
    /// <summary>
    /// The office's teachers; each entry is one teacher's level.
    /// </summary>
    public class TeacherCharacterCtrl : Singleton<TeacherCharacterCtrl>
    {
        public List<int> _TeacherLevels = new List<int>();

        public int GetTotalLv()
        {
            int total = 0;
            foreach (var level in _TeacherLevels)
            {
                total += level;
            }
            return total;
        }
    }
}
