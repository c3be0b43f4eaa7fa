/*
 * Value is a dependency property whose change callback writes it into the template's TextBox. Text
 * typed into that box is parsed and pushed back into Value. The up and down buttons add or
 * subtract one. OnApplyTemplate expects the parts PART_Text, PART_Up and PART_Down.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Syrenix.Skin.Windows.Controls
{
    /// <summary>
    /// A number box whose up and down buttons step Value by one. Value follows the text as it is
    /// typed and binds two-way by default; focus goes to the text.
    /// </summary>
    public class NumericUpDown : Control
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(nameof(Value), typeof(double), typeof(NumericUpDown),
            new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((NumericUpDown)d).ShowValue()));

        private TextBox text;
        /// <summary>
        /// This flag is true only while typed text is being pushed into Value. During that time
        /// ShowValue leaves the box alone. For example, typing "1.50" sets Value to 1.5, and
        /// without the flag the text would be rewritten to "1.5" in mid-edit.
        /// </summary>
        private bool typing;

        static NumericUpDown()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericUpDown), new FrameworkPropertyMetadata(typeof(NumericUpDown)));
        }

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            text = (TextBox)GetTemplateChild("PART_Text");
            text.TextChanged += (s, e) =>
            {
                // Text that does not parse, such as "" or "-", leaves Value unchanged. The text is
                // parsed in the current culture.
                if (double.TryParse(text.Text, out double value))
                {
                    typing = true;
                    // SetCurrentValue changes the value without replacing a binding on Value, so
                    // the two-way binding keeps working.
                    SetCurrentValue(ValueProperty, value);
                    typing = false;
                }
            };
            ((ButtonBase)GetTemplateChild("PART_Up")).Click += (s, e) => SetCurrentValue(ValueProperty, Value + 1);
            ((ButtonBase)GetTemplateChild("PART_Down")).Click += (s, e) => SetCurrentValue(ValueProperty, Value - 1);
            // This shows any Value that was set before the template existed.
            ShowValue();
        }

        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);
            // The focus is forwarded only when it lands on the control itself. When text.Focus
            // then raises this again, NewFocus is the text box, so it does not repeat.
            if (e.NewFocus == this && text != null)
            {
                text.Focus();
                text.SelectAll();
            }
        }

        private void ShowValue()
        {
            if (text != null && !typing)
            {
                text.Text = Value.ToString();
            }
        }
    }
}
