/*
 * Tests staff accounts and roles under a freshly signed-up main account. AddRole creates a role
 * from a name and permission values and returns its id, and each staff member is added with one
 * role id. A staff member then signs in with the main username and the staff code joined by a
 * colon. The tests check that a staff login carries only its role's permissions, that staff can be
 * listed, edited and removed, and that a role cannot be deleted while a staff member still holds
 * it.
 */
using System.Collections.Generic;
using System.Linq;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Xunit;

namespace Syrenix.Tests
{
    /// <summary>
    /// Staff accounts and their roles, managed through their services as the permission and staff
    /// pages do.
    /// </summary>
    [Collection("Server")]
    public class StaffTests
    {
        private readonly ServerFixture fixture;

        public StaffTests(ServerFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Password and ConfrimPassword are set to the same value, and StaffName is "Staff " plus
        /// the code, which the login test later compares with WorkerName.
        /// </summary>
        private static PurchaserStaffVo NewStaff(string code, string roleId)
        {
            return new PurchaserStaffVo { StaffName = "Staff " + code, StaffCode = code, Password = "staff-pass", ConfrimPassword = "staff-pass", RoleId = roleId, Status = 1 };
        }

        /// <summary>
        /// AddRole returns no id, so the role is found again by its name; Single needs that name to
        /// be unique, which holds because every test signs up a new account before adding roles.
        /// </summary>
        private static string AddRole(string name, params string[] permissions)
        {
            Assert.True(GBiz.PurchaserRoleService.AddRole(name, permissions.ToList()).Flag);
            return GBiz.PurchaserRoleService.GetRoles().Data.Single(x => x.RoleName == name).Id;
        }

        [Fact]
        public void StaffMemberLogsInWithTheRolesPermissions()
        {
            string main = fixture.SignUp();
            string roleId = AddRole("Clerk", "manage:farmer", "manage:buyer");
            Assert.True(GBiz.PurchaserStaffService.AddStaffer(NewStaff("007", roleId)).Flag);

            // The staff username is the main phone, a colon and the staff code. The password goes
            // through DESUtils.EncryptDES here, while the main-account logins in the other tests
            // pass plain text.
            BizVo<LoginResultVo> login = GBiz.AuthorityService.Login(main + ":007", DESUtils.EncryptDES("staff-pass"));

            Assert.True(login.Flag, login.Mistake);
            Assert.Equal("Staff 007", LocalSession.WorkerName);
            Assert.True(LocalSession.HasPerms("manage:farmer"));
            // manage:staff was never granted to the role, so its absence shows the staff login
            // draws its permissions from the role alone.
            Assert.False(LocalSession.HasPerms("manage:staff"));
        }

        [Fact]
        public void StaffMemberIsListedEditedAndRemoved()
        {
            string main = fixture.SignUp();
            string roleId = AddRole("Clerk", "manage:farmer");
            GBiz.PurchaserStaffService.AddStaffer(NewStaff("001", roleId));

            // The list is filtered by the text "001". The Username it returns has the same
            // main:code form used for staff login.
            PurchaserStaffVo staff = GBiz.PurchaserStaffService.GetAllPage("001").Data.Single();
            Assert.Equal(main + ":001", staff.Username);
            Assert.Equal("Clerk", staff.RoleName);
            staff.StaffName = "Zhang San";
            // The object read from the list is sent back whole, with only StaffName changed.
            Assert.True(GBiz.PurchaserStaffService.EditStaffer(staff).Flag);
            Assert.Equal("Zhang San", GBiz.PurchaserStaffService.GetStafferDetail(staff.Id).Data.StaffName);

            Assert.True(GBiz.PurchaserStaffService.RemoveStaffer(staff.Id).Flag);
            // The unfiltered list ends up empty because this account's only staff member was the
            // one just removed.
            Assert.Empty(GBiz.PurchaserStaffService.GetAllPage(null).Data);
        }

        [Fact]
        public void RolePermissionsAreEditedAndARoleInUseIsKept()
        {
            fixture.SignUp();
            string roleId = AddRole("Clerk", "manage:farmer");
            GBiz.PurchaserStaffService.AddStaffer(NewStaff("002", roleId));

            // EditRole replaces the name and the whole permission list; manage:farmer is no longer
            // selected afterwards.
            Assert.True(GBiz.PurchaserRoleService.EditRole(roleId, "Cashier", new List<string> { "manage:account" }).Flag);
            PurchaserRoleVo role = GBiz.PurchaserRoleService.GetRolePermissionList().Data.PurchaserRoleList.Single();
            Assert.Equal("Cashier", role.RoleName);
            // Each permission type comes back holding all of its permissions, and Selected == 1
            // marks the granted ones; flattening and filtering must leave exactly the one value
            // just saved.
            Assert.Equal(new[] { "manage:account" }, role.SysPermissionTypeList.SelectMany(t => t.SysPermissionList).Where(p => p.Selected == 1).Select(p => p.PermsValue));

            // Deletion is refused while staff 002 holds the role. Once that staff member is
            // removed, the same call succeeds and the role list is empty.
            Assert.False(GBiz.PurchaserRoleService.DelRole(roleId).Flag);
            GBiz.PurchaserStaffService.RemoveStaffer(GBiz.PurchaserStaffService.GetAllPage(null).Data.Single().Id);
            Assert.True(GBiz.PurchaserRoleService.DelRole(roleId).Flag);
            Assert.Empty(GBiz.PurchaserRoleService.GetRoles().Data);
        }
    }
}
