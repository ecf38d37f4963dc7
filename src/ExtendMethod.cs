/*
 * Gathers stand-alone extension helpers: world-space rectangles and overlap checks for
 * RectTransforms, text lookups through the LanguageManager singleton, and lenient string-to-colour
 * and string-to-int conversions. It also covers walking a Transform's children, dictionary reads
 * that fall back to a default, second counts formatted as text, and mapping world points onto a
 * canvas. None of the methods keeps state between calls.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// 类型拓展
/// </summary>
public static class ExtendMethod
{
    public static bool Overlaps(this RectTransform a, RectTransform b)
    {
        return WorldRect(a).Overlaps(WorldRect(b));
    }


    public static bool Overlaps(this RectTransform a, RectTransform b, bool allowInverse)
    {
        // allowInverse is passed to Rect.Overlaps, which then also accepts rectangles with
        // negative width or height.
        return WorldRect(a).Overlaps(WorldRect(b), allowInverse);
    }

    public static Rect WorldRect(this RectTransform rectTransform)
    {
        // Scales sizeDelta by lossyScale and centres the result on transform.position, e.g.
        // sizeDelta 200x100 at scale 0.5 and position (10,10) gives x -40, y -15, width 100,
        // height 50.
        Vector2 sizeDelta = rectTransform.sizeDelta;
        float width = sizeDelta.x * rectTransform.lossyScale.x;
        float height = sizeDelta.y * rectTransform.lossyScale.y;
        Vector3 position = rectTransform.position;
        return new Rect(position.x - width / 2f, position.y - height / 2f, width, height);
    }

    /// <summary>
    /// 根据Key获取值，如果没有返回本身。语言包拓展
    /// </summary>
    /// <param name="str">Key</param>
    public static string ToLanguage(this string str)
        => Singleton<LanguageManager>.Instance.GetText(str);

    /// <summary>
    ///获取中文值
    /// </summary>
    public static string ToLanguageChinese(this string str)
        => Singleton<LanguageManager>.Instance.GetText(str, MultiLanguageType.Chinese);

    /// <summary>
    /// 获取英文值
    /// </summary>
    public static string ToLanguageEnglish(this string str)
        => Singleton<LanguageManager>.Instance.GetText(str, MultiLanguageType.English);


    /// <summary>
    /// 16进制颜色转换
    /// </summary>
    public static Color ToColor(this string html)
    {
        Color c = Color.white;
        if (!string.IsNullOrEmpty(html))
        {
            // A missing '#' is added, so "FF0000" and "#FF0000" go through the same parse; null or
            // empty input skips parsing and returns white.
            if (html[0] != '#')
            {
                ColorUtility.TryParseHtmlString("#" + html, out c);
            }
            else
            {
                ColorUtility.TryParseHtmlString(html, out c);
            }
        }
        return c;
    }


    /// <summary>
    /// 转换为int类型
    /// </summary>
    public static int ToInt(this string intStr, int defaultValue = 0)
    {
        if (string.IsNullOrEmpty(intStr))
        {
            return defaultValue;
        }
        //先把.后面都删掉
        string integerPart = intStr;
        // Only the text before the first dot is parsed, which truncates toward zero: "12.7" gives
        // 12, "-3.9" gives -3, and ".5" leaves an empty string that fails to parse and returns
        // defaultValue.
        var dotIndex = intStr.IndexOf('.');
        if (dotIndex != -1)
        {
            integerPart = intStr.Substring(0, dotIndex);
        }

        int intValue = 0;
        if (!int.TryParse(integerPart, out intValue))
        {
            intValue = defaultValue;
        }
        return intValue;
    }

    public static string Format2IntString(this string fString,string defaultValue=null)
    {
        float value = 0;
        // float.TryParse reads the text in the current culture, and the cast truncates toward
        // zero, so "3.9" becomes "3".
        if(float.TryParse(fString,out value))
        {
            return ((int)value).ToString();
        }
        else if(null!=defaultValue)
        {
            return defaultValue;
        }
        // Reached only when parsing fails and no defaultValue was given; the input is logged and
        // returned unchanged.
        Debug.LogError("Convert String Error:" + fString);
        return fString;
    }


    #region 递归遍历子节点
    public static void ForeachChild(this Transform parent, Action<Transform> setter)
    {
        if (null == parent)
        {
            return;
        }

        if (null == setter)
        {
            return;
        }
        // Children are copied to a list first, so a setter that reparents children does not shift
        // the indices being walked.
        var list=new List<Transform>();
        for (int i = 0, count = parent.childCount; i < count; i++)
        {
            list.Add(parent.GetChild(i));
        }
        for (int i = 0, count = list.Count; i < count; i++)
        {
            setter.Invoke(list[i]);
        }
    }
    
     /// <summary>
    /// 深度遍历所有子节点，对每个子节点执行setter
    /// setter返回true时，中断当前节点剩余子节点的遍历
    /// </summary>
    public static void ForeachAllSub(this Transform parent, Predicate<Transform> setter)
    {
        if (null == parent)
        {
            Debug.LogError("ForeachAllSub-NoParent");
            return;
        }
        if (null == setter)
        {
            Debug.LogError("ForeachAllSub-NoSetter");
            return;
        }
        // A parent without children is logged as an error rather than skipped silently.
        if (parent.childCount == 0)
        {
            Debug.LogError("ForeachAllSub-NoChild");
            return;
        }

        var stack=new Stack<Transform>();
        
        stack.Push(parent); 

        Transform currentTrans=null;
        Transform currentChild=null;
        int curForChildIndex = 0;
        int curAllChild = 0;
        
        while(stack.Count>0){
             currentTrans=stack.Pop();
             curForChildIndex=0;
             curAllChild=currentTrans.childCount;
             // Each child is pushed before the setter runs, so even the child whose setter returns
             // true has its own subtree visited later; the break only skips that child's later
             // siblings. Because a stack is used, the subtree of the last pushed child is walked
             // first.
             for(;curForChildIndex<curAllChild;curForChildIndex++){
                 currentChild=currentTrans.GetChild(curForChildIndex);
                 stack.Push(currentChild);
                 if(setter.Invoke(currentChild))
                 {
                    //存在有限制设定(存在指定的目标的话，这个时候满足条件就直接中断)
                    break;
                 }
             }
        }
    }
    #endregion



    #region Dic
    /// <summary>
    /// 安全获取值，不存在时返回默认值
    /// </summary>
    public static Tvalue TryGetDicValue<Tkey, Tvalue>(this Dictionary<Tkey, Tvalue> dic, Tkey key)
    {
        if (null == key)
        {
            return default(Tvalue);
        }
        if (null == dic)
        {
            return default(Tvalue);
        }
        // A null key, a null dictionary and a missing key all return default(Tvalue), so a stored
        // default value cannot be told apart from an absent key.
        if (!dic.ContainsKey(key))
        {
            return default(Tvalue);
        }

        return dic[key];
    } 


    /// <summary>
    /// 如果没有值，则创建一个默认的
    /// </summary>
    public static Tvalue TryGetDicValueAndNew<Tkey, Tvalue>(this Dictionary<Tkey, Tvalue> dic, Tkey key, Func<Tvalue> newHandler) 
    {
        if (null == dic||null==newHandler)
        { 
            return default(Tvalue);
        }
        // newHandler runs only when the key is absent, and its result is stored, so later calls
        // return that same value.
        if (!dic.ContainsKey(key))
        {
            dic[key] = newHandler.Invoke();
        } 
        return dic[key];
    } 
    #endregion


    #region 时间拓展
    /// <summary>
    /// 秒数转换为时分
    /// </summary>
    public static string Second2String_Ch2(this int second)
    {
        // Shows only the two largest units: 90061 seconds gives 1 day 1 hour, 3700 gives 1 hour 1
        // minute, and 59 gives 59 seconds; zero or a negative count falls through to the last
        // branch and prints the raw number.
        TimeSpan timespan = new TimeSpan(0, 0, second);
        if (timespan.Days > 0)
        {
            return string.Format("{0}天{1}时", timespan.Days, timespan.Hours);
        }
        else if (timespan.Hours > 0)
        {
            return string.Format("{0}时{1}分", timespan.Hours, timespan.Minutes);
        }
        else if (timespan.Minutes > 0)
        {
            return string.Format("{0}分{1}秒", timespan.Minutes, timespan.Seconds);
        }
        else
        {
            return string.Format("{0}秒",second);
        }
    }

    /// <summary>
    /// time格式
    /// </summary>
    public static string ToMinSecond(this int second)
    {
        // Minutes are not wrapped into hours, so 125 gives "02:05" and 3725 gives "62:05".
        string min = (second / 60).ToString().PadLeft(2, '0');
        string sec = (second % 60).ToString().PadLeft(2, '0');
        return (string.Format("{0}:{1}", min, sec));
    }
    #endregion


    #region Rect
    public static Vector2 GetRandomWorldPoint(this RectTransform range)
    {
        Vector2 point;
        Vector3[] corners = new Vector3[4];
        range.GetWorldCorners(corners);
        // Corners 0 and 2 are the bottom-left and top-right, so each axis is picked uniformly
        // between them.
        point.x = UnityEngine.Random.Range(corners[0].x, corners[2].x);
        point.y = UnityEngine.Random.Range(corners[0].y, corners[2].y);
        return point;
    }
    /// <summary>  
    /// 将世界坐标转换为UGUI坐标  
    /// </summary>  
    public static Vector2 WorldToCanvas(this Canvas canvas, Vector3 world_position, Camera camera = null)
    {
        if (camera == null)
        {
            // Falls back to Camera.main when no camera is passed.
            camera = Camera.main;
        }
        var viewportPosition = camera.WorldToViewportPoint(world_position);
        RectTransform CanvasRect = canvas.GetComponent<RectTransform>();

        // Maps viewport 0..1 onto the canvas size with the origin at the canvas centre; on a
        // 1080x1920 canvas, viewport (0.75, 0.5) gives (270, 0).
        return new Vector2((viewportPosition.x * CanvasRect.sizeDelta.x) - (CanvasRect.sizeDelta.x * 0.5f),
                           (viewportPosition.y * CanvasRect.sizeDelta.y) - (CanvasRect.sizeDelta.y * 0.5f));
    }
    #endregion
}
