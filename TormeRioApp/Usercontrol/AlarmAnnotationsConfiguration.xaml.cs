/*
 * Code-behind for an alarm settings window. It closes on Cancel and limits typed alarm values to
 * digits plus at most one minus sign. When the window closes, it hands control to the
 * AlarmSettingsViewModel set as its DataContext.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TormeRio.App.Usercontrol
{
    /// <summary>
    /// Interaction logic for AlarmAnnotationsConfiguration.xaml
    /// </summary>
    public partial class AlarmAnnotationsConfiguration : Window
    {
        public AlarmAnnotationsConfiguration()
        {
            InitializeComponent();
        }
        private void Cancel(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void AlarmValue_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);

            // A single "-" is let through only when the box has none yet, so typing "-" into "12"
            // is accepted, but a second "-" stays blocked; its position is not checked.
            if (e.Handled && e.Text.Equals("-") && !((TextBox) sender).Text.Contains("-"))
                e.Handled = false;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            ViewModel.AlarmSettingsViewModel av = (ViewModel.AlarmSettingsViewModel)this.DataContext;
            // The null-conditional call skips the view model when DataContext is null.
            av?.AlarmWindowClose(sender);
        }
    }
}
