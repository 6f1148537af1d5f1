/*
 * Three timeline event categories; Effect is 0, the default value.
 */
namespace ArtSharedDll
{
    public enum TimeLineEventCatagory
    {
        Effect = 0,
        SubObject = 1,
        RuntimeSubObj = 2,
    }
}
