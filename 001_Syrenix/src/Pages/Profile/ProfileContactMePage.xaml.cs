/*
 * Submits feedback from the contact and content boxes. Blank content is refused before anything is
 * sent; otherwise the feedback is saved in the background under the busy indicator. On success
 * only the content box is cleared, keeping the contact for another message, and on failure both
 * texts stay.
 */
using System.Windows;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.Profile
{
    /// <summary>
    /// 联系我们：提交意见反馈
    /// </summary>
    public partial class ProfileContactMePage
    {
        public ProfileContactMePage()
        {
            InitializeComponent();
        }

        private void BtnSubmit_OnClick(object sender, RoutedEventArgs e)
        {
            string contact = TxtContact.Text;
            string content = TxtContent.Text;
            if (string.IsNullOrWhiteSpace(content))
            {
                Growl.Error("反馈内容不能为空");
                return;
            }
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo bizVo = GBiz.ProfileService.SaveFeedback(contact, content, null);
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                    if (!bizVo.Flag)
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }
                    TxtContent.Text = null;
                    Growl.Success("提交成功，感谢您的反馈", 3);
                });
            });
        }
    }
}
