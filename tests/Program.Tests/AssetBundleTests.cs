/*
 * Checks AssetBundleManager against bundle files written as JSON, where each file maps asset names
 * to field values. A copy in the local folder is preferred over the streaming copy. A load request
 * finishes after one frame, and a bundle with no file is dropped so it can be asked for again.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// A one-field asset that the test bundles fill under the asset name "Note".
/// </summary>
public class NoteAsset : ScriptableObject
{
    public string _Text;
}

public class AssetBundleTests
{
    /// <summary>
    /// Writes a bundle whose only asset is Note with the given text. The text is put into the JSON
    /// as is, so callers pass text with no quotes. Returns the path for cleanup.
    /// </summary>
    static string Write(string folder, string bundle, string text)
    {
        Directory.CreateDirectory(folder);
        string path = Path.Combine(folder, bundle);
        File.WriteAllText(path, "{\"Note\":{\"_Text\":\"" + text + "\"}}");
        return path;
    }

    [Fact]
    public void BundleLoadsByNameLocalCopyFirstAndGivesItsAssets()
    {
        TestWorld.Reset();
        string streaming = Path.Combine(Application.streamingAssetsPath, "AssetBundles", "Android");
        string[] files =
        {
            Write(streaming, "others", "streaming"),
            Write(AssetBundleCommon.LOCAL, "others", "local"),
            Write(streaming, "textures", "streaming only"),
        };
        try
        {
            var manager = AssetBundleManager.Instance;
            manager.Init();
            var request = manager.LoadAssetBundleAsync("others");
            // A second request for the same bundle while it is loading returns the same request
            // object.
            Assert.Same(request, manager.LoadAssetBundleAsync("others"));
            manager.LoadAssetBundleAsync("textures");
            Assert.True(manager.IsLoadAseetBundle);
            // Until a frame passes the bundle is not loaded, so LoadAsset gives null.
            Assert.Null(manager.LoadAsset<NoteAsset>("others", "Note"));

            TestWorld.Frames(1);
            Assert.False(manager.IsLoadAseetBundle);
            // Once a bundle is loaded, asking for it again gives null. The local copy wins for
            // others, and textures exists only in streaming.
            Assert.Null(manager.LoadAssetBundleAsync("others"));
            Assert.Equal("local", manager.LoadAsset<NoteAsset>(AssetBundleNames.others, "Note")._Text);
            Assert.Equal("streaming only", manager.LoadAsset<NoteAsset>("textures", "Note")._Text);

            Object called = null;
            NoteAsset got = null;
            IEnumerator Load()
            {
                var operation = manager.LoadAssetAsync<NoteAsset>(AssetBundleNames.others, "Note", asset => called = asset);
                yield return operation;
                got = operation.GetAsset<NoteAsset>();
            }
            // The coroutine runs on the manager. The operation and the callback both complete on
            // the next frame, not at once.
            manager.StartCoroutine(Load());
            Assert.Null(got);
            TestWorld.Frames(1);
            Assert.Equal("local", got._Text);
            Assert.Equal("local", ((NoteAsset)called)._Text);
        }
        finally
        {
            // The files are deleted in finally, so they are removed even when an assertion fails.
            foreach (string file in files)
            {
                File.Delete(file);
            }
        }
    }

    [Fact]
    public void MissingBundleIsDroppedAndAskedForAgain()
    {
        TestWorld.Reset();
        var manager = AssetBundleManager.Instance;
        manager.Init();
        // No file exists for sounds. After one frame the bundle is dropped: LoadAsset logs its
        // message, LoadAssetAsync gives null, and a new request gives a new object.
        var request = manager.LoadAssetBundleAsync("sounds");
        TestWorld.Frames(1);

        Assert.False(manager.IsLoadAseetBundle);
        string log = TestWorld.Output(() => Assert.Null(manager.LoadAsset<NoteAsset>("sounds", "Note")));
        Assert.Contains("There is no asset with name \"Note\" in loadedAssetBundle sounds", log);
        Assert.Null(manager.LoadAssetAsync<NoteAsset>(AssetBundleNames.sounds, "Note"));
        Assert.NotSame(request, manager.LoadAssetBundleAsync("sounds"));
    }
}
