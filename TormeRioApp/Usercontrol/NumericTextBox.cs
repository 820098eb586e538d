/*
 * A TextBox that refuses any typed character that would leave text which is not a number. It keeps
 * a two-way double Value in step with its text: setting Value rewrites the text, and text that
 * parses updates Value. Parsing and formatting use the current culture.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TormeRio.App.Usercontrol
{
    /// <summary>
    /// A text box that takes only a number: whole, or with a decimal point when IsDecimal is set.
    /// Value follows the text.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        /// <summary>
        /// Binds two-way by default, so a bound source gets the parsed number without setting Mode.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(double), typeof(NumericTextBox),
            new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        public static readonly DependencyProperty IsDecimalProperty = DependencyProperty.Register(
            "IsDecimal", typeof(bool), typeof(NumericTextBox), new PropertyMetadata(false));

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public bool IsDecimal
        {
            get { return (bool)GetValue(IsDecimalProperty); }
            set { SetValue(IsDecimalProperty, value); }
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (NumericTextBox)d;
            string text = ((double)e.NewValue).ToString(CultureInfo.CurrentCulture);
            // The text is written only when it differs from the formatted number. For example,
            // typing 5 after 0 gives "05"; Value becomes 5, and the text is rewritten to "5".
            if (box.Text != text)
                box.Text = text;
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            // Builds the text as it would be once the input replaces the selection; "12" with "a"
            // typed at the end gives "12a", which does not parse, so the key is refused.
            string text = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.Text);
            NumberStyles styles = IsDecimal ? NumberStyles.Float : NumberStyles.Integer;
            // A lone minus sign is let through so a negative number can be started; Integer style
            // refuses a decimal separator, while Float allows one and an exponent.
            e.Handled = text != "-" && !double.TryParse(text, styles, CultureInfo.CurrentCulture, out _);
            base.OnPreviewTextInput(e);
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            // Text that does not parse, such as "-" or an empty box, leaves Value at its last
            // number.
            if (double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out double value))
                Value = value;
        }
    }
}
