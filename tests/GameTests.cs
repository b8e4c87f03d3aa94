using System.Linq;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Each call starts again at the Title scene; lines with fewer than three words give no output.
    /// </summary>
    static string[] Play(params string[] lines)
    {
        var output = new StringWriter();
        Host.Run(new StringReader(string.Join("\n", lines)), output);
        return output.ToString().TrimEnd().Split('\n');
    }

    static GameObject[] Tagged(string tag) => GameObject.scene.Where(g => g.tag == tag).ToArray();

    static (float, float) At(GameObject g) => (g.transform.position.x, g.transform.position.y);

    [Fact]
    public void AnyKeyStartsTheGameAndEscapeQuits()
    {
        // One line back means the run stopped before reading the second.
        Assert.Equal(new[] { "Main" }, Play("1 0 0 escape", "1 0 0"));
        Assert.True(Application.quitting);
    }

    [Fact]
    public void PlayerFollowsTheMouseUpToItsLimits()
    {
        Play("1 0 0 space", "20 5 5");
        Assert.Equal((140f, 140f), At(Tagged("Player")[0]));
        Play("1 0 0 space", "100 -0.5 -0.5");
        Assert.Equal((60f, 60f), At(Tagged("Player")[0]));
    }

    [Fact]
    public void OneShotAtATimeAndTheBoundaryDestroysWhatLeavesIt()
    {
        Play("1 0 0 space", "5 0 0 Fire1", "130 0 0", "5 0 0 Fire1");
        Assert.Equal((100f, 95f), At(Assert.Single(Tagged("Shot"))));
    }

    [Fact]
    public void ShotSegmentsLeaveJunkThatTurnsTheRestAndTakesFourShots()
    {
        var shot = "50 0 0 Fire1";
        var screens = Play("1 0 0 space", "8 5 0", "1 0 0 Fire1", "44 0 0", "1 0 0", shot, shot, shot, shot);
        // The last five lines, from the one before the shots on; their second word, the first Text
        // in the scene, must step from 20 to 28.
        Assert.Equal(new[] { 20, 22, 24, 26, 28 }, screens.Skip(4).Select(l => int.Parse(l.Split(' ')[1])));
        Assert.Empty(Tagged("Junk"));
    }

    [Fact]
    public void SegmentsMarchAndTurnDownAtTheirLimits()
    {
        Play("1 0 0 space", "220 0 0");
        Assert.Equal((110f, 275f), At(Tagged("Centipede")[0]));
        Assert.Equal((65f, 250f), At(Tagged("Centipede")[11]));
    }

    [Fact]
    public void SegmentsThatReachThePlayerTakeItsLives()
    {
        var screens = Play("1 0 0 space", "1395 0 0", "100 0 0", "1 0 0 r escape");
        Assert.EndsWith("Lives: 2", screens[1]);
        // The last two lines: the lose screen, then Main again after r.
        Assert.Equal(new[] { "Lose screen", "Main" }, screens[2..]);
        Assert.True(Application.quitting);
    }

    [Fact]
    public void TwelveDefeatedWinAndRStartsAGameThatCanBeWonAgain()
    {
        var screens = Play("1 0 0 space", "1100 0 0 Fire1", "2 0 0 r", "1100 0 0 Fire1", "1 0 0 escape");
        Assert.Equal(new[] { "Main", "Win", "Main", "Win", "Win" }, screens.Select(l => l.Split(' ')[0]));
        // After r the new game shows score 0 and three lives again.
        Assert.Equal("Main 0 Lives: 3", screens[2]);
        Assert.True(Application.quitting);
    }
}
