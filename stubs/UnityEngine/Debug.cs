// Stands in for the Unity engine: Debug (log lines go to the console).
using System;

namespace UnityEngine
{
    /// <summary>Log output: a plain line, "Warning: " or "Error: " before the message.</summary>
    public static class Debug
    {
        /// <summary>False: a release player.</summary>
        public static bool isDebugBuild
        {
            get { return false; }
        }

        /// <summary>Prints the message.</summary>
        public static void Log(object a_message)
        {
            Console.WriteLine(a_message);
        }

        /// <summary>Prints the message as a warning.</summary>
        public static void LogWarning(object a_message)
        {
            Console.WriteLine("Warning: " + a_message);
        }

        /// <summary>Prints the message as an error.</summary>
        public static void LogError(object a_message)
        {
            Console.WriteLine("Error: " + a_message);
        }

        /// <summary>Prints the exception as an error.</summary>
        public static void LogException(Exception a_exception)
        {
            LogError(a_exception);
        }
    }
}
