/*
 * Confirmation dialog whose two text lines are built from the name and location passed to
 * setMessage. The caller must set TextBox1, and may set TextBox2, before a button is clicked.
 * Confirm returns focus to TextBox1 with the caret at the end of its text; cancel clears both
 * boxes and refocuses TextBox1.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Pages.PurchaseSale.Collect
{
    public partial class CollectWarningConfirmDialog : Border
    {
        private readonly object own;

        public CollectWarningConfirmDialog(object own)
        {
            InitializeComponent();
            this.own = own;
        }

        public TextBox TextBox1 { get; set; }

        public TextBox TextBox2 { get; set; }

        public void setMessage(string workName, string workLocation)
        {
            TxtBlkWorkName.Text = "您输入的" + workName + "高于预警位，是否继续操作？";
            TxtBlkWorkLocation.Text = "【" + workLocation + "】中设置";
        }

        private void BtnConfirm_Click(object sender, RoutedEventArgs e)
        {
            TextBox1.Focus();
            TextBox1.SelectionStart = TextBox1.Text.Length;
            DialogHost.Hide("MainDialogHost");
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
            TextBox1.Text = null;
            TextBox1.Focus();
            // TextBox2 is optional, so it is cleared only when it has been set.
            if (TextBox2 != null)
            {
                TextBox2.Text = null;
            }
        }
    }
}
