/*
 * Nestable timing helper built on two static lists used as parallel stacks. start pushes a name
 * and the current time; endAndLog pops both, logs the elapsed time as a warning and returns it in
 * seconds. Calls must pair up last-in-first-out: start("a"), start("b") followed by two endAndLog
 * calls reports b first, then a.
 */
using System;
using System.Collections.Generic;

public class MyProfiler
{
    private static List<string> profilerNameStack = new List<string>();
    private static List<DateTime> startTimeStack = new List<DateTime>();

    public static void start(string name)
    {
        profilerNameStack.Add(name);
        setStartTime();
    }

    public static double endAndLog()
    {
        string name = getAndRemoveLastOne(profilerNameStack);
        if (string.IsNullOrEmpty(name))
        {
            return 0;
        }
        double pass = getPassTime();
        LogWrapper.LogWarning("#" + name + "#time pass:" + pass);
        return pass;
    }

    private static void setStartTime()
    {
        startTimeStack.Add(DateTime.Now);
    }

    private static double getPassTime()
    {
        DateTime start = getAndRemoveLastOne(startTimeStack);
        DateTime now = DateTime.Now;
        return (now - start).TotalMilliseconds / 1000.0;
    }

    /// <summary>
    /// Returns the type's default instead of throwing when the list is empty.
    /// </summary>
    static T getAndRemoveLastOne<T>(List<T> list)
    {
        if (list.Count <= 0)
        {
            return default(T);
        }
        T t = list[list.Count - 1];
        list.RemoveAt(list.Count - 1);
        return t;
    }
}
