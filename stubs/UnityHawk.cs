// Stand-in for the emulator of game consoles that the scenes embed (namespace UnityHawk), a device
// that is not rebuilt here: a game "runs" from the emulator's first frame, counting frames while not
// paused; Lua handlers are kept by name, and CallLua is the host's part, the game's script calling one.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityHawk
{
    public class InputEvent
    {
        public string keyName;
        public bool isPressed;
    }

    public class InputProvider : MonoBehaviour
    {
        internal readonly List<InputEvent> events = new List<InputEvent>();
        public void AddInputEvent(InputEvent e) => events.Add(e);
    }

    /// Sends each mapped Unity key to the emulator as its emulator key, while the mapping is enabled.
    public class GenericInputProvider : InputProvider
    {
        [Serializable]
        public class KeyMapping
        {
            public bool enabled = true;
            public KeyCode key;
            public string emulatorKey;
        }

        public List<KeyMapping> keyMappings;

        void Update()
        {
            foreach (var m in keyMappings)
            {
                if (m.enabled && Input.GetKeyDown(m.key)) AddInputEvent(new InputEvent { keyName = m.emulatorKey, isPressed = true });
                if (m.enabled && Input.GetKeyUp(m.key)) AddInputEvent(new InputEvent { keyName = m.emulatorKey, isPressed = false });
            }
        }
    }

    public class Emulator : MonoBehaviour
    {
        readonly Dictionary<string, Func<string, string>> handlers = new Dictionary<string, Func<string, string>>();
        public InputProvider inputProvider;
        public string romFile;
        bool paused;
        public bool IsRunning { get; private set; }
        public int CurrentFrame { get; private set; }
        public Texture Texture { get; private set; }
        /// The input events taken on the last frame.
        public List<InputEvent> inputEvents = new List<InputEvent>();

        public void LoadRom(string path)
        {
            romFile = path;
            Restart();
        }

        /// Goes back to the start of what was loaded.
        public void Restart() => CurrentFrame = 0;
        public void Pause() => paused = true;
        public void Unpause() => paused = false;
        public void RegisterMethod(string name, Func<string, string> method) => handlers[name] = method;
        public void RegisterLuaCallback(string name, Func<string, string> callback) => handlers[name] = callback;
        public string CallLua(string name, string arg) => handlers[name](arg);

        void Update()
        {
            if (!IsRunning)
            {
                IsRunning = true;
                Texture = new RenderTexture(160, 144, 0);
            }
            else if (!paused) CurrentFrame++;
            inputEvents.Clear();
            if (inputProvider)
            {
                inputEvents.AddRange(inputProvider.events);
                inputProvider.events.Clear();
            }
        }
    }
}
