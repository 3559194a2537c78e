/*
 * Records a fixed-length 16 kHz clip from the first microphone and, once Unity stops the capture,
 * passes the clip and API key to AlgoGoogleSTT.toText in a coroutine, forwarding its response to
 * onSttResult. startRecording begins the capture and sets recordingStarted, and Update polls every
 * frame until Microphone.IsRecording turns false. With playSoundWhileRecording set, the clip also
 * plays through the required AudioSource and a loudness value is refreshed each frame.
 */
using AndroidExceptions;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.Events;

namespace GoogleSTT
{
    [RequireComponent(typeof(AudioSource))]
    public class SpeechRecognition : MonoBehaviour
    {
        public string googleSttApiKey = "YOUR_GOOGLE_STT_API_KEY";
        public int recordingDurationInSec = 5;
        public SttResult onSttResult = new SttResult();
        [System.Serializable]
        public class SttResult : UnityEvent<SttResponse> { }
        public float debugAudioOutputSampleLengthInSec = 0.02f;

        const int frequency = 16000;

        public System.Action recordingEnded;

        string chosenMicro;
        bool recordingStarted = false;
        AudioClip recording;

        public bool playSoundWhileRecording = false;

        AudioSource debugAudioOutput;
        public float debugAudioOutputCurrentLoudness = 0;

        public void startRecording()
        {
            var loop = false;
            //use first available microphone
            chosenMicro = Microphone.devices.First();
            // With loop false, Unity stops the capture after recordingDurationInSec seconds, which
            // is the condition Update waits for.
            recording = Microphone.Start(chosenMicro, loop, recordingDurationInSec, frequency);

            if (playSoundWhileRecording)
            {
                debugAudioOutput = GetComponent<AudioSource>();
                debugAudioOutput.loop = loop;
                debugAudioOutput.mute = !playSoundWhileRecording;
                debugAudioOutput.clip = recording;

                // Blocks the calling thread until the microphone has written at least one sample,
                // so playback starts on captured data.
                while (Microphone.GetPosition(chosenMicro) <= 0)
                {
                    Thread.Sleep(1);
                }
                debugAudioOutput.Play();
            }

            recordingStarted = true;
        }

        // Update is called once per frame
        void Update()
        {
            if (!recordingStarted)
            {
                return;
            }

            if (playSoundWhileRecording && debugAudioOutput != null)
            {
                // The buffer length is duration times rate: 0.02 × 16000 = 320 samples with the
                // defaults.
                float[] sample = new float[(int)(debugAudioOutputSampleLengthInSec * frequency)];
                debugAudioOutput.GetOutputData(sample, 0);
                debugAudioOutputCurrentLoudness = calcAvgVolume(sample);
            }

            if (!Microphone.IsRecording(chosenMicro))
            {
                // Cleared before the request starts so the finished clip is sent only once.
                recordingStarted = false;

                recordingEnded.InvokeIfNotNull();
                StartCoroutine(AlgoGoogleSTT.toText(recording, googleSttApiKey, frequency, (result) =>
                {
                    onSttResult.InvokeIfNotNull(result);
                }));
            }
        }

        /// <summary>
        /// Sums the absolute sample values and scales the total by a fixed divisor of 256.
        /// </summary>
        private float calcAvgVolume(float[] sample)
        {
            float value = 0;
            for (var i = 0; i < sample.Length; i++)
            {
                value += Mathf.Abs(sample[i]);
            }

            return value / 256;
        }
    }
}
