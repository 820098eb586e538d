using System.Collections.Generic;
using TormeRio.App.Model;

namespace TormeRio.App.Data
{
    /// <summary>
    /// Tells partial channel sets apart: a set with fewer channels than the largest set seen since
    /// the last Reinitialize is not turned into a row.
    /// </summary>
    public class DataIgnoreFinder
    {
        private int mostChannels;
        private readonly object countLock = new object();

        /// <summary>
        /// True for a partial set; otherwise the set's channel count becomes the one to match.
        /// </summary>
        public bool CanBeIgnored(SortedDictionary<int, ChannelData> channelSet)
        {
            lock (countLock)
            {
                if (channelSet.Count < mostChannels)
                {
                    return true;
                }
                mostChannels = channelSet.Count;
                return false;
            }
        }

        /// <summary>
        /// Forgets the sets seen, so the next set is taken whole.
        /// </summary>
        public void Reinitialize()
        {
            lock (countLock)
            {
                mostChannels = 0;
            }
        }
    }
}
