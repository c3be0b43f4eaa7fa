namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 设置收购方配置打印机配置RO
    /// </summary>
    /// <date>20170706</date>
    public class SavePurchaserConfigPrinterRDTO
    {
        #region 属性

        /// <summary>
        /// 小票打印份数
        /// </summary>
        public int SmallPrinterCount { get; set; }

        /// <summary>
        /// 小票类型：【1=打印机。2=打卡器】
        /// </summary>
        public int SmallPageType { get; set; }

        /// <summary>
        /// 是否开启保存并打印
        /// </summary>
        public bool SmallSaveAndAutoPrintChecked { get; set; }

        /// <summary>
        /// 是否开启打印单位名称
        /// </summary>
        public bool SmallPrintCompanyNameChecked { get; set; }

        /// <summary>
        /// 是否开启打印过磅员
        /// </summary>
        public bool SmallPrintWorkerChecked { get; set; }

        /// <summary>
        /// 是否开启打印电话
        /// </summary>
        public bool SmallPrintPhoneChecked { get; set; }

        /// <summary>
        /// 是否开启打印地址
        /// </summary>
        public bool SmallPrintAddressChecked { get; set; }

        /// <summary>
        /// 是否开启打印备注
        /// </summary>
        public bool SmallPrintRemarkChecked { get; set; }

        /// <summary>
        /// 小票打印机选择
        /// </summary>
        public string PrinterDriver { get; set; }

        /// <summary>
        /// 小票打印机格式：【0=58mm热敏。1=210mm针式】
        /// </summary>
        public int PrinterType { get; set; }

        #endregion
    }
}
