/*
 * FlowDocument whose content is defined in its XAML; ProfitStatisticsPrintDialog creates one on
 * first use and paginates it for A4 printing after filling its view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Syrenix.ViewModels.Profit;

namespace Syrenix.Pages.PurchaseSale.Profit
{
    public partial class ProfitStatisticsFlow : FlowDocument
    {
        public ProfitStatisticsFlow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 转换成Png
        /// </summary>
        public void ToPng()
        {
            
        }
    }
}
