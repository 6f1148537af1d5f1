// Stands in for the Unity engine: Debug, writing the log to the console (standard error).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.Error.WriteLine("Warning: " + message);
        }

        public static void LogWarning(object message, Object context)
        {
            // Adds the context's name to the text, whereas Unity instead links the message to that
            // object.
            Console.Error.WriteLine("Warning: " + message + (context != null ? " (" + context.name + ")" : string.Empty));
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }

        public static void Assert(bool condition)
        {
            if (!condition)
            {
                LogError("Assertion failed");
            }
        }
    }
}
