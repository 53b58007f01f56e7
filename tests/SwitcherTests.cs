/*
 * Exercises the Switcher scene by tilting, clicking and pressing keys. Floor hits on the switch
 * block step it through states, the fire clicks spawn boxes, and keys clamp the time scale. Boxes
 * counts spawned boxes at a single x position.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SwitcherTests
{
    static int Boxes(float x) => Engine.objects.Count(o => o.name == "Box(Clone)" && o.transform.position.x == x);

    [Fact]
    public void EachHitOnTheSwitchTakesTheNextStepAndTheFireButtonSpawns()
    {
        string output = Play.Start("Switcher", "tilt 0 0 -1", "frames 15");
        Assert.Equal(1, Play.Count(output, "Hit the floor"));
        Reactor block = Play.Get<Reactor>("Block");
        Assert.Same(block.downTexture, block.renderer.material.mainTexture);
        // After the first hit, the block shows its down texture and has no rigidbody yet.
        Assert.Null(block.rigidbody);
        Play.Do("tilt 0 0 1", "frames 20", "tilt 0 0 0", "frames 80");
        Assert.NotNull(block.rigidbody);
        Assert.InRange(block.transform.position.y, 0.5f, 0.7f);

        output = Play.Do("tilt 0 0 -1", "frames 20");
        Assert.Equal(1, Play.Count(output, "Hit the floor"));
        Assert.NotNull(GameObject.Find("Switch").rigidbody);
        Assert.Equal(0, Boxes(6));
        output = Play.Do("tilt 0 0 1", "frames 20", "tilt 0 0 -0.5", "frames 40");
        Assert.Equal(1, Play.Count(output, "Hit the floor"));
        Assert.Equal(1, Boxes(6));

        // Two clicks at (949, 85) and one at (500, 500) leave exactly two boxes at x = -6.
        Play.Do("click 949 85", "click 949 85", "click 500 500");
        Assert.Equal(2, Boxes(-6));
    }

    [Fact]
    public void SlowFastAndPauseKeepTheirBounds()
    {
        Play.Start("Switcher", "key S", "key S");
        Assert.Equal(0.5f, Time.timeScale);
        Play.Do("key W", "key W", "key W", "key W", "key W", "key W");
        Assert.Equal(3f, Time.timeScale);
        // While paused, S and W leave the scale at 0, and Escape then restores the earlier 3.
        Play.Do("key P", "key S", "key W");
        Assert.Equal(0f, Time.timeScale);
        Play.Do("key Escape");
        Assert.Equal(3f, Time.timeScale);
    }
}
