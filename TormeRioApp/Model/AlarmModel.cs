/*
 * Backs a dialog for the default alarm limits and the chart marker size, and applies them only
 * when the set-alarm command runs. HighAlarm and LowAlarm store values without any notification.
 * AlarmButton first checks that low is below high. It then raises change notifications for both
 * limits, turns the chosen size index into a diameter, and writes the diameter and limits into
 * App's static fields and the saved settings. An invalid pair shows a message box and changes
 * nothing.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows.Input;
using TormeRio.Common.Common;
using TormeRio.App.Properties;
using System.Windows;
using TormeRio.Common.Constants;
namespace TormeRio.App.Model
{
    public class AlarmModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private int highAlarm;

        public int HighAlarm
        {
            get { return highAlarm; }
            set { highAlarm = value; }
        }

        private int lowAlarm;

        public int LowAlarm
        {
            get { return lowAlarm;  }
            set { lowAlarm = value; }
        }
        /// <summary>
        /// Index 0, 1 and 2 pick marker diameters 4, 7 and 10. Both start at the saved size.
        /// </summary>
        private int selectedEllipseSizeIndex = Properties.Settings.Default.EllipseSize == ChartConstants.SmallEllipse ? 0 : Properties.Settings.Default.EllipseSize == ChartConstants.MediumEllipse ? 1 : 2;
        public int SelectedEllipseSizeIndex
        {
            get { return selectedEllipseSizeIndex; }
            set { selectedEllipseSizeIndex = value; }
        }

        private double heightandwidthofEllipse = Properties.Settings.Default.EllipseSize;
        public double HeightandWidthofEllipse
        {
            get { return heightandwidthofEllipse; }
            set
            {
                heightandwidthofEllipse = value;
                OnPropertyChanged("HeightandWidthofEllipse");
            }
        }


        private ObservableCollection<string> listOfEllipseSize;
        public ObservableCollection<string> ListOfEllipseSize
        {
            get
            {
                return listOfEllipseSize;
            }
            set
            {
                listOfEllipseSize = value;
            }
        }

        ICommand alarmcmd;
        /// <summary>
        /// The command is created on first read and reused after that, so every binding gets the
        /// same instance. The command parameter is passed through, but AlarmButton ignores it.
        /// </summary>
        public ICommand SetAlarmBtn
        {
            get
            {
                if (alarmcmd == null)
                {
                    alarmcmd = new RelayCommand(param => AlarmButton(param));
                }
                return alarmcmd;
            }
        }

        private void AlarmButton(object CommandParameters)
        {
            // The comparison is strict: low 10 and high 50 are applied, while low 50 and high 50
            // go to the message box.
            if(lowAlarm < highAlarm)
            {
                OnPropertyChanged("LowAlarm");
                OnPropertyChanged("HighAlarm");
                // Index 0 maps to small and index 1 to medium. Any other value, including an
                // out-of-range index, picks the large size.
                HeightandWidthofEllipse = selectedEllipseSizeIndex == 0 ? ChartConstants.SmallEllipse : selectedEllipseSizeIndex == 1 ? ChartConstants.MediumEllipse : ChartConstants.HighEllipse;
                Properties.Settings.Default.EllipseSize = HeightandWidthofEllipse;
                App.DefaultEllipse = HeightandWidthofEllipse;
                // Channels with no limits of their own are marked against these.
                App.HighAlarm = highAlarm;
                App.LowAlarm = lowAlarm;
                // Only the marker size is written to the settings. The limits go to App's static
                // fields and are not saved here.
                Properties.Settings.Default.Save();
            }
            else
                MessageBox.Show(Resources.ValueValidation,Resources.Information, MessageBoxButton.OK,MessageBoxImage.Asterisk);

        }
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
