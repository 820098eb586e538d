/*
 * Event data that carries a new channel value, set once in the constructor and exposed read-only.
 */
using System;

namespace TormeRio.App.AppThread.Events
{
    public class ChannelEventArgs : EventArgs
    {
        private int new_channel_value;

        public ChannelEventArgs(int newChannelValue)
        {
            this.new_channel_value = newChannelValue;
        }

        public int NewChannelValue
        {
            get { return new_channel_value; }
        }
    }
}
