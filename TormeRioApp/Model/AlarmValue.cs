namespace TormeRio.App.Model
{
    /// <summary>
    /// Holds the high and low alarm setting values.
    /// </summary>
    public class AlarmValue
    {
        /// <summary>
        /// Gets or sets the high.
        /// </summary>
        /// <value>
        /// The high.
        /// </value>
        public double High { get; set; }
        /// <summary>
        /// Gets or sets the low.
        /// </summary>
        /// <value>
        /// The low.
        /// </value>
        public double Low { get; set; }
    }
}
