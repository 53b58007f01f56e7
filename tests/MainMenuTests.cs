using UnityEngine;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void IconsAndLabelsAskForTheirGamesAndEscapeQuits()
    {
        string output = Play.Run("MainMenu", "show", "click 300 500", "touch 300 500", "click 300 380",
            "click 700 500", "click 700 380", "click 10 10");
        Assert.Contains("Jarl2 (0, 0, 0) rect (x:212, y:370, width:200, height:40) text \"Hardware Jarl\" font 40", output);
        Assert.Equal(3, Play.Count(output, "Loading Hardware Jarl!\nLevel 'HardwareJarl' (-1) couldn't be loaded"));
        Assert.Equal(2, Play.Count(output, "Loading Battle Cars!\nLevel 'BattleCars' (-1) couldn't be loaded"));
        Assert.Equal("MainMenu", Application.loadedLevel);
        Assert.False(Application.quit);
        Play.Run("MainMenu", "key Escape");
        Assert.True(Application.quit);
    }
}
