/*
 * A control holding two nullable dates for the start and end of a range, both bound two-way by
 * default. A change to either date raises SelectedRangeDate with both current dates, so a handler
 * always sees the whole range. Its look comes from the theme style keyed by its type.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Syrenix.Skin.Windows.Controls
{
    /// <summary>
    /// Two date pickers, for the start and the end of a range.
    /// </summary>
    public class DateRangeDropDown : Control
    {
        /// <summary>
        /// Both properties share OnRangeChanged. WPF calls it only when the value actually changes,
        /// so setting the same date again raises nothing.
        /// </summary>
        public static readonly DependencyProperty StartSelectedDateProperty = DependencyProperty.Register(nameof(StartSelectedDate), typeof(DateTime?),
            typeof(DateRangeDropDown), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnRangeChanged));

        public static readonly DependencyProperty EndSelectedDateProperty = DependencyProperty.Register(nameof(EndSelectedDate), typeof(DateTime?),
            typeof(DateRangeDropDown), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnRangeChanged));

        static DateRangeDropDown()
        {
            // Keys the default style to this type, so the theme style for DateRangeDropDown
            // supplies the template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DateRangeDropDown), new FrameworkPropertyMetadata(typeof(DateRangeDropDown)));
        }

        /// <summary>
        /// Raised whenever either date changes, also when it is set from code.
        /// </summary>
        public event EventHandler<DateRangeChangeEventArgs> SelectedRangeDate;

        public DateTime? StartSelectedDate
        {
            get { return (DateTime?)GetValue(StartSelectedDateProperty); }
            set { SetValue(StartSelectedDateProperty, value); }
        }

        public DateTime? EndSelectedDate
        {
            get { return (DateTime?)GetValue(EndSelectedDateProperty); }
            set { SetValue(EndSelectedDateProperty, value); }
        }

        private static void OnRangeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DateRangeDropDown range = (DateRangeDropDown)d;
            // Both dates are read from the control rather than from e. If StartSelectedDate goes
            // from null to a date while EndSelectedDate is null, the event carries that date and
            // null. Either date may be null, and the start may come after the end.
            range.SelectedRangeDate?.Invoke(range, new DateRangeChangeEventArgs(range.StartSelectedDate, range.EndSelectedDate));
        }
    }

    /// <summary>
    /// The range of a DateRangeDropDown after a change.
    /// </summary>
    public class DateRangeChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the range as it stood after the change; either value may be null.
        /// </summary>
        public DateRangeChangeEventArgs(DateTime? newStartDateTime, DateTime? newEndDateTime)
        {
            NewStartDateTime = newStartDateTime;
            NewEndDateTime = newEndDateTime;
        }

        public DateTime? NewStartDateTime { get; }

        public DateTime? NewEndDateTime { get; }
    }
}
