/*
 * Physics scene tests. Box builds objects with colliders, optionally as triggers or as bodies with
 * a gravity scale. MoveTo places an object and lets the physics step react. The tests cover
 * trigger areas that change the rope cap, the camera's minimum zoom, visibility, teleports, random
 * variants, freezes, animations and sounds. They also cover the walk, jump and ladder scripts, the
 * respawn chaser, the spider legs and the web shooter. Tests that react to entry run one frame
 * after building, so every component has finished setup before the first move.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PhysicsJobsTests : SceneTest
{
    static void MoveTo(GameObject go, float x, float y)
    {
        // The position is set directly, with no velocity, and 0.05 s of simulation then lets the
        // new overlap or separation raise enter and exit callbacks before the caller asserts.
        go.transform.position = new Vector3(x, y, 0);
        Engine.Run(0.05f);
    }

    [Fact]
    public void EnteringTheAreaRaisesTheRopeCapAndShowsItsObject()
    {
        var rope = Make("Rope").AddComponent<SpringJointController>();
        (rope.springJoint, rope.springJointtwo) = (rope.gameObject.AddComponent<SpringJoint2D>(), Make("J2").AddComponent<SpringJoint2D>());
        (rope.pointA, rope.pointB) = (Make("A").AddComponent<RectTransform>(), Make("B").AddComponent<RectTransform>());
        rope.maxDistance = 4;
        // SetField writes newMaxDistanceValue by reflection. The test expects that value, 12, to
        // replace the rope's maxDistance of 4.
        SetField(Make("Cap").AddComponent<SpringMaxDisUp>(), "newMaxDistanceValue", 12f);
        var area = Box("Area", 5, 0, trigger: true).AddComponent<TriggerAreaScript>();
        area.objectToShow = Make("Sign");
        area.objectToShow.SetActive(false);
        var player = Box("P2", 0, 0, "Player2", body: true);
        Engine.Frame();

        // The Player2 body entering the area raises the cap and shows the hidden sign.
        MoveTo(player, 5, 0);

        Assert.Equal(12f, rope.maxDistance);
        Assert.True(area.objectToShow.activeSelf);
    }

    [Fact]
    public void APlayerEnteringSetsTheCameraMinZoom()
    {
        var controller = Make("Camera", tag: "MainCamera").AddComponent<CameraController>();
        controller.gameObject.AddComponent<Camera>();
        Box("Zoom", 5, 0, trigger: true).AddComponent<ChangeMinZoom>().newMinZoom = 3;
        var player = Box("P1", 0, 0, "Player1", body: true);
        Box("P2", -3, 0, "Player2", body: true);
        Engine.Frame();

        MoveTo(player, 5, 0);

        // Player1 entering the zone copies the zone's newMinZoom of 3 into the camera controller's
        // minZoom.
        Assert.Equal(3f, controller.minZoom);
    }

    [Theory]
    [InlineData(typeof(PlayerMovement), 5f)]
    [InlineData(typeof(PlayerMovemento), 5f)]
    [InlineData(typeof(CharacterMovements), 50f)]
    public void KeysWalkAndJumpOnceUntilLandingOnGround(System.Type script, float jump)
    {
        Make("Camera", tag: "MainCamera").AddComponent<Camera>();
        var ground = Box("Ground", 0, -1, "Ground");
        ground.transform.localScale = new Vector3(1000, 1, 1);
        var player = Box("Player", 0, 1, body: true, gravity: 1);
        AddScript(player, script);
        var rb = player.GetComponent<Rigidbody2D>();
        Engine.Run(2);
        // The player starts at y 1 with gravity scale 1. The ground box at y -1, with height 1,
        // has its top at -0.5, so a landed unit box rests with its centre at 0.
        Assert.Equal(0f, player.transform.position.y, 0.01f);

        Input.Press(KeyCode.D);
        Engine.Run(0.1f);
        Input.Release(KeyCode.D);
        // A tenth of a second of D moves the player more than 0.4 units to the right.
        Assert.True(player.transform.position.x > 0.4f);

        Input.Press(KeyCode.Space);
        Engine.Frame();
        // A jump sets the vertical velocity directly to the script's value: 5 for the two player
        // movement scripts and 50 for CharacterMovements.
        Assert.Equal(jump, rb.velocity.y);
        Input.Release(KeyCode.Space);
        Engine.Run(0.1f);
        Input.Press(KeyCode.Space);
        Engine.Frame();
        // After 0.1 s in the air, gravity has lowered the velocity by more than 0.5. Pressing
        // again leaves it below the jump value, so no second jump happens before landing.
        Assert.True(rb.velocity.y < jump - 0.5f);
        Input.Release(KeyCode.Space);

        Engine.Run(15);
        Input.Press(KeyCode.Space);
        Engine.Frame();
        // After 15 seconds the player is grounded again and Space restores the full jump velocity.
        Assert.Equal(jump, rb.velocity.y);
    }

    [Fact]
    public void CharacterMovementsLogsALeftClick()
    {
        Make("Camera", tag: "MainCamera").AddComponent<Camera>();
        Box("Player", 0, 0, body: true).AddComponent<CharacterMovements>();
        Engine.Frame();
        Input.Press(KeyCode.Mouse0);
        Engine.Frame();
        // A left mouse press writes this fixed message to the log.
        Assert.Contains("heyaaaayiyaaaayaaaa", Engine.log);
    }

    [Fact]
    public void TMovementMovesByIJKLAndJumpsWithXWhenGrounded()
    {
        Box("Ground", 0, -1, "Ground").transform.localScale = new Vector3(1000, 1, 1);
        var player = Box("Player", 0, 0, body: true, gravity: 1);
        var move = player.AddComponent<TMovement>();
        move.speed = 5;
        Engine.Frame();

        Input.Press(KeyCode.L);
        Engine.Run(1);
        Input.Release(KeyCode.L);
        // At speed 5, one second of holding L moves the player 5 units right, within 0.11.
        Assert.Equal(5f, player.transform.position.x, 0.11f);

        Input.Press(KeyCode.X);
        Engine.Frame();
        // X while grounded gives an upward velocity above 4.
        Assert.True(player.GetComponent<Rigidbody2D>().velocity.y > 4);
    }

    [Theory]
    [InlineData(typeof(ClimbLadder))]
    [InlineData(typeof(TClimbLadder))]
    [InlineData(typeof(TTClimbLadder))]
    public void LaddersTurnGravityOffAndTheVerticalAxisClimbs(System.Type script)
    {
        Box("Ladder", 0, 0, "Ladder", trigger: true);
        Box("Ground", 10, -1.5f, "Ground");
        var player = Box("Player", 0, 5, body: true, gravity: 2);
        AddScript(player, script);
        var rb = player.GetComponent<Rigidbody2D>();
        Engine.Frame();

        MoveTo(player, 0, 0);
        // Being inside the Ladder trigger turns gravity off, and W sets an upward velocity of
        // exactly 3.
        Assert.Equal(0f, rb.gravityScale);
        Input.Press(KeyCode.W);
        Engine.Frame();
        Assert.Equal(3f, rb.velocity.y);
        Input.Release(KeyCode.W);

        MoveTo(player, 10, 0);
        // Leaving the ladder restores the gravity scale of 2. The ground at y -1.5 has its top at
        // -1, so the player lands within the following second.
        Assert.Equal(2f, rb.gravityScale);
        Engine.Run(1);
        Input.Press(KeyCode.Space);
        Engine.Frame();
        // Once grounded, Space gives every ladder script the same vertical velocity of 3.
        Assert.Equal(3f, rb.velocity.y);
    }

    [Fact]
    public void TeleportBothFreezesThenMovesBothPlayersAndLinks()
    {
        var teleport = Box("Teleport", 5, 0, trigger: true).AddComponent<TeleportBoth>();
        teleport.teleportTarget = Make("Target", 50, 50).transform;
        teleport.activationDeactivationObject = Make("Flash");
        teleport.activationDeactivationObject.SetActive(false);
        var p1 = Box("P1", 0, 0, "Player1", body: true);
        var p2 = Box("P2", -3, 0, "Player2", body: true);
        p2.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 1);
        var links = new[] { Make("L1", tag: "Links"), Make("L2", tag: "Links") };
        Engine.Frame();

        MoveTo(p2, 5, 0);
        // Player2 entering freezes both players as static bodies, even Player1 outside the
        // trigger. It also clears Player2's upward velocity and shows the flash object.
        Assert.All(new[] { p1, p2 }, p => Assert.Equal(RigidbodyType2D.Static, p.GetComponent<Rigidbody2D>().bodyType));
        Assert.Equal(Vector2.zero, p2.GetComponent<Rigidbody2D>().velocity);
        Assert.True(teleport.activationDeactivationObject.activeSelf);

        Engine.Run(1);
        Assert.All(new[] { p1, p2 }, p => Assert.Equal(RigidbodyType2D.Dynamic, p.GetComponent<Rigidbody2D>().bodyType));
        // About a second later both bodies are dynamic again and both players sit exactly on the
        // target at (50,50). Each object tagged Links lies within 2 units of the target, and the
        // flash hides.
        Assert.All(new[] { p1, p2 }, p => Assert.Equal(new Vector3(50, 50, 0), p.transform.position));
        Assert.All(links, l => Assert.InRange(Vector3.Distance(l.transform.position, new Vector3(50, 50, 0)), 0, 2));
        Assert.False(teleport.activationDeactivationObject.activeSelf);
    }

    [Theory]
    [InlineData(typeof(TeleportOne), "Player2", "Player1")]
    [InlineData(typeof(TeleportTwo), "Player1", "Player2")]
    public void OnePlayerTeleportsStartOnlyForTheirPlayer(System.Type script, string starter, string other)
    {
        var zone = Box("Teleport", 5, 0, trigger: true);
        // dynamic lets one test set the same field names on either teleport type.
        dynamic teleport = AddScript(zone, script);
        teleport.teleportTarget = Make("Target", 50, 50).transform;
        teleport.extraObjectToTeleport = Make("Extra");
        var players = new[] { Box("Starter", 0, 0, starter, body: true), Box("Other", -3, 0, other, body: true) };
        var link = Make("L1", tag: "Links");
        Engine.Frame();

        MoveTo(players[1], 5, 0);
        Engine.Run(4);
        // TeleportOne starts only for Player2 and TeleportTwo only for Player1. The other player
        // waits inside for 4 s and is not moved.
        Assert.Equal(new Vector3(5, 0, 0), players[1].transform.position);

        MoveTo(players[0], 5, 0);
        // Once the starter enters, the player already waiting is frozen as static.
        Assert.Equal(RigidbodyType2D.Static, players[1].GetComponent<Rigidbody2D>().bodyType);
        Engine.Run(3);
        var onTarget = players.Select(p => p.transform).Append(((GameObject)teleport.extraObjectToTeleport).transform).Append(link.transform);
        // Within three seconds both players, extraObjectToTeleport and the link all sit exactly on
        // the target.
        Assert.All(onTarget, t => Assert.Equal(new Vector3(50, 50, 0), t.position));
    }

    [Fact]
    public void HittingTheGreenTeleportMovesBothPlayersAndBringsTheObjectBack()
    {
        var pad = Box("Pad", 5, 0);
        var tel = pad.AddComponent<GreenTel>();
        tel.teleportTarget = Make("Target", -20, 0).transform;
        var hit = pad.AddComponent<DeactivateActivateOnCollision>();
        (hit.greenTelScript, hit.objectToReactivate) = (tel, Make("Again"));
        hit.objectToReactivate.SetActive(false);
        var p1 = Box("P1", 0, 0, "Player1", body: true);
        var p2 = Box("P2", 0, 9, "Player2", body: true);
        var link = Make("L1", tag: "Links");
        p1.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);

        // The pad is a solid box, not a trigger, so contact comes from a collision. Player1 starts
        // 4 units from the pad's edge at 10 units a second, so it hits after about 0.4 s.
        Engine.Run(0.5f);
        Assert.False(pad.activeSelf);
        // The hit deactivates the pad and sends both players to x -20, with the link within 5
        // units of the target.
        Assert.All(new[] { p1, p2 }, p => Assert.Equal(-20f, p.transform.position.x, 0.5f));
        Assert.InRange(Vector3.Distance(link.transform.position, new Vector3(-20, 0, 0)), 0, 5);
        Assert.False(hit.objectToReactivate.activeSelf);
        Engine.Run(2);
        // objectToReactivate stays hidden right after the hit and is active again within two
        // seconds.
        Assert.True(hit.objectToReactivate.activeSelf);
    }

    [Theory]
    [InlineData(typeof(ActivateChildrenBlue), "Player1", "Player2")]
    [InlineData(typeof(ActivateChildrenPink), "Player2", "Player1")]
    public void APlayerEnteringShowsExactlyOneRandomVariant(System.Type script, string starter, string other)
    {
        var zone = Box("Dice", 5, 0, trigger: true);
        dynamic dice = AddScript(zone, script);
        var parent = Make("Variants");
        var variants = Enumerable.Range(0, 3).Select(i => Make("V" + i)).ToArray();
        foreach (var v in variants) v.transform.SetParent(parent.transform);
        (dice.parentObject, dice.objectToDeactivateBefore, dice.objectToActivateBefore) = (parent.transform, Make("Before"), Make("After"));
        ((GameObject)dice.objectToActivateBefore).SetActive(false);
        var players = new[] { Box("Starter", 0, 0, starter, body: true), Box("Other", 0, 9, other, body: true) };
        Engine.Frame();

        MoveTo(players[1], 5, 0);
        // Blue reacts only to Player1 and Pink only to Player2. The other player's entry leaves
        // all three children active.
        Assert.Equal(3, variants.Count(v => v.activeSelf));

        MoveTo(players[0], 5, 0);
        // When the starting player enters, exactly one child stays active. The random pick decides
        // which one, so the test checks only the count.
        Assert.Single(variants, v => v.activeSelf);
        Assert.False(((GameObject)dice.objectToDeactivateBefore).activeSelf);
        // The same entry hides objectToDeactivateBefore and shows objectToActivateBefore.
        Assert.True(((GameObject)dice.objectToActivateBefore).activeSelf);
    }

    [Fact]
    public void RandomChildActivatorShowsOneVariantOrWarnsWithoutChildren()
    {
        var dice = Box("Dice", 5, 0, trigger: true).AddComponent<RandomChildActivator>();
        dice.parentObject = Make("Variants").transform;
        // The array holds a null entry beside a real object. The real object must still end up
        // inactive.
        dice.objectsToDeactivateBefore = new[] { Make("Before"), null };
        var player = Box("P2", 0, 0, "Player2", body: true);
        Engine.Frame();

        MoveTo(player, 5, 0);
        // With no children, entering logs this warning and still hides the listed object.
        Assert.Contains("Warning: No children found to activate.", Engine.log);
        Assert.False(dice.objectsToDeactivateBefore[0].activeSelf);

        for (int i = 0; i < 4; i++) Make("V" + i).transform.SetParent(dice.parentObject);
        MoveTo(player, 0, 0);
        MoveTo(player, 5, 0);
        // Once four children exist, leaving and entering again leaves exactly one of them active.
        Assert.Single(dice.parentObject.Cast<Transform>(), t => t.gameObject.activeSelf);
    }

    [Fact]
    public void ShowAndReactivateZonesShowTheirTargets()
    {
        var show = Box("Show", 5, 0, trigger: true).AddComponent<ShowObject>();
        show.objectToShow = Make("Shown");
        show.objectToShow.SetActive(false);
        var blink = Box("Blink", 10, 0, trigger: true).AddComponent<ReactivateObject>();
        blink.objectToActivate = Make("Blinking");
        var player = Box("P1", 0, 0, "Player1", body: true);
        Engine.Frame();

        MoveTo(player, 5, 0);
        // ShowObject activates its hidden target when Player1 enters.
        Assert.True(show.objectToShow.activeSelf);
        MoveTo(player, 10, 0);
        // ReactivateObject hides its target when the player enters.
        Assert.False(blink.objectToActivate.activeSelf);
        Engine.Run(1);
        // The target is active again within one second.
        Assert.True(blink.objectToActivate.activeSelf);

        var toggle = Make("Lamp").AddComponent<Toggle>();
        // Each call to ToggleActiv flips the component's own object, so two calls return it to
        // active.
        toggle.ToggleActiv();
        Assert.False(toggle.gameObject.activeSelf);
        toggle.ToggleActiv();
        Assert.True(toggle.gameObject.activeSelf);
    }

    [Fact]
    public void ColliderEventsRaiseOnlyForTheirTags()
    {
        var either = Box("Either", 5, 0, trigger: true).AddComponent<ColliderEvent>();
        var others = Box("Others", 10, 0, trigger: true).AddComponent<ColliderEventOther>();
        var door = Box("Door", 15, 0, trigger: true).AddComponent<EnterExit>();
        var raised = new System.Collections.Generic.List<string>();
        either.triggerEvent.AddListener(() => raised.Add("either"));
        others.triggerEvent.AddListener(() => raised.Add("other"));
        door.onEnterEvent.AddListener(() => raised.Add("enter"));
        door.onExitEvent.AddListener(() => raised.Add("exit"));
        var p1 = Box("P1", 0, 0, "Player1", body: true);
        var p2 = Box("P2", 0, 9, "Player2", body: true);
        var other = Box("Ball", 0, 20, "Other", body: true);
        Engine.Frame();

        foreach (var x in new[] { 5, 10, 15, 0 }) MoveTo(p2, x, 0);
        // Player2 goes back to (0,9) so it does not sit on Player1's starting point at (0,0).
        MoveTo(p2, 0, 9);
        foreach (var x in new[] { 5, 10, 15, 0 }) MoveTo(p1, x, 0);
        MoveTo(other, 10, 0);

        // ColliderEvent fires for both players. ColliderEventOther ignores both players and fires
        // for the Ball tagged Other. EnterExit reacts only to Player1, adding enter at 15 and exit
        // when it moves back to 0.
        Assert.Equal(new[] { "either", "either", "enter", "exit", "other" }, raised);
    }

    [Fact]
    public void AChaserPutsThePlayerBackAtTheRespawnPoint()
    {
        var player = Box("P1", 10, 0, "Player1", body: true);
        player.AddComponent<PlayerRespawn>().respawnPoint = Make("Spawn", -4, 2).transform;
        var chaser = Box("Chaser", 20, 0, "ChasingObject", trigger: true, body: true);
        Engine.Frame();

        MoveTo(chaser, 10, 0);

        // A trigger body tagged ChasingObject moved onto the player puts the player exactly on the
        // respawn point at (-4,2).
        Assert.Equal(new Vector3(-4, 2, 0), player.transform.position);
    }

    [Fact]
    public void FreezeZonesOfAnotherTagFreezeThePlayer()
    {
        var player = Box("P1", 0, 0, "Player1", body: true);
        player.AddComponent<FreezePlayer>().freezeLayer = LayerMask.GetMask("Obstacle1");
        var own = Box("Own", 5, 0, "Player1", trigger: true);
        var ice = Box("Ice", 10, 0, trigger: true);
        own.layer = ice.layer = LayerMask.NameToLayer("Obstacle1");
        var rb = player.GetComponent<Rigidbody2D>();
        Engine.Frame();

        MoveTo(player, 5, 0);
        // Own is on the freeze layer but shares the player's Player1 tag, so the constraints stay
        // None.
        Assert.Equal(RigidbodyConstraints2D.None, rb.constraints);
        MoveTo(player, 10.4f, 0);
        // The untagged Ice box on the same layer freezes the position.
        Assert.Equal(RigidbodyConstraints2D.FreezePosition, rb.constraints);
        rb.velocity = new Vector2(5, 5);
        Engine.Run(1);
        // Once frozen, even a set velocity of (5,5) leaves the player in place for a full second.
        Assert.Equal(new Vector3(10.4f, 0, 0), player.transform.position);
    }

    [Theory]
    [InlineData(typeof(PlayerOneController), "Player1", "Obstacle2")]
    [InlineData(typeof(PlayerTwoController), "Player2", "Obstacle1")]
    public void ObstacleLayersFreezeTheirPlayerWhileOverlapping(System.Type script, string tag, string layer)
    {
        var player = Box("Player", 0, 0, tag, body: true);
        AddScript(player, script);
        // PlayerOneController freezes on Obstacle2 and PlayerTwoController on Obstacle1. The Wrong
        // box is put on the other obstacle layer.
        Box("Wrong", 5, 0, trigger: true).layer = LayerMask.NameToLayer(layer == "Obstacle1" ? "Obstacle2" : "Obstacle1");
        Box("Obstacle", 10, 0, trigger: true).layer = LayerMask.NameToLayer(layer);
        var rb = player.GetComponent<Rigidbody2D>();
        Engine.Frame();

        MoveTo(player, 5, 0);
        Assert.Equal(RigidbodyConstraints2D.None, rb.constraints);
        MoveTo(player, 10, 0);
        Assert.Equal(RigidbodyConstraints2D.FreezePosition, rb.constraints);
        MoveTo(player, 20, 0);
        // At x 20 the player overlaps neither box, and the freeze lifts back to None.
        Assert.Equal(RigidbodyConstraints2D.None, rb.constraints);
    }

    [Fact]
    public void APlayerEnteringStartsTheEvilAnimationOnce()
    {
        var area = Box("Area", 5, 0, trigger: true);
        var animator = area.AddComponent<Animator>();
        area.AddComponent<AnimationTrigger>().triggerArea = area;
        Box("Bare area", 5, 9, trigger: true).AddComponent<AnimationTrigger>().triggerArea = Make("No animator");
        var player = Box("P2", 0, 0, "Player2", body: true);
        Engine.Frame();

        // The path enters the animated area, leaves, enters again, then enters an area whose
        // triggerArea has no Animator.
        foreach (var (x, y) in new[] { (5, 0), (0, 0), (5, 0), (5, 9) }) MoveTo(player, x, y);

        // Evil is set only once, so entering again does not repeat it, and the bare area adds
        // nothing to this animator.
        Assert.Equal(new[] { "Evil" }, animator.triggers);
    }

    [Fact]
    public void TheSoundPlaysOnceTheFirstTimePlayer1Enters()
    {
        var area = Box("Area", 5, 0, trigger: true);
        var source = area.AddComponent<AudioSource>();
        var clip = new AudioClip();
        area.AddComponent<SoundTrigger>().soundToPlay = clip;
        var p1 = Box("P1", 0, 0, "Player1", body: true);
        var p2 = Box("P2", 0, 9, "Player2", body: true);
        Engine.Frame();

        MoveTo(p2, 5, 0);
        // Player2 entering plays nothing.
        Assert.Empty(source.played);
        MoveTo(p2, 0, 9);
        foreach (var x in new[] { 5, 0, 5 }) MoveTo(p1, x, 0);

        // Player1 enters twice, but the clip is played once, so only the first Player1 entry
        // counts.
        Assert.Equal(new[] { clip }, source.played);
    }

    [Fact]
    public void PatPatPlaysTheAnimationOfTheTaggedPlayer()
    {
        var one = Make("P1", tag: "Player1").AddComponent<PatPat>();
        var two = Make("P2", tag: "Player2").AddComponent<PatPat>();
        Animation anim1 = Make("A1").AddComponent<Animation>(), anim2 = Make("A2").AddComponent<Animation>();
        (one.animPlayer1, one.animPlayer2, two.animPlayer1, two.animPlayer2) = (anim1, anim2, anim1, anim2);
        Engine.Frame();

        Input.Press(KeyCode.E);
        Engine.Frame();

        // On E each component plays only the clip for its own object's tag. anim1 receives PatPat1
        // once and anim2 receives PatPat2 once.
        Assert.Equal(new[] { "PatPat1" }, anim1.played);
        Assert.Equal(new[] { "PatPat2" }, anim2.played);
    }

    [Fact]
    public void TheSpiderGrowsEightLegsThatTrailFromTheirTargets()
    {
        var prefab = GameObject.Prefab("Leg");
        var leg = prefab.AddComponent<Leg>();
        (leg.length, leg.lineRend, leg.targetDir) = (3, prefab.AddComponent<LineRenderer>(), prefab.transform);
        var spider = Make("Spider", 2, 2).AddComponent<SpiderController>();
        spider.legPrefab = prefab;
        Engine.Run(0.1f);

        var legs = spider.transform.Cast<Transform>().ToList();
        // The controller creates eight children from the leg prefab.
        Assert.Equal(8, legs.Count);
        // Each leg sits 1.5 from the body at (2,2), which is half of the prefab's length of 3.
        Assert.All(legs, l => Assert.Equal(1.5f, Vector3.Distance(l.position, new Vector3(2, 2, 0)), 0.001f));
        var line = legs[0].GetComponent<LineRenderer>();
        Assert.Equal(legs[0].position, line.GetPosition(0));
        // Each leg's line starts at the leg itself, and its next point is 1 unit away.
        Assert.Equal(1f, Vector3.Distance(line.GetPosition(0), line.GetPosition(1)), 0.001f);

        var tentacle = Make("Tentacle", 0, 0).AddComponent<Legs>();
        (tentacle.length, tentacle.lineRend, tentacle.targetDir, tentacle.targetDist, tentacle.smoothSpeed) = (3, tentacle.gameObject.AddComponent<LineRenderer>(), tentacle.transform, 1, 0.1f);
        Engine.Run(2);
        // With targetDist 1 and smoothSpeed 0.1, two seconds let the third line point, index 2,
        // settle at x 2. That is two spacings of 1 from the tentacle at the origin.
        Assert.Equal(2f, tentacle.lineRend.GetPosition(2).x, 0.01f);
    }

    [Fact]
    public void Fire1ShootsAWebTowardTheMouseJoinedToTheNearestWall()
    {
        Make("Camera", tag: "MainCamera").AddComponent<Camera>();
        var web = GameObject.Prefab("Web");
        web.AddComponent<Rigidbody2D>().gravityScale = 0;
        var shooter = Make("Spider").AddComponent<SpiderWebShooter>();
        shooter.webPrefab = web;
        shooter.webShooter = shooter.transform;
        Make("Far", 30, 0, "Wall").AddComponent<Rigidbody2D>();
        var near = Make("Near", 3, 0, "Wall").AddComponent<Rigidbody2D>();
        Make("Loose", 1, 0, "Wall");
        Engine.Frame();

        Input.mousePosition = new Vector3(1920, 540, 0);
        // Fire1 is pressed here with Left Control, with the mouse at the right edge of the screen
        // at mid-height.
        Input.Press(KeyCode.LeftControl);
        Engine.Frame();

        var shot = Object.FindObjectOfType<SpringJoint2D>();
        // The web flies at speed 10 straight right, toward the mouse.
        Assert.Equal(new Vector2(10, 0), shot.GetComponent<Rigidbody2D>().velocity);
        // The web joins to the nearest Wall that has a Rigidbody2D: Near at 3 rather than Far at
        // 30. Loose is closer at 1 but has no body, so it is passed over.
        Assert.Same(near, shot.connectedBody);
        Assert.Equal(5f, shot.distance);
    }
}
