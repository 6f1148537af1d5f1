/// <summary>
/// One player's damage entry received from the server and built in generateDamageInfo, which also
/// uses mDamageTime to advance the module's last query time.
/// </summary>
public class WorldBossPlayerDamageInfo
{
    public WorldBossPlayerDamageInfo(ShowUserInfo damagePlayer, int damage, int damageTime)
    {
        mDamagePlayer = damagePlayer;
        mDamage = damage;
        mDamageTime = damageTime;
    }

    public ShowUserInfo mDamagePlayer
    {
        get;
        private set;
    }

    public int mDamage
    {
        get;
        private set;
    }

    public int mDamageTime
    {
        get;
        private set;
    }
}
