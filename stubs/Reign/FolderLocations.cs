// Stand-in for the Reign plugin's folder enum, written from its callers in 015_UcCamera.
namespace Reign
{
    public enum FolderLocations
    {
        Pictures
    }
}
