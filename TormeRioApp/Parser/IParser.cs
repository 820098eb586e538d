/*
 * Contract for turning one text record into channel id and ChannelData pairs, returned as a list.
 */
#region Namespaces

using TormeRio.App.Model;
using System.Collections.Generic;

#endregion Namespaces

namespace TormeRio.App.Parser
{
    public interface IParser
    {
        List<KeyValuePair<int, ChannelData>> processData(string textToParse);
    }
}
