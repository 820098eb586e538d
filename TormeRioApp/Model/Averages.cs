namespace TormeRio.App.Model
{
    /// <summary>
    /// Represents the averages
    /// </summary>
    public class Averages
    {
        /// <summary>
        /// Gets or sets the cavg.
        /// </summary>
        /// <value>
        /// The cavg.
        /// </value>
        public double Cavg { get; set; }
        /// <summary>
        /// Gets or sets the ec avg.
        /// </summary>
        /// <value>
        /// The ec avg.
        /// </value>
        public double ECavg { get; set; }
        /// <summary>
        /// Gets or sets the TC8Hr (8Hr Adjusted Value).
        /// </summary>
        /// <value>
        /// The TC8Hr.
        /// </value>
        public double Tc8Hr { get; set; }
        /// <summary>
        /// Gets or sets the cshift.
        /// </summary>
        /// <value>
        /// The cshift.
        /// </value>
        public double Cshift { get; set; }
        /// <summary>
        /// Gets or sets the tc10 Hr.
        /// </summary>
        /// <value>
        /// The tc10 Hr.
        /// </value>
        public double Tc10Hr { get; set; }
        /// <summary>
        /// Gets or sets the tc15 Hr.
        /// </summary>
        /// <value>
        /// The tc15 Hr.
        /// </value>
        public double Tc15Hr { get; set; }
        /// <summary>
        /// Gets or sets the t c5 Hr.
        /// </summary>
        /// <value>
        /// The t c5 Hr.
        /// </value>
        public double Tc5Hr { get; set; }
    }
}
