// Own code of the program: the photo-sphere screen's name for the drag-to-turn input of 018.
namespace UcInput {
    public class RotationByTouchV3 : RotationByTouchV2 { }
}
