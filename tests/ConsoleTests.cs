/*
 * Types command lines into the console through the scene: known commands change player state or
 * the printed top bar, bad ones are reported and typing continues.
 */
using Xunit;

public class ConsoleTests : SceneTest
{
    [Fact]
    public void TypedLineRunsItsCommandThroughTheScene()
    {
        Assert.True(Type("SetGold 500"));
        Assert.Equal(500f, PlayerPrefsController.playerMoney);

        Type("SetWave 7");
        Assert.Contains("TopBarWave: Wave 7", console.ToString());
    }

    [Fact]
    public void UnknownCommandOrWrongArgumentsAreSaidAndTheConsoleGoesOn()
    {
        Assert.True(Type("NoSuchCommand"));
        Assert.Contains("Unknown command: NoSuchCommand", console.ToString());

        Type("SetGold lots");
        Type("SetGold 1 2");
        // A word and an extra argument each give one message, two in all.
        Assert.Equal(2, console.ToString().Split("Wrong arguments").Length - 1);

        Type("SetGold 2.5");
        Assert.Equal(2.5f, PlayerPrefsController.playerMoney);
    }
}
