/*
 * Exercises the editor's UI components in a simulated Unity world. Each test resets TestWorld and
 * builds its GameObjects by hand. It drives the component through direct calls, fake Input state
 * and TestWorld.Frames, then checks active flags, positions, sizes or recorded GL batches.
 * Children and Item are the shared builders.
 */
using System.Collections.Generic;
using TheLevelEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UiComponentTests
{
    /// <summary>
    /// Makes count new children named child0, child1 and so on under parent, in creation order, so
    /// index i in the array is sibling i.
    /// </summary>
    static GameObject[] Children(GameObject parent, int count)
    {
        var children = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            children[i] = new GameObject("child" + i);
            children[i].transform.SetParent(parent.transform);
        }
        return children;
    }

    [Fact]
    public void DisplayChildSwitchToolShowsTheChosenChild()
    {
        TestWorld.Reset();
        var root = new GameObject("switch");
        var children = Children(root, 3);
        var tool = root.AddComponent<DisplayChildSwitchTool>();
        // Child 2 is excluded from switching, so both checks below expect it to stay active.
        tool.ignoreIndex = new[] { 2 };

        // Display(1) turns child 1 on and child 0 off, while the ignored child 2 keeps its active
        // state.
        tool.Display(1);
        Assert.Equal(new[] { false, true, true }, System.Array.ConvertAll(children, c => c.activeSelf));

        // Writing the field changes nothing until a frame runs; after one frame child 0 is shown
        // and child 1 hidden.
        tool.displayNodeIndex = 0;
        TestWorld.Frames(1);
        Assert.Equal(new[] { true, false, true }, System.Array.ConvertAll(children, c => c.activeSelf));
    }

    [Fact]
    public void DisplayObjectGroupShowsTheChosenGroup()
    {
        TestWorld.Reset();
        var root = new GameObject("groups");
        // The root stays inactive while the groups are filled, then is activated with both groups
        // already in place.
        root.SetActive(false);
        var shown = root.AddComponent<DisplayObjectGroup>();
        var objects = Children(root, 3);
        shown._SettingsGroup.Add(new DisplayObjectGroup.ObjectGroup { _Key = "A", _Group = { objects[0], objects[1] } });
        shown._SettingsGroup.Add(new DisplayObjectGroup.ObjectGroup { _Key = "B", _Group = { objects[2] } });
        root.SetActive(true);

        shown.Display("B");
        Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(objects, c => c.activeSelf));
        // As with the switch tool, the pending key takes effect only in the next frame, which
        // swaps group B out for group A.
        shown._WillDisplayNodeKey = "A";
        TestWorld.Frames(1);
        Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(objects, c => c.activeSelf));

        // An unknown key changes nothing: the current key stays "A" and its objects stay visible.
        shown.Display("C");
        Assert.Equal("A", shown._CurrentShownKey);
        Assert.True(objects[0].activeSelf);
    }

    [Fact]
    public void ReboundItemTurnsBackAtTheEdges()
    {
        TestWorld.Reset();
        var area = new GameObject("area", typeof(RectTransform));
        ((RectTransform)area.transform).sizeDelta = new Vector2(100, 100);
        var go = new GameObject("item", typeof(RectTransform));
        var item = go.AddComponent<ReboundItem>();
        item.moveRect = (RectTransform)area.transform;
        // At 80 units per second and 0.125 s per frame, the item moves 10 units per axis each
        // frame, which is the step checked below.
        item.moveSpeed = 80;
        item.Init();

        // Placed at 60, beyond the 50 half-extent of the 100 by 100 area, so the first frame's
        // move still leaves it outside.
        go.transform.position = new Vector3(60, 60, 0);
        TestWorld.Frames(1, 0.125f);
        var outside = go.transform.position;
        TestWorld.Frames(1, 0.125f);
        // The following frame moves it back by 10 on each axis, which shows the direction turned
        // at the edge.
        Assert.Equal(outside - new Vector3(10, 10, 0), go.transform.position);

        go.transform.position = new Vector3(-60, -60, 0);
        // Two frames from the opposite corner end at the starting point, so the outward and inward
        // steps cancel out.
        TestWorld.Frames(2, 0.125f);
        Assert.Equal(new Vector3(-60, -60, 0), go.transform.position);
    }

    [Fact]
    public void MouseEffectShowsAfterEnoughDragPoints()
    {
        TestWorld.Reset();
        new GameObject("Main Camera").AddComponent<Camera>();
        var node = new GameObject("effect");
        node.SetActive(false);
        // The node starts hidden and must stay hidden until the drag gathers enough points.
        var effect = new MouseEffect(node.transform, 10, 2);

        Input.SetMousePosition(new Vector3(100, 100, 0));
        effect.MouseDown();
        foreach (float x in new[] { 105f, 110f })
        {
            Input.SetMousePosition(new Vector3(x, 100, 0));
            effect.Update();
        }
        // Two moves of 5 units from the press point are not enough to show the effect.
        Assert.False(node.activeSelf);

        Input.SetMousePosition(new Vector3(2000, 100, 0));
        effect.Update();
        Assert.True(node.activeSelf);
        // Although the mouse is at x 2000, the node is placed at x 1080 with y unchanged.
        Assert.Equal(new Vector3(1080, 100, 0), node.transform.position);

        // Releasing the mouse hides the effect again.
        effect.MouseUp();
        Assert.False(node.activeSelf);
    }

    /// <summary>
    /// Adds the RectTransform and Image the item uses before LevelEditorItems itself.
    /// </summary>
    static LevelEditorItems Item()
    {
        return new GameObject("item", typeof(RectTransform), typeof(Image), typeof(LevelEditorItems)).GetComponent<LevelEditorItems>();
    }

    [Fact]
    public void LevelEditorItemsOrderDragResizeAndDelete()
    {
        TestWorld.Reset();
        new GameObject("Main Camera").AddComponent<Camera>();
        var items = new[] { Item(), Item(), Item() };
        // Each new item takes the next order string, in creation order.
        Assert.Equal(new[] { "0", "1", "2" }, System.Array.ConvertAll(items, i => i._Order));
        items[1]._Size = new Vector2(100, 50);

        // Pressing selects the item and tints its Image half-transparent red.
        items[1].OnPointerDown(null);
        Assert.Equal(new Color(1, 0, 0, 0.5f), items[1].GetComponent<Image>().color);
        // While pressed, one frame moves the item to the mouse with z set to 0; after release,
        // moving the mouse to zero no longer drags it.
        Input.SetMousePosition(new Vector3(300, 400, 5));
        TestWorld.Frames(1);
        items[1].OnPointerUp(null);
        Input.SetMousePosition(Vector3.zero);
        TestWorld.Frames(1);
        Assert.Equal(new Vector3(300, 400, 0), items[1].transform.position);

        // A scroll without X, then a downward scroll with X held, leaves only the selected item's
        // width 10 larger; the unselected item keeps a zero size.
        Input.SetMouseScroll(new Vector2(0, 1));
        TestWorld.Frames(1);
        Input.SetKey(KeyCode.X, true);
        Input.SetMouseScroll(new Vector2(0, -1));
        TestWorld.Frames(1);
        Assert.Equal(new Vector2(110, 50), items[1]._Size);
        Assert.Equal(new Vector2(0, 0), items[0]._Size);

        // Delete destroys the selected item, which then compares equal to null, and clears the
        // static selection.
        Input.SetKey(KeyCode.Delete, true);
        TestWorld.Frames(1);
        Assert.True(items[1] == null);
        Assert.Null(LevelEditorItems._SelectedItem);
        // With two items left, the next new item gets order "1".
        Assert.Equal("1", Item()._Order);
    }

    [Fact]
    public void GlHelperDrawsLinesAndPolygon()
    {
        TestWorld.Reset();
        // The assertion below expects these screen points to become GL points 0.5,0.5 and 1,1.
        var points = new List<Vector2> { new Vector2(540, 960), new Vector2(1080, 1920) };
        GL_Helper.DrawLines(points, Color.red);
        // The caller's screen points are left as they are, so drawing them again gives the same GL points.
        GL_Helper.DrawPolygon(points, Color.blue, Color.green);
        var square = new List<Vector2> { new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1), new Vector2(0, 1) };
        // In GLPoint mode the square is taken as GL points already, so its vertices are compared
        // directly against the list.
        GL_Helper.DrawPolygon(square, Color.blue, Color.green, GL_Helper.PointMode.GLPoint);

        var batches = GL.Batches;
        // DrawLines gives one LINES batch, and each DrawPolygon gives a TRIANGLES fill followed by
        // a LINES outline.
        Assert.Equal(new[] { GL.LINES, GL.TRIANGLES, GL.LINES, GL.TRIANGLES, GL.LINES }, batches.ConvertAll(b => b.mode));
        Assert.Equal(new List<Vector3> { new Vector3(0.5f, 0.5f, 0), new Vector3(1, 1, 0) }, batches[0].vertices);
        Assert.Equal(Color.red, batches[0].colors[1]);
        // The two-point polygon's outline begins with the same GL vertices as the earlier line.
        Assert.Equal(batches[0].vertices, batches[2].vertices.GetRange(0, 2));
        // The fill splits the square into triangles 0,1,2 and 0,2,3, both sharing vertex 0.
        Assert.Equal(new[] { 0, 1, 2, 0, 2, 3 }, batches[3].vertices.ConvertAll(v => square.IndexOf(v)));
        // The outline closes the loop by joining vertex 3 back to vertex 0, in the green outline
        // colour.
        Assert.Equal(new[] { 0, 1, 1, 2, 2, 3, 3, 0 }, batches[4].vertices.ConvertAll(v => square.IndexOf(v)));
        Assert.Equal(Color.green, batches[4].colors[0]);
    }
}
