/*
 * Each test makes one game script with Make, steps the scene with Engine.Run and checks what the
 * script changed: objects switched on or destroyed, events run, animations counted, and cameras
 * and followers eased to a target's position and yaw. Delays are pinned by running 0.02 s short of
 * them and then 0.04 s more, so the change must land within those two frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Xunit;

public class ComponentTests : SceneTest
{
    [Fact]
    public void ActivateRandomObject_activates_one_of_its_objects()
    {
        var objects = new[] { Inactive("A"), Inactive("B"), Inactive("C") };
        Make<ActivateRandomObject>().objsToActivate = objects;
        Engine.Run(0.02f);
        // Exactly one of the three may end up active.
        Assert.Single(objects, o => o.activeSelf);
    }

    [Fact]
    public void AutodestructDelay_destroys_its_object_after_the_delay()
    {
        var autodestruct = Make<AutodestructDelay>();
        autodestruct.delayTime = 1f;
        Engine.Run(0.98f);
        // The object reads as true while it exists and as false once destroyed.
        Assert.True(autodestruct.gameObject);
        Engine.Run(0.04f);
        Assert.False(autodestruct.gameObject);
    }

    [Fact]
    public void ButtonRotateObject_turns_its_object_while_held()
    {
        var button = Make<ButtonRotateObject>();
        button.objToRotate = new GameObject("Camera");
        button.OnPointerDown(new PointerEventData());
        Engine.Run(0.2f);
        button.OnPointerUp(new PointerEventData());
        Engine.Run(0.2f);
        // Held for 0.2 s and then released for 0.2 s, the camera ends at 20 degrees, so it turns
        // 100 degrees a second while held and not at all after release.
        Assert.Equal(20f, button.objToRotate.transform.eulerAngles.y, 0.01);
    }

    [Fact]
    public void CallEvent_runs_the_listeners_of_its_event()
    {
        var call = Make<CallEvent>();
        call.myEvent = new UnityEvent();
        int runs = 0;
        call.myEvent.AddListener(() => runs++);
        call.Clicked();
        Assert.Equal(1, runs);
    }

    [Fact]
    public void DelayedDisable_hides_its_object_and_gives_the_camera_input_back_after_half_a_second()
    {
        var input = Make<MenuCameraInput>();
        // Disabled first, so that turning it back on can be seen.
        input.enabled = false;
        var disable = Make<DelayedDisable>();
        disable.cameraInputs = input.gameObject;
        disable.CalledDilayedDisable();
        Engine.Run(0.48f);
        Assert.True(disable.gameObject.activeSelf);
        Engine.Run(0.04f);
        Assert.False(disable.gameObject.activeSelf);
        Assert.True(input.enabled);
    }

    [Fact]
    public void DelayedEnable_activates_its_object_after_the_delay()
    {
        var enable = Make<DelayedEnable>();
        enable.activateObjs = Inactive("PlayButton");
        enable.delayedTime = 1f;
        Engine.Run(0.98f);
        Assert.False(enable.activateObjs.activeSelf);
        Engine.Run(0.04f);
        Assert.True(enable.activateObjs.activeSelf);
    }

    [Fact]
    public void GameBeatScript_plays_its_animation_every_second()
    {
        var animation = Make<Animation>();
        animation.gameObject.AddComponent<GameBeatScript>();
        Engine.Run(2.5f);
        // Three plays in 2.5 s means one at the start and one at each of 1 s and 2 s.
        Assert.Equal(3, animation.timesPlayed);
    }

    [Fact]
    public void CameraFollow_eases_to_the_target_plus_its_offset_and_to_its_yaw_and_turns_on_held_Q_and_E()
    {
        var camera = Make<CameraFollow>();
        camera.transform.position = new Vector3(0f, 5f, -10f);
        camera.target = new GameObject("Target").transform;
        camera.followRotation = true;
        // The first frame runs with the target at the origin, so the camera's start (0, 5, -10)
        // becomes its offset, and the target's move to (10, 0, 0) then gives (10, 5, -10).
        Engine.Run(0.02f);
        camera.target.position = new Vector3(10f, 0f, 0f);
        camera.target.rotation = Quaternion.Euler(0f, 90f, 0f);
        Engine.Run(3f);
        AssertNear(new Vector3(10f, 5f, -10f), camera.transform.position);
        Assert.Equal(90f, camera.transform.eulerAngles.y, 0.1);
        camera.followRotation = false;
        camera.rotateOnInput = true;
        Input.heldKeys.Add(KeyCode.E);
        Engine.Run(0.1f);
        // E held for 0.1 s turns the yaw from 90 to 115, 250 degrees a second; Q held for 0.2 s
        // then takes 50 off.
        Assert.Equal(115f, camera.transform.eulerAngles.y, 0.1);
        Input.heldKeys.Clear();
        Input.heldKeys.Add(KeyCode.Q);
        Engine.Run(0.2f);
        Assert.Equal(65f, camera.transform.eulerAngles.y, 0.1);
        camera.rotateOnInput = false;
        camera.followRotation = true;
        camera.transform.rotation = Quaternion.Euler(0f, 350f, 0f);
        camera.target.rotation = Quaternion.Euler(0f, 10f, 0f);
        Engine.Run(0.02f);
        // From 350 toward 10 the camera moves to 352, so it turns the short way through 0 rather
        // than back through 180.
        Assert.Equal(352f, camera.transform.eulerAngles.y, 0.1);
    }

    [Fact]
    public void CameraFollowCarScript_eases_behind_and_above_the_target_and_turns_to_it()
    {
        var car = new GameObject("Car").transform;
        car.rotation = Quaternion.Euler(0f, 90f, 0f);
        var looking = Make<CameraFollowCarScript>();
        looking.target = car;
        looking.smoothRotation = false;
        var smooth = Make<CameraFollowCarScript>();
        smooth.target = car;
        Engine.Run(2f);
        // The car faces +x, so 6.5 behind it and 3 above is (-6.5, 3, 0).
        AssertNear(new Vector3(-6.5f, 3f, 0f), looking.transform.position);
        // The camera's forward axis must point at the car.
        AssertNear((car.position - looking.transform.position).normalized, looking.transform.TransformDirection(Vector3.forward));
        Assert.Equal(90f, smooth.transform.eulerAngles.y, 0.5);
    }

    [Fact]
    public void CameraSmoothLookAt_eases_to_looking_at_its_target()
    {
        var camera = Make<CameraSmoothLookAt>();
        camera.target = new GameObject("Target").transform;
        camera.target.position = new Vector3(10f, 0f, 0f);
        Engine.Run(2f);
        Assert.Equal(90f, camera.transform.eulerAngles.y, 0.1);
    }

    [Fact]
    public void FollowTransformRotation_takes_the_target_position_and_rotation()
    {
        var follower = Make<FollowTransformRotation>();
        follower.targetTransform = new GameObject("Target").transform;
        follower.targetTransform.position = new Vector3(1f, 2f, 3f);
        follower.targetTransform.rotation = Quaternion.Euler(0f, 45f, 0f);
        Engine.Run(0.02f);
        AssertNear(new Vector3(1f, 2f, 3f), follower.transform.position);
        Assert.Equal(45f, follower.transform.eulerAngles.y, 0.01);
    }

    [Fact]
    public void FollowTransformSelectAxis_follows_the_tagged_target_on_its_axes_and_clamps_its_rotation()
    {
        var follower = Make<FollowTransformSelectAxis>();
        follower.targetTag = "Car";
        follower.applyOffset = true;
        // Runs a frame before any object is tagged Car, so the follower must get through frames
        // with no target.
        Engine.Run(0.02f);
        var car = new GameObject("Car") { tag = "Car" }.transform;
        car.position = new Vector3(4f, 2f, 6f);
        car.rotation = Quaternion.Euler(0f, 90f, 0f);
        follower.transform.position = new Vector3(0f, 7f, 0f);
        follower.myAxis = FollowTransformSelectAxis.FollowAxis.axisXZ;
        follower.offset = new Vector3(1f, 1f, 1f);
        follower.rotationDamping = 5f;
        follower.yMinRot = -30f;
        follower.yMaxRot = 30f;
        Engine.Run(3f);
        // Only x and z follow: 4 + 1 = 5 and 6 + 1 = 7, while y stays at 7 and the offset's y is
        // not applied.
        AssertNear(new Vector3(5f, 7f, 7f), follower.transform.position);
        // The car's yaw of 90 is clamped to yMaxRot, 30.
        Assert.Equal(30f, follower.transform.eulerAngles.y, 0.1);
    }

    [Fact]
    public void FollowTransformZOffsetMine_follows_the_target_z_plus_the_start_offset()
    {
        var follower = Make<FollowTransformZOffsetMine>();
        follower.targetTransform = new GameObject("Target").transform;
        follower.transform.position = new Vector3(3f, 1f, 2f);
        Engine.Run(0.02f);
        follower.targetTransform.position = new Vector3(10f, 10f, 10f);
        Engine.Run(0.02f);
        // The start offset is 2 - 0 = 2 in z, so a target at z = 10 puts the follower at 12, while
        // x and y stay at 3 and 1.
        AssertNear(new Vector3(3f, 1f, 12f), follower.transform.position);
    }
}
