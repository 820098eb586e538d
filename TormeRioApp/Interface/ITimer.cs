/*
 * Contract for a timer that is reset using a sample rate retriever.
 */
using TormeRio.App.Network.SampleRate;

namespace TormeRio.App.Interface
{
    public interface ITimer
    {
        void ResetTimer(ISampleRateRetriever currentSampleRate);
    }
}
