// Stand-in for Unity's Input System package: devices whose control values the host sets, and
// actions with binding paths, device scoping, the value, button and Hold phases, assets read
// from .inputactions JSON, and PlayerInput.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace UnityEngine.InputSystem
{
    public enum InputDeviceChange { Added, Removed }
    public enum InputActionType { Value, Button }
    public enum InputActionPhase { Waiting, Started, Performed, Canceled }

    public class InputControl
    {
        public string name { get; internal set; }
        public InputDevice device { get; internal set; }
        internal Vector2 value;

        /// <summary>Host side: a button (1 down, 0 up) or a trigger's value.</summary>
        public void Set(float v) => Set(new Vector2(v, 0));
        /// <summary>Host side: a stick's value.</summary>
        public void Set(Vector2 v) { value = v; InputSystem.Changed(this); }
    }

    public class InputDevice
    {
        public string name { get; internal set; }
        public bool added { get; internal set; }
        internal string layout => GetType().Name;

        internal InputControl Control(string controlName) => (InputControl)GetType().GetField(controlName)?.GetValue(this);

        protected InputControl NewControl(string controlName) => new InputControl { name = controlName, device = this };
    }

    public class Gamepad : InputDevice
    {
        public readonly InputControl buttonSouth, buttonWest, buttonNorth, buttonEast, start, leftStick, rightStick, leftTrigger, rightTrigger;

        public Gamepad()
        {
            buttonSouth = NewControl(nameof(buttonSouth)); buttonWest = NewControl(nameof(buttonWest));
            buttonNorth = NewControl(nameof(buttonNorth)); buttonEast = NewControl(nameof(buttonEast));
            start = NewControl(nameof(start)); leftStick = NewControl(nameof(leftStick)); rightStick = NewControl(nameof(rightStick));
            leftTrigger = NewControl(nameof(leftTrigger)); rightTrigger = NewControl(nameof(rightTrigger));
        }
    }

    public static class InputSystem
    {
        static readonly List<InputDevice> deviceList = new List<InputDevice>();
        internal static readonly List<InputAction> enabledActions = new List<InputAction>();

        public static IReadOnlyList<InputDevice> devices => deviceList.ToArray();
        public static event Action<InputDevice, InputDeviceChange> onDeviceChange;

        public static T AddDevice<T>() where T : InputDevice, new()
        {
            var device = new T();
            device.name = device.layout + (deviceList.Count(d => d.layout == device.layout) is int n && n > 0 ? n.ToString() : "");
            AddDevice(device);
            return device;
        }

        /// <summary>Adds a device again after RemoveDevice, as when a pad is plugged back in.</summary>
        public static void AddDevice(InputDevice device)
        {
            device.added = true;
            deviceList.Add(device);
            onDeviceChange?.Invoke(device, InputDeviceChange.Added);
        }

        public static void RemoveDevice(InputDevice device)
        {
            deviceList.Remove(device);
            device.added = false;
            onDeviceChange?.Invoke(device, InputDeviceChange.Removed);
        }

        internal static void Reset() { deviceList.Clear(); enabledActions.Clear(); onDeviceChange = null; }

        internal static void Changed(InputControl control)
        {
            foreach (var action in enabledActions.ToList()) action.Changed(control);
        }

        internal static void Update()
        {
            foreach (var action in enabledActions.ToList()) action.CheckHold();
        }
    }

    public class InputBinding
    {
        public string name, path, action;
        public bool isComposite, isPartOfComposite;
    }

    public class InputAction
    {
        public string name { get; }
        public InputActionType type { get; }
        public InputActionMap actionMap { get; internal set; }
        public bool enabled { get; private set; }
        internal readonly string interactions;
        internal readonly List<InputBinding> bindings = new List<InputBinding>();
        InputActionPhase phase = InputActionPhase.Waiting;
        object value;
        InputControl activeControl;
        double pressTime;

        public event Action<CallbackContext> started, performed, canceled;

        public InputAction(string name = null, InputActionType type = default, string binding = null, string interactions = null)
        {
            this.name = name;
            this.type = type;
            this.interactions = interactions ?? "";
            if (binding != null) bindings.Add(new InputBinding { path = binding });
        }

        public void Enable() { if (!enabled) { enabled = true; InputSystem.enabledActions.Add(this); } }
        public void Disable() { enabled = false; phase = InputActionPhase.Waiting; InputSystem.enabledActions.Remove(this); }
        public void Dispose() => Disable();

        bool isHold => interactions.StartsWith("Hold");

        // "Hold" waits 0.4 s, "Hold(duration=1.5)" the given time.
        float holdTime
        {
            get
            {
                int i = interactions.IndexOf("duration=", StringComparison.Ordinal);
                return i < 0 ? 0.4f : float.Parse(new string(interactions.Substring(i + 9).TakeWhile(c => char.IsDigit(c) || c == '.').ToArray()), CultureInfo.InvariantCulture);
            }
        }

        static bool Matches(string path, InputControl control)
        {
            var parts = path.Split('/');
            return parts.Length == 2 && parts[0] == "<" + control.device.layout + ">" && parts[1] == control.name;
        }

        static InputControl Find(string path, InputDevice device) => device.layout == path.Split('/')[0].Trim('<', '>') ? device.Control(path.Split('/')[1]) : null;

        internal void Changed(InputControl control)
        {
            var devices = actionMap?.asset?.devices;
            if (devices != null && !devices.Contains(control.device)) return;
            object newValue = null;
            for (int i = 0; i < bindings.Count; i++)
            {
                var b = bindings[i];
                if (b.isComposite)
                {
                    var parts = bindings.Skip(i + 1).TakeWhile(p => p.isPartOfComposite).ToList();
                    if (!parts.Any(p => Matches(p.path, control))) continue;
                    float Part(string partName) => parts.Where(p => p.name == partName).Select(p => Find(p.path, control.device)?.value.x ?? 0).DefaultIfEmpty(0).Max();
                    newValue = Part("positive") - Part("negative");
                }
                else if (!b.isPartOfComposite && Matches(b.path, control))
                    newValue = control.name.EndsWith("Stick") ? (object)control.value : control.value.x;
            }
            if (newValue == null) return;
            value = newValue;
            activeControl = control;
            bool actuated = newValue is Vector2 v ? v.sqrMagnitude > 0 : (float)newValue != 0;
            bool pressed = newValue is Vector2 s ? s.magnitude >= 0.5f : Math.Abs((float)newValue) >= 0.5f;
            if (isHold)
            {
                if (phase == InputActionPhase.Waiting && pressed) { pressTime = Engine.clock; Fire(InputActionPhase.Started, started); }
                else if (phase == InputActionPhase.Started && !pressed) Fire(InputActionPhase.Canceled, canceled);
                else if (phase == InputActionPhase.Performed && !pressed) phase = InputActionPhase.Waiting;
            }
            else if (type == InputActionType.Button)
            {
                if (phase == InputActionPhase.Waiting && pressed) { Fire(InputActionPhase.Started, started); Fire(InputActionPhase.Performed, performed); }
                else if (phase != InputActionPhase.Waiting && !pressed) Fire(InputActionPhase.Canceled, canceled);
            }
            else if (actuated)
            {
                if (phase == InputActionPhase.Waiting) Fire(InputActionPhase.Started, started);
                Fire(InputActionPhase.Performed, performed);
            }
            else if (phase != InputActionPhase.Waiting) Fire(InputActionPhase.Canceled, canceled);
        }

        internal void CheckHold()
        {
            if (isHold && phase == InputActionPhase.Started && Engine.clock - pressTime + 1e-6 >= holdTime)
                Fire(InputActionPhase.Performed, performed);
        }

        void Fire(InputActionPhase newPhase, Action<CallbackContext> callbacks)
        {
            phase = newPhase;
            callbacks?.Invoke(new CallbackContext { control = activeControl, phase = newPhase, value = newPhase == InputActionPhase.Canceled ? null : value });
            if (newPhase == InputActionPhase.Canceled) phase = InputActionPhase.Waiting;
        }

        public struct CallbackContext
        {
            internal object value;
            internal InputActionPhase phase;
            public InputControl control { get; internal set; }
            public bool started => phase == InputActionPhase.Started;
            public bool performed => phase == InputActionPhase.Performed;
            public bool canceled => phase == InputActionPhase.Canceled;
            public T ReadValue<T>() => Convert<T>(value);

            internal static T Convert<T>(object value) =>
                value is T t ? t : value is Vector2 v && typeof(T) == typeof(float) ? (T)(object)v.magnitude : default;
        }
    }

    public class InputActionMap
    {
        public string name { get; internal set; }
        public InputActionAsset asset { get; internal set; }
        public List<InputAction> actions { get; } = new List<InputAction>();

        public InputAction FindAction(string actionName, bool throwIfNotFound = false) =>
            actions.FirstOrDefault(a => a.name == actionName) ?? (throwIfNotFound ? throw new ArgumentException("No action " + actionName) : null);

        public void Enable() => actions.ForEach(a => a.Enable());
        public void Disable() => actions.ForEach(a => a.Disable());
    }

    public class InputActionAsset
    {
        public List<InputActionMap> actionMaps { get; } = new List<InputActionMap>();
        /// <summary>When set, the actions react to these devices only.</summary>
        public InputDevice[] devices { get; set; }

        public InputAction this[string actionName] =>
            actionMaps.Select(m => m.FindAction(actionName)).FirstOrDefault(a => a != null) ?? throw new KeyNotFoundException(actionName);

        public InputActionMap FindActionMap(string mapName, bool throwIfNotFound = false) =>
            actionMaps.FirstOrDefault(m => m.name == mapName) ?? (throwIfNotFound ? throw new ArgumentException("No map " + mapName) : null);

        public void Enable() => actionMaps.ForEach(m => m.Enable());
        public void Disable() => actionMaps.ForEach(m => m.Disable());

        public static InputActionAsset FromJson(string json)
        {
            var asset = new InputActionAsset();
            string Text(JsonElement e, string key) => e.TryGetProperty(key, out var p) ? p.GetString() : "";
            bool Flag(JsonElement e, string key) => e.TryGetProperty(key, out var p) && p.GetBoolean();
            foreach (var m in JsonDocument.Parse(json).RootElement.GetProperty("maps").EnumerateArray())
            {
                var map = new InputActionMap { name = Text(m, "name"), asset = asset };
                foreach (var a in m.GetProperty("actions").EnumerateArray())
                    map.actions.Add(new InputAction(Text(a, "name"), Enum.Parse<InputActionType>(Text(a, "type")), interactions: Text(a, "interactions")) { actionMap = map });
                InputAction current = null;
                foreach (var b in m.GetProperty("bindings").EnumerateArray())
                {
                    var binding = new InputBinding { name = Text(b, "name"), path = Text(b, "path"), action = Text(b, "action"), isComposite = Flag(b, "isComposite"), isPartOfComposite = Flag(b, "isPartOfComposite") };
                    if (!binding.isPartOfComposite) current = map.FindAction(binding.action, true);
                    current.bindings.Add(binding);
                }
                asset.actionMaps.Add(map);
            }
            return asset;
        }
    }

    public class PlayerInput : MonoBehaviour
    {
        public InputActionAsset actions;
        void OnEnable() => actions?.Enable();
        void OnDisable() => actions?.Disable();
    }
}
