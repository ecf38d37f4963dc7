/*
 * Table row; CollectableItemsCtrl.IsFullCollection counts an item full once its collected count
 * reaches NeedCount.
 */
using System;

namespace Collection
{
    [Serializable]
    public class CollectableItemConfig
    {
        public string ID;
        public int NeedCount;
    }
}
