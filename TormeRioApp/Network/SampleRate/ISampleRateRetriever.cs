/*
 * Contract that provides the current sample rate as a TimeSpan interval.
 */
using System;

namespace TormeRio.App.Network.SampleRate
{
    public interface ISampleRateRetriever
    {
        TimeSpan GetSampleRateTime();
    }
}
