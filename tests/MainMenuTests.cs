using UnityEngine;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void IconsAndLabelsLoadTheirGamesAndEscapeQuits()
    {
        Assert.Contains("Jarl2 (0, 0, 0) rect (x:212, y:370, width:200, height:40) text \"Hardware Jarl\" font 40", Play.Start("MainMenu", "show"));
        foreach (string press in new[] { "click 300 500", "touch 300 500", "click 300 380" })
        {
            Assert.Contains("Loading Hardware Jarl!", Play.Start("MainMenu", press));
            Assert.Equal("HardwareJarl", Application.loadedLevel);
        }
        foreach (string press in new[] { "click 700 500", "click 700 380" })
            Assert.Contains("Loading Battle Cars!\nLevel 'BattleCars' (-1) couldn't be loaded", Play.Start("MainMenu", press));
        Assert.Equal("MainMenu", Application.loadedLevel);
        Assert.DoesNotContain("Loading", Play.Start("MainMenu", "click 10 10"));
        Assert.False(Application.quit);
        Play.Do("key Escape");
        Assert.True(Application.quit);
    }
}
