using System.Windows.Controls;

namespace Syrenix.Skin.Windows.Controls
{
    /// <summary>
    /// A date picker; SelectedDate binds two-way by default.
    /// </summary>
    public class DateDropDown : DatePicker
    {
    }
}
