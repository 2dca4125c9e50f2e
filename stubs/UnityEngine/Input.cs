// Stand-in for Unity's Input (+Touch, TouchPhase, KeyCode, Gyroscope): state set by the start or tests through the Set*/PressKey members.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public class Gyroscope
    {
        public bool enabled { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
    }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>(), pressOnce = new HashSet<string>();
        static bool mouseHeld, mouseDown, mouseUp;
        static Touch[] touchList = Array.Empty<Touch>();

        public static Vector3 mousePosition { get; private set; }
        public static Vector3 acceleration { get; private set; }
        public static Gyroscope gyro { get; } = new Gyroscope();
        public static Touch[] touches => (Touch[])touchList.Clone();
        public static bool anyKeyDown => down.Count > 0 || mouseDown;

        /// <summary>
        /// Any key name not held in this stub's sets gives false here. Unity throws an
        /// ArgumentException for a key name it does not know, so a misspelled name goes unnoticed
        /// in this stub.
        /// </summary>
        public static bool GetKey(string name) => held.Contains(name.ToLowerInvariant());
        public static bool GetKeyDown(string name) => down.Contains(name.ToLowerInvariant());
        public static bool GetKeyUp(string name) => up.Contains(name.ToLowerInvariant());
        public static bool GetKey(KeyCode key) => held.Contains(KeyName(key));
        public static bool GetKeyDown(KeyCode key) => down.Contains(KeyName(key));
        public static bool GetKeyUp(KeyCode key) => up.Contains(KeyName(key));
        /// <summary>
        /// Only button 0 is tracked, so buttons 1 and 2 are always false here, whereas Unity also
        /// reports the right and middle mouse buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;

        // The engine's key names: "a", "1", "escape", "up", "left shift", "left ctrl", "f9"...
        internal static string KeyName(KeyCode k) => k switch
        {
            >= KeyCode.Alpha0 and <= KeyCode.Alpha9 => ((int)k - 48).ToString(),
            >= KeyCode.A and <= KeyCode.Z => ((char)k).ToString(),
            KeyCode.UpArrow => "up", KeyCode.DownArrow => "down", KeyCode.RightArrow => "right", KeyCode.LeftArrow => "left",
            KeyCode.PageUp => "page up", KeyCode.PageDown => "page down",
            KeyCode.RightShift => "right shift", KeyCode.LeftShift => "left shift",
            KeyCode.RightControl => "right ctrl", KeyCode.LeftControl => "left ctrl",
            KeyCode.RightAlt => "right alt", KeyCode.LeftAlt => "left alt",
            _ => k.ToString().ToLowerInvariant(),
        };

        // Held keys by name: GetKeyDown is true in the next frame after pressing, GetKeyUp in the next frame after releasing.
        public static void SetKey(string name, bool isDown)
        {
            name = name.ToLowerInvariant();
            if (isDown) { if (held.Add(name)) down.Add(name); }
            else if (held.Remove(name)) up.Add(name);
        }
        // Pressed for the next frame only (GetKeyDown and GetKey that frame, GetKeyUp the frame after).
        public static void PressKey(string name)
        {
            name = name.ToLowerInvariant();
            if (held.Add(name)) down.Add(name);
            pressOnce.Add(name);
        }
        // Touches seen during the next frame only.
        public static void SetTouches(params Touch[] touches) => touchList = touches ?? Array.Empty<Touch>();
        public static void SetAcceleration(Vector3 value) => acceleration = value;
        public static void SetMouse(Vector3 position, bool button0)
        {
            mousePosition = position;
            if (button0 && !mouseHeld) mouseDown = true;
            if (!button0 && mouseHeld) mouseUp = true;
            mouseHeld = button0;
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
            foreach (var k in pressOnce) if (held.Remove(k)) up.Add(k);
            pressOnce.Clear();
            mouseDown = mouseUp = false;
            touchList = Array.Empty<Touch>();
        }
        internal static void Reset()
        {
            held.Clear(); down.Clear(); up.Clear(); pressOnce.Clear();
            mouseHeld = mouseDown = mouseUp = false;
            touchList = Array.Empty<Touch>();
            mousePosition = acceleration = Vector3.zero;
            gyro.enabled = false;
        }
    }
}
