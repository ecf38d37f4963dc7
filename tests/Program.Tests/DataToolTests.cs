/*
 * Unit checks for the data helpers: FileManager with relative paths, JsonUtil's two serializers,
 * timestamp conversions, operand typing, hex and array helpers, and DynamicRect overlap. Each test
 * resets the world before it runs.
 */
using System;
using System.Collections.Generic;
using NETCore.Encrypt.Extensions.Internal;
using UnityEngine;
using Xunit;

public class DataToolTests
{
    [Serializable]
    public class Data
    {
        public int _Level;
        public string _Name;
        public List<int> _Ids = new List<int>();
    }

    [Fact]
    public void FileManagerWritesReadsAndDeletes()
    {
        TestWorld.Reset();
        Assert.True(FileManager.WriteFile("save.txt", "första"));
        // The second, shorter write replaces the whole file, so no bytes from the first text
        // remain.
        Assert.True(FileManager.WriteFile("save.txt", "新"));
        Assert.Equal("新", FileManager.ReadFile("save.txt"));

        FileManager.DeleteFile("save.txt");
        Assert.Equal("", FileManager.ReadFile("save.txt"));
        // Reading a missing file gives an empty string, and deleting it again must not throw.
        FileManager.DeleteFile("save.txt");
    }

    [Fact]
    public void FileManagerWriteIntoMissingFolderFailsUntilMade()
    {
        TestWorld.Reset();
        bool written = true;
        // Writing into a folder that does not exist returns false and logs an error. After
        // CreateRelativePath the same write succeeds.
        string log = TestWorld.Output(() => written = FileManager.WriteFile("Local/data", "x"));
        Assert.False(written);
        Assert.Contains("[Error]", log);

        FileManager.CreateRelativePath("Local");
        Assert.True(FileManager.WriteFile("Local/data", "x"));
        Assert.Equal("x", FileManager.ReadFile("Local/data"));
    }

    [Fact]
    public void JsonUtilRoundTripsWithBothSerializers()
    {
        TestWorld.Reset();
        var data = new Data { _Level = 3, _Name = "class 1", _Ids = { 7, 9 } };

        var plain = JsonUtil.FromJson<Data>(JsonUtil.ToJson(data));
        var unity = JsonUtil.FromJson_Unity<Data>(JsonUtil.ToJson_Unity(data, true));

        foreach (var back in new[] { plain, unity })
        {
            Assert.Equal(3, back._Level);
            Assert.Equal("class 1", back._Name);
            Assert.Equal(new[] { 7, 9 }, back._Ids);
        }
    }

    [Fact]
    public void JsonUtilWarnsOnEmptyInputAndThrowsOnBadInput()
    {
        TestWorld.Reset();
        string log = TestWorld.Output(() =>
        {
            Assert.Null(JsonUtil.FromJson<Data>(""));
            Assert.Null(JsonUtil.FromJson_Unity<Data>(null));
            Assert.Equal("", JsonUtil.ToJson(null));
            Assert.Equal("", JsonUtil.ToJson_Unity(null));
        });
        // Each empty or null call logs one warning, so splitting on the tag gives 5 parts, which
        // means 4 warnings.
        Assert.Equal(4, log.Split("[Warning]").Length - 1);

        // Malformed JSON is rethrown as a plain Exception whose message starts with this prefix,
        // for both serializers.
        Assert.StartsWith("-----json字符串序列化为对象 异常-----", Assert.Throws<Exception>(() => JsonUtil.FromJson<Data>("{\"_Level\":")).Message);
        Assert.StartsWith("-----json字符串序列化为对象 异常-----", Assert.Throws<Exception>(() => JsonUtil.FromJson_Unity<Data>("{\"_Level\":")).Message);
    }

    [Fact]
    public void DateTimeExtensionConvertsBothWays()
    {
        TestWorld.Reset();
        var time = new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc);

        // A timestamp in seconds times 1000 gives the millisecond form: 1577934245 becomes
        // 1577934245000. The string overload with its second flag true reads milliseconds.
        // ToDateTime(true) returns local time.
        Assert.Equal(1577934245L, time.ToTimestamp());
        Assert.Equal(1577934245000L, time.ToTimestamp(true));
        Assert.Equal(time, 1577934245L.ToDateTime().Value);
        Assert.Equal(time, "1577934245000".ToDateTime(false, true).Value);
        Assert.Equal(time.ToLocalTime(), 1577934245L.ToDateTime(true).Value);
    }

    [Fact]
    public void DateTimeExtensionGivesNullForBadInput()
    {
        TestWorld.Reset();
        // "12:30" is not a number, so the result is null. 400000000000 seconds is about 12,700
        // years, past DateTime's range, so the result is null and an error is logged.
        Assert.Null("12:30".ToDateTime());
        string log = TestWorld.Output(() => Assert.Null(400000000000L.ToDateTime()));
        Assert.Contains("[Error]", log);
    }

    [Fact]
    public void OperandTypeFollowsTheText()
    {
        TestWorld.Reset();
        // A call-like text is typed FUNC, a decimal NUMBER, a dash-separated date DATE, and
        // anything else STRING.
        Assert.Equal(OperandType.FUNC, Operand.ConvertOperand("max(1,2)"));
        Assert.Equal(OperandType.NUMBER, Operand.ConvertOperand("3.5"));
        Assert.Equal(OperandType.DATE, Operand.ConvertOperand("2020-01-02"));
        Assert.Equal(OperandType.STRING, Operand.ConvertOperand("teacher"));
    }

    [Fact]
    public void HexAndArrayHelpers()
    {
        TestWorld.Reset();
        // Hex output is uppercase. Odd-length input is padded in front, so "ABC" reads as 0A BC,
        // and the empty string gives a single zero byte. Sub(1, 2) takes 2 items from index 1.
        Assert.Equal("0AFF", new byte[] { 0x0A, 0xFF }.ToHexString());
        Assert.Equal(new byte[] { 0x0A, 0xFF }, "0aff".ToBytes());
        Assert.Equal(new byte[] { 0x0A, 0xBC }, "ABC".ToBytes());
        Assert.Equal(new byte[] { 0 }, "".ToBytes());
        Assert.Equal(new[] { 2, 3 }, new[] { 1, 2, 3, 4 }.Sub(1, 2));
    }

    [Fact]
    public void DynamicRectOverlaps()
    {
        TestWorld.Reset();
        var rect = new DynamicRect(0, 0, 10, 10, 0);
        Assert.True(rect.Overlaps(new DynamicRect(5, 5, 10, 10, 1)));
        // Rectangles that only share an edge at x = 10 do not overlap. The one-unit rectangle at
        // 9,9 lies inside and does.
        Assert.False(rect.Overlaps(new DynamicRect(10, 0, 10, 10, 2)));
        Assert.True(rect.Overlaps(new Rect(9, 9, 1, 1)));
    }
}
