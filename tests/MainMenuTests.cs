/*
 * Checks that the main menu loads Hardware Jarl or Battle Cars from icon clicks, icon touches and
 * label clicks. It also checks that clicks on the 3D menu's objects report the hit and load their
 * level, and that Escape quits.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void IconsAndLabelsLoadTheirGamesAndEscapeQuits()
    {
        Assert.Contains("Jarl2 (0, 0, 0) rect (x:212, y:370, width:200, height:40) text \"Hardware Jarl\" font 40", Play.Start("MainMenu", "show"));
        foreach ((string press, string message, string level) in new[] {
            ("click 300 500", "Loading Hardware Jarl!", "HardwareJarl"), ("touch 300 500", "Loading Hardware Jarl!", "HardwareJarl"),
            ("click 300 380", "Loading Hardware Jarl!", "HardwareJarl"), ("click 700 500", "Loading Battle Cars!", "BattleCars"),
            ("click 700 380", "Loading Battle Cars!", "BattleCars") })
        {
            // Each press runs on a freshly started menu, so one level load cannot carry into the
            // next case.
            Assert.Contains(message, Play.Start("MainMenu", press));
            Assert.Equal(level, Application.loadedLevel);
        }
        Assert.DoesNotContain("Loading", Play.Start("MainMenu", "click 10 10"));
        Assert.Equal("MainMenu", Application.loadedLevel);
        Assert.False(Application.quit);
        Play.Do("key Escape");
        Assert.True(Application.quit);
    }

    [Fact]
    public void TheObjectsOfThe3DMenuLoadTheirLevels()
    {
        foreach ((string x, string name, string level) in new[] { ("204.8", "Jeep", "BattleCars"), ("358.4", "Jarl", "HardwareJarl"), ("512", "Raycast", "raycast") })
        {
            Assert.Contains($"You hit an object called {name}", Play.Start("MainMenu", $"click {x} 153.6"));
            Assert.Equal(level, Application.loadedLevel);
        }
        // For MMO, the hit and the load request both print, followed by the failure message for
        // "MMO_DEMO".
        Assert.Contains("You hit an object called MMO\nLoading MMO Controls!\nLevel 'MMO_DEMO' (-1) couldn't be loaded", Play.Start("MainMenu", "click 665.6 153.6"));
        // A click off all four objects prints no hit.
        Assert.DoesNotContain("You hit", Play.Start("MainMenu", "click 819.2 153.6"));
        Assert.Equal("MainMenu", Application.loadedLevel);
    }
}
