using System.Reflection;
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a new run of the engine with an empty scene.</summary>
public abstract class SceneTest
{
    protected SceneTest() => Engine.Reset();

    protected static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>A box collider, with a rigidbody of the given gravity when body is set.</summary>
    protected static GameObject Box(string name, float x, float y, string tag = "Untagged", bool trigger = false, bool body = false, float gravity = 0)
    {
        var go = Make(name, x, y, tag);
        go.AddComponent<BoxCollider2D>().isTrigger = trigger;
        if (body) go.AddComponent<Rigidbody2D>().gravityScale = gravity;
        return go;
    }

    protected static void Hold(InputControl control, float seconds = 0.5f)
    {
        control.Set(1);
        Engine.Run(seconds);
        control.Set(0);
    }

    /// <summary>The game scene's joining chain: InputDispatcher, Menu -> Game -> OnePlayerDispatcher.</summary>
    protected static (InputDispatcher input, Game game, OnePlayerDispatcher dispatcher) JoinScene()
    {
        var input = Make("Input").AddComponent<InputDispatcher>();
        var dispatcherObject = Make("OnePlayer");
        dispatcherObject.SetActive(false);
        var game = Make("Game").AddComponent<Game>();
        game.onePlayerDispatcher = dispatcherObject.AddComponent<OnePlayerDispatcher>();
        Make("Menu").AddComponent<Menu>().game = game;
        Engine.Frame();
        return (input, game, game.onePlayerDispatcher);
    }

    /// <summary>AddComponent for a script type chosen by a theory's data.</summary>
    protected static dynamic AddScript(GameObject go, System.Type script) =>
        typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(go, null);

    protected static void SetField(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
}
