// The start: does Unity's part for the game's scenes (their objects and inspector wiring, built in
// code on the stand-in) and plays a scripted run with two pads.
using System;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

GameObject player1 = null, player2 = null;
SpringJointController rope = null;
Camera camera = null;

Engine.Reset();
Engine.onSceneLoad = name =>
{
    if (name != "Game") return;
    var input = new GameObject("InputDispatcher").AddComponent<InputDispatcher>();
    input.onPlayerConnect.AddListener(controls => Console.WriteLine("Joined: " + controls.devices[0].name));
    var dispatcherObject = new GameObject("OnePlayerDispatcher");
    dispatcherObject.SetActive(false);
    var dispatcher = dispatcherObject.AddComponent<OnePlayerDispatcher>();
    var game = new GameObject("Game").AddComponent<Game>();
    game.onePlayerDispatcher = dispatcher;
    new GameObject("Menu").AddComponent<Menu>().game = game;

    player1 = Player("Player1", -3);
    player2 = Player("Player2", 3);
    dispatcher.onMovement.AddListener(player1.GetComponent<Movement>().GetMovement);
    dispatcher.onSecondMovement.AddListener(player2.GetComponent<Movement>().GetMovement);

    rope = new GameObject("Rope").AddComponent<SpringJointController>();
    rope.springJoint = player1.AddComponent<SpringJoint2D>();
    rope.springJoint.connectedBody = player2.GetComponent<Rigidbody2D>();
    rope.springJointtwo = player2.AddComponent<SpringJoint2D>();
    rope.springJointtwo.connectedBody = player1.GetComponent<Rigidbody2D>();
    rope.pointA = new GameObject("PointA").AddComponent<RectTransform>();
    rope.pointB = new GameObject("PointB").AddComponent<RectTransform>();
    dispatcher.onJointExtend.AddListener(rope.ExtendJointDistance);

    var cameraObject = new GameObject("Main Camera") { tag = "MainCamera" };
    cameraObject.transform.position = new Vector3(0, 0, -10);
    camera = cameraObject.AddComponent<Camera>();
    cameraObject.AddComponent<CameraController>();
};

new GameObject("Title").AddComponent<MenuMENU>();
Engine.Frame();
Input.Press(KeyCode.Space);
Engine.Frame();
Input.Release(KeyCode.Space);
Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);

var pad1 = InputSystem.AddDevice<Gamepad>();
var pad2 = InputSystem.AddDevice<Gamepad>();
Engine.Frame();
Step("pad 1 holds start", pad1.start, 1, 0.6f);
Step("pad 1 lets go", pad1.start, 0, 0.1f);
Step("pad 2 holds start", pad2.start, 1, 0.6f);
Step("pad 2 lets go", pad2.start, 0, 0.1f);
Step("pad 1 pushes its left stick left", pad1.leftStick, new Vector2(-1, 0), 1);
Step("pad 1 lets the stick go", pad1.leftStick, Vector2.zero, 0.2f);
Step("pad 2 pushes its right stick right", pad2.rightStick, new Vector2(1, 0), 2);
Step("pad 2 lets the stick go", pad2.rightStick, Vector2.zero, 0.2f);
Step("pad 1 pulls its right trigger", pad1.rightTrigger, 1, 3);
Step("pad 1 lets the trigger go", pad1.rightTrigger, 0, 0.2f);
Step("pad 2 pulls its left trigger", pad2.leftTrigger, 1, 1);
Step("pad 2 lets the trigger go", pad2.leftTrigger, 0, 2);

static GameObject Player(string tag, float x)
{
    var player = new GameObject(tag) { tag = tag };
    player.transform.position = new Vector3(x, 0, 0);
    player.AddComponent<Rigidbody2D>().gravityScale = 0;
    player.AddComponent<BoxCollider2D>();
    player.AddComponent<SpriteRenderer>();
    var look = player.AddComponent<AppearanceManager>();
    look.appearanceObject = new GameObject(tag + " Appearance");
    look.visibleSpriteProvider = new GameObject(tag + " Visible");
    look.visibleSpriteProvider.AddComponent<SpriteRenderer>().sprite = new Sprite { name = tag + " moving" };
    look.invisibleSpriteProvider = new GameObject(tag + " Invisible");
    look.invisibleSpriteProvider.AddComponent<SpriteRenderer>().sprite = new Sprite { name = tag + " still" };
    player.AddComponent<Movement>();
    return player;
}

void Step(string what, InputControl control, object value, float seconds)
{
    if (value is Vector2 v) control.Set(v); else control.Set((int)value);
    Engine.Run(seconds);
    Console.WriteLine($"[{Time.time:F2}s] {what}: Player1 at {player1.transform.position}, Player2 at {player2.transform.position}, " +
        $"rope {rope.springJoint.distance:F2}, camera size {camera.orthographicSize:F2}, sprites {player1.GetComponent<SpriteRenderer>().sprite}/{player2.GetComponent<SpriteRenderer>().sprite}");
}
