/*
 * Loads config assets from a one-asset bundle file, then checks how DialoguePopConfigs are keyed
 * and how the ToLanguage lookups fall back to the key.
 */
using System.IO;
using StudentDialoguePop;
using UnityEngine;
using Xunit;

public class ConfigTests
{
    private static T LoadAsset<T>(string name, string json) where T : UnityEngine.Object
    {
        // Each call overwrites the same bundle file with a single asset under the given name.
        var path = Path.Combine(TestWorld.DataPath, "bundle");
        File.WriteAllText(path, "{\"" + name + "\":" + json + "}");
        return AssetBundle.LoadFromFile(path).LoadAsset<T>(name);
    }

    [Fact]
    public void DialoguePopConfigsAreKeyedByIdWithTheirConditionType()
    {
        TestWorld.Reset();
        var configs = LoadAsset<DialoguePopConfigs>("DialoguePopConfigs",
            "{\"dialoguePopConfigs\":[{\"ID\":\"a\",\"ConditionType\":\"\"},{\"ID\":\"b\",\"ConditionType\":\"3\"}]}");

        // An empty ConditionType parses to Normal, and "3" parses to the enum value 3.
        Assert.Equal(ConditionTypes.Normal, configs._Dic["a"]._ConditionType);
        Assert.Equal((ConditionTypes)3, configs._Dic["b"]._ConditionType);
    }

    [Fact]
    public void ToLanguageGivesTheKeyWithoutATableOrAText()
    {
        TestWorld.Reset();
        // With no table loaded, the key comes back unchanged.
        Assert.Equal("Hello", "Hello".ToLanguage());

        LanguageManager.Instance.Load(LoadAsset<LanguageConfigs>("LanguageConfigs",
            "{\"_Texts\":[{\"ID\":\"Hello\",\"Chinese\":\"你好\"}]}"));
        Assert.Equal("你好", "Hello".ToLanguageChinese());
        // The key comes back when the entry has no English text, or when the key is not in the
        // table at all.
        Assert.Equal("Hello", "Hello".ToLanguageEnglish());
        Assert.Equal("Bye", "Bye".ToLanguageChinese());
    }
}
