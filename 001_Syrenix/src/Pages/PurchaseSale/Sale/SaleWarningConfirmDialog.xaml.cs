using Syrenix.Skin.Windows.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Syrenix.Pages.PurchaseSale.Sale
{
    /// <summary>
    /// This class maintains the logic of "SaleWarningConfirmDialog.xaml",
    /// Partial class presentation.
    /// </summary>
    public partial class SaleWarningConfirmDialog : Border
    {
        /// <summary>
        /// 拥有者对象
        /// </summary>
        readonly object own;

        /// <summary>
        /// The caller sets this to the field whose value went above the warning level.
        /// </summary>
        private TextBox _textBox1;

        public SaleWarningConfirmDialog(object own)
        {
            // Init UI component.
            InitializeComponent();
            // Assign value.
            this.own = own;
        }

        public TextBox TextBox1
        { get { return _textBox1; } set { _textBox1 = value; } }

        private TextBox _textBox2;

        public TextBox TextBox2
        { get { return _textBox2; } set { _textBox2 = value; } }


        /// <summary>
        /// Both texts are built from the given arguments, so the caller decides what name and
        /// location to show.
        /// </summary>
        public void setMessage(string workName, string workLocation)
        {
            TxtBlkWorkName.Text = "您输入的" + workName + "高于预警位，是否继续操作？";
            TxtBlkWorkLocation.Text = "【" + workLocation + "】中设置";
        }

        /// <summary>
        /// confirm upon click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnConfirm_Click(object sender, RoutedEventArgs e)
        {
            // The caret is put at the end so the kept value can go on being edited.
            _textBox1.Focus();
            _textBox1.SelectionStart = _textBox1.Text.Length;
            DialogHost.Hide("MainDialogHost");
        }

        /// <summary>
        /// cancel upon click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            // The dialog is hidden before clearing. TextBox1 must be set by the caller; TextBox2
            // is optional.
            DialogHost.Hide("MainDialogHost");
            // 清空输入框
            _textBox1.Focus();
            _textBox1.Text = string.Empty;
            if (_textBox2 != null)
            {
                _textBox2.Text = null;
            }
        }

        private void CollectWarningConfirmDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
