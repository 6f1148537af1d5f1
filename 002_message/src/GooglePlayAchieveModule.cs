/*
 * Tracks a fixed set of achievements in a persisted local array indexed by achievement id and
 * pushes unlocks to Google Play through PluginMgr. OnEvent marks locked achievements whose
 * threshold is met as pending. ConnectToGoogle asks the plugin to connect. A successful connect
 * callback sends one unlock call per pending achievement, or shows the achievement screen at once
 * when none are pending. Each unlock callback counts down and, on success, marks that achievement
 * unlocked. After the last callback the screen is shown. Start must run before OnEvent, because
 * InitData creates the dictionary and registers the callbacks.
 */
using UnityEngine;
using System.Collections.Generic;

public class GooglePlayAchieveModule : GameModule,IGooglePlayAchieve
{
    /// <summary>
    /// Stored states per slot: 2 means unlocked, 1 means pending, and any other value counts as
    /// locked.
    /// </summary>
    const int UNLOCKED_VALUE = 2;
    const int WILL_UNLOCKED_VALUE = 1;

    /// <summary>
    /// Keyed by string id so plugin callbacks, which return the string id, can be mapped back to
    /// the numeric slot.
    /// </summary>
    Dictionary< string, GooglePlayAchieve > mAchieves;
    public GooglePlayAchieveModule( GameModuleManager modmgr ) : base( modmgr )
    {
    }

    private void SetAchievementUnlocked( int index )
    {
        if ( !CheckIndex( index ) )
        {
            return;
        }
        // Each state change is saved immediately, so pending and unlocked marks persist across
        // sessions.
        GameLocalSetting.ggAchievements[ index ] = UNLOCKED_VALUE;
        GameLocalSetting.SaveSetting();
    }

    private void SetAchievementWillUnlocked( int index )
    {
        if ( !CheckIndex( index ) )
        {
            return;
        }
        GameLocalSetting.ggAchievements[ index ] = WILL_UNLOCKED_VALUE;
        GameLocalSetting.SaveSetting();
    }

    private bool IsAchievementWillUnlocked( int index )
    {
        if ( !CheckIndex( index ) )
        {
            return false;
        }
        return GameLocalSetting.ggAchievements[ index ] == WILL_UNLOCKED_VALUE;
    }

    /// <summary>
    /// An out-of-range index returns false, so OnEvent never marks such an achievement.
    /// </summary>
    private bool IsAchievementLocked( int index )
    {
        if ( !CheckIndex( index ) )
        {
            return false;
        }
        int value = GameLocalSetting.ggAchievements[ index ];
        return value != UNLOCKED_VALUE && value != WILL_UNLOCKED_VALUE;
    }

    /// <summary>
    /// Valid indices are 0 to ggAchievements.Length minus 1. Failures are logged as critical.
    /// </summary>
    private bool CheckIndex( int index )
    {
        if ( index < 0 || index >= GameLocalSetting.ggAchievements.Length )
        {
            LogWrapper.LogCritical( "achievement index error:" + index );
            return false;
        }
        return true;
    }
    

    public override void UpdateModule()
    {
    }

    public override void Start ()
    {
        InitData();
    }

    void InitData()
    {
        mAchieves = new Dictionary<string, GooglePlayAchieve>(  );
        // The first argument is also the slot index into ggAchievements, so it must stay below
        // that array's length.
        GooglePlayAchieve achievement = new GooglePlayAchieve( 0, "YOUR_ACHIEVEMENT_ID_0", GooglePlayAchieveType.GPAT_Level, 10  );
        mAchieves.Add( achievement.mStrId, achievement );
        achievement = new GooglePlayAchieve( 1, "YOUR_ACHIEVEMENT_ID_1", GooglePlayAchieveType.GPAT_Power, 5000  );
        mAchieves.Add( achievement.mStrId, achievement );
        achievement = new GooglePlayAchieve( 2, "YOUR_ACHIEVEMENT_ID_2", GooglePlayAchieveType.GPAT_InMatch, 3  );
        mAchieves.Add( achievement.mStrId, achievement );
        achievement = new GooglePlayAchieve( 3, "YOUR_ACHIEVEMENT_ID_3", GooglePlayAchieveType.GPAT_Level, 20  );
        mAchieves.Add( achievement.mStrId, achievement );
        achievement = new GooglePlayAchieve( 4, "YOUR_ACHIEVEMENT_ID_4", GooglePlayAchieveType.GPAT_Charge, 1  );
        mAchieves.Add( achievement.mStrId, achievement );
        achievement = new GooglePlayAchieve( 5, "YOUR_ACHIEVEMENT_ID_5", GooglePlayAchieveType.GPAT_InMatch, 4  );
        mAchieves.Add( achievement.mStrId, achievement );
        achievement = new GooglePlayAchieve( 6, "YOUR_ACHIEVEMENT_ID_6", GooglePlayAchieveType.GPAT_Power, 10000 );
        mAchieves.Add( achievement.mStrId, achievement );
        achievement = new GooglePlayAchieve( 7, "YOUR_ACHIEVEMENT_ID_7", GooglePlayAchieveType.GPAT_Silver, 100000 );
        mAchieves.Add( achievement.mStrId, achievement );



        // Registers the callbacks the plugin invokes after connecting and after each unlock
        // attempt.
        PluginMgr.connectGoogleCb = PluginCbConnectGoogle;
        PluginMgr.unlockAchievementCb = PluginCbUnlockAchievements;
    }

    public void OnEvent( GooglePlayAchieveType type, int param )
    {
        foreach( GooglePlayAchieve achievement in mAchieves.Values )
        {
            // For example, with a Level achievement of target 10, an event param of 12 marks it
            // pending, while 9 leaves it locked. Achievements that are already pending or unlocked
            // are skipped.
            if ( achievement.mType == type && IsAchievementLocked( achievement.mId ) && achievement.mTarget <= param )
            {
                SetAchievementWillUnlocked( achievement.mId );
            }
        }
    }

    /// <summary>
    /// Reused buffer: every call clears it, so a list returned earlier is overwritten by the next
    /// call.
    /// </summary>
    List< GooglePlayAchieve > tmpAchievementList = new List<GooglePlayAchieve>();
    List< GooglePlayAchieve > GenWillUnlockAchievements()
    {
        tmpAchievementList.Clear();
        foreach( GooglePlayAchieve achievement in mAchieves.Values )
        {
            if ( IsAchievementWillUnlocked( achievement.mId ) )
            {
                tmpAchievementList.Add( achievement );
            }
        }
        return tmpAchievementList;
    }

    /// <summary>
    /// Number of unlock callbacks still expected before the achievement screen is shown.
    /// </summary>
    int curWillUnlockAchievementCount = 0;
    void PluginCbConnectGoogle( int retCode, string retMsg )
    {
        // A nonzero connect code does nothing, so pending achievements wait for a later connect.
        if ( retCode == 0 )
        {
            List< GooglePlayAchieve > achievements = GenWillUnlockAchievements();
            curWillUnlockAchievementCount = achievements.Count;
            if ( curWillUnlockAchievementCount == 0)
            {
                InvokeShowAchievements();
            }
            else
            {
                foreach( GooglePlayAchieve achievement in achievements )
                {
                    InvokeUnlockAchievement( achievement.mStrId );
                }
            }
        }
    }

    void PluginCbUnlockAchievements( int retCode, string achId )
    {
        // Decremented on failure too, so a failed unlock still moves the countdown toward showing
        // the screen.
        curWillUnlockAchievementCount--;
        if ( retCode == 0 )
        {
            if ( mAchieves.ContainsKey( achId ) )
            {
                GooglePlayAchieve achievement = mAchieves[ achId ];
                SetAchievementUnlocked( achievement.mId );
            }
            else
            {
                LogWrapper.LogCritical( "unlock Achievements but id error:" + achId );
            }
        }
        // Uses <= 0 so extra callbacks do not stop the screen from being shown.
        if ( curWillUnlockAchievementCount <= 0 )
        {
            InvokeShowAchievements();
        }
    }

    // call Plugin
    public void ConnectToGoogle()
    {
        PluginMgr.Call( "ConnectGoogle", new object[]{ false} );
    }

    void InvokeShowAchievements()
    {
        PluginMgr.Call( "ShowAchievements", new object[]{} );
    }

    void InvokeUnlockAchievement( string id )
    {
        PluginMgr.Call( "UnlockAchievements", new object[]{ id } );
    }
}
