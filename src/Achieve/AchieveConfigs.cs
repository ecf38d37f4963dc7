using System.Collections.Generic;
using DataCode;
using UnityEngine;

namespace Achieve
{
    /// <summary>
    /// The achievement table of the gamedatas bundle, keyed by ID.
    /// </summary>
    public class AchieveConfigs : SimpleConfigs<AchieveConfig, string>
    {
        [SerializeField] private List<AchieveConfig> achieveConfigs;

        protected override List<AchieveConfig> _List { get => achieveConfigs; set => achieveConfigs = value; }

        protected override string GetID(AchieveConfig instance)
        {
            return instance.ID;
        }
    }
}
