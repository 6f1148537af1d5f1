/*
 * Reads positional robot settings from the process command line, where index 0 is the executable
 * path, so user arguments start at index 1: robot name, start account ID, parallel count, sleep
 * time, then log level. Each getter rereads the arguments on its own, so they can be called in any
 * order. Each falls back to a default when its argument is absent or invalid.
 */
namespace Robot
{
    using System;

    internal class CommandLine
    {
        public CommandLine()
        {
        }

        public static string GetRunRobot()
        {
            var args = Environment.GetCommandLineArgs();
            if (args.Length > 1)
            {
                return args[1];
            }
            return null;
        }

        /// <summary>
        /// Non-numeric or non-positive text falls back to 1; for example "0" parses but fails the
        /// positive check, giving 1.
        /// </summary>
        public static int GetStartAccountID()
        {
            var args = Environment.GetCommandLineArgs();
            if (args.Length > 2)
            {
                string strStartId = args[2];
                int startAccountID = 1;
                if (int.TryParse(strStartId, out startAccountID))
                {
                    if (startAccountID > 0)
                    {
                        return startAccountID;                       
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// Reads index 3 with the same rule, so "abc" there yields 1.
        /// </summary>
        public static int GetParallelNumber()
        {
            var args = Environment.GetCommandLineArgs();
            if (args.Length > 3)
            {
                string strStartId = args[3];
                int startAccountID = 1;
                if (int.TryParse(strStartId, out startAccountID))
                {
                    if (startAccountID > 0)
                    {
                        return startAccountID;                       
                    }
                }
            }
            return 1; 
        }

        public static string GetLogLevel()
        {
            var args = Environment.GetCommandLineArgs();
            // Log level is the fifth user argument, after the sleep time at index 4, and its text
            // is not validated.
            if (args.Length > 5)
            {
                return args[5];
            }
            return "DEBUG";
        }

        /// <summary>
        /// Defaults to 100 when argument 4 is missing, unparseable or not positive.
        /// </summary>
        public static int GetSleepTime()
        {
            int defaultSleepTime = 100;
            var args = Environment.GetCommandLineArgs();
            if (args.Length > 4)
            {
                string strStartId = args[4];
                int sleepTime = defaultSleepTime;
                if (int.TryParse (strStartId, out sleepTime)) {
                    if (sleepTime > 0) {
                        return sleepTime;
                    }
                }
            }
            return defaultSleepTime;
        }
    }
} 
