/// <summary>
/// Enumerates the two photo sphere modes, capture and view.
/// </summary>
public class PhotoSphereMode
{
    public enum Modes
    {
        CAPTURE_MODE = 0,
        VIEW_MODE = 1
    }
}
