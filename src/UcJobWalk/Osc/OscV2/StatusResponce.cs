/*
 * Describes an OSC command status response: sequence, state, id, progress completion, an error
 * with code and message, and a results dictionary. The Error constructor leaves description unset.
 */
using System.Collections.Generic;

namespace UcJobWalk.Osc.OscV2
{
    public class Progress
    {
        public float completion { get; set; }
    }

    public class Error
    {
        public string code { get; set; }
        public string message { get; set; }
        public string description { get; set; }

        public Error(string code, string message)
        {
            this.code = code;
            this.message = message;
        }
    }

    public class StatusResponce
    {
        public int sequence { get; set; }
        public object name { get; set; }
        public string state { get; set; }
        public string id { get; set; }
        public Progress progress { get; set; }
        public Error error { get; set; }
        public Dictionary<string, object> results { get; set; }
    }
}
