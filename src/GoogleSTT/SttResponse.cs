using System;
using System.Collections.Generic;

namespace GoogleSTT
{
    /// The answer of Google's speech:recognize: per part of the audio, the transcripts found.
    [Serializable]
    public class SttResponse
    {
        public List<Result> results;

        [Serializable]
        public class Result
        {
            public List<Alternative> alternatives;
        }

        [Serializable]
        public class Alternative
        {
            public string transcript;
            public float confidence;
        }
    }
}
