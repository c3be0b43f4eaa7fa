/*
 * Dialog border whose code only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Pages.MyApp.Track
{
    public partial class TrackTemplateInfoDialog : Border
    {
        public TrackTemplateInfoDialog()
        {
            InitializeComponent();
        }
    }
}
