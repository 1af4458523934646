/*
 * Checks the player's launch cycle in the Game scene: aiming with the slider, launching with Fire1
 * at the shown power, counting falls, spinning in flight, grabbing walls with either hand and
 * riding a rotating block. Land puts the player at rest by setting position and velocity directly,
 * and each test then reads the Rigidbody2D, joints, transform parent and GameStatus counters.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
    [Fact]
    public void AimingTurnsTheAimAndFire1LaunchesWithThePowerShown()
    {
        Host.Load("Game");
        Host.Frame();
        HitSlider hitSlider = Get<HitSlider>("slider");
        Assert.True(hitSlider.aiming);
        Input.Hold("Horizontal", -1);
        Wait(1);
        Input.Hold("Horizontal", 0);
        Press("Fire1");
        float power = Get<UnityEngine.UI.Slider>("slider").value;
        Vector2 velocity = Get<Rigidbody2D>("player").velocity;
        Assert.InRange(power, .9f, 1);
        // After a second of Horizontal -1 the aim points straight left and the launch speed is ten
        // times the slider value, so power .95 gives x velocity -9.5.
        Assert.Equal(-power * 10, velocity.x, 3);
        Assert.Equal(0, velocity.y, 3);
        Assert.Equal(1, Get<GameStatus>("status").jumps);
        Assert.True(Get<Launcher>("player").launching);
        Assert.False(hitSlider.aiming || Find("slider").activeSelf);
    }

    [Fact]
    public void ALaunchBeginningMoreThanHalfLowerThanTheLastCountsAFall()
    {
        Launch();
        Land(0, -.4f);
        Host.Frame();
        Press("Fire1");
        Assert.Equal(0, Get<GameStatus>("status").falls);
        // From the start at y -.4 to y -1 the drop is 0.6, more than half, so this launch counts a
        // fall.
        Land(0, -1);
        Host.Frame();
        Press("Fire1");
        Assert.Equal(1, Get<GameStatus>("status").falls);
    }

    [Fact]
    public void InFlightHorizontalSpinsThePlayerUpTo360DegreesASecond()
    {
        Launch();
        Rigidbody2D body = Get<Rigidbody2D>("player");
        Input.Hold("Horizontal", 1);
        Wait(1);
        float spin = body.angularVelocity;
        // Horizontal +1 spins clockwise, so angular velocity is negative; after a second it stops
        // near -360 and the next frame leaves it unchanged.
        Assert.InRange(spin, -370, -360);
        Host.Frame();
        Assert.Equal(spin, body.angularVelocity);
    }

    [Fact]
    public void AHandThatMeetsAWallGrabsItThePlayerTurnsAroundItAndLeavingLetsGo()
    {
        Launch();
        Grabber hand = Get<Grabber>("hand");
        Host.Touch(Find("hand"), Find("wall"));
        Assert.True(hand.grabbing && hand.grabJoint.enabled);
        Assert.Same(Get<Rigidbody2D>("wall"), hand.grabJoint.connectedBody);
        Assert.Equal(2.5f, hand.grabJoint.connectedAnchor.x, 3);
        Assert.Equal(-2, hand.grabJoint.connectedAnchor.y, 3);
        Input.Hold("Horizontal", 1);
        Wait(.5f);
        // Half a second of Horizontal 1 turns the player 30 degrees about the hand, which stays at
        // (-.5, 0).
        Assert.Equal(30, Find("player").transform.eulerAngles.z, 3);
        Assert.Equal(-.5f, Find("hand").transform.position.x, 3);
        Assert.Equal(0, Find("hand").transform.position.y, 3);
        Host.Part(Find("hand"), Find("wall"));
        Assert.False(hand.grabbing || hand.grabJoint.enabled);
    }

    [Fact]
    public void BothHandsOnWallsLatchThePlayerToTheBlockUntilUngrab()
    {
        Launch();
        Host.Touch(Find("hand"), Find("wall"));
        Host.Touch(Find("hand1"), Find("block"));
        Host.Frame();
        Grabber[] hands = { Get<Grabber>("hand"), Get<Grabber>("hand1") };
        // With both hands grabbing, each swaps its hinge for a fixed joint, the player is parented
        // to the block and aiming starts again.
        Assert.All(hands, hand => Assert.True(hand.grabFixedJoint.enabled && !hand.grabJoint.enabled));
        Assert.Same(Get<Rigidbody2D>("block"), hands[1].grabFixedJoint.connectedBody);
        Assert.Same(Find("block").transform, Find("player").transform.parent);
        Assert.True(Get<HitSlider>("slider").aiming);
        Press("Ungrab");
        Assert.All(hands, hand => Assert.False(hand.grabbing || hand.grabFixedJoint.enabled));
        Assert.Null(Find("player").transform.parent);
    }

    [Fact]
    public void StandingOnABlockCarriesThePlayerRoundUntilItLeaves()
    {
        Host.Load("Game");
        Land(3, 3);
        Host.Touch(Find("player"), Find("block"));
        Wait(3);
        Transform player = Find("player").transform;
        float angle = Find("block").transform.eulerAngles.z;
        Assert.InRange(angle, 29, 31);
        Assert.Same(Find("block").transform, player.parent);
        // The expected position turns the player's offset (0, 1) from the pivot (3, 2) by the
        // block's angle.
        Assert.Equal(3 - Mathf.Sin(angle * Mathf.Deg2Rad), player.position.x, 3);
        Assert.Equal(2 + Mathf.Cos(angle * Mathf.Deg2Rad), player.position.y, 3);
        Host.Part(Find("player"), Find("block"));
        Assert.Null(player.parent);
    }
}
