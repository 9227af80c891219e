using System.Linq;
using Xunit;

// One class, so that no two tests share the engine's static state at once.
public class Tests
{
    [Theory]
    [InlineData("Lobby\nfox red\ncat blue$", "a start,b start,a start")]
    [InlineData("Lobby\ncat red ready$", "a start,a dpad/x -1,a dpad/x 1,a dpad/x 1,z dpad/x 1,a buttonSouth,a dpad/x 1")]
    [InlineData("Lobby\nfox red ready\ncat blue ready$", "a start,a buttonSouth,wait 3,b start,b buttonSouth,wait 1.9")]
    [InlineData("Lobby\nfox red\nfox blue$", "a start,b start,b dpad/x 1,a buttonSouth,b buttonSouth,wait 2.1,lobby,b dpad/x 1,a buttonSouth,b buttonSouth,wait 2.1,lobby")]
    public void Shows(string shown, string commands)
    {
        Program.Start();
        Assert.Matches(shown, commands.Split(',').Select(Program.Run).ToList().Last());
    }
}
