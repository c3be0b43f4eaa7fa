/*
 * Holds one staff member's id, name and phone for a dialog, together with the Registers list of
 * AttendRegisterViewModel entries. Each setter stores the value and then calls
 * NotifyPropertyChanged with its own name.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Attendance
{
    /// <summary>
    /// 视图模型：attendancedeptstaffdialog
    /// </summary>
    public class AttendanceStaffRegisterDialogViewModel : PropertyChangedBase
    {
        string staffId;
        public string StaffId { get { return staffId; } set { staffId = value; NotifyPropertyChanged("StaffId"); } }

        string staffName;
        public string StaffName { get { return staffName; } set { staffName = value; NotifyPropertyChanged("StaffName"); } }

        string staffPhone;
        public string StaffPhone { get { return staffPhone; } set { staffPhone = value; NotifyPropertyChanged("StaffPhone"); } }

        /// <summary>
        /// Registers starts empty. Adding entries to it does not pass through the setter; only
        /// replacing the whole list does.
        /// </summary>
        ObservableCollection<AttendRegisterViewModel> registers = new ObservableCollection<AttendRegisterViewModel>();
        public ObservableCollection<AttendRegisterViewModel> Registers { get { return registers; } set { registers = value; NotifyPropertyChanged("Registers"); } }
    }
}
