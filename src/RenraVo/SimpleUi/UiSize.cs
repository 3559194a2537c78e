// Own code of the program, written from its caller (JwaProjectListV3_Old toasts): text sizes.
namespace RenraVo.SimpleUi
{
    public static class UiSize
    {
        public const int Huge = 24;
    }
}
