/*
 * Per-reading chart styling: the alarm state a point is drawn with and the marker size.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TormeRio.App.Model
{
    public class ChartProperties : INotifyPropertyChanged
    {
        private AlarmLimit isOverLimit;

        /// <summary>
        /// Set by ChartSeriesModel.Update from the alarm validator for each reading it adds.
        /// </summary>
        public AlarmLimit IsOverLimit
        {
            get
            {
                return isOverLimit;
            }
            set
            {
                isOverLimit = value;
                OnPropertyChanged("IsOverLimit");
            }
        }

        /// <summary>
        /// No backing field or change event; each read returns the application-wide
        /// App.DefaultEllipse.
        /// </summary>
        public double EllipseSize
        {
            get
            {
                return App.DefaultEllipse;
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
