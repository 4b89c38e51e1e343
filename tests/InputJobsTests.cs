/*
 * Tests for gamepad joining and the components driven by it, using the Input System's virtual
 * devices. JoinScene builds an input manager, a game and a dispatcher. Hold presses a control,
 * keeps it down for a time and releases it. The tests check that holding Start moves a pad's
 * pending GameControls from limboControls into connectedPlayers and fires the connect events. They
 * also check that only joined pads reach dispatcher listeners and that removing a pad disconnects
 * its player. The rope, menu, face-button and player-switch components are checked against sticks,
 * triggers and buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using Xunit;

public class InputJobsTests : SceneTest
{
    [Fact]
    public void HoldingStartJoinsThePadAndItsStickReachesTheDispatcher()
    {
        var pad = InputSystem.AddDevice<Gamepad>();
        var (input, game, dispatcher) = JoinScene();
        var joined = new List<GameControls>();
        var moves = new List<Vector2>();
        input.onPlayerConnect.AddListener(joined.Add);
        dispatcher.onMovement.AddListener(c => moves.Add(c.ReadValue<Vector2>()));

        Hold(pad.start);
        pad.leftStick.Set(new Vector2(1, 0));

        // A hold of the default length completes the join. The connect event carries the same
        // GameControls instance that waited in limboControls for this pad, and that instance
        // becomes the pad's entry in connectedPlayers. After that the game can start, the
        // dispatcher object is active and the stick value reaches onMovement.
        Assert.Equal(new[] { input.limboControls[pad] }, joined);
        Assert.Same(joined[0], input.connectedPlayers[pad]);
        Assert.True(game.canStartGame);
        Assert.True(dispatcher.gameObject.activeSelf);
        Assert.Contains(new Vector2(1, 0), moves);
    }

    [Fact]
    public void ReleasingStartEarlyCancelsAndNobodyJoins()
    {
        var pad = InputSystem.AddDevice<Gamepad>();
        var (input, game, _) = JoinScene();
        int connecting = 0, canceled = 0;
        input.onPlayerConnecting.AddListener(_ => connecting++);
        input.onPlayerConnectingCancel.AddListener(_ => canceled++);

        // A 0.2 s hold is too short to finish joining, so connecting fires once and is then
        // canceled. The extra second shows the join does not complete late.
        Hold(pad.start, 0.2f);
        Engine.Run(1);

        Assert.Equal((1, 1), (connecting, canceled));
        Assert.Empty(input.connectedPlayers);
        Assert.False(game.canStartGame);
    }

    [Fact]
    public void OnlyTheJoinedPadDrivesItsControls()
    {
        var first = InputSystem.AddDevice<Gamepad>();
        var (input, _, dispatcher) = JoinScene();
        var later = InputSystem.AddDevice<Gamepad>();
        var moves = new List<Vector2>();
        dispatcher.onMovement.AddListener(c => moves.Add(c.ReadValue<Vector2>()));

        // Only the later pad holds Start. The first pad existed before setup but never joins, so
        // its stick push must not reach onMovement.
        Hold(later.start);
        first.leftStick.Set(new Vector2(0, 1));

        Assert.Equal(new[] { later }, input.connectedPlayers.Keys);
        Assert.DoesNotContain(new Vector2(0, 1), moves);
    }

    [Fact]
    public void RemovingAPadDisconnectsItsPlayerAndPluggingItBackJoinsItOnce()
    {
        var pad = InputSystem.AddDevice<Gamepad>();
        var (input, _, _) = JoinScene();
        var left = new List<GameControls>();
        int connecting = 0;
        input.onPlayerDisconnect.AddListener(left.Add);
        input.onPlayerConnecting.AddListener(_ => connecting++);
        Hold(pad.start);

        // Unplugging fires onPlayerDisconnect with the pad's own controls and empties
        // connectedPlayers.
        InputSystem.RemoveDevice(pad);

        Assert.Equal(new[] { input.limboControls[pad] }, left);
        Assert.Empty(input.connectedPlayers);

        // Adding the same device back and holding Start runs connecting a second time. The pad
        // gets a new controls object, not the one that left.
        InputSystem.AddDevice(pad);
        Hold(pad.start);

        Assert.Equal(2, connecting);
        Assert.NotSame(left[0], input.connectedPlayers[pad]);
    }

    [Fact]
    public void ASecondDispatcherDestroysItsOwnObject()
    {
        var (first, _, _) = JoinScene();
        // A second InputDispatcher must destroy its own object during its first frame while the
        // first dispatcher stays alive. Unity's == reports a destroyed object as null.
        var second = Make("Input 2").AddComponent<InputDispatcher>();
        Engine.Frame();

        Assert.True(second.gameObject == null);
        Assert.True(first != null);
    }

    [Fact]
    public void JoiningInTheMenuShowsThePlayers()
    {
        var pad = InputSystem.AddDevice<Gamepad>();
        var duplicate = Make("Input").AddComponent<InputDuplicate>();
        var game = Make("Game").AddComponent<Game>();
        game.onePlayerDispatcher = Make("OnePlayer").AddComponent<OnePlayerDispatcher>();
        var menu = Make("Menu").AddComponent<MenuMenu>();
        menu.game = game;
        menu.playersGO = Make("Players");
        menu.playersGO.SetActive(false);
        // A second InputDuplicate is added after the first one. The first must stay as Instance.
        Make("Input 2").AddComponent<InputDuplicate>();
        Engine.Frame();
        int connecting = 0;
        duplicate.onPlayerConnecting.AddListener(_ => connecting++);

        Hold(pad.start);

        Assert.Same(duplicate, InputDuplicate.Instance);
        Assert.Single(duplicate.connectedPlayers);
        // Joining in the menu makes the hidden players panel visible.
        Assert.True(menu.playersGO.activeSelf);

        InputSystem.RemoveDevice(pad);
        InputSystem.AddDevice(pad);
        // Unplugging and rejoining the same pad counts a second connecting event but still leaves
        // one connected player. The rejoin replaces the pad's entry instead of adding another.
        Hold(pad.start);

        Assert.Equal(2, connecting);
        Assert.Single(duplicate.connectedPlayers);
    }

    [Fact]
    public void TwoPadsDriveTheirOwnDispatcher()
    {
        var padA = InputSystem.AddDevice<Gamepad>();
        var padB = InputSystem.AddDevice<Gamepad>();
        Make("Input").AddComponent<InputDispatcher>();
        var game = Make("Game").AddComponent<Game2>();
        game.twoPlayerDispatcherA = Make("A").AddComponent<TwoPlayerDispatcher>();
        game.twoPlayerDispatcherB = Make("B").AddComponent<TwoPlayerDispatcher>();
        Make("Menu").AddComponent<Menu2>().game = game;
        var moves = new List<string>();
        game.twoPlayerDispatcherA.onMovement.AddListener(c => moves.Add("A" + c.ReadValue<Vector2>()));
        game.twoPlayerDispatcherB.onMovement.AddListener(c => moves.Add("B" + c.ReadValue<Vector2>()));
        Engine.Frame();

        Hold(padA.start);
        // With one joined pad the game cannot start; it can start once the second pad joins.
        Assert.False(game.canStartGame);
        Hold(padB.start);
        padA.leftStick.Set(new Vector2(1, 0));
        padB.leftStick.Set(new Vector2(-1, 0));

        Assert.True(game.canStartGame);
        // Pads map to dispatchers in join order, padA to A and padB to B, so no A entry carries
        // B's value. The expected list records each stick move twice on its own dispatcher, A
        // before B, using Vector2's two-decimal string form.
        Assert.Equal(new[] { "A(1.00, 0.00)", "A(1.00, 0.00)", "B(-1.00, 0.00)", "B(-1.00, 0.00)" }, moves);
    }

    [Fact]
    public void AFullStickMovesThePlayerAndShowsTheFollower()
    {
        var pad = InputSystem.AddDevice<Gamepad>();
        var (_, _, dispatcher) = JoinScene();
        Sprite visible = new Sprite { name = "visible" }, invisible = new Sprite { name = "invisible" };
        var player = Box("Player", 0, 0, "Player1", body: true);
        var renderer = player.AddComponent<SpriteRenderer>();
        var look = player.AddComponent<AppearanceManager>();
        look.appearanceObject = Make("Follower");
        (look.visibleSpriteProvider = Make("Visible")).AddComponent<SpriteRenderer>().sprite = visible;
        (look.invisibleSpriteProvider = Make("Invisible")).AddComponent<SpriteRenderer>().sprite = invisible;
        dispatcher.onMovement.AddListener(player.AddComponent<Movement>().GetMovement);
        Hold(pad.start);

        pad.leftStick.Set(new Vector2(1, 0));
        Engine.Run(1);
        // A full stick moves the player at 5 units a second, within 0.11. It switches to the
        // visible sprite and shows the follower object at the player's x.
        Assert.Equal(5f, player.transform.position.x, 0.11f);
        Assert.Same(visible, renderer.sprite);
        Assert.True(look.appearanceObject.activeSelf);
        Assert.Equal(player.transform.position.x, look.appearanceObject.transform.position.x, 0.11f);

        float x = player.transform.position.x;
        pad.leftStick.Set(new Vector2(0.4f, 0));
        Engine.Run(1);
        // A 0.4 deflection produces no movement at all. The renderer switches to the invisible
        // sprite and the follower hides.
        Assert.Equal(x, player.transform.position.x);
        Assert.Same(invisible, renderer.sprite);
        Assert.False(look.appearanceObject.activeSelf);
    }

    [Fact]
    public void TriggersStretchTheRopeWithinItsRangeAndMoveTheMarkers()
    {
        var pad = InputSystem.AddDevice<Gamepad>();
        var (_, _, dispatcher) = JoinScene();
        var rope = Make("Rope").AddComponent<SpringJointController>();
        rope.springJoint = Make("J1").AddComponent<SpringJoint2D>();
        rope.springJointtwo = Make("J2").AddComponent<SpringJoint2D>();
        rope.pointA = Make("A").AddComponent<RectTransform>();
        rope.pointB = Make("B").AddComponent<RectTransform>();
        rope.distanceChangeSpeed = 2;
        dispatcher.onJointExtend.AddListener(rope.ExtendJointDistance);
        Hold(pad.start);

        pad.rightTrigger.Set(1);
        Engine.Run(1);
        // One second of full right trigger at distanceChangeSpeed 2 lengthens the rope by 2 to 3,
        // so it starts at 1. Both joints keep the same length.
        Assert.Equal(3f, rope.springJoint.distance, 0.05f);
        Assert.Equal(rope.springJoint.distance, rope.springJointtwo.distance);
        // Each marker sits at x 120, with y scaled linearly from 0 at length 1 toward ±120 at
        // length 10. At length 3 that is 120 × 2/9, about 26.7, up for A and down for B.
        Assert.Equal(new Vector2(120, 120 * (rope.springJoint.distance - 1) / 9), rope.pointA.anchoredPosition);
        Assert.Equal(new Vector2(120, -120 * (rope.springJoint.distance - 1) / 9), rope.pointB.anchoredPosition);

        pad.rightTrigger.Set(0);
        pad.leftTrigger.Set(1);
        Engine.Run(3);
        // Three seconds of left trigger would shorten the rope by 6, but it stops at the lower
        // bound 1, where marker A's y returns to 0.
        Assert.Equal(1f, rope.springJoint.distance);
        Assert.Equal(new Vector2(120, 0), rope.pointA.anchoredPosition);
    }

    [Fact]
    public void FaceButtonsRaiseTheirEventsOnlyWhileActive()
    {
        var pad = InputSystem.AddDevice<Gamepad>();
        var back = Make("Back").AddComponent<UnitButtonX>();
        var quit = Make("Quit").AddComponent<UnityButtonY>();
        int backs = 0, quits = 0;
        back.goBackEvent.AddListener(() => backs++);
        quit.quitEvent.AddListener(() => quits++);
        Engine.Frame();

        Hold(pad.buttonWest, 0.1f);
        Hold(pad.buttonNorth, 0.1f);
        // West raises goBackEvent and North raises quitEvent, once per press each.
        Assert.Equal((1, 1), (backs, quits));

        back.gameObject.SetActive(false);
        quit.gameObject.SetActive(false);
        Hold(pad.buttonWest, 0.1f);
        Hold(pad.buttonNorth, 0.1f);
        // While their objects are inactive, the same presses raise nothing, so the counts stay at
        // one each.
        Assert.Equal((1, 1), (backs, quits));
    }

    [Fact]
    public void TheStickMovesTheMenuSelectionAndSelectLogsIt()
    {
        var pad = InputSystem.AddDevice<Gamepad>();
        var menu = Make("Menu");
        menu.AddComponent<PlayerInput>().actions = new GameControls().asset;
        var controller = menu.AddComponent<MenuController>();
        controller.menuItems = new[] { Make("Play").AddComponent<Button>(), Make("Options").AddComponent<Button>(), Make("Quit").AddComponent<Button>() };
        Engine.Frame();

        // Push sets the stick and returns it to centre, which gives one separate flick per call.
        void Push(float x) { pad.leftStick.Set(new Vector2(x, 0)); pad.leftStick.Set(Vector2.zero); }
        Push(0.4f);
        // A 0.4 flick does not move the selection away from the first item.
        Assert.True(controller.menuItems[0].interactable);
        Push(1); Push(1); Push(1);
        // Three right flicks from the first of three items end on the last, not back on the first,
        // so the selection stops at the end instead of wrapping. Only the selected item is
        // interactable.
        Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(controller.menuItems, b => b.interactable));
        Push(-0.8f);
        Hold(pad.buttonSouth, 0.1f);
        // A -0.8 flick is strong enough to step left, and South logs the name of the item now
        // selected.
        Assert.Contains("Selected Item: Options", Engine.log);
        Push(-1); Push(-1);
        // Two left flicks from Options pass the first item and stop there.
        Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(controller.menuItems, b => b.interactable));
    }

    [Fact]
    public void APerformedSwitchSwapsTagsLayersAndSprites()
    {
        var pad = InputSystem.AddDevice<Gamepad>();
        var switcher = Make("Switch").AddComponent<PlayerSwitch>();
        switcher.player1 = Make("P1", tag: "Player1");
        switcher.player2 = Make("P2", tag: "Player2");
        switcher.player1.layer = LayerMask.NameToLayer("Player1");
        switcher.player2.layer = LayerMask.NameToLayer("Player2");
        Sprite one = new Sprite(), two = new Sprite();
        var changer = switcher.player1.AddComponent<SpriteChanger>();
        switcher.player1.AddComponent<SpriteRenderer>().sprite = one;
        (changer.player1Sprite, changer.player2Sprite, changer.playerController) = (one, two, switcher);
        var playerInput = switcher.gameObject.AddComponent<PlayerInput>();
        playerInput.actions = new GameControls().asset;
        var action = playerInput.actions["SwitchPlayers"];
        // The handler is subscribed to started, performed and canceled. One press below still
        // swaps only once, so the handler acts on one phase only.
        action.started += switcher.GetSwitchPlayers;
        action.performed += switcher.GetSwitchPlayers;
        action.canceled += switcher.GetSwitchPlayers;
        Engine.Frame();

        Hold(pad.buttonEast);

        // One press swaps the two players' tags and layers, and the SpriteChanger on player 1
        // shows the second sprite.
        Assert.Equal(("Player2", "Player1"), (switcher.player1.tag, switcher.player2.tag));
        Assert.Equal((9, 8), (switcher.player1.layer, switcher.player2.layer));
        Assert.Same(two, switcher.player1.GetComponent<SpriteRenderer>().sprite);

        Hold(pad.buttonEast, 0.1f);

        // A second press swaps everything back, so each press toggles the pair.
        Assert.Equal(("Player1", "Player2"), (switcher.player1.tag, switcher.player2.tag));
        Assert.Equal((8, 9), (switcher.player1.layer, switcher.player2.layer));
        Assert.Same(one, switcher.player1.GetComponent<SpriteRenderer>().sprite);
    }
}
