/*
 * Switches named groups of GameObjects so that only the group whose key was last requested is
 * active. On first use, the serialized _SettingsGroup list is copied into a key-to-group
 * dictionary. Display sets a wanted key that UpdateDisplayNode applies at once, and Update
 * re-checks it every frame, also in edit mode. Each key is applied once, and asking for it again
 * does nothing until a different key is requested.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
//显示/隐藏 组
[ExecuteInEditMode]
public class DisplayObjectGroup : MonoBehaviour
{
    public List<ObjectGroup> _SettingsGroup = new List<ObjectGroup>();

    public bool _Inited { get; private set; }

    [SerializeField]
    Dictionary<string, ObjectGroup> _DicGroup = new Dictionary<string, ObjectGroup>();
    public string _WillDisplayNodeKey;
    string _CurrentKey;
    public string _CurrentShownKey { get; private set; }


    /// <summary>
    /// 当你对子进行了修改，需要重新生成字典
    /// </summary>
    private void OnValidate()
    {
        // Clearing the flag makes the next InitIfNeed copy the list into the dictionary again;
        // that happens on the next key change, since UpdateDisplayNode returns early while the key
        // is unchanged.
        _Inited = false;
    }

    private void Awake()
    {
        InitIfNeed();
    }
    bool InitIfNeed()
    {
        if (!_Inited)
        {
            lock (_DicGroup)
            {
                if (null != _SettingsGroup)
                {
                    for (int i = 0; i < _SettingsGroup.Count; i++)
                    {
                        // Entries are assigned by key, so a later entry with the same key replaces
                        // an earlier one.
                        _DicGroup[_SettingsGroup[i]._Key] = _SettingsGroup[i];
                    }
                }
                _Inited = true;
            }
        }
        return _Inited;
    }

    public void Display(string key)
    {
        _WillDisplayNodeKey = key;
        UpdateDisplayNode();
    }
    public void Display(Enum e)
    {
        Display(e.ToString());
    }


    public ObjectGroup FindGroupWithKey(string key)
    {
        if (null == _DicGroup || _DicGroup.Count == 0)
            return null;
        if (!_DicGroup.ContainsKey(key))
        {
            return null;
        }
        return _DicGroup[key];
    }



    void UpdateDisplayNode()
    {
        if (_CurrentKey == _WillDisplayNodeKey)
        {
            return;
        }
        else
        {
            // The key is recorded before the lookup, so an unknown key is not looked up again
            // every frame; _CurrentShownKey keeps the last key that was actually shown.
            _CurrentKey = _WillDisplayNodeKey;
        }

        if (!InitIfNeed())
            return;

        var targeGroup = FindGroupWithKey(_CurrentKey);
        if (null == targeGroup)
        {
            return;
        }

        foreach (var prop in _DicGroup)
        {
            // Every group, the target included, is toggled, so a GameObject listed in several
            // groups ends in the state set by whichever of them is visited last.
            prop.Value.DisplayToggle(prop.Value.Equals(targeGroup));
        }
        _CurrentShownKey = _CurrentKey;
    }

    private void Update()
    {
        UpdateDisplayNode();
    }

    [Serializable]
    public class ObjectGroup
    {
        public string _Key;
        public List<GameObject> _Group = new List<GameObject>();

        public void DisplayToggle(bool visible)
        {
            if (null == _Group || _Group.Count == 0) return;
            for (int i = 0; i < _Group.Count; i++)
            {
                if (_Group[i].activeSelf != visible)
                    _Group[i].gameObject.SetActive(visible);
            }
        }
    }
}
