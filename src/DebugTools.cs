/*
 * Wraps Unity's console logging and debug-line drawing so that most calls disappear from builds.
 * Every public method carries Conditional attributes, so the compiler drops a call to it unless
 * the Verbose or UNITY_EDITOR symbol is defined where it is called. The private Log and LogError
 * add a second, runtime gate through the static Enable property. The public wrappers route through
 * those two, except LogWarning, which calls Debug.LogWarning directly and ignores Enable.
 */
using System.Diagnostics;
using System.Text;
using UnityEngine;
using Debug = UnityEngine.Debug;
/// <summary>
/// 调试工具类
/// </summary>
public class DebugTools
{
    /// <summary>
    /// 是否启用调试
    /// </summary>
    public static bool Enable { get; set; } = true;

    //默认颜色
    static Color defaultColor = new Color(0.2f, 0.5f, 0.2f);

    static void Log(object info)
    {
        // Passes a null context object, so the console entry is not linked to any object in the
        // scene.
        Log(info, null);
    }

    static void Log(object info, Object obj)
    {
        if (!Enable)
        {
            return;
        }
        Debug.Log(info, obj);
    }

    static void LogError(object info)
    {
        if (!Enable)
        {
            return;
        }
        Debug.LogError(info);
    }

    [Conditional("Verbose")]
    [Conditional("UNITY_EDITOR")]
    public static void LogNormal(object info)
    {
        Log(info);
    }

    [Conditional("Verbose")]
    [Conditional("UNITY_EDITOR")]
    public static void LogNormalFormat(params object[] info)
    {
        // Each argument is appended followed by a space, so ("hp", 5) logs "hp 5 " with a trailing
        // space; a null entry appends nothing but still adds its space.
        StringBuilder builder = new StringBuilder();
        foreach (var strInfo in info)
        {
            builder.Append(strInfo);
            builder.Append(" ");
        }
        Log(builder.ToString());
    }

    [Conditional("Verbose")]
    [Conditional("UNITY_EDITOR")]
    public static void LogWithClass<T>(object info)
    {
        // Prefixes the message with the type argument's short name in rich-text colour, e.g.
        // LogWithClass<Player>("hit") logs "[Player] hit" with the name tinted.
        Log(string.Format("[<Color=#AA7755>{0}</Color>] {1}", typeof(T).Name, info));
    }

    [Conditional("Verbose")]
    [Conditional("UNITY_EDITOR")]
    public static void LogNormal(object info, Color _color)
    {
        // Uses the RGBA hex form, so alpha is part of the colour tag, while the colour overload of
        // LogWithError uses the RGB form.
        Log(string.Format("<Color=#{0}>{1}</Color>", ColorUtility.ToHtmlStringRGBA(_color), info));
    }

    [Conditional("Verbose")]
    [Conditional("UNITY_EDITOR")]
    public static void LogWarning(object info)
    {
        Debug.LogWarning(info);
    }

    [Conditional("Verbose")]
    [Conditional("UNITY_EDITOR")]
    public static void LogWithError(object info)
    {
        LogError(info);
    }

    [Conditional("Verbose")]
    [Conditional("UNITY_EDITOR")]
    public static void LogWithError(object info, Color _color)
    {
        LogError(string.Format("<Color=#{0}>{1}</Color>", ColorUtility.ToHtmlStringRGB(_color), info));
    }

    /// <summary>
    /// 绘制2DRect
    /// </summary>
    [Conditional("Verbose")]
    [Conditional("UNITY_EDITOR")]
    public static void DebugDrawRect2D(Rect rect, Color color, float duration = 0.1f)
    {
        // Corners run from bottom-left round to top-left with z left at 0, and the four lines join
        // each corner to the next, closing back at the first.
        Vector3 p1 = new Vector3(rect.xMin, rect.yMin);
        Vector3 p2 = new Vector3(rect.xMax, rect.yMin);
        Vector3 p3 = new Vector3(rect.xMax, rect.yMax);
        Vector3 p4 = new Vector3(rect.xMin, rect.yMax);
        Debug.DrawLine(p1, p2, color, duration);
        Debug.DrawLine(p2, p3, color, duration);
        Debug.DrawLine(p3, p4, color, duration);
        Debug.DrawLine(p4, p1, color, duration);
    }

    //绘制2d点
    [Conditional("UNITY_EDITOR")]
    public static void DebugDraw2DPoint(Vector3 worldPoint, Color color, float duration = 1.0f)
    {
        Vector2 lastPoint = Vector2.zero;
        Vector2 nextPoint = Vector2.zero;

        // Assigning to a Vector2 drops the z coordinate, so the marker is drawn at z 0 whatever
        // the input depth.
        Vector2 point = worldPoint;
        float radius = 0.10f;
        int angle;
        // Steps from 0 to 360 inclusive in 30-degree steps, giving 13 points where the last equals
        // the first, so 12 segments close a dodecagon of radius 0.1 around the point.
        for (angle = 0; angle <= 360; angle += 30)
        {
            nextPoint = point + new Vector2(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad)) * radius;

            // The first point only seeds lastPoint, since a segment needs a previous point.
            if (angle > 0)
            {
                Debug.DrawLine(lastPoint, nextPoint, color, duration);
            }

            lastPoint = nextPoint;
        }
    }

}
