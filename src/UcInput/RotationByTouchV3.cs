// Own code of the program: the photo-sphere screen's name for the drag-to-turn input, RotationByTouchV2.
namespace UcInput {
    public class RotationByTouchV3 : RotationByTouchV2 { }
}
