using System;
using System.Text;
using System.Timers;

namespace TormeRio.App.Network.RS232
{
    /// <summary>
    /// Simulates a device connected over rs232 by sending fixed data on a timer.
    /// </summary>
    /// <seealso cref="TormeRio.App.Network.INetworkCommunication" />
    public class Rs232Simulator : INetworkCommunication
    {
        private DeviceStatus currentDeviceStatus;
        private Strategy.INetworkStrategy networkStrategy;
        private readonly TimeSpan simulatorTimeSpan;
        /// <summary>
        /// This is a System.Timers.Timer, so OnTimer runs on a thread-pool thread, not on the UI
        /// thread.
        /// </summary>
        private readonly Timer timer;
        private string data;

        /// <summary>
        /// Initializes a new instance of the <see cref="Rs232Simulator"/> class.
        /// </summary>
        /// <param name="simulationTime">The simulation time.</param>
        /// <param name="networkStrategy">The network strategy.</param>
        public Rs232Simulator(TimeSpan simulationTime, Strategy.INetworkStrategy networkStrategy)
        {
            // The interval is read each time StartTimer runs. A zero TimeSpan makes Timer.Interval
            // throw there.
            this.simulatorTimeSpan = simulationTime;
            this.currentDeviceStatus = DeviceStatus.NONE;
            this.networkStrategy = networkStrategy;

            this.ComposeData();

            this.timer = new Timer();
        }

        /// <summary>
        /// Connects to the given com port.
        /// Do nothing in the simulator.
        /// </summary>
        /// <param name="comPort">The COM port.</param>
        public void Connect(string comPort)
        {
        }

        /// <summary>
        /// Generates the disconnect.
        /// Do nothing in the simulator.
        /// </summary>
        public void Disconnect()
        {
        }

        /// <summary>
        /// Gets the status of the device.
        /// </summary>
        /// <returns>DeviceStatus</returns>
        public DeviceStatus GetDeviceStatus()
        {
            return this.currentDeviceStatus;
        }

        /// <summary>
        /// Pauses this instance.
        /// </summary>
        public void Pause()
        {
            this.currentDeviceStatus = DeviceStatus.PAUSE;
            StopTimer();

            // Stopping the timer before notifying means no more data arrives after Paused.
            this.networkStrategy?.Paused();
        }

        /// <summary>
        /// Replaces the strategy.
        /// </summary>
        /// <param name="networkStrategy">The strategy.</param>
        public void ReplaceStrategy(Strategy.INetworkStrategy networkStrategy)
        {
            this.networkStrategy = networkStrategy;
        }

        /// <summary>
        /// Starts this instance.
        /// </summary>
        public void Start()
        {
            this.currentDeviceStatus = DeviceStatus.START;
            // Started is raised before the first tick, so the strategy is ready before any data
            // comes in.
            this.networkStrategy?.Started();
            StartTimer();
        }

        /// <summary>
        /// Stops this instance.
        /// </summary>
        public void Stop()
        {
            this.currentDeviceStatus = DeviceStatus.STOP;
            StopTimer();
            this.networkStrategy?.Stopped();
        }

        private void StartTimer()
        {
            if (!this.timer.Enabled)
            {
                this.timer.Interval = this.simulatorTimeSpan.TotalMilliseconds;
                // Removing the handler before adding it keeps OnTimer attached only once over
                // repeated Start calls.
                this.timer.Elapsed -= OnTimer;
                this.timer.Elapsed += OnTimer;
                this.timer.Start();
            }
        }

        /// <summary>
        /// Stops the timer.
        /// </summary>
        protected void StopTimer()
        {
            if (this.timer.Enabled)
            {
                this.timer.Stop();
            }
        }

        private void OnTimer(object sender, EventArgs e)
        {
            // The strategy is not checked for null here, unlike in Pause, Start and Stop.
            this.networkStrategy.ReceivedData(data);
        }

        private void ComposeData()
        {
            var sb = new StringBuilder();

            sb.Append("\u000242010100000246\r");
            sb.Append("\u000246010100000246\r");
            sb.Append("\u000243010100000246\r");
            sb.Append("\u000247010100000246\r");
            sb.Append("\u000244010100000246\r");
            sb.Append("\u000248010100000246\r");
            sb.Append("\u000249010100000246\r");
            sb.Append("\u00024A010100000246\r");
            sb.Append("\u00024C010100000246\r");
            sb.Append("\u000241010100000246\r");
            sb.Append("\u000245010100000246\r");
            sb.Append("\u00024B010100000246\r");

            this.data = sb.ToString();
        }
    }
}
