/*
 * Serializable string row whose condition type can also be read as a ConditionTypes value.
 */
using UnityEngine;

namespace StudentDialoguePop
{
    [System.Serializable]
    public class DialoguePopConfig
    {
        public string ID;
        public string ConditionType;
        public string ConditionValue1;
        public string ConditionValue2;
        public string LanguageID;
        public ConditionTypes _ConditionType
        {
            get
            {
                if (string.IsNullOrEmpty(ConditionType))
                {
                    return ConditionTypes.Normal;
                }
                // Null or empty text maps to Normal; otherwise the text must be an integer, so "2"
                // casts to value 2 and non-numeric text makes int.Parse throw.
                return (ConditionTypes)int.Parse(ConditionType);
            }
        }
    
    }
}
