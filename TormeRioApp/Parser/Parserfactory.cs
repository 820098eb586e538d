#region Namespaces

using System;

#endregion Namespaces

namespace TormeRio.App.Parser
{
    /// <summary>
    /// Picks the parser for a frame by its kind, the character at position 0.
    /// </summary>
    public static class Parserfactory
    {
        /// <summary>
        /// Parsers keep no state, so one instance serves every thread.
        /// </summary>
        private static readonly IParser meterParser = new MeterDataParser();

        /// <summary>
        /// Gives the parser for the frame; a frame of an unknown kind throws ArgumentException.
        /// </summary>
        public static IParser getParser(string data)
        {
            if (!string.IsNullOrEmpty(data) && data[0] == MeterDataParser.FrameKind)
            {
                return meterParser;
            }
            throw new ArgumentException("No parser for frame: " + data);
        }
    }
}
