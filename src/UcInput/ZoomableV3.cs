namespace UcInput {
    /// <summary>The photo-sphere and sheet-preview screens' name for the mouse-wheel zoom of 018.</summary>
    public class ZoomableV3 : ZoomableV2 {
    }
}
