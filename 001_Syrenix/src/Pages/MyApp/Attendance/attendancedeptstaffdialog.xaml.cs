/*
 * A staff list dialog for an attendance department page. Its close button hides the main dialog
 * host. Each row's detail button copies that staff member's id, name and phone into a registration
 * dialog and shows it. That dialog is built on first use and then reused.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Skin.Windows.Controls;
using Syrenix.ViewModels.MyApp.Attendance;

namespace Syrenix.Pages.MyApp.Attendance
{
    /// <summary>
    /// AttendanceDeptStaffDialog.xaml 的交互逻辑
    /// </summary>
    public partial class AttendanceDeptStaffDialog : Border
    {
        /// <summary>
        /// Held only so it can be passed to the registration dialog when that dialog is built.
        /// </summary>
        AttendanceDeptPage _attendanceDeptPage;
        AttendanceStaffRegisterDialog _attendanceStaffRegisterDialog;
        public AttendanceDeptStaffDialog(AttendanceDeptPage attendanceDeptPage)
        {
            InitializeComponent();
            _attendanceDeptPage = attendanceDeptPage;
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

        private void BtnStaffRegDetail_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            // Clicks from buttons whose data context is not a staff row are ignored.
            if (button != null && button.DataContext is AttendStaffViewModel)
            {
                AttendStaffViewModel attendStaffViewModel = button.DataContext as AttendStaffViewModel;

                // 初始化窗口
                if (_attendanceStaffRegisterDialog == null)
                {
                    _attendanceStaffRegisterDialog = new AttendanceStaffRegisterDialog(_attendanceDeptPage);
                }

                // 初始化窗口的上下文
                AttendanceStaffRegisterDialogViewModel viewModel = _attendanceStaffRegisterDialog.DataContext as AttendanceStaffRegisterDialogViewModel;
                // Only these three fields are overwritten on each click, because the same dialog
                // instance is reused.
                viewModel.StaffId = attendStaffViewModel.Id;
                viewModel.StaffName = attendStaffViewModel.Name;
                viewModel.StaffPhone = attendStaffViewModel.Phone;
                DialogHost.Show(_attendanceStaffRegisterDialog);
            }
        }
    }
}
