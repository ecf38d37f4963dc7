/*
 * Defines the achievement tracker base class and its four condition-specific subclasses. Each
 * tracker stores only its ID and fetches its saved data and config through AchieveCtrl on every
 * access. InitAchieve runs once; for an unfinished achievement it subscribes to the relevant game
 * event and checks progress immediately. When a subclass detects its condition, it calls
 * SetAchieveComplete, which fills progress, marks the achievement done, broadcasts, saves and
 * unsubscribes. Claiming the reward is a separate step through GetAchieveBonus, which broadcasts
 * the event that AchieveCtrl handles.
 */
using UnityEngine;
namespace Achieve
{
    public abstract class BaseAchieve
    {
        public string ID { get; private set; }
        public virtual string CurrentProgress { get { return _AchieveData.CurrentProgress; } }
        public virtual string NeedValue { get { return _AchieveConfig.NeedValue; } }
        /// <summary>
        /// Looked up on every access, so it reflects whatever record the saved state holds now,
        /// including a fresh one created after OnReset clears the state.
        /// </summary>
        public AchieveData _AchieveData { get { return Singleton<AchieveCtrl>.Instance.GetAchieve(ID); } }
        public AchieveConfig _AchieveConfig { get { return Singleton<AchieveCtrl>.Instance.GetConfig(ID); } }
        public bool _Inited { get; private set; }
        public void SetAchieveID(string achieveID)
        {
            ID = achieveID;
        }
        public void InitAchieve()
        {
            // The _Inited guard stops repeated calls from adding a second event listener.
            if (_Inited) { return; }
            _Inited = true;
            // Finished achievements never subscribe, so they neither track progress nor complete
            // again.
            if (!_AchieveData.HasDone)
            {
                ObserveProgress();
                // Checks progress immediately, so a condition already met before subscribing is
                // detected without waiting for an event.
                UpdateProgress();
            }
        }

        protected abstract void ObserveProgress();
        protected abstract void RemoveObserve();

        public virtual void UpdateProgress()
        {
            // The base version only notifies listeners. Subclasses call it first and then test
            // their own condition.
            EventCentre.Broadcast<AchieveProgressUpdateArgs>(GameEventType.AchieveProgressUpdate, new AchieveProgressUpdateArgs(this));
        }
        protected virtual void SetAchieveComplete()
        {
            // Stops a second broadcast and save if a subclass reports completion again.
            if (_AchieveData.HasDone)
            {
                Debug.LogWarning("Achieve " + ID + " Has Complete But You Try To Set Complete");
                return;
            }
            // Sets progress to MaxProgress, which SetProgressInt clamps to NeedValue.
            this.SetProgressInt(_AchieveConfig.MaxProgress);
            _AchieveData.HasDone = true;
            EventCentre.Broadcast<AchieveCompleteArgs>(GameEventType.AchieveComplete, new AchieveCompleteArgs(this));
            // The done flag is saved at once, and then the listener is dropped because a finished
            // achievement no longer tracks progress.
            Singleton<LocalDataCtrl>.Instance.SaveAchieve();
            RemoveObserve();
        }

        public virtual void GetAchieveBonus()
        {
            // Claiming twice does nothing, and claiming before completion shows a hint instead of
            // paying out.
            if (_AchieveData.HasGetBonus) { return; }
            if (!_AchieveData.HasDone)
            {
                MonoSingleton<UIHints>.Instance.ShowText("成就尚未完成");
                return;
            }
            // The flag is set before the broadcast, and the save after it, so the saved data
            // includes the claimed state.
            _AchieveData.HasGetBonus = true;
            EventCentre.Broadcast<AchieveGetBonusArgs>(GameEventType.AchieveGetBonus, new AchieveGetBonusArgs(this));
            Singleton<LocalDataCtrl>.Instance.SaveAchieve();
        }

        /// <summary>
        /// Clamps the value into 0..NeedValue. For example, 7 with NeedValue "5" stores "5", and -2
        /// stores "0". If the stored progress or NeedValue is not an integer, the FormatException
        /// is swallowed and progress is left unchanged.
        /// </summary>
        protected virtual void SetProgressInt(int newProgress)
        {
            try
            {
                var curr = int.Parse(_AchieveData.CurrentProgress);
                var max = int.Parse(NeedValue);
                this.SetProgressInt(Mathf.Clamp(newProgress, 0, max).ToString());
            }
            catch (System.FormatException)
            {

            }
        }

        /// <summary>
        /// Writes the string as given, with no clamping.
        /// </summary>
        protected virtual void SetProgressInt(string newProgress)
        {
            _AchieveData.CurrentProgress = newProgress;
        }
    }

    public class Achieve_StudentCollection : BaseAchieve
    {
        /// <summary>
        /// Counts every entry in studentTotal, and NeedValue is compared against this count.
        /// </summary>
        public int CurrentStudentCount { get { return Singleton<PlayerDataCtrl>.Instance._PlayerData.studentTotal.Count; } }
        protected override void ObserveProgress()
        {
            EventCentre.AddListener(GameEventType.OnGetStudent_NoArgs, OnGetStudent);
        }
        protected override void RemoveObserve()
        {
            EventCentre.RemoveListener(GameEventType.OnGetStudent_NoArgs, OnGetStudent);
        }
        private void OnGetStudent()
        {
            UpdateProgress();
        }
        /// <summary>
        /// Completes once the student count reaches NeedValue, for example 10 students against
        /// "10". Progress is only written here through the fill that happens on completion.
        /// </summary>
        public override void UpdateProgress()
        {
            base.UpdateProgress();
            var val = int.Parse(_AchieveConfig.NeedValue);
            if (CurrentStudentCount >= val)
            {
                SetAchieveComplete();
            }
        }
    }

    public class Achieve_FirstXXXScore : BaseAchieve
    {
        protected override void ObserveProgress()
        {
            EventCentre.AddListener<PopFinalTestCompleteArgs>(GameEventType.PopFinalTestComplete, OnFinalTestComplete);
        }

        protected override void RemoveObserve()
        {
            EventCentre.RemoveListener<PopFinalTestCompleteArgs>(GameEventType.PopFinalTestComplete, OnFinalTestComplete);
        }

        /// <summary>
        /// NeedValue is an index into the score distribution. The achievement completes if any
        /// bucket at or above that index has a count above zero. For example, index 2 with
        /// distribution [3,0,0,1] completes through index 3.
        /// </summary>
        private void OnFinalTestComplete(PopFinalTestCompleteArgs args)
        {
            var needIndex = int.Parse(_AchieveConfig.NeedValue);
            var scoreDistribute = args._ScoreCreator.simulate._scoreDistribute;
            // An index outside the array is logged as a config error, and the achievement does not
            // complete.
            if (needIndex < 0 || needIndex >= scoreDistribute.Length)
            {
                Debug.LogError(string.Format("AchieveConfigError : needScoreStage = {0}", needIndex));
                return;
            }
            for (var idx = needIndex; idx < scoreDistribute.Length; idx++)
            {
                var scoreCounter = scoreDistribute[idx];
                if (scoreCounter > 0)
                {
                    SetAchieveComplete();
                    break;
                }
            }
        }

        public override void UpdateProgress()
        {
            base.UpdateProgress();
        }
    }

    public class Achieve_AllBestScore : BaseAchieve
    {
        protected override void ObserveProgress()
        {
            EventCentre.AddListener<PopFinalTestCompleteArgs>(GameEventType.PopFinalTestComplete, OnFinalTestComplete);
        }

        protected override void RemoveObserve()
        {
            EventCentre.RemoveListener<PopFinalTestCompleteArgs>(GameEventType.PopFinalTestComplete, OnFinalTestComplete);
        }

        private void OnFinalTestComplete(PopFinalTestCompleteArgs args)
        {
            var scoreDistribute = args._ScoreCreator.simulate._scoreDistribute;
            // Completes only when the last bucket of the distribution equals 36 exactly.
            if (scoreDistribute[scoreDistribute.Length - 1] == 36)
            {
                SetAchieveComplete();
            }
        }

        public override void UpdateProgress()
        {
            base.UpdateProgress();
        }
    }

    public class Achieve_ExStudentCollection : BaseAchieve
    {

        protected override void ObserveProgress()
        {
            EventCentre.AddListener<OnCharacterLevelUpFirstArgs>(GameEventType.OnCharacterLevelUpFirst, OnGetExStudent);
        }
        protected override void RemoveObserve()
        {
            EventCentre.RemoveListener<OnCharacterLevelUpFirstArgs>(GameEventType.OnCharacterLevelUpFirst, OnGetExStudent);
        }
        private void OnGetExStudent(OnCharacterLevelUpFirstArgs args)
        {
            UpdateProgress();
        }

        /// <summary>
        /// Counts owned characters with Level above zero and stores that count as progress before
        /// comparing. For example, 3 levelled characters against NeedValue "5" store "3" and the
        /// achievement stays open.
        /// </summary>
        public override void UpdateProgress()
        {
            base.UpdateProgress();
            var dicOwnChar = Singleton<Character.CharacterCtrl>.Instance._PlayerCharacterData._DicCharacters;
            var currentCount = 0;
            foreach (var item in dicOwnChar)
            {
                if (item.Value.Level > 0)
                {
                    currentCount++;
                }
            }
            var needCount = int.Parse(_AchieveConfig.NeedValue);
            // Progress is stored before the completion check, and SetAchieveComplete then
            // overwrites it with the clamped MaxProgress.
            SetProgressInt(currentCount);
            if (currentCount >= needCount)
            {
                SetAchieveComplete();
            }
        }
    }
}
