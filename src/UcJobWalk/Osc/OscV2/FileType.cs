/*
 * Filter values for file kinds: all files, videos only or images only.
 */
namespace UcJobWalk.Osc.OscV2
{
    public enum FileType
    {
        All,
        VIDEO,
        IMAGE
    }
}
