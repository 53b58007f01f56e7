/*
 * Drives the Battle Cars scene through Play with clicks, keys and frame counts, then checks the
 * cars' life icons, smoke, steering and speed, the end-of-game texts and the pause menu's time
 * scale. Each test starts a fresh scene with Play.Start and continues it with Play.Do, reading
 * outcomes from printed output and from components fetched by object name.
 */
using UnityEngine;
using Xunit;

public class BattleCarsTests
{
    [Fact]
    public void MissilesCostLivesAndTheFourthHitEndsTheGame()
    {
        // Starting from the menu shows that click 700 500 reaches Battle Cars. The second fire
        // click comes while reloading, so exactly one "Still reloading!" must print.
        string output = Play.Start("MainMenu", "click 700 500", "click 420 70", "click 170 270", "click 420 70");
        Assert.Contains("reloading\nStill reloading!", output);
        Assert.Equal(1, Play.Count(output, "Still reloading!"));
        CarControl car2 = Play.Get<CarControl>("Player 2");
        Play.Do("frames 40");
        // After one hit, life3 is the first icon switched off. Smoke starts only once all three
        // icons are gone.
        Assert.Equal(new[] { true, true, false }, new[] { car2.life1.enabled, car2.life2.enabled, car2.life3.enabled });
        ParticleEmitter smoke = (ParticleEmitter)car2.GetComponentInChildren(typeof(ParticleEmitter));
        Assert.False(smoke.emit);

        Play.Do("frames 10", "click 420 70", "frames 55", "click 420 70", "frames 55");
        Assert.Equal(new[] { false, false, false }, new[] { car2.life1.enabled, car2.life2.enabled, car2.life3.enabled });
        Assert.True(smoke.emit);
        Assert.Equal(6, smoke.maxEmission);
        Play.Do("click 420 70", "frames 55");
        // A fourth hit with no lives left ends the game. GameObject.Find skips inactive and
        // destroyed objects, so null covers either way the controls are removed.
        Assert.Equal(("Player 1 wins!", "Player 2 looses!"), (car2.Player1.text, car2.Player2.text));
        Assert.Null(GameObject.Find("P1 Controls"));
        Assert.Null(GameObject.Find("P2 Controls"));

        Play.Do("click 447 384");
        Assert.Equal("MainMenu", Application.loadedLevel);
    }

    [Fact]
    public void AMissileIsGoneFiveSecondsAfterItIsFired()
    {
        Play.Start("BattleCars", "click 420 70", "frames 240");
        Assert.NotNull(GameObject.Find("Missile(Clone)"));
        Play.Do("frames 20");
        Assert.Null(GameObject.Find("Missile(Clone)"));
    }

    [Fact]
    public void KeysAndButtonsPushAndSteerWithinTheLimitAndBackToStraight()
    {
        Play.Start("BattleCars", "key LeftArrow 60");
        CarControl car1 = Play.Get<CarControl>("Player 1"), car2 = Play.Get<CarControl>("Player 2");
        Assert.Equal(-19.6f, car1.frontWheel1.steerAngle, 3);
        Assert.Equal(-19.6f, car1.frontWheel2.steerAngle, 3);
        // The wheel's angle reads 360 - 19.6 = 340.4, because eulerAngles wraps negative degrees
        // into the range 0 to 360.
        Assert.Equal(340.4f, car1.wheelFL.localEulerAngles.y, 2);
        Play.Do("frames 60");
        Assert.Equal(0, car1.frontWheel1.steerAngle);

        Play.Do("click 782 170 60");
        Assert.Equal(20, car2.frontWheel1.steerAngle);
        Assert.Equal(0, car1.frontWheel1.steerAngle);

        Play.Do("key UpArrow 10", "click 682 270 10");
        Assert.True(car1.rigidbody.velocity.x > 1 && car2.rigidbody.velocity.x < -3);
    }

    [Fact]
    public void EscapePausesAndResumeOrEscapeGoesOn()
    {
        string output = Play.Start("BattleCars", "key Escape", "show");
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("button \"Back to Menu\"", output);
        Assert.Contains("button \"Restart\"", output);
        Assert.Contains("button \"Resume\" (x:447, y:401.5, width:130, height:35)", output);
        Play.Do("click 512 419");
        Assert.Equal(1, Time.timeScale);
        Play.Do("key Escape");
        Assert.Equal(0, Time.timeScale);
        Play.Do("key Escape");
        Assert.Equal(1, Time.timeScale);
    }
}
