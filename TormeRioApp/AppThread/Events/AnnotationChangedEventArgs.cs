/*
 * Event data carrying the id of the channel whose annotation changed; the id is fixed at
 * construction.
 */
using System;

namespace TormeRio.App.AppThread.Events
{
    public class AnnotationChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="channelId">Channel Id</param>
        public AnnotationChangedEventArgs(int channelId)
        {
            GetChannelId = channelId;
        }

        public int GetChannelId { get; }
    }
}
