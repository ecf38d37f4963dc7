/*
 * Builds one achievement tracker for each configured achievement, links it to saved progress and
 * config, and pays out rewards when a bonus is claimed. At initialization, each config entry
 * becomes a BaseAchieve subclass, chosen by its condition type and keyed by config ID. At game
 * start, every tracker is initialized so it can begin listening for game events. Trackers read
 * their saved state and config back through GetAchieve and GetConfig, which depend on the local
 * data and config singletons. The AchieveGetBonus event, raised by a tracker, is handled in
 * OnAchieveGetBonus, which adds HP, stars and learn points and shows a summary message.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

namespace Achieve
{
    public class AchieveCtrl : BaseCtrl<AchieveCtrl>
    {
        public AchieveState _AchieveState { get { return Singleton<LocalDataCtrl>.Instance._AchieveState; } }
        public AchieveConfigs _AchieveConfigs { get { return Singleton<LocalConfigsCtrl>.Instance._AchieveConfigs; } }
        /// <summary>
        /// Keyed by config ID. An entry is null when its condition type has no tracker class, so
        /// readers use null-conditional access.
        /// </summary>
        public Dictionary<string, BaseAchieve> _Achieves { get; } = new Dictionary<string, BaseAchieve>();

        /// <summary>
        /// Trackers are created here but only start observing events in OnGameStart.
        /// </summary>
        protected override void Initialize()
        {
            InitializeAchieves();
            EventCentre.AddListener<AchieveGetBonusArgs>(GameEventType.AchieveGetBonus, OnAchieveGetBonus);

        }

        private void InitializeAchieves()
        {
            InitAchieves();
        }

        protected override void OnGameStart()
        {
            foreach (var item in this._Achieves)
            {
                // Null entries from unknown condition types are skipped, and InitAchieve itself
                // ignores repeated calls.
                item.Value?.InitAchieve();
            }
        }

        private void InitAchieves()
        {
            AchieveConfig config = null;
            foreach (var item in _AchieveConfigs._Dic)
            {
                config = item.Value;
                switch (config._ConditionType)
                {
                    case ConditionType.StudentCollection:
                        _Achieves[config.ID] = new Achieve_StudentCollection();
                        break;
                    case ConditionType.FirstXXXScore:
                        _Achieves[config.ID] = new Achieve_FirstXXXScore();
                        break;
                    case ConditionType.AllBestScore:
                        _Achieves[config.ID] = new Achieve_AllBestScore();
                        break;
                    case ConditionType.ExStudentCollection:
                        _Achieves[config.ID] = new Achieve_ExStudentCollection();
                        break;
                    default:
                        // Storing null keeps the ID as a key in _Achieves, and the warning records
                        // which condition could not be parsed.
                        _Achieves[config.ID] = null;
                        Debug.LogWarning("成就解析失败,ID = " + config.ID + " , Condition = " + config.ConditionType);
                        break;
                }
                // The tracker needs its ID before anything else, because its data and config
                // properties look themselves up by that ID.
                _Achieves[config.ID]?.SetAchieveID(config.ID);
            }
        }

        public AchieveData GetAchieve(string id)
        {
            // Never returns null, because the state creates and stores a fresh record for an
            // unknown ID.
            return _AchieveState.GetData(id);
        }
        public AchieveConfig GetConfig(string id)
        {
            // Returns null for an unknown ID instead of throwing.
            _AchieveConfigs._Dic.TryGetValue(id, out var result);
            return result;
        }



        /// <summary>
        /// Builds the reward line shown to the player. For example, BonusHP "5", BonusStar "0" and
        /// an empty BonusLearnPoint give only the heart emoji tag, then 5, then two spaces. Learn
        /// points are formatted with BigDecimal.ToScientific, while HP and stars are shown as
        /// written.
        /// </summary>
        public string GetBonusEmojiString(AchieveConfig config)
        {
            var builder = new StringBuilder();
            var bonus = config.BonusHP;
            // An empty value or "0" means there is no reward of that kind, so it is left out of
            // the line.
            if (!string.IsNullOrEmpty(bonus) && bonus != "0")
            {
                builder.Append("[" + Emoji.EmojiID.HeartPoint + "]" + bonus + "  ");
            }
            bonus = config.BonusStar;
            if (!string.IsNullOrEmpty(bonus) && bonus != "0")
            {
                builder.Append("[" + Emoji.EmojiID.StarPoint + "]" + bonus + "  ");
            }
            bonus = config.BonusLearnPoint;
            if (!string.IsNullOrEmpty(bonus) && bonus != "0")
            {
                builder.Append("[" + Emoji.EmojiID.LearnPoint + "]" + BigDecimal.ToScientific(bonus) + "  ");
            }
            return builder.ToString();
        }

        private void OnAchieveGetBonus(AchieveGetBonusArgs args)
        {
            // Uses the same skip rule as GetBonusEmojiString. HP and stars are parsed with
            // Int32.Parse, so they must be integer strings, while learn points are passed on as a
            // string.
            var config = args._CompletedAchieve._AchieveConfig;
            var bonus = config.BonusHP;
            if (!string.IsNullOrEmpty(bonus) && bonus != "0")
            {
                Singleton<PlayerDataCtrl>.Instance.AppendHp(System.Int32.Parse(bonus), false);
            }
            bonus = config.BonusStar;
            if (!string.IsNullOrEmpty(bonus) && bonus != "0")
            {
                Singleton<PlayerDataCtrl>.Instance.AppendStarPoint(System.Int32.Parse(bonus), false);
            }
            bonus = config.BonusLearnPoint;
            if (!string.IsNullOrEmpty(bonus) && bonus != "0")
            {
                Singleton<PlayerDataCtrl>.Instance.AppendLearnPoint(bonus, false);
            }
            // Shows the summary built by GetBonusEmojiString, so the rewards granted and the
            // rewards displayed follow the same rule.
            UIRoot.Instance.ShowMessageCenter(GetBonusEmojiString(config));
        }

    }


}
