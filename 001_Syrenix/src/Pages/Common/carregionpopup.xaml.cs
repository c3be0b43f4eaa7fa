/*
 * Closes when one of its radio buttons is checked and passes the event on through OnItemChecked.
 * setCheckedContent checks the button in GrdCarRegion whose content text equals a given string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Syrenix.Pages.Common
{
    /// <summary>
    /// CarRegionPopup.xaml 的交互逻辑
    /// </summary>

    public partial class CarRegionPopup : Popup
    {

        public event RoutedEventHandler OnItemChecked;

        public CarRegionPopup()
        {
            InitializeComponent();
        }

        private void RdoCarRegion_OnChecked(object sender, RoutedEventArgs e)
        {
            // Events from senders other than a RadioButton neither close the popup nor reach
            // OnItemChecked.
            if (sender is RadioButton)
            {
                IsOpen = false;
                if (OnItemChecked != null)
                {
                    OnItemChecked(sender, e);
                }
            }
        }

        /// <summary>
        /// This is built lazily from GrdCarRegion's RadioButton children on the first
        /// setCheckedContent call and kept afterwards, so later changes to the grid are not seen.
        /// </summary>
        private List<RadioButton> carRegionRadioButtonList;

        public void setCheckedContent(String content)
        {
            if (carRegionRadioButtonList == null)
            {
                carRegionRadioButtonList = GrdCarRegion.Children.OfType<RadioButton>().ToList();
            }
            foreach (RadioButton rdo in carRegionRadioButtonList)
            {
                // This compares exactly and stops at the first match. When no content matches,
                // every button keeps its current state.
                if (Convert.ToString(rdo.Content) == content)
                {
                    rdo.IsChecked = true;
                    break;
                }
            }
        }
    }
}
