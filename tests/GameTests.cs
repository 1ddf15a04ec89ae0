/*
 * The tests drive a Game through scripted input lines and check text that frames print. Play puts
 * StartGame and nine empty frames ahead of each script, expands "line*n", and returns each frame's
 * console output with any end reason appended. Most checks look only at the last frame.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

// One class, so that no two tests share the engine's static state.
public class GameTests
{
    /// <summary>
    /// xUnit builds a new class instance for each test, so each test gets its own Game and a fresh
    /// Engine.Reset.
    /// </summary>
    readonly Game game = new();

    // Starts, lands, then runs the frames split by ';', "line*n" n times; hands back what each printed.
    string[] Play(string frames) => ("StartGame;*9;" + frames).Split(';')
        .SelectMany(frame => Enumerable.Repeat(frame.Split('*')[0], frame.Contains('*') ? int.Parse(frame.Split('*')[1]) : 1))
        .Select(line =>
        {
            // A new writer for each frame keeps every array entry to a single frame. For example,
            // "*45" splits into "" and "45" and so gives 45 empty lines.
            var output = new StringWriter();
            Console.SetOut(output);
            var end = game.Step(line);
            // When Step returns null, the concatenation adds nothing.
            return output + end;
        }).ToArray();

    [Theory]
    [InlineData("", "player True, menu False, cursor Locked")]
    [InlineData("Quit", "Quit.")]
    [InlineData("Mouse X=9,Mouse Y=3", "facing (0.87, 0.50, 0.00)")]
    [InlineData("Mouse Y=-100*2", "facing (0.00, -1.00, 0.00)")]
    [InlineData("E", "camera plays paper")]
    [InlineData("E;;E", "Notes collected: 1,")]
    [InlineData("E;Vertical=1*2;E;Vertical=1*2;E;Vertical=1*2;E;Vertical=1*2;E", "Loaded scene level_1.")]
    [InlineData("Q", "ready False, raised False")]
    [InlineData("*45", "BEEB! BEEB! BEEB!")]
    [InlineData("*45;Q", "ready True, raised True")]
    [InlineData("*45;Q;*45", "ready False, raised False")]
    [InlineData("Tab", "map True")]
    [InlineData("Tab;", "map False")]
    [InlineData("Space*40", "breath 102.3")]
    [InlineData("Space*40;*40", "breath -2.")]
    public void FramesPlayTheJobs(string frames, string expected) => Assert.Contains(expected, Play(frames)[^1]);

    /// <summary>
    /// Assert.Single requires that exactly one frame in the whole run printed the sound.
    /// </summary>
    [Theory]
    [InlineData("*60", "beep")]
    [InlineData("Space*3;*3", "inhale")]
    [InlineData("Space*3;*3", "exhale")]
    public void SoundsPlayOnce(string frames, string sound) => Assert.Single(Play(frames), frame => frame.Contains("plays " + sound));

    [Fact]
    public void PlayerWalksWhereItFacesWithOneFootstepAtATime()
    {
        // Mouse X is applied in the first frame only; the next 20 frames walk forward and
        // sideways.
        var frames = Play("Mouse X=9;Vertical=1,Horizontal=1*20");
        Assert.Contains("at (10.00, 1.00, -10.00)", frames[^1]);
        Assert.InRange(frames.Count(frame => frame.Contains("plays footstep")), 2, 4);
        Assert.InRange(game.player.footStep.volume, 0.5f, 0.8f);
        Assert.InRange(game.player.footStep.pitch, 0.8f, 1);
    }

    [Fact]
    public void QHeldPausesTheThermometer() => Assert.DoesNotContain("BEEB", Play("*45;Q*2")[^1]);
}
