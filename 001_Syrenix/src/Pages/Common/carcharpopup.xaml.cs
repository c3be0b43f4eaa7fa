/*
 * Closes when one of its radio buttons is checked and forwards that event through OnItemChecked.
 * setCheckedContent lets callers pre-check the button in GrdCarChar whose content text equals a
 * given string.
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
    /// CarCharPopup.xaml 的交互逻辑
    /// </summary>
    public partial class CarCharPopup : Popup
    {

        public event RoutedEventHandler OnItemChecked;

        public CarCharPopup()
        {
            InitializeComponent();
        }

        private void RdoCarChar_OnChecked(object sender, RoutedEventArgs e)
        {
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
        /// This is filled from GrdCarChar's RadioButton children on the first setCheckedContent
        /// call and reused afterwards, so buttons added to the grid later are not searched.
        /// </summary>
        private List<RadioButton> carCharRadioButtonList;

        public void setCheckedContent(String content)
        {
            if (carCharRadioButtonList == null)
            {
                carCharRadioButtonList = GrdCarChar.Children.OfType<RadioButton>().ToList();
            }
            foreach (RadioButton rdo in carCharRadioButtonList)
            {
                // The match is exact and case-sensitive, and the loop stops at the first match. If
                // nothing matches, no button is changed.
                if (Convert.ToString(rdo.Content) == content)
                {
                    rdo.IsChecked = true;
                    break;
                }
            }
        }
    }
}
