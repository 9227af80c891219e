/*
 * Each case starts the game, runs its comma-separated commands through Program.Run and matches the
 * last output against a regex. The regex skips the time and anchors only at the end, after the
 * scene name and one line for each shown object.
 */
using System.Linq;
using Xunit;

// One class, so that no two tests share the engine's static state at once.
public class Tests
{
    /// <summary>
    /// Devices a and b join and ready up, then 2.1 s pass; the GameScene cases continue from here.
    /// </summary>
    private const string Started = "a start,b start,a buttonSouth,b buttonSouth,wait 2.1";

    [Theory]
    [InlineData("Lobby\nfox red\ncat blue$", "a start,b start,a start")]
    [InlineData("Lobby\ncat red ready$", "a start,a dpad/x -1,a dpad/x 1,a dpad/x 1,z dpad/x 1,a buttonSouth,a dpad/x 1")]
    [InlineData("Lobby\nfox red ready\ncat blue ready$", "a start,a buttonSouth,wait 3,b start,b buttonSouth,wait 1.9")]
    [InlineData("GameScene$", Started + ",wait 4.8")]
    [InlineData("Lobby\nfox red\nfox blue$", "a start,b start,b dpad/x 1,a buttonSouth,b buttonSouth,wait 2.1,lobby,b dpad/x 1,a buttonSouth,b buttonSouth,wait 2.1,lobby")]
    [InlineData(@"GameScene\n(rock|egg) \(8\.00, 2\.00, -?([01]\.\d\d|2\.00)\)$", Started + ",wait 16")]
    [InlineData(@"GameScene\n(rock|egg) [^\n]+$", Started + ",wait 21,land,wait 0.2")]
    public void Shows(string shown, string commands)
    {
        Program.Start();
        Assert.Matches(shown, commands.Split(',').Select(Program.Run).ToList().Last());
    }
}
