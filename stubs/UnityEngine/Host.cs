// Stand-in for the Unity engine's player services: the screen, immediate-mode GUI, keyboard input and
// the console log. The host (example/) marks the keys held down in each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        T = 116
    }

    public static class Input
    {
        // Host side, not an engine member: the keys that went down in the current frame.
        public static readonly HashSet<KeyCode> KeysDownThisFrame = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => KeysDownThisFrame.Contains(key);
    }

    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class GUI
    {
        // No window here: the text area is printed to the console.
        public static string TextArea(Rect position, string text)
        {
            Console.Write(text);
            return text;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogException(Exception exception) => Console.WriteLine(exception);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute { }

    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }
}
