/*
 * Drives the Game scene frame by frame through the SceneTest helpers and checks its level pieces:
 * the pause menu with its counts, the end trigger's fade and scene change, the popper's animator
 * flag, the pulsing lamp, the waiting rotator and the door's hinge motor. Each test loads the
 * scene, runs a frame so startup has happened, then touches, parts or waits and reads component
 * state.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void CancelOpensThePauseMenuWithTheCountsAndClosesIt()
    {
        Launch();
        Press("Cancel");
        Assert.True(Find("pause").activeSelf);
        // Launch presses Fire1 once, so the menu shows one jump and no falls.
        Assert.Equal("1 Jumps", Get<TextMeshProUGUI>("jumps").text);
        Assert.Equal("0 Falls", Get<TextMeshProUGUI>("falls").text);
        Press("Cancel");
        Assert.False(Find("pause").activeSelf);
    }

    [Fact]
    public void ThePlayerEnteringTheEndDarkensTheScreenThenLoadsTheStory()
    {
        Host.Load("Game");
        Host.Frame();
        Image filter = Get<Image>("darkness");
        // A block entering the end must leave the filter's alpha at zero after half a second, so
        // only the player starts the fade.
        Host.Touch(Find("block"), Find("end"));
        Wait(.5f);
        Assert.Equal(0, filter.color.a);
        Host.Touch(Find("player"), Find("end"));
        Wait(1);
        Assert.InRange(filter.color.a, .4f, .6f);
        Assert.Equal("Game", Host.scene);
        Wait(1.1f);
        Assert.Equal("Carrier", Host.scene);
    }

    [Fact]
    public void PopperFlagsAColliderNearby()
    {
        Host.Load("Game");
        Host.Frame();
        Animator animator = Get<Animator>("popper");
        Assert.False(animator.parameters["playerNear"]);
        Host.Touch(Find("player"), Find("popper"));
        Assert.True(animator.parameters["playerNear"]);
        Host.Part(Find("player"), Find("popper"));
        Assert.False(animator.parameters["playerNear"]);
    }

    [Fact]
    public void PulseRaisesTheLightToItsMaximumAndLowersItBack()
    {
        Host.Load("Game");
        Light light = Get<Light>("lamp");
        int frames = 0;
        // The frame counts cap each loop, 13 and then 18 seconds at 60 frames a second in all, so
        // a lamp that never reaches its bound fails instead of hanging.
        while (light.intensity < 3 && frames++ < 60 * 13)
        {
            Host.Frame();
        }
        Assert.True(light.intensity >= 3);
        while (light.intensity > 1 && frames++ < 60 * 18)
        {
            Host.Frame();
        }
        Assert.True(light.intensity <= 1);
    }

    [Fact]
    public void RotatorTurnsAtItsSpeedOnceItsWaitIsOver()
    {
        Host.Load("Game");
        Wait(2);
        Assert.Equal(0, Find("block").transform.eulerAngles.z);
        Wait(1);
        Assert.Equal(30, Find("block").transform.eulerAngles.z, 1);
    }

    [Fact]
    public void SwingingDoorSetsItsMotorToOpenOnceAndToClose()
    {
        Host.Load("Game");
        Host.Frame();
        GameObject door = Find("door");
        HingeJoint2D hinge = door.GetComponent<HingeJoint2D>();
        door.SendMessage("OpenDoor");
        Assert.Equal(90, hinge.motor.motorSpeed);
        // Setting speed 5 shows a second OpenDoor leaves the motor alone, while CloseDoor still
        // sets it.
        hinge.motor = new JointMotor2D { motorSpeed = 5 };
        door.SendMessage("OpenDoor");
        Assert.Equal(5, hinge.motor.motorSpeed);
        door.SendMessage("CloseDoor");
        Assert.Equal(-90, hinge.motor.motorSpeed);
    }
}
