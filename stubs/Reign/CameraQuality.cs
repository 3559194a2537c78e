// Stand-in for the Reign plugin's camera quality enum, written from its callers in 015_UcCamera.
namespace Reign
{
    public enum CameraQuality
    {
        Medium,
        High
    }
}
