/*
 * Lists the microphone noise reduction modes; with no explicit values, Disable is 0 and
 * AiNoiseReduction is 4.
 */
using System.Windows;

namespace ContinuityAppSharedLib
{
    public enum MicrophoneNoiseReductionType
    {
        Disable,
        SingleVoiceNoiseReduction,
        MultiPersonNoiseReduction,
        ExternalMicrophoneNoiseReduction,
        AiNoiseReduction
    }
}
