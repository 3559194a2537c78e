namespace UcInput {
    /// <summary>The photo-sphere and sheet-preview screens' name for the mouse-wheel zoom, ZoomableV2.</summary>
    public class ZoomableV3 : ZoomableV2 {
    }
}
