/*
 * Code-behind for an email settings window. Its port and hourly-basis fields accept only digit
 * input, and it closes on Cancel.
 */
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TormeRio.App.Usercontrol
{
    /// <summary>
    /// Interaction logic for EmailConfiguration.xaml
    /// </summary>
    public partial class EmailConfiguration : Window
    {
        public EmailConfiguration()
        {
            InitializeComponent();
        }

        private void Port_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9]+");
            // The pattern matches any non-digit run, so input such as "a" or "-" is blocked, while
            // "7" passes.
            e.Handled = regex.IsMatch(e.Text);
        }

        private void HourlyBasis_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }

        private void Cancel(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
