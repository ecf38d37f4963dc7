using System;

namespace Achieve
{
    /// <summary>
    /// One achievement of the config table. ConditionType is the number of a ConditionType member.
    /// </summary>
    [Serializable]
    public class AchieveConfig
    {
        public string ID;
        public string NameID;
        public string ConditionType;
        public string NeedValue;
        public int MaxProgress;
        public string BonusHP;
        public string BonusStar;
        public string BonusLearnPoint;

        public Achieve.ConditionType _ConditionType
        {
            get { return (Achieve.ConditionType)int.Parse(ConditionType); }
        }
    }
}
