using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.Events;


/// <summary>
/// Menu version of the device dispatcher, using the LimboMenu action map instead of Limbo.
/// </summary>
public class InputDuplicate : MonoBehaviour
{
    /// <summary>
    /// Exposed through Instance; a second copy destroys itself in Awake and keeps the first.
    /// </summary>
    private static InputDuplicate s_Instance;
    public Dictionary<InputDevice, GameControls> limboMenuControls;
    public Dictionary<InputDevice, GameControls> connectedPlayers;

    public UnityEvent<GameControls> onPlayerConnect;
    public UnityEvent<GameControls> onPlayerConnecting;
    public UnityEvent<GameControls> onPlayerConnectingCancel;
    public UnityEvent<GameControls> onPlayerDisconnect;

    public static InputDuplicate Instance
    {
        get { return s_Instance; }
    }

    void Awake()
    {
        // Überprüfen, ob bereits eine Instanz existiert
        if (s_Instance != null && s_Instance != this)
        {
            // Wenn bereits eine Instanz existiert, diese Instanz zerstören
            Destroy(gameObject);
            return;
        }

        // Instanz setzen
        s_Instance = this;
        // The dictionaries exist only after Awake, so listeners must not touch them before then.
        limboMenuControls = new Dictionary<InputDevice, GameControls>();
        connectedPlayers = new Dictionary<InputDevice, GameControls>();
        foreach (var device in InputSystem.devices)
        {
            AddDevice(device);
        }

        InputSystem.onDeviceChange += OnDeviceChange;
    }

    private void AddDevice(InputDevice device)
    {
        // A re-added device gets fresh controls, replacing its old limbo entry, whose controls are
        // disabled so that their handlers stop firing.
        if (limboMenuControls.ContainsKey(device))
        {
            limboMenuControls[device].Disable();
            limboMenuControls.Remove(device);
        }

        var controls = new GameControls();
        // Each controls set reads from this one device, so every pad joins separately.
        controls.devices = new InputDevice[] { device };
        controls.Enable();
        Debug.Log("Adding Device to Limbo " + device.name);
        limboMenuControls.Add(device, controls);
        // Started and canceled report hold progress; performed completes the join.
        controls.LimboMenu.ConnectPlayerMenu.started += ConnectingPlayer;
        controls.LimboMenu.ConnectPlayerMenu.canceled += ConnectingPlayerCanceled;
        controls.LimboMenu.ConnectPlayerMenu.performed += ConnectPlayerMenu;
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
        GameControls controls = limboMenuControls[context.control.device];

        onPlayerConnecting.Invoke(controls);
        Debug.Log("Connecting Player Start");
    }
    private void ConnectingPlayerCanceled(InputAction.CallbackContext context)
    {
        GameControls controls = limboMenuControls[context.control.device];
        onPlayerConnectingCancel.Invoke(controls);
    }

    private void ConnectPlayerMenu(InputAction.CallbackContext context)
    {
        GameControls controls = limboMenuControls[context.control.device];
        // Dictionary.Add throws if the device has already joined; the unsubscribe below stops a
        // second performed from reaching here.
        connectedPlayers.Add(context.control.device, controls);
        //Hier wird ein schein void aufgerufen von dem wir unsubscriben um zu verhindern das wenn einer spieler disconnected und dieser taß dann wider drückt nicht einen zweiten im pool erzeugt
        controls.LimboMenu.ConnectPlayerMenu.performed -= ConnectPlayerMenu;
        //Hier wird gorm gegeben das in der onPlayerConnect der void beim aufrufen übergeben wird
        onPlayerConnect.Invoke(controls);
    }
    /// <summary>
    /// Listeners get the device's limbo controls; only the joined-player entry is removed.
    /// </summary>
    private void DisconnectPlayer(InputDevice device)
    {
        //Hier wird gorm gegeben das in der onPlayerDisconnect der void beim aufrufen übergeben wird
        onPlayerDisconnect.Invoke(limboMenuControls[device]);
        //Hier wird der gelöschte spieler aus dem pool entfrent
        connectedPlayers.Remove(device);
    }
}
