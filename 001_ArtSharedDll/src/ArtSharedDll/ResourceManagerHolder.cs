/*
 * Holds one SkillSystemResourcePool in a static field shared by all callers.
 */
namespace ArtSharedDll
{
    public class ResourceManagerHolder
    {
        public static SkillSystemResourcePool Instance;
    }
}
