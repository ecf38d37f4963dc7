/*
 * Shows one direct child by index and hides the other children, leaving any child listed in
 * ignoreIndex untouched; it also runs in edit mode. Display stores the wanted index, and Update
 * re-applies it whenever displayNodeIndex differs from the last applied value, so Inspector edits
 * take effect too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class DisplayChildSwitchTool : MonoBehaviour
{
   
    public int displayNodeIndex;
    public int[] ignoreIndex;
    public bool showRandChildOnEnable;

    private void OnEnable()
    {
        if (showRandChildOnEnable)
        {
            // Random.Range with int arguments excludes the upper bound, so the pick is from 0 to
            // childCount-1.
            Display(UnityEngine.Random.Range(0, transform.childCount));
        }
    }


    public void Display(int index)
    {
        displayNodeIndex = index;
        UpdateDisplayNode();
    }

    /// <summary>
    /// Starts at -1 so that the first check differs from the default index of 0 and the children
    /// get set.
    /// </summary>
    private int _currentDisplayNodeIndex = -1;

    void UpdateDisplayNode()
    {
        if (_currentDisplayNodeIndex != displayNodeIndex)
        {
            _currentDisplayNodeIndex = displayNodeIndex;
        }
        else
        {
            return;
        }

        var minIndex = 0;
        var maxIndex = transform.childCount;
        // Clamping to childCount rather than childCount-1 means an index of childCount or more
        // matches no child and hides every non-ignored child; a negative index clamps to 0.
        _currentDisplayNodeIndex
            = Mathf.Clamp(_currentDisplayNodeIndex, minIndex, maxIndex);
        for (; minIndex < maxIndex; minIndex++)
        {
            if (CheckIgnore(minIndex))
            {
                continue;
            }
            var child = transform.GetChild(minIndex).gameObject;
            var willShow = minIndex == _currentDisplayNodeIndex;
            if (child.activeSelf != willShow)
            {
                child.SetActive(willShow);
            }
        }
    }

    bool CheckIgnore(int index)
    {
        if (null == ignoreIndex)
        {
            return false;
        }
        for (int i = 0, length = ignoreIndex.Length; i < length; i++)
        {
            if (ignoreIndex[i] == index)
            {
                return true;
            }
        }
        return false;
    }

    private void Update()
    {
        UpdateDisplayNode();
    }
}
