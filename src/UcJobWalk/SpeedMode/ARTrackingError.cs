/*
 * Wraps one error message string in a mutable object.
 */
namespace UcJobWalk.SpeedMode
{
    public class ARTrackingError
    {
        public string message;

        public ARTrackingError(string str)
        {
            // Null is stored unchanged; nothing is checked.
            this.message = str;
        }
    }
}
