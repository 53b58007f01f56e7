/*
 * Plays Hardware Jarl through Play: a part is thrown, caught, carried to the bin its random index
 * picks and dropped, a crash resets the score, and finished games write the high-score table kept
 * in PlayerPrefs. Positions are set directly with set commands, so catching and dropping don't
 * depend on steering. The second test loads one temp prefs file twice, so the second game sees the
 * table the first game wrote.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class HardwareJarlTests
{
    [Fact]
    public void APartIsThrownCaughtDroppedIntoItsBinAndACrashCostsAPoint()
    {
        Play.Start("MainMenu", "click 300 500");
        SpawnHardware thrower = Play.Get<SpawnHardware>("HardwareThrower");
        GameObject part = thrower.instance;
        Assert.True(part.rigidbody.velocity.x > 0 && part.rigidbody.velocity.y > 0);
        Assert.Equal("SCORE: 0 TIME LEFT: 10", Play.Get<GUIText>("Score").text);
        Transform jarl = GameObject.Find("HardwareJarl").transform;
        Play.Do("key LeftArrow 10");
        Assert.True(jarl.position.x > 0.7f);
        Play.Do("touch 900 100 20");
        Assert.True(jarl.position.x < 0.5f);

        while (part.rigidbody.velocity.y > 0 || part.transform.position.y > 1.4f) Play.Do("frames 1");
        // Waits until the part is falling and below 1.4, then puts Jarl under it at height 1, so
        // the next frame counts it as caught.
        Play.Do("set HardwareJarl Transform position " + Play.Vector(new Vector3(part.transform.position.x, 1, 0)), "frames 1");
        Assert.True(thrower.CARRY);

        int rnd = thrower.rnd;
        float[] bins = { 0, 2.8f, -1.03f, 0.82f };
        Play.Do("set HardwareJarl Transform position " + Play.Vector(new Vector3(bins[rnd], 1, 0)), "frames 10");
        Assert.True(thrower.CARRY && part);
        string output = Play.Do("key DownArrow", "frames 30");
        // The bin names are indexed by rnd - 1, so rnd must be 1 to 3. For example, rnd 2 puts
        // Jarl at x 2.8 and expects RAM in the output.
        Assert.Contains(new[] { "CPU", "RAM", "GFX" }[rnd - 1], output);
        Assert.False(part);
        Assert.StartsWith("SCORE: 10 TIME LEFT: 1", Play.Get<GUIText>("Score").text);

        part = thrower.instance;
        output = Play.Do("set HardwareJarl Transform position 10,1,0");
        for (int frame = 0; frame < 200 && !output.Contains("AARG!"); frame++) output += Play.Do("frames 1");
        Assert.Contains("CRASH!!!!", output);
        Play.Do("key LeftArrow 5");
        // After the crash the arrow key no longer moves Jarl, so x stays at the 10 it was set to.
        Assert.Equal(10, jarl.position.x);
        Play.Do("frames 25");
        Assert.Equal(0, SpawnHardware.SCORE);
        Assert.True(thrower.instance && thrower.instance != part);
    }

    // Ends the game with a score: the time runs out in the next frame.
    static string[] GameOver(int score) => new[] { "set HardwareThrower SpawnHardware SCORE " + score, "set HardwareThrower SpawnHardware countdown 0", "frames 2" };

    [Fact]
    public void AHighScoreTakesItsSlotAndTheRowsBelowShiftDown()
    {
        string file = Path.GetTempFileName();
        PlayerPrefs.Load(file);
        Play.Start("HardwareJarl", GameOver(12));
        Assert.Equal(1e-10f, Time.timeScale);
        // The stored score is ten times SCORE: 12 enters as 120 in slot 06, and Triple X and
        // Riddick move down one slot each. Likewise 3 gives 30 and 31 gives 310 below.
        Assert.Equal(new[] { "Iron Man", "Player", "Triple X", "Riddick" }, new[] { "05", "06", "07", "08" }.Select(i => PlayerPrefs.GetString(i + "name", "")));
        Assert.Equal(new[] { 120, 100, 10 }, new[] { "06", "07", "11" }.Select(i => PlayerPrefs.GetInt(i + "score")));

        PlayerPrefs.Load(file);
        Play.Start("HardwareJarl", GameOver(3));
        Assert.Contains("Player\t\t\t\t120\nTriple X\t\t\t\t100\nRiddick\t\t\t\t75\nYo MOM\t\t\t\t50\nPlayer\t\t\t\t30\n", StaticText.text);
        Assert.Equal(("Britney Spears", 25), (PlayerPrefs.GetString("11name", ""), PlayerPrefs.GetInt("11score")));

        Play.Do("click 576 256", "frames 20");
        Assert.Equal(1f, Time.timeScale, 2);
        Assert.True(Play.Get<SpawnHardware>("HardwareThrower").instance.transform.position.x > -2);

        Play.Do(GameOver(31));
        Play.Start("HardwareJarl", GameOver(0));
        Assert.Equal(("Player", 310), (PlayerPrefs.GetString("01name", ""), PlayerPrefs.GetInt("01score")));
    }
}
