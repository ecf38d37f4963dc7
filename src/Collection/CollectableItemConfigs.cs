using System.Collections.Generic;
using DataCode;
using UnityEngine;

namespace Collection
{
    /// <summary>
    /// The collectable item table of the gamedatas bundle, keyed by ID.
    /// </summary>
    public class CollectableItemConfigs : SimpleConfigs<CollectableItemConfig, string>
    {
        [SerializeField] private List<CollectableItemConfig> collectableItemConfigs;

        protected override List<CollectableItemConfig> _List { get => collectableItemConfigs; set => collectableItemConfigs = value; }

        protected override string GetID(CollectableItemConfig instance)
        {
            return instance.ID;
        }
    }
}
