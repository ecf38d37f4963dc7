using System.Collections.Generic;
using UnityEngine;

namespace DataCode
{
    /// <summary>
    /// A config table asset: the subclass hands over its serialized list, and _Dic keys each
    /// entry by GetID (built on first use).
    /// </summary>
    public abstract class SimpleConfigs<T, TKey> : ScriptableObject
    {
        private Dictionary<TKey, T> _DicBuilt;

        protected abstract List<T> _List { get; set; }

        protected abstract TKey GetID(T instance);

        public Dictionary<TKey, T> _Dic
        {
            get
            {
                if (_DicBuilt == null)
                {
                    _DicBuilt = new Dictionary<TKey, T>();
                    if (_List != null)
                    {
                        foreach (var item in _List)
                        {
                            _DicBuilt[GetID(item)] = item;
                        }
                    }
                }
                return _DicBuilt;
            }
        }
    }
}
