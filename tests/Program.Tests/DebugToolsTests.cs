/*
 * Checks the exact text each DebugTools log call writes to the console. It then turns
 * DebugTools.Enable off and expects only the warning to remain, so LogNormal and LogWithError obey
 * the flag while LogWarning does not.
 */
#define Verbose
using UnityEngine;
using Xunit;

public class DebugToolsTests
{
    [Fact]
    public void EachLogWritesWhatItBuildsAndOnlyLogAndLogErrorHeedEnable()
    {
        var log = TestWorld.Output(() =>
        {
            DebugTools.LogNormal("plain");
            DebugTools.LogNormalFormat("a", 1);
            DebugTools.LogWithClass<DebugToolsTests>("tagged");
            DebugTools.LogWarning("careful");
            DebugTools.LogWithError("broken", new Color(1f, 0f, 0f));
        }).Trim().Replace("\r", "").Split('\n');
        // The second expected line keeps a space after the 1. It survives because Trim only strips
        // the ends of the whole output.
        Assert.Equal(new[]
        {
            "[Log] plain",
            "[Log] a 1 ",
            "[Log] [<Color=#AA7755>DebugToolsTests</Color>] tagged",
            "[Warning] careful",
            "[Error] <Color=#FF0000>broken</Color>",
        }, log);

        DebugTools.Enable = false;
        try
        {
            var off = TestWorld.Output(() =>
            {
                DebugTools.LogNormal("plain");
                DebugTools.LogWithError("broken");
                DebugTools.LogWarning("careful");
            });
            Assert.Equal("[Warning] careful", off.Trim());
        }
        finally
        {
            // Enable is static, so it is restored even when an assertion throws; otherwise later
            // tests would run with logging switched off.
            DebugTools.Enable = true;
        }
    }
}
