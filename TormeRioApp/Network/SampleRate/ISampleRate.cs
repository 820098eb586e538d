/*
 * Contract for loading sample rate type names and a string-keyed map of integer rate lists.
 */
#region Namespace

using System.Collections.Generic;
using System.Collections.ObjectModel;

#endregion Namespace

namespace TormeRio.App.Network.SampleRate
{
    public interface ISampleRate
    {
        ObservableCollection<string> LoadSampleRateType();

        Dictionary<string, ObservableCollection<int>> LoadSampleRates();
    }
}
