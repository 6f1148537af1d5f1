// Replaces the Spine runtime: the types the project's Spine declarations name; nothing calls into them.
namespace Spine
{
    public class Skeleton
    {
    }

    public class AtlasPage
    {
    }

    public class Event
    {
    }
}
