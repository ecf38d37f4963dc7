using System.Collections.Generic;

namespace Collection
{
    /// <summary>
    /// The collectable items and how many of each the player holds.
    /// </summary>
    public class CollectableItemsCtrl : Singleton<CollectableItemsCtrl>
    {
        public List<CollectableItemConfig> _PopList = new List<CollectableItemConfig>();
        public Dictionary<string, int> _CollectedCounts = new Dictionary<string, int>();

        public bool IsFullCollection(string id)
        {
            var config = _PopList.Find(x => x.ID == id);
            int count;
            _CollectedCounts.TryGetValue(id, out count);
            return null != config && count >= config.NeedCount;
        }
    }
}
