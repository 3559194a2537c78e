// Stand-in for the Reign plugin's folder enum, written from its callers in src/UcCamera.
namespace Reign
{
    public enum FolderLocations
    {
        Pictures
    }
}
