// Stand-in for the Unity engine: renderers, animation, audio, camera, UI button and UnityEvent.
// The recorders only keep what they are told, for the host to read; nothing is drawn or played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Vector2 size;
    }

    public class LineRenderer : Behaviour
    {
        Vector3[] positions = new Vector3[0];
        public int positionCount { get => positions.Length; set => Array.Resize(ref positions, value); }
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public void SetPositions(Vector3[] newPositions) => Array.Copy(newPositions, positions, Math.Min(newPositions.Length, positions.Length));
        public Vector3 GetPosition(int index) => positions[index];
        internal override Component Clone() { var c = (LineRenderer)base.Clone(); c.positions = (Vector3[])positions.Clone(); return c; }
    }

    public class Animator : Behaviour
    {
        /// <summary>Host side: every trigger set, in order.</summary>
        public readonly List<string> triggers = new List<string>();
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class Animation : Behaviour
    {
        /// <summary>Host side: every clip played, in order.</summary>
        public readonly List<string> played = new List<string>();
        public bool Play(string animation) { played.Add(animation); return true; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>Host side: every clip played, in order.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();
        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    public class Camera : Behaviour
    {
        const float screenWidth = 1920, screenHeight = 1080;
        public float orthographicSize = 5f;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>Orthographic: the screen's height spans twice orthographicSize around the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2 * orthographicSize / screenHeight;
            var c = transform.position;
            return new Vector3(c.x + (position.x - screenWidth / 2) * unitsPerPixel, c.y + (position.y - screenHeight / 2) * unitsPerPixel, c.z + position.z);
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        event UnityAction listeners;
        public void AddListener(UnityAction call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        event UnityAction<T0> listeners;
        public void AddListener(UnityAction<T0> call) => listeners += call;
        public void Invoke(T0 arg0) => listeners?.Invoke(arg0);
    }
}
