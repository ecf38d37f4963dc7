/*
 * Holds the saved progress for each achievement. A dictionary serves lookups, and its contents are
 * mirrored into a list because Unity serialization stores lists but not dictionaries. The
 * serialization callbacks convert between the two around each save and load.
 */
using UnityEngine;

using System.Collections.Generic;

namespace Achieve
{
    [System.Serializable]
    public class AchieveState : ILocalData, ISerializationCallbackReceiver
    {
        /// <summary>
        /// The live lookup. _Datas is only the serialized copy, refreshed before serialization and
        /// read back after deserialization.
        /// </summary>
        public Dictionary<string, AchieveData> _Dic = new Dictionary<string, AchieveData>();
        [SerializeField]
        private List<AchieveData> _Datas = new List<AchieveData>();

        public void OnAfterDeserialize()
        {
            Utility_DicSerializ<AchieveData, string>.List2Dic(_Datas, out _Dic, x => x.ID);
        }

        public void OnBeforeSerialize()
        {
            Utility_DicSerializ<AchieveData, string>.Dic2List(_Dic, out _Datas);
        }

        public void OnReset()
        {
            _Datas = new List<AchieveData>();
            _Dic = new Dictionary<string, AchieveData>();
        }

        /// <summary>
        /// Creates missing records on demand. For example, an unknown ID yields a new entry with
        /// progress "0", not done and bonus unclaimed, and it is stored so later calls return the
        /// same object.
        /// </summary>
        public AchieveData GetData(string id)
        {
            AchieveData result = null;
            this._Dic.TryGetValue(id, out result);
            if (result == null)
            {
                result = new AchieveData(id);
                this._Dic[id] = result;
            }
            return result;
        }
    }

    [System.Serializable]
    public class AchieveData
    {
        public string ID;
        public bool HasDone;
        public bool HasGetBonus;
        public string CurrentProgress;
        public AchieveData(string ID)
        {
            this.ID = ID;
            this.CurrentProgress = "0";
            this.HasGetBonus = false;
            this.HasDone = false;
        }
    }
}
