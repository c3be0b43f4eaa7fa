/*
 * Backs the staff detail form: scalar fields for one staff member plus the department list that
 * DeptId is chosen from. Reset returns the scalar fields to a fixed starting state and leaves the
 * same Depts instance in place.
 */
using System.Collections.ObjectModel;

namespace Syrenix.ViewModels.MyApp.Attendance
{
    /// <summary>
    /// 视图模型：StaffDetailDialog
    /// </summary>
    public class StaffDetailViewModel : PropertyChangedBase
    {
        string id;
        public string Id { get { return id; } set { id = value; NotifyPropertyChanged("Id"); } }

        string name;
        public string Name { get { return name; } set { name = value; NotifyPropertyChanged("Name"); } }

        /// <summary>
        /// DeptId is a plain string with no link to Depts in this class; nothing here checks that
        /// it matches an Id in that list.
        /// </summary>
        string deptId;
        public string DeptId { get { return deptId; } set { deptId = value; NotifyPropertyChanged("DeptId"); } }

        ObservableCollection<DeptViewModel> depts = new ObservableCollection<DeptViewModel>();
        public ObservableCollection<DeptViewModel> Depts { get { return depts; } set { depts = value; NotifyPropertyChanged("Depts"); } }

        string phone;
        public string Phone { get { return phone; } set { phone = value; NotifyPropertyChanged("Phone"); } }

        string address;
        public string Address { get { return address; } set { address = value; NotifyPropertyChanged("Address"); } }

        int? gender;
        public int? Gender { get { return gender; } set { gender = value; NotifyPropertyChanged("Gender"); } }

        int status;
        public int Status { get { return status; } set { status = value; NotifyPropertyChanged("Status"); } }

        string remark;
        public string Remark { get { return remark; } set { remark = value; NotifyPropertyChanged("Remark"); } }

        /// <summary>
        /// 清空表单；部门列表保留
        /// </summary>
        public void Reset()
        {
            Id = null;
            Name = null;
            DeptId = null;
            Phone = null;
            Address = null;
            // Gender becomes 1 and Status 0 instead of null, so a reset form differs from a
            // freshly built one, whose Gender is still null.
            Gender = 1;
            Status = 0;
            Remark = null;
        }
    }
}
