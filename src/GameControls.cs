// The game's input actions, in the form Unity's Input System generates from GameControls.inputactions.
using System.Collections.Generic;
using UnityEngine.InputSystem;

public partial class @GameControls
{
    public InputActionAsset asset { get; }
    public @GameControls()
    {
        asset = InputActionAsset.FromJson(@"{
    ""name"": ""GameControls"",
    ""maps"": [
        {
            ""name"": ""Limbo"",
            ""actions"": [
                { ""name"": ""ConnectPlayer"", ""type"": ""Button"", ""interactions"": ""Hold"" }
            ],
            ""bindings"": [
                { ""name"": """", ""path"": ""<Gamepad>/start"", ""action"": ""ConnectPlayer"", ""isComposite"": false, ""isPartOfComposite"": false }
            ]
        },
        {
            ""name"": ""LimboMenu"",
            ""actions"": [
                { ""name"": ""ConnectPlayerMenu"", ""type"": ""Button"", ""interactions"": ""Hold"" }
            ],
            ""bindings"": [
                { ""name"": """", ""path"": ""<Gamepad>/start"", ""action"": ""ConnectPlayerMenu"", ""isComposite"": false, ""isPartOfComposite"": false }
            ]
        },
        {
            ""name"": ""OnePlayerMovement"",
            ""actions"": [
                { ""name"": ""Movement"", ""type"": ""Value"", ""interactions"": """" },
                { ""name"": ""Movement2Debug"", ""type"": ""Value"", ""interactions"": """" },
                { ""name"": ""ExtendJointDistance"", ""type"": ""Value"", ""interactions"": """" }
            ],
            ""bindings"": [
                { ""name"": """", ""path"": ""<Gamepad>/leftStick"", ""action"": ""Movement"", ""isComposite"": false, ""isPartOfComposite"": false },
                { ""name"": """", ""path"": ""<Gamepad>/rightStick"", ""action"": ""Movement2Debug"", ""isComposite"": false, ""isPartOfComposite"": false },
                { ""name"": ""1D Axis"", ""path"": ""1DAxis"", ""action"": ""ExtendJointDistance"", ""isComposite"": true, ""isPartOfComposite"": false },
                { ""name"": ""negative"", ""path"": ""<Gamepad>/leftTrigger"", ""action"": ""ExtendJointDistance"", ""isComposite"": false, ""isPartOfComposite"": true },
                { ""name"": ""positive"", ""path"": ""<Gamepad>/rightTrigger"", ""action"": ""ExtendJointDistance"", ""isComposite"": false, ""isPartOfComposite"": true }
            ]
        },
        {
            ""name"": ""TwoPlayerMovement"",
            ""actions"": [
                { ""name"": ""Movement"", ""type"": ""Value"", ""interactions"": """" },
                { ""name"": ""ExtendJointDistance"", ""type"": ""Value"", ""interactions"": """" }
            ],
            ""bindings"": [
                { ""name"": """", ""path"": ""<Gamepad>/leftStick"", ""action"": ""Movement"", ""isComposite"": false, ""isPartOfComposite"": false },
                { ""name"": ""1D Axis"", ""path"": ""1DAxis"", ""action"": ""ExtendJointDistance"", ""isComposite"": true, ""isPartOfComposite"": false },
                { ""name"": ""negative"", ""path"": ""<Gamepad>/leftTrigger"", ""action"": ""ExtendJointDistance"", ""isComposite"": false, ""isPartOfComposite"": true },
                { ""name"": ""positive"", ""path"": ""<Gamepad>/rightTrigger"", ""action"": ""ExtendJointDistance"", ""isComposite"": false, ""isPartOfComposite"": true }
            ]
        },
        {
            ""name"": ""Menu"",
            ""actions"": [
                { ""name"": ""Navigate"", ""type"": ""Value"", ""interactions"": """" },
                { ""name"": ""Select"", ""type"": ""Button"", ""interactions"": """" }
            ],
            ""bindings"": [
                { ""name"": """", ""path"": ""<Gamepad>/leftStick"", ""action"": ""Navigate"", ""isComposite"": false, ""isPartOfComposite"": false },
                { ""name"": """", ""path"": ""<Gamepad>/buttonSouth"", ""action"": ""Select"", ""isComposite"": false, ""isPartOfComposite"": false }
            ]
        },
        {
            ""name"": ""Game"",
            ""actions"": [
                { ""name"": ""SwitchPlayers"", ""type"": ""Button"", ""interactions"": """" }
            ],
            ""bindings"": [
                { ""name"": """", ""path"": ""<Gamepad>/buttonEast"", ""action"": ""SwitchPlayers"", ""isComposite"": false, ""isPartOfComposite"": false }
            ]
        }
    ]
}");
        // Limbo
        m_Limbo = asset.FindActionMap("Limbo", throwIfNotFound: true);
        m_Limbo_ConnectPlayer = m_Limbo.FindAction("ConnectPlayer", throwIfNotFound: true);
        // LimboMenu
        m_LimboMenu = asset.FindActionMap("LimboMenu", throwIfNotFound: true);
        m_LimboMenu_ConnectPlayerMenu = m_LimboMenu.FindAction("ConnectPlayerMenu", throwIfNotFound: true);
        // OnePlayerMovement
        m_OnePlayerMovement = asset.FindActionMap("OnePlayerMovement", throwIfNotFound: true);
        m_OnePlayerMovement_Movement = m_OnePlayerMovement.FindAction("Movement", throwIfNotFound: true);
        m_OnePlayerMovement_Movement2Debug = m_OnePlayerMovement.FindAction("Movement2Debug", throwIfNotFound: true);
        m_OnePlayerMovement_ExtendJointDistance = m_OnePlayerMovement.FindAction("ExtendJointDistance", throwIfNotFound: true);
        // TwoPlayerMovement
        m_TwoPlayerMovement = asset.FindActionMap("TwoPlayerMovement", throwIfNotFound: true);
        m_TwoPlayerMovement_Movement = m_TwoPlayerMovement.FindAction("Movement", throwIfNotFound: true);
        m_TwoPlayerMovement_ExtendJointDistance = m_TwoPlayerMovement.FindAction("ExtendJointDistance", throwIfNotFound: true);
    }

    public InputDevice[] devices
    {
        get => asset.devices;
        set => asset.devices = value;
    }

    public void Enable()
    {
        asset.Enable();
    }

    public void Disable()
    {
        asset.Disable();
    }

    // Limbo
    private readonly InputActionMap m_Limbo;
    private readonly InputAction m_Limbo_ConnectPlayer;
    public struct LimboActions
    {
        private @GameControls m_Wrapper;
        public LimboActions(@GameControls wrapper) { m_Wrapper = wrapper; }
        public InputAction @ConnectPlayer => m_Wrapper.m_Limbo_ConnectPlayer;
    }
    public LimboActions @Limbo => new LimboActions(this);

    // LimboMenu
    private readonly InputActionMap m_LimboMenu;
    private readonly InputAction m_LimboMenu_ConnectPlayerMenu;
    public struct LimboMenuActions
    {
        private @GameControls m_Wrapper;
        public LimboMenuActions(@GameControls wrapper) { m_Wrapper = wrapper; }
        public InputAction @ConnectPlayerMenu => m_Wrapper.m_LimboMenu_ConnectPlayerMenu;
    }
    public LimboMenuActions @LimboMenu => new LimboMenuActions(this);

    // OnePlayerMovement
    private readonly InputActionMap m_OnePlayerMovement;
    private List<IOnePlayerMovementActions> m_OnePlayerMovementActionsCallbackInterfaces = new List<IOnePlayerMovementActions>();
    private readonly InputAction m_OnePlayerMovement_Movement;
    private readonly InputAction m_OnePlayerMovement_Movement2Debug;
    private readonly InputAction m_OnePlayerMovement_ExtendJointDistance;
    public struct OnePlayerMovementActions
    {
        private @GameControls m_Wrapper;
        public OnePlayerMovementActions(@GameControls wrapper) { m_Wrapper = wrapper; }
        public InputAction @Movement => m_Wrapper.m_OnePlayerMovement_Movement;
        public InputAction @Movement2Debug => m_Wrapper.m_OnePlayerMovement_Movement2Debug;
        public InputAction @ExtendJointDistance => m_Wrapper.m_OnePlayerMovement_ExtendJointDistance;
        public void AddCallbacks(IOnePlayerMovementActions instance)
        {
            if (instance == null || m_Wrapper.m_OnePlayerMovementActionsCallbackInterfaces.Contains(instance)) return;
            m_Wrapper.m_OnePlayerMovementActionsCallbackInterfaces.Add(instance);
            @Movement.started += instance.OnMovement;
            @Movement.performed += instance.OnMovement;
            @Movement.canceled += instance.OnMovement;
            @Movement2Debug.started += instance.OnMovement2Debug;
            @Movement2Debug.performed += instance.OnMovement2Debug;
            @Movement2Debug.canceled += instance.OnMovement2Debug;
            @ExtendJointDistance.started += instance.OnExtendJointDistance;
            @ExtendJointDistance.performed += instance.OnExtendJointDistance;
            @ExtendJointDistance.canceled += instance.OnExtendJointDistance;
        }

        private void UnregisterCallbacks(IOnePlayerMovementActions instance)
        {
            @Movement.started -= instance.OnMovement;
            @Movement.performed -= instance.OnMovement;
            @Movement.canceled -= instance.OnMovement;
            @Movement2Debug.started -= instance.OnMovement2Debug;
            @Movement2Debug.performed -= instance.OnMovement2Debug;
            @Movement2Debug.canceled -= instance.OnMovement2Debug;
            @ExtendJointDistance.started -= instance.OnExtendJointDistance;
            @ExtendJointDistance.performed -= instance.OnExtendJointDistance;
            @ExtendJointDistance.canceled -= instance.OnExtendJointDistance;
        }

        public void RemoveCallbacks(IOnePlayerMovementActions instance)
        {
            if (m_Wrapper.m_OnePlayerMovementActionsCallbackInterfaces.Remove(instance))
                UnregisterCallbacks(instance);
        }

        public void SetCallbacks(IOnePlayerMovementActions instance)
        {
            foreach (var item in m_Wrapper.m_OnePlayerMovementActionsCallbackInterfaces)
                UnregisterCallbacks(item);
            m_Wrapper.m_OnePlayerMovementActionsCallbackInterfaces.Clear();
            AddCallbacks(instance);
        }
    }
    public OnePlayerMovementActions @OnePlayerMovement => new OnePlayerMovementActions(this);

    // TwoPlayerMovement
    private readonly InputActionMap m_TwoPlayerMovement;
    private List<ITwoPlayerMovementActions> m_TwoPlayerMovementActionsCallbackInterfaces = new List<ITwoPlayerMovementActions>();
    private readonly InputAction m_TwoPlayerMovement_Movement;
    private readonly InputAction m_TwoPlayerMovement_ExtendJointDistance;
    public struct TwoPlayerMovementActions
    {
        private @GameControls m_Wrapper;
        public TwoPlayerMovementActions(@GameControls wrapper) { m_Wrapper = wrapper; }
        public InputAction @Movement => m_Wrapper.m_TwoPlayerMovement_Movement;
        public InputAction @ExtendJointDistance => m_Wrapper.m_TwoPlayerMovement_ExtendJointDistance;
        public void AddCallbacks(ITwoPlayerMovementActions instance)
        {
            if (instance == null || m_Wrapper.m_TwoPlayerMovementActionsCallbackInterfaces.Contains(instance)) return;
            m_Wrapper.m_TwoPlayerMovementActionsCallbackInterfaces.Add(instance);
            @Movement.started += instance.OnMovement;
            @Movement.performed += instance.OnMovement;
            @Movement.canceled += instance.OnMovement;
            @ExtendJointDistance.started += instance.OnExtendJointDistance;
            @ExtendJointDistance.performed += instance.OnExtendJointDistance;
            @ExtendJointDistance.canceled += instance.OnExtendJointDistance;
        }

        private void UnregisterCallbacks(ITwoPlayerMovementActions instance)
        {
            @Movement.started -= instance.OnMovement;
            @Movement.performed -= instance.OnMovement;
            @Movement.canceled -= instance.OnMovement;
            @ExtendJointDistance.started -= instance.OnExtendJointDistance;
            @ExtendJointDistance.performed -= instance.OnExtendJointDistance;
            @ExtendJointDistance.canceled -= instance.OnExtendJointDistance;
        }

        public void RemoveCallbacks(ITwoPlayerMovementActions instance)
        {
            if (m_Wrapper.m_TwoPlayerMovementActionsCallbackInterfaces.Remove(instance))
                UnregisterCallbacks(instance);
        }

        public void SetCallbacks(ITwoPlayerMovementActions instance)
        {
            foreach (var item in m_Wrapper.m_TwoPlayerMovementActionsCallbackInterfaces)
                UnregisterCallbacks(item);
            m_Wrapper.m_TwoPlayerMovementActionsCallbackInterfaces.Clear();
            AddCallbacks(instance);
        }
    }
    public TwoPlayerMovementActions @TwoPlayerMovement => new TwoPlayerMovementActions(this);

    public interface IOnePlayerMovementActions
    {
        void OnMovement(InputAction.CallbackContext context);
        void OnMovement2Debug(InputAction.CallbackContext context);
        void OnExtendJointDistance(InputAction.CallbackContext context);
    }
    public interface ITwoPlayerMovementActions
    {
        void OnMovement(InputAction.CallbackContext context);
        void OnExtendJointDistance(InputAction.CallbackContext context);
    }
}
