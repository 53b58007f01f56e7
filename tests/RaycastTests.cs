/*
 * Checks, through simulated clicks in the raycast scene, that a second hit relocates and hides a
 * shape and that it returns later in one of its listed colours.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaycastTests
{
    [Fact]
    public void TwoClicksMoveAndHideAShapeUntilItComesBackInAColourFromItsList()
    {
        Assert.Contains("You hit an object", Play.Start("raycast", "click 512 384"));
        EnemyScript shape = Play.Get<EnemyScript>("Shape2");
        Play.Do("click 512 384");
        Vector3 p = shape.transform.position;
        // The new position must be a whole-number point with x and y from -5 to 4 and z zero.
        Assert.True(p.x == (int)p.x && p.y == (int)p.y && p.x >= -5 && p.x <= 4 && p.y >= -5 && p.y <= 4 && p.z == 0);
        Assert.False(shape.renderer.enabled);
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
        Assert.Equal(2, shape.numberofClicks);
        // The shape is still hidden after 90 frames but shown again within 10 more.
        Play.Do("frames 90");
        Assert.False(shape.renderer.enabled);
        Play.Do("frames 10");
        Assert.True(shape.renderer.enabled);
        Assert.Contains(shape.renderer.material.color, shape.shapeColor);
        Assert.DoesNotContain("You hit", Play.Do("click 980 750"));
    }
}
