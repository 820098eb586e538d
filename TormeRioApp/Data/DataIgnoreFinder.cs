using System.Collections.Generic;
using TormeRio.App.Model;

namespace TormeRio.App.Data
{
    /// <summary>
    /// Tells partial channel sets apart: a set with fewer channels than the set just before it is
    /// not turned into a row, so a channel that stops for good costs one row.
    /// </summary>
    public class DataIgnoreFinder
    {
        private int previousChannels;
        private readonly object countLock = new object();

        /// <summary>
        /// True for a partial set; either way the set's channel count becomes the one to match.
        /// </summary>
        public bool CanBeIgnored(SortedDictionary<int, ChannelData> channelSet)
        {
            lock (countLock)
            {
                bool partial = channelSet.Count < previousChannels;
                previousChannels = channelSet.Count;
                return partial;
            }
        }

        /// <summary>
        /// Forgets the sets seen, so the next set is taken whole.
        /// </summary>
        public void Reinitialize()
        {
            lock (countLock)
            {
                previousChannels = 0;
            }
        }
    }
}
