/*
 * Plays the SimpleCar scene with simulated keys, mouse presses, frame steps and scene edits. It
 * then reads the wheel colliders and models to check throttle, reverse braking, steering, wheel
 * model placement, anti-roll force and skidmarks. Holding drives most checks: it presses input,
 * samples the rear wheel torques, then releases the input and runs one frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SimpleCarTests
{
    static (float motor, float brake) Rear(SimpleCar car) => (car.rearWheel1.motorTorque, car.rearWheel1.brakeTorque);

    // Holds a key or the mouse button through two frames and reads the rear wheels meanwhile.
    static (float, float) Holding(SimpleCar car, KeyCode key, Vector3? mouse = null)
    {
        Input.keys.Add(key);
        (Input.mouse, Input.mouseAt) = (mouse != null, mouse ?? Vector3.zero);
        Play.Do("frames 2");
        (float, float) torque = Rear(car);
        Input.keys.Clear();
        Input.mouse = false;
        // Torque was sampled while the input was still applied. This frame after clearing lets the
        // next call start with nothing held.
        Play.Do("frames 1");
        return torque;
    }

    [Fact]
    public void ThrottleDrivesAndInReverseItBrakesUntilTheCarIsStopped()
    {
        Play.Start("SimpleCar");
        SimpleCar car = Play.Get<SimpleCar>("Car");
        Assert.Equal((40f, 0f), Holding(car, KeyCode.UpArrow));
        Assert.Equal((40f, 0f), Holding(car, KeyCode.None, new Vector3(200, 250, 0)));
        // With nothing held, the rear wheels return to zero motor and zero brake.
        Assert.Equal((0f, 0f), Rear(car));
        Assert.Equal((-40f, 0f), Holding(car, KeyCode.DownArrow));
        Play.Do("set Car Rigidbody velocity 0,0,2");
        // After reversing, throttle against forward motion brakes at 100 with no drive. It still
        // brakes for one hold after velocity is zeroed, and only after one more frame does it
        // drive at 40 again.
        Assert.Equal((0f, 100f), Holding(car, KeyCode.UpArrow));
        Play.Do("set Car Rigidbody velocity 0,0,0");
        Assert.Equal((0f, 100f), Holding(car, KeyCode.UpArrow));
        Play.Do("frames 1");
        Assert.Equal((40f, 0f), Holding(car, KeyCode.UpArrow));
        Assert.Equal((-40f, 0f), Holding(car, KeyCode.None, new Vector3(200, 50, 0)));
    }

    [Fact]
    public void KeysAndButtonsSteerBothFrontWheelsWithinTheLimitAndBackToStraight()
    {
        Play.Start("SimpleCar", "key LeftArrow 60");
        SimpleCar car = Play.Get<SimpleCar>("Car");
        Assert.Equal(-19.6f, car.frontWheel1.steerAngle, 3);
        Assert.Equal(-19.6f, car.frontWheel2.steerAngle, 3);
        // The wheel model shows the steer angle as its local Euler y: 360 − 19.6 = 340.4.
        Assert.Equal(340.4f, car.wheelFR.localEulerAngles.y, 2);
        Play.Do("frames 60");
        Assert.Equal(0, car.frontWheel1.steerAngle);
        Play.Do("click 275 225 10");
        Assert.Equal(3.6f, car.frontWheel1.steerAngle, 3);
        Play.Do("frames 20", "click 125 75 10");
        Assert.Equal(-3.6f, car.frontWheel1.steerAngle, 3);
    }

    [Fact]
    public void WheelModelsFollowTheGroundAndTheAntiRollBarPushesOnlyWhenTilted()
    {
        Play.Start("SimpleCar", "frames 5");
        Rigidbody car = Play.Get<Rigidbody>("Car");
        Assert.Equal(0.5f, GameObject.Find("ModelFL").transform.position.y, 3);
        Assert.Equal(Vector3.zero, car.velocity);
        Play.Do("set WheelColliderFL Transform position -1,3,-1.5", "frames 1");
        // Raising the collider to y 3 lifts the model to 2.7, and the car gains upward velocity.
        Assert.Equal(2.7f, GameObject.Find("ModelFL").transform.position.y, 2);
        Assert.True(car.velocity.y > 0);
        Assert.DoesNotContain(Engine.objects, o => o.name == "Skidmark(Clone)");
        Play.Do("set WheelColliderFR WheelCollider sidewaysSlip 2", "frames 3");
        // Three frames with sideways slip 2 leave three skidmarks.
        Assert.Equal(3, Engine.objects.Count(o => o.name == "Skidmark(Clone)"));
    }
}
