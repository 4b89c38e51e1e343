/*
 * Scene tests that build small object setups with Make, advance simulated time with Engine.Frame
 * and Engine.Run, drive keys with Input.Press and Input.Release, then assert on component fields,
 * transforms and the active scene. Each test adds its components and runs one frame before
 * pressing any key, so each component's setup step has run before input arrives. The tests cover
 * the rope length keys and the rope that tracks the players' gap, the two-player camera, scene
 * changes on Space, the delayed scene change and quit, and the tagged Right Shift button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CoreJobsTests : SceneTest
{
    [Fact]
    public void KeysChangeTheRopeWithinItsBoundsAndTheRopeFollowsTheGap()
    {
        var spring = Make("Spring");
        var joint = spring.AddComponent<SpringJoint2D>();
        // Starting at 3, one second of R gives 4 and three more seconds give 5, so the rate is one
        // unit per second and 5 is the upper bound. Six seconds of E from 5 reach 1, which is the
        // lower bound.
        joint.distance = 3;
        spring.AddComponent<SpringControl>();
        Engine.Frame();

        Input.Press(KeyCode.R);
        Engine.Run(1);
        Assert.Equal(4f, joint.distance, 0.05f);
        Engine.Run(3);
        Assert.Equal(5f, joint.distance, 0.05f);
        Input.Release(KeyCode.R);
        Input.Press(KeyCode.E);
        Engine.Run(6);
        Assert.Equal(1f, joint.distance, 0.05f);

        var rope = Make("Rope").AddComponent<RopeController>();
        (rope.player1, rope.player2, rope.joint) = (Make("P1", 0, 0).transform, Make("P2", 3, 4).transform, joint);
        // The players at (0,0) and (3,4) are exactly 5 apart, a 3-4-5 triangle. After one frame
        // the rope sets the joint distance to that gap, replacing the value the keys left.
        Engine.Frame();
        Assert.Equal(5f, joint.distance);
    }

    [Fact]
    public void TheCameraCentresBetweenThePlayersAndZoomsToHalfTheirGap()
    {
        Make("P1", -8, 0, "Player1");
        Make("P2", 8, 2, "Player2");
        var cameraObject = Make("Camera", tag: "MainCamera");
        var cam = cameraObject.AddComponent<Camera>();
        var controller = cameraObject.AddComponent<CameraController>();
        controller.healthBar = Make("Health");
        var badge = Make("Badge", 3, 0).AddComponent<AttachToCamera>();

        Engine.Run(10);

        // The midpoint of (-8,0) and (8,2) is (0,1). The players are sqrt(260), about 16.12,
        // apart, so the size is about 8.06. The health bar's x scale then grows by 0.05 per unit
        // above a size of 5, giving about 1.15.
        Assert.Equal(new Vector3(0, 1, 0), cameraObject.transform.position);
        Assert.Equal(Vector3.Distance(new Vector3(-8, 0, 0), new Vector3(8, 2, 0)) / 2, cam.orthographicSize, 0.01f);
        Assert.Equal(1 + (cam.orthographicSize - 5) * 0.05f, controller.healthBar.transform.localScale.x, 0.01f);
        Assert.Same(cameraObject.transform, badge.transform.parent);
        // The badge starts at (3,0) while the camera is at the origin, and it ends at (3,1). It
        // keeps its offset from the camera and is carried up by the camera's move of 1.
        Assert.Equal(new Vector3(3, 1, 0), badge.transform.position);
    }

    [Fact]
    public void TheZoomAndTheHealthBarStayInTheirRanges()
    {
        Make("P1", 0, 0, "Player1");
        Make("P2", 100, 0, "Player2");
        var cameraObject = Make("Camera", tag: "MainCamera");
        var cam = cameraObject.AddComponent<Camera>();
        var controller = cameraObject.AddComponent<CameraController>();
        controller.healthBar = Make("Health");
        controller.healthBarScaleMultiplier = 1;

        Engine.Run(10);

        // A gap of 100 would give a size of 50, but the size stops at 20. With a multiplier of 1
        // the scale would be 1 + 15 = 16, but it stops at 3.
        Assert.Equal(20f, cam.orthographicSize, 0.01f);
        Assert.Equal(3f, controller.healthBar.transform.localScale.x);
    }

    [Fact]
    public void CameraFollowEasesTowardTheTargetAboveIt()
    {
        var follow = Make("Camera").AddComponent<CameraFollow>();
        follow.target = Make("Bird", 10, 0).transform;
        Engine.Frame();
        // After one frame from the origin, the camera has covered 2/60 of the way to the target
        // plus an offset of (0,1,-10). This fits a lerp factor of 2 times a 1/60 s frame. After
        // ten seconds the camera is within 0.01 of that point but, as an ease, never exactly on
        // it.
        Assert.Equal(new Vector3(10, 1, -10) * (2 / 60f), follow.transform.position);
        Engine.Run(10);
        Assert.InRange(Vector3.Distance(new Vector3(10, 1, -10), follow.transform.position), 1e-6f, 0.01f);
    }

    [Theory]
    [InlineData(typeof(MenuMENU))]
    [InlineData(typeof(MenuMenu))]
    [InlineData(typeof(Menu2))]
    [InlineData(typeof(SceneChanger))]
    public void SpaceLoadsTheScene(System.Type menu)
    {
        var title = Make("Title");
        Make("Input").AddComponent<InputDispatcher>();
        Make("Input 2").AddComponent<InputDuplicate>();
        var script = (MonoBehaviour)AddScript(title, menu);
        // SceneChanger is the only type here that takes its target scene from a field. The other
        // three menu types are expected to load the scene named Game on their own.
        if (script is SceneChanger changer) changer.sceneName = "Game";
        Engine.Frame();

        Input.Press(KeyCode.Space);
        Engine.Frame();

        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        // Unity's overloaded == treats a destroyed object as null, so this checks that the title
        // object was destroyed along with the old scene.
        Assert.True(title == null);
    }

    [Fact]
    public void ADelayedSceneChangeLoadsLaterUnlessStopped()
    {
        var changer = Make("Changer").AddComponent<SceneChangerDel>();
        changer.sceneName = "Level2";
        Engine.Frame();

        changer.StartSceneChangeWithDelay();
        Engine.Run(4);
        changer.StopSceneChange();
        Engine.Run(2);
        // Stopping four seconds into the delay and then waiting two more seconds leaves the
        // starting scene active, so the stop cancels the pending change.
        Assert.Equal("", SceneManager.GetActiveScene().name);

        changer.StartSceneChangeWithDelay();
        // A fresh start with no stop loads Level2 by 5.1 s, so the delay is about five seconds.
        Engine.Run(5.1f);
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ShiftPressesOnlyATaggedButton()
    {
        var button = Make("Button", tag: "Button").AddComponent<MyButton>();
        var other = Make("Other").AddComponent<MyButton>();
        int presses = 0;
        // The tagged button's listener adds 1 and the untagged one adds 100, so a total of 3 shows
        // that only the tagged button fired. It fired three times during the 0.05 s hold.
        button.onRightShiftPress.AddListener(() => presses++);
        other.onRightShiftPress.AddListener(() => presses += 100);
        Engine.Frame();

        Input.Press(KeyCode.RightShift);
        Engine.Run(0.05f);

        Assert.Equal(3, presses);
    }

    [Fact]
    public void ExitQuitsAfterItsDelayUnlessStopped()
    {
        var exit = Make("Exit").AddComponent<Exit_script>();
        Engine.Frame();

        exit.StartExitWithDelay();
        // Stopping one second in keeps the application running through two more seconds.
        Engine.Run(1);
        exit.StopExit();
        Engine.Run(2);
        Assert.False(Application.isQuitting);

        exit.StartExitWithDelay();
        // An uninterrupted start has quit by 2.1 s, so the exit delay is about two seconds.
        Engine.Run(2.1f);
        Assert.True(Application.isQuitting);
    }
}
