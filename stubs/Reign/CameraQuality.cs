// Stand-in for the Reign plugin's camera quality enum, written from its callers in src/UcCamera.
namespace Reign
{
    public enum CameraQuality
    {
        Medium,
        High
    }
}
