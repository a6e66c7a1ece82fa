// Stand-in for the Unity engine's input (UnityEngine.Input, KeyCode, Cursor) and for its Input System
// package (UnityEngine.InputSystem): keys and mouse buttons as Host holds them, and input actions
// whose phases Host fires.
using System;
using UnityEngine.InputSystem.Controls;

namespace UnityEngine
{
    public enum KeyCode { None, Space, Tab, Return, LeftArrow, RightArrow, UpArrow, DownArrow, A, B, D, R, S, W }

    public static class Input
    {
        public static Vector3 mousePosition => Host.mouse;
        public static bool GetKey(KeyCode key) => Host.keys.Contains(key.ToString());
        public static bool GetKeyDown(KeyCode key) => Down(Host.pressed, key.ToString());
        public static bool GetKeyUp(KeyCode key) => Down(Host.released, key.ToString());
        public static bool GetMouseButtonDown(int button) => Down(Host.pressed, "Mouse" + button);
        internal static bool Down(System.Collections.Generic.Dictionary<string, int> frames, string key) =>
            frames.TryGetValue(key, out int f) && f == Time.frameCount;
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }
}

namespace UnityEngine.InputSystem
{
    public enum Key { None, Space, Enter, Tab, LeftArrow, RightArrow, UpArrow, DownArrow, A, B, C, D, E, R, S, W, Digit1, Digit2, Digit3, Digit4 }

    public class Keyboard
    {
        public static Keyboard current { get; } = new Keyboard();
        public KeyControl this[Key key] => new KeyControl(key.ToString());
        public KeyControl spaceKey => this[Key.Space];
        public KeyControl tabKey => this[Key.Tab];
        public KeyControl rKey => this[Key.R];
        /// Finds a key by the name it shows: a letter, a digit or a key's name.
        public KeyControl FindKeyOnCurrentKeyboardLayout(string displayName) =>
            this[Enum.Parse<Key>(char.IsDigit(displayName[0]) ? "Digit" + displayName : displayName, true)];
    }

    public enum InputActionPhase { Started, Performed, Canceled }

    public class InputAction
    {
        public struct CallbackContext { public InputActionPhase phase; }
        public bool enabled { get; private set; }
        public event Action<CallbackContext> started, performed, canceled;
        public void Enable() => enabled = true;
        internal void Fire(InputActionPhase phase)
        {
            if (!enabled) return;
            var e = phase == InputActionPhase.Started ? started : phase == InputActionPhase.Performed ? performed : canceled;
            e?.Invoke(new CallbackContext { phase = phase });
        }
    }

    public class InputActionReference : ScriptableObject
    {
        public InputAction action;
    }
}

namespace UnityEngine.InputSystem.Controls
{
    public class KeyControl
    {
        readonly string key;
        internal KeyControl(string key) { this.key = key; }
        public bool isPressed => Host.keys.Contains(key);
        public bool wasPressedThisFrame => Input.Down(Host.pressed, key);
    }
}
