/*
 * Draws lines and filled polygons with Unity's immediate-mode GL calls, which draw with whatever
 * material pass the caller has set. Points arrive either in screen pixels, which are divided by
 * the screen size into 0..1 coordinates, or already in GL space. Each draw is wrapped in
 * PushMatrix/PopMatrix. When the shared static loadOrtho is true, each draw first loads an
 * orthographic 0..1 projection. GetDefaultMaterial builds a separate alpha-blended UI material
 * with culling and depth writes turned off.
 */
using UnityEngine;
using System.Collections.Generic;

public class GL_Helper
{
    public enum PointMode
    {
        GLPoint,
        ScreenPoint
    }

    /// <summary>
    /// Shared by every draw call: when true, the projection becomes LoadOrtho's 0..1 space, which
    /// is the space the ScreenPoint conversion produces.
    /// </summary>
    public static bool loadOrtho=false;

    public static Material GetDefaultMaterial()
    {
        // HideAndDontSave keeps the material out of the hierarchy and out of saved scenes, so the
        // caller is responsible for destroying it.
        var material = new Material(Shader.Find("UI/Default"))
        {
            hideFlags = HideFlags.HideAndDontSave
        };
        //混合
        material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
        material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
        //关闭面片剔除
        material.SetInt("_Cull", 0);
        //关闭深度
        material.SetInt("_ZWrite", 0);
        return material;
    }

    static Vector2 ScreenToGLPoint(Vector2 point)
    {
        // e.g. (960, 540) on a 1920x1080 screen becomes (0.5, 0.5).
        point.x /= Screen.width;
        point.y /= Screen.height;
        return point;
    }

    public static void DrawLine(Vector2 start, Vector2 end, Color color, PointMode pointMode = PointMode.ScreenPoint)
    {
        if (pointMode == PointMode.ScreenPoint)
        {
            start = ScreenToGLPoint(start);
            end = ScreenToGLPoint(end);
        }

        GL.PushMatrix();

        if(loadOrtho)
            GL.LoadOrtho();

        GL.Begin(GL.LINES);
        {
            GL.Color(color);
            GL.Vertex(start);
            GL.Vertex(end);
        }
        GL.End();

        GL.PopMatrix();
    }

    public static void DrawLines(List<Vector2> points, Color color,
        PointMode pointMode = PointMode.ScreenPoint)
    {
        if (null == points || points.Count == 0)
            return;

        if (pointMode == PointMode.ScreenPoint)
        {
            // Converts a copy, so the caller's list keeps its screen points.
            points = new List<Vector2>(points);
            for (int i = 0; i < points.Count; i++)
            {
                points[i] = ScreenToGLPoint(points[i]);
            }
        }

        GL.PushMatrix();

        if (loadOrtho)
            GL.LoadOrtho();

        GL.Begin(GL.LINES);
        {
            GL.Color(color);
            // GL.LINES joins vertices in pairs, so entries 0-1, 2-3 and so on form separate
            // segments, not a connected path.
            for (int i = 0; i < points.Count; i++)
            {
                GL.Vertex(points[i]);
            }
        }
        GL.End();

        GL.PopMatrix();
    }

    public static void DrawPolygon(List<Vector2> points, Color fillColor, Color lineColor,
        PointMode pointMode = PointMode.ScreenPoint)
    {
        if (null == points || points.Count == 0)
            return;

        if (pointMode == PointMode.ScreenPoint)
        {
            points = new List<Vector2>(points);
            for (int i = 0; i < points.Count; i++)
            {
                points[i] = ScreenToGLPoint(points[i]);
            }
        }

        GL.PushMatrix();

        if (loadOrtho)
            GL.LoadOrtho();
        GL.Begin(GL.TRIANGLES);
        {
            GL.Color(fillColor);
            // Fills as a triangle fan around the first point, so four points give triangles
            // (0,1,2) and (0,2,3); the guard skips the last two indices, since neither starts a
            // triangle.
            for (int i = 0; i < points.Count; i++)
            {
                if (i < points.Count - 2)
                {
                    GL.Vertex(points[0]);
                    GL.Vertex(points[i + 1]);
                    GL.Vertex(points[i + 2]);
                }
            }
        }
        GL.End();

        GL.Begin(GL.LINES);
        {
            GL.Color(lineColor);
            // Each point is emitted with the next one; the last point has no successor in the
            // loop, so the vertex after the loop pairs it with the first point to close the
            // outline.
            for (int i = 0; i < points.Count; i++)
            {
                GL.Vertex(points[i]);
                if (i != points.Count - 1)
                {
                    GL.Vertex(points[i + 1]);
                }
            }
            GL.Vertex(points[0]);
        }
        GL.End();

        GL.PopMatrix();
    }
}
