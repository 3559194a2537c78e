namespace UcJobWalk.Osc.OscModel
{
    /// <summary>
    /// An error message with a numeric code (a PhotoSphereModel.Errors value).
    /// </summary>
    public class ErrorWithCode
    {
        public string message;
        public int code;

        public ErrorWithCode(string message, int code)
        {
            this.message = message;
            this.code = code;
        }
    }
}
