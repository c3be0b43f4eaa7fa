using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Syrenix.Biz.Model.Lite;
using Syrenix.Biz.Support;
using Syrenix.Support;

namespace Syrenix.Pages.Main
{
    /// <summary>
    /// The signed-in user's avatar, name and company, as the local session holds them.
    /// </summary>
    public partial class ProfileHeaderParts
    {
        public ProfileHeaderParts()
        {
            InitializeComponent();
        }

        private void ProfileHeaderParts_OnLoaded(object sender, RoutedEventArgs e)
        {
            RefreshUserInfo();
        }

        /// <summary>
        /// A click on the header opens the profile.
        /// </summary>
        private void ProfileHeaderParts_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            UI.MainForm.RedirectProfile(0);
        }

        /// <summary>
        /// Reads the session again, e.g. after the avatar or the profile changed.
        /// </summary>
        public void RefreshUserInfo()
        {
            LocalSession.ClearAuthorityLiteCache();
            LocalSession.ClearPurchaserCompanyCache();
            AuthorityLite authority = LocalSession.Authority;
            TblName.Text = authority?.Nickname ?? authority?.Username;
            TblCompanyName.Text = LocalSession.CompanyName;
            Uri avatar;
            ImgAvatar.Source = Uri.TryCreate(authority?.Avatar, UriKind.Absolute, out avatar) ? new BitmapImage(avatar) : null;
        }
    }
}
