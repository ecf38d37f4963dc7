/*
 * Wraps a Unity Rect that callers can only read, together with a public Index counter. Overlap
 * tests are forwarded to Rect.Overlaps and accept either another DynamicRect or a plain Rect.
 * ToString prints the index with the position and size for logging.
 */
using UnityEngine;

/// <summary>
/// 吧Unity原生的Rect包装了一层 实现动态矩形,相当于UnityRect的提供的工具包,
/// 只是算法区域的一份子
/// </summary>
public class DynamicRect
{
    private Rect mRect; // 原生的矩形 
    public int Index; // 搜索计数 

    public Rect Rect
    {
        get
        {
            return mRect;
        }

    }

    // 构造函数 
    public DynamicRect(float x, float y, float width, float height, int index)
    {
        Index = index;
        mRect = new Rect(x, y, width, height);
    }

    // 传入DynamicRect判断是否与其它矩形相交 
    public bool Overlaps(DynamicRect otherRect)
    {
        return mRect.Overlaps(otherRect.mRect);
    }

    // 传入Rect判断是否与其它矩形相交 
    public bool Overlaps(Rect otherRect)
    {
        return mRect.Overlaps(otherRect);
    }

    public override string ToString()
    {
        return string.Format("index:{0},x:{1},y:{2},w:{3},h:{4}", Index, mRect.x, mRect.y, mRect.width, mRect.height);
    }
}
