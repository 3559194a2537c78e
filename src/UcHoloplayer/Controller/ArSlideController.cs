/*
 * Declares an empty internal class ArSlideController with no fields or methods.
 */
namespace UcHoloplayer.Controller
{
    internal class ArSlideController
    {
    }
}
