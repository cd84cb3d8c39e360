/*
 * Captures one frame's console output by swapping Console.Out for a StringWriter, and restores the
 * old writer in finally even if the frame throws. The tests then match the captured text line by
 * line.
 */
using System;
using System.IO;
using Xunit;

public class ScreenTests
{
    static string FrameText(ReferenceTester tester, string typedLine)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try { Scene.Frame(tester, typedLine); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    [Fact]
    public void The_screen_shows_direct_fixed_and_provider_values_and_T_times_setups()
    {
        var tester = Scene.Load();
        // With no typed input, each line shows a value read directly, one from a static holder and
        // one from the data provider. Blank spots in some lines are part of the expected output.
        var text = FrameText(tester, "");
        Assert.Contains("5, static type: 5, created from data provider: 7\n", text);
        Assert.Contains("direct text, static type: fixed text, created from data provider: provided text\n", text);
        Assert.Contains("(1.00, 2.00, 3.00), static type: (1.00, 2.00, 3.00), created from data provider: (4.00, 5.00, 6.00)\n", text);
        Assert.Contains("created from data provider: Exposed object (UnityEngine.GameObject)\n", text);
        Assert.Contains(", static type: , created from data provider: Interface object (InterfaceTest)\n", text);
        Assert.Contains("Data provider (UnityEngine.GameObject), static type: Data provider (UnityEngine.GameObject), created from data provider: \n", text);
        Assert.Contains("12, static type: 12, created from data provider: \n", text);
        Assert.DoesNotContain("---- Test results ----", text);

        // Typing T adds a test results block, and the block still shows on a later frame with no
        // input.
        text = FrameText(tester, "T");
        Assert.Contains("---- Test results ----\n", text);
        Assert.Contains("Test (ReferenceTester)\n", text);
        Assert.Contains("---- Test results ----", FrameText(tester, ""));
    }
}
