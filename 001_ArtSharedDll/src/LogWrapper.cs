/*
 * Static logging front end that prefixes each message with a timestamp and level name and filters
 * by a numeric threshold. Messages go to the Unity console and, when a stream writer is set, to
 * that writer under a lock. The params overloads join their arguments and call the string
 * overloads. Once Init has run, the final flag is set and every log method returns at once.
 */
using System;
using System.IO;

public class LogWrapper
{
    public enum ELogLevel
    {
        /// <summary>
        /// Higher means more verbose: a message passes when LogLevel is at least its value, so with
        /// WARNING (500) set, Debug (800) and Info (700) are dropped while Warning, Error (400) and
        /// Critical (300) are kept.
        /// </summary>
        DEBUG = 800,
        INFO = 700,
        WARNING = 500,
        ERROR = 400,
        CRITICAL = 300,
    }

    public enum LogType
    {
        LT_Edit = 0,
        LT_Phone = 1,
    }
    
    private static ELogLevel m_log_level = ELogLevel.DEBUG;
    public static string Robot_LOG_DIR = "/bot_logs/";

    private static System.IO.StreamWriter mStreamWriter = null;
    private static bool mIsFinal = false;
    private static bool mIsBot = false;
    private static bool mNoDateTimePrefix = false; 

    public static ELogLevel LogLevel
    {
        get { return m_log_level; }
        set
        {
            m_log_level = value;
        }
    }

    public static void SetLogLevel( string s )
    {
        // Matching is case-insensitive via ToUpper; any other name throws, and a null string
        // throws before any match.
        if( s.ToUpper().Equals( "DEBUG" ) )
        {
            LogLevel = ELogLevel.DEBUG;
        }
        else if( s.ToUpper().Equals( "INFO" ) )
        {
            LogLevel = ELogLevel.INFO;
        }
        else if( s.ToUpper().Equals( "WARNING" ) )
        {
            LogLevel = ELogLevel.WARNING;
        }
        else if( s.ToUpper().Equals( "ERROR" ) )
        {
            LogLevel = ELogLevel.ERROR;
        }
        else if( s.ToUpper().Equals( "CRITICAL" ) )
        {
            LogLevel = ELogLevel.CRITICAL;
        }
        else
        {
            throw new Exception( "Invalid LogLevel: " + s );
        }
    }

    /// <summary>
    /// Sets mIsFinal, after which every logging method returns without output.
    /// </summary>
    public static void Init( string dataPath, LogType type = LogType.LT_Edit, bool bot = false, bool isFinale = false )
    {
        mIsFinal = true;
    }

    public static void LogDebug( string info )
    {
        if( mIsFinal ) return;

        if( LogLevel < ELogLevel.DEBUG ) return;

        //增加前缀
        info = string.Format("{0} Debug - {1}", mNoDateTimePrefix ? string.Empty : DateTime.Now.ToString(), info);

        // mIsBot suppresses only the console output; the writer branch below still runs.
        if( !mIsBot )
            UnityEngine.Debug.Log( info );

        if( mStreamWriter != null )
        {
            // Locking on the writer stops lines from concurrent callers from interleaving.
            lock( mStreamWriter )
            {
                mStreamWriter.WriteLine( info );
            }
        }
        
    }

    public static void LogInfo( params object[] obj )
    {
        if( mIsFinal ) return;
        // Null arguments print as Null and all arguments are joined with single spaces, so
        // LogInfo("a", null, 3) logs 'a Null 3'.
        LogInfo( string.Join( " ", Array.ConvertAll<object, string>( obj, o => o != null ? o.ToString() : "Null" ) ) );
    }

    public static void LogInfo( string info )
    {
        if( mIsFinal ) return;
        if( LogLevel < ELogLevel.INFO ) return;

        //增加前缀
        info = string.Format("{0} Info - {1}", mNoDateTimePrefix ? string.Empty : DateTime.Now.ToString(), info);

        if( !mIsBot )
            UnityEngine.Debug.Log( info );

        if( mStreamWriter != null )
        {
            lock( mStreamWriter )
            {
                mStreamWriter.WriteLine( info );
            }
        }
    }

    public static void LogWarning( params object[] obj )
    {
        if( mIsFinal ) return;
        LogWarning( string.Join( " ", Array.ConvertAll<object, string>( obj, o => o != null ? o.ToString() : "Null" ) ) );
    }

    public static void LogWarning( string info )
    {
        if( mIsFinal ) return;
        if( LogLevel < ELogLevel.WARNING ) return;

        //增加前缀
        info = string.Format("{0} Warning - {1}", mNoDateTimePrefix ? string.Empty : DateTime.Now.ToString(), info);

        if( !mIsBot )
            UnityEngine.Debug.LogWarning( info );

        if( mStreamWriter != null )
        {
            lock( mStreamWriter )
            {
                mStreamWriter.WriteLine( info );
            }
        }
    }

    public static void LogError( params object[] obj )
    {
        if( mIsFinal ) return;
        LogError( string.Join( " ", Array.ConvertAll<object, string>( obj, o => o != null ? o.ToString() : "Null" ) ) );
    }

    public static void LogError( string info )
    {
        if( mIsFinal ) return;
        if( LogLevel < ELogLevel.ERROR ) return;

        //增加前缀
        info = string.Format("{0} Error - {1}", mNoDateTimePrefix ? string.Empty : DateTime.Now.ToString(), info);

        if( !mIsBot )
            UnityEngine.Debug.LogError( info );

        if( mStreamWriter != null )
        {
            lock( mStreamWriter )
            {
                mStreamWriter.WriteLine( info );
            }
        }
    }

    public static void LogCritical( params object[] obj )
    {
        if( mIsFinal ) return;
        LogCritical( string.Join( " ", Array.ConvertAll<object, string>( obj, o => o != null ? o.ToString() : "Null" ) ) );
    }

    public static void LogCritical( string info )
    {
        if( mIsFinal ) return;
        if( LogLevel < ELogLevel.CRITICAL ) return;

        //增加前缀
        info = string.Format("{0} Critical - {1}", mNoDateTimePrefix ? string.Empty : DateTime.Now.ToString(), info);

        // Critical messages go to Debug.Log, so the Unity console shows them at normal severity
        // rather than as errors.
        if( !mIsBot )
            UnityEngine.Debug.Log( info );

        if( mStreamWriter != null )
        {
            lock( mStreamWriter )
            {
                mStreamWriter.WriteLine( info );
            }
        }
    }
}
