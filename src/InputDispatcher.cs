using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.Events;

/// <summary>
/// Gives each input device its own GameControls and turns a completed hold on ConnectPlayer into a
/// joined player.
/// </summary>
public class InputDispatcher : MonoBehaviour
{
    /// <summary>
    /// The first instance wins; any later instance destroys its whole GameObject in Awake.
    /// </summary>
    private static InputDispatcher s_Instance;
    public Dictionary<InputDevice, GameControls> limboControls;
    public Dictionary<InputDevice, GameControls> connectedPlayers;
    public UnityEvent<GameControls> onPlayerConnect;
    public UnityEvent<GameControls> onPlayerConnecting;
    public UnityEvent<GameControls> onPlayerConnectingCancel;
    public UnityEvent<GameControls> onPlayerDisconnect;

    void Awake()
    {
        if (s_Instance == null)
        {
            s_Instance = this;
            // Every device starts in limbo and gets a controls set scoped to that device alone.
            limboControls = new Dictionary<InputDevice, GameControls>();
            connectedPlayers = new Dictionary<InputDevice, GameControls>();
            foreach (var device in InputSystem.devices)
            {
                AddDevice(device);
            }

            // The subscription is made only once, by the surviving instance.
            InputSystem.onDeviceChange += OnDeviceChange;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void AddDevice(InputDevice device)
    {
        // A re-added device gets fresh controls, replacing its old limbo entry, whose controls are
        // disabled so that their handlers stop firing.
        if (limboControls.ContainsKey(device))
        {
            limboControls[device].Disable();
            limboControls.Remove(device);
        }

        var controls = new GameControls();
        // Scoping the controls to one device keeps one pad's input from driving another player.
        controls.devices = new InputDevice[] { device };
        controls.Enable();
        Debug.Log("Adding Device to Limbo " + device.name);
        Debug.Log(device.added);
        limboControls.Add(device, controls);
        // Started and canceled drive the hold-progress UI; performed finishes the join.
        controls.Limbo.ConnectPlayer.started += ConnectingPlayer;
        controls.Limbo.ConnectPlayer.canceled += ConnectingPlayerCanceled;
        controls.Limbo.ConnectPlayer.performed += ConnectPlayer;
    }

    private void OnDeviceChange(InputDevice device, InputDeviceChange changeType)
    {
        switch (changeType)
        {
            case InputDeviceChange.Added:
                AddDevice(device);
                break;
            case InputDeviceChange.Removed:
                DisconnectPlayer(device);
                break;
        }
    }

    private void ConnectingPlayer(InputAction.CallbackContext context)
    {
        // Throws if the device has no limbo entry, so every device must pass through AddDevice
        // first.
        GameControls controls = limboControls[context.control.device];
        
        onPlayerConnecting.Invoke(controls);
        Debug.Log("Connecting Player Start");
    }
    private void ConnectingPlayerCanceled(InputAction.CallbackContext context)
    {
        GameControls controls = limboControls[context.control.device];
        onPlayerConnectingCancel.Invoke(controls);
    }

    private void ConnectPlayer(InputAction.CallbackContext context)
    {
        GameControls controls = limboControls[context.control.device];
        // Dictionary.Add throws if the device has already joined; the unsubscribe below stops a
        // second performed from reaching here.
        connectedPlayers.Add(context.control.device, controls);
        //Hier wird ein schein void aufgerufen von dem wir unsubscriben um zu verhindern das wenn einer spieler disconnected und dieser taß dann wider drückt nicht einen zweiten im pool erzeugt
        controls.Limbo.ConnectPlayer.performed -= ConnectPlayer;
        //Hier wird gorm gegeben das in der onPlayerConnect der void beim aufrufen übergeben wird
        onPlayerConnect.Invoke(controls);
    }
    /// <summary>
    /// Removed devices keep their limbo entry; only the joined-player entry is dropped.
    /// </summary>
    private void DisconnectPlayer(InputDevice device)
    {
        //Hier wird gorm gegeben das in der onPlayerDisconnect der void beim aufrufen übergeben wird
        onPlayerDisconnect.Invoke(limboControls[device]);
        //Hier wird der gelöschte spieler aus dem pool entfrent
        connectedPlayers.Remove(device);
    }
}
