// Stands in for the Crittercism crash-reporting plug-in: nothing is reported from this machine.
public static class CrittercismInit
{
    public static void Init(int appType, int logLevel, int revision)
    {
    }
}
