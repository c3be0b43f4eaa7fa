/*
 * Printer settings split by prefix. Mark has a printer name and page width. Small has a printer
 * name, page type, count, nullable top and left margins, and bool toggles for address, company
 * name, phone, remark, worker and save-and-auto-print. PrinterDriver is a separate string.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class PurchaserConfigPrinterVo
    {
        public int MarkPageWidth { get; set; }

        public string MarkPrinterName { get; set; }

        public string PrinterDriver { get; set; }

        public int? SmallLeftMargin { get; set; }

        public int SmallPageType { get; set; }

        public bool SmallPrintAddressChecked { get; set; }

        public bool SmallPrintCompanyNameChecked { get; set; }

        public bool SmallPrintPhoneChecked { get; set; }

        public bool SmallPrintRemarkChecked { get; set; }

        public bool SmallPrintWorkerChecked { get; set; }

        public int SmallPrinterCount { get; set; }

        public string SmallPrinterName { get; set; }

        public bool SmallSaveAndAutoPrintChecked { get; set; }

        public int? SmallTopMargin { get; set; }
    }
}
