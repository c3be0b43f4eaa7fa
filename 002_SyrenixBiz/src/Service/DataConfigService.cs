/*
 * Keeps per-user settings as name/value strings in the LiteDB "DataConfig" collection, with each
 * record matched on both its name and the current session's username. A defaults record is stored
 * as JSON under "DefaultConfigData". Each of its fields holds either a fixed ID or the marker
 * "DEFAULT_LAST_DATA". The marker makes the paired getters and setters remember the last value
 * used, under a key separate for each screen. Every getter and setter first calls GetDefaultData,
 * which writes an all-marker record on first use, and each read or write opens its own database
 * connection.
 */
using System;
using System.Dynamic;
using System.Linq;
using LiteDB;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Model.Lite;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.SDK.Utils;
using Newtonsoft.Json;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// Groups the remembered values by screen: collect, sale, expense income and expense, and tally
    /// income and expense. Product, shipper and account IDs fall back to the fixed default unless
    /// it is the marker.
    /// </summary>
    public class DataConfigService
    {
        #region 收货

        /// <summary>
        /// Unlike the product, shipper and account getters, a fixed unit-price default is never
        /// returned here; any value other than the marker yields null. For example,
        /// DefaultUnitPriceId "P1" returns null, while the marker returns the stored
        /// "UsedCollectUnitPrice" value, which is null if nothing has been saved yet.
        /// </summary>
        public string GetCollectLastUnitPrice()
        {
            var res = GetDefaultData();
            if (res.Data.DefaultUnitPriceId == "DEFAULT_LAST_DATA")
            {
                return GetDataConfigValue("UsedCollectUnitPrice");
            }
            return null;
        }

        /// <summary>
        /// Does nothing when a fixed unit-price default is set, so a value saved earlier stays
        /// untouched and comes back if the default is later switched to the marker.
        /// </summary>
        public void SetCollectLastUnitPrice(string unitPrice)
        {
            var res = GetDefaultData();
            if (res.Data.DefaultUnitPriceId == "DEFAULT_LAST_DATA")
            {
                SetDataConfig("UsedCollectUnitPrice", unitPrice);
            }           
        }

        /// <summary>
        /// With DefaultProductId "X" this returns "X" and never reads "UsedCollectProduct"; with
        /// the marker it returns whatever was last stored there.
        /// </summary>
        public string GetCollectLastProductId()
        {
            var res = GetDefaultData();
            var data = res.Data;
            if (data.DefaultProductId == "DEFAULT_LAST_DATA")
            {
                return GetDataConfigValue("UsedCollectProduct");
            }
            return data.DefaultProductId;
        }

        /// <summary>
        /// Saves only in marker mode, the same gate the getter uses, so nothing is stored that
        /// could never be read back.
        /// </summary>
        public void SetCollectLastProductId(string productId)
        {
            var res = GetDefaultData();
            if (res.Data.DefaultProductId == "DEFAULT_LAST_DATA")
            {
                SetDataConfig("UsedCollectProduct", productId);
            }
        }

        /// <summary>
        /// Collect uses the pay-side default account (DefaultPayAccountId), while the sale screen
        /// reads the payee-side one.
        /// </summary>
        public string GetCollectLastAccountId()
        {
            var res = GetDefaultData();
            var data = res.Data;
            if (data.DefaultPayAccountId == "DEFAULT_LAST_DATA")
            {
                return GetDataConfigValue("UsedCollectAccount");
            }
            return data.DefaultPayAccountId;
        }

        public void SetCollectLastAccountId(string accountId)
        {
            var res = GetDefaultData();
            if (res.Data.DefaultPayAccountId == "DEFAULT_LAST_DATA")
            {
                SetDataConfig("UsedCollectAccount", accountId);
            }
        }

        public string GetCollectLastShipperId()
        {
            var res = GetDefaultData();
            var data = res.Data;
            if (data.DefaultShipperId == "DEFAULT_LAST_DATA")
            {
                return GetDataConfigValue("UsedCollectShipper");
            }
            return data.DefaultShipperId;
        }

        public void SetCollectLastShipperId(string shipperId)
        {
            var res = GetDefaultData();
            if (res.Data.DefaultShipperId == "DEFAULT_LAST_DATA")
            {
                SetDataConfig("UsedCollectShipper", shipperId);
            }
        }

        /// <summary>
        /// Car fields do not depend on the defaults record, so they are always remembered and read
        /// back as stored, or null if none exists.
        /// </summary>
        public string GetCollectLastCarChar()
        {
            return GetDataConfigValue("UsedCollectCarChar");
        }

        public void SetCollectLastCarChar(string lastCarChar)
        {
            SetDataConfig("UsedCollectCarChar", lastCarChar);
        }

        public string GetCollectLastCarRegion()
        {
            return GetDataConfigValue("UsedCollectCarRegion");
        }

        public void SetCollectLastCarRegion(string lastCarRegion)
        {
            SetDataConfig("UsedCollectCarRegion", lastCarRegion);
        }
        #endregion

        #region 出货

        /// <summary>
        /// Same gate as the collect unit price, but kept under its own key, so the collect and sale
        /// screens remember separate prices.
        /// </summary>
        public string GetSaleLastUnitPrice()
        {
            var res = GetDefaultData();
            if (res.Data.DefaultUnitPriceId == "DEFAULT_LAST_DATA")
            {
                return GetDataConfigValue("UsedSaleUnitPrice");
            }
            return null;
        }

        public void SetSaleLastUnitPrice(string unitPrice)
        {
            var res = GetDefaultData();
            if (res.Data.DefaultUnitPriceId == "DEFAULT_LAST_DATA")
            {
                SetDataConfig("UsedSaleUnitPrice", unitPrice);
            }
        }

        public string GetSaleLastProductId()
        {
            var res = GetDefaultData();
            var data = res.Data;
            if (data.DefaultProductId == "DEFAULT_LAST_DATA")
            {
                return GetDataConfigValue("UsedSaleProduct");
            }
            return data.DefaultProductId;
        }

        public void SetSaleLastProductId(string productId)
        {
            var res = GetDefaultData();
            if (res.Data.DefaultProductId == "DEFAULT_LAST_DATA")
            {
                SetDataConfig("UsedSaleProduct", productId);
            }
        }

        /// <summary>
        /// Sale, expense income and tally income all depend on DefaultPayeeAccountId, but each
        /// keeps its own remembered key.
        /// </summary>
        public string GetSaleLastAccountId()
        {
            var res = GetDefaultData();
            var data = res.Data;
            if (data.DefaultPayeeAccountId == "DEFAULT_LAST_DATA")
            {
                return GetDataConfigValue("UsedSaleAccount");
            }
            return data.DefaultPayeeAccountId;
        }

        public void SetSaleLastAccountId(string accountId)
        {
            var res = GetDefaultData();
            if (res.Data.DefaultPayeeAccountId == "DEFAULT_LAST_DATA")
            {
                SetDataConfig("UsedSaleAccount", accountId);
            }
        }

        public string GetSaleLastShipperId()
        {
            var res = GetDefaultData();
            var data = res.Data;
            if (data.DefaultShipperId == "DEFAULT_LAST_DATA")
            {
                return GetDataConfigValue("UsedSaleShipper");
            }
            return data.DefaultShipperId;
        }

        public void SetSaleLastShipperId(string shipperId)
        {
            var res = GetDefaultData();
            if (res.Data.DefaultShipperId == "DEFAULT_LAST_DATA")
            {
                SetDataConfig("UsedSaleShipper", shipperId);
            }
        }

        public string GetSaleLastCarChar()
        {
            return GetDataConfigValue("UsedSaleCarChar");
        }

        public void SetSaleLastCarChar(string lastCarChar)
        {
            SetDataConfig("UsedSaleCarChar", lastCarChar);
        }

        public string GetSaleLastCarRegion()
        {
            return GetDataConfigValue("UsedSaleCarRegion");
        }

        public void SetSaleLastCarRegion(string lastCarRegion)
        {
            SetDataConfig("UsedSaleCarRegion", lastCarRegion);
        }
        #endregion

        #region Expense收入

        /// <summary>
        /// In marker mode this reads "UsedExpenseIncomeAccount", which is separate from the sale
        /// and tally payee keys.
        /// </summary>
        public string GetExpenseIncomeAccountId()
        {
            var res = GetDefaultData();
            var data = res.Data;
            if (data.DefaultPayeeAccountId == "DEFAULT_LAST_DATA")
            {
                return GetDataConfigValue("UsedExpenseIncomeAccount");
            }
            return data.DefaultPayeeAccountId;
        }

        public void SetExpenseIncomeAccountId(string accountId)
        {
            var res = GetDefaultData();
            if (res.Data.DefaultPayeeAccountId == "DEFAULT_LAST_DATA")
            {
                SetDataConfig("UsedExpenseIncomeAccount", accountId);
            }
        }
        #endregion

        #region Expense支出

        /// <summary>
        /// Expense spending shares the pay-side default with collect and tally spending, but
        /// remembers its account separately.
        /// </summary>
        public string GetExpenseExpendAccountId()
        {
            var res = GetDefaultData();
            var data = res.Data;
            if (data.DefaultPayAccountId == "DEFAULT_LAST_DATA")
            {
                return GetDataConfigValue("UsedExpenseExpendAccount");
            }
            return data.DefaultPayAccountId;
        }

        public void SetExpenseExpendAccountId(string accountId)
        {
            var res = GetDefaultData();
            if (res.Data.DefaultPayAccountId == "DEFAULT_LAST_DATA")
            {
                SetDataConfig("UsedExpenseExpendAccount", accountId);
            }
        }
        #endregion

        #region 记账收入

        /// <summary>
        /// A fixed payee default overrides the remembered tally account; the marker switches to
        /// "UsedTallyPayeeAccount".
        /// </summary>
        public string GetTallyPayeeAccountId()
        {
            var res = GetDefaultData();
            var data = res.Data;
            if (data.DefaultPayeeAccountId == "DEFAULT_LAST_DATA")
            {
                return GetDataConfigValue("UsedTallyPayeeAccount");
            }
            return data.DefaultPayeeAccountId;
        }

        public void SetTallyPayeeAccountId(string accountId)
        {
            var res = GetDefaultData();
            if (res.Data.DefaultPayeeAccountId == "DEFAULT_LAST_DATA")
            {
                SetDataConfig("UsedTallyPayeeAccount", accountId);
            }
        }
        #endregion

        #region 记账支出

        /// <summary>
        /// In marker mode this returns the remembered "UsedTallyPayerAccount"; otherwise it returns
        /// the fixed pay-side default.
        /// </summary>
        public string GetTallyPayerAccountId()
        {
            var res = GetDefaultData();
            var data = res.Data;
            if (data.DefaultPayAccountId == "DEFAULT_LAST_DATA")
            {
                return GetDataConfigValue("UsedTallyPayerAccount");
            }
            return data.DefaultPayAccountId;
        }

        public void SetTallyPayerAccountId(string accountId)
        {
            var res = GetDefaultData();
            if (res.Data.DefaultPayAccountId == "DEFAULT_LAST_DATA")
            {
                SetDataConfig("UsedTallyPayerAccount", accountId);
            }
        }
        #endregion

        /// <summary>
        /// Always returns success with a non-null record, so callers can read res.Data fields
        /// without checking for null.
        /// </summary>
        public BizVo<DataConfigDefaultDataVo> GetDefaultData()
        {
            var defaultConfigData = GetDataConfigValue("DefaultConfigData");
            DataConfigDefaultDataVo data = null;
            // Skips deserializing when the value is missing or blank; stored JSON "null" also
            // deserializes to null and is handled by the next check.
            if (!string.IsNullOrWhiteSpace(defaultConfigData))
            {
                data = JsonConvert.DeserializeObject<DataConfigDefaultDataVo>(defaultConfigData);
            }
            // Only a missing record is filled with markers. A stored JSON object that lacks a
            // field leaves that field null, and null never equals the marker, so for that field
            // product, shipper and account getters return null and setters do nothing.
            if(data == null)
            {                
                data = new DataConfigDefaultDataVo();
                data.DefaultProductId = "DEFAULT_LAST_DATA";
                data.DefaultUnitPriceId = "DEFAULT_LAST_DATA";
                data.DefaultPayAccountId = "DEFAULT_LAST_DATA";
                data.DefaultPayeeAccountId = "DEFAULT_LAST_DATA";
                data.DefaultShipperId = "DEFAULT_LAST_DATA";
                var serializeJson = JsonConvert.SerializeObject(data);
                // Persisting the all-marker record means later calls read it from storage instead
                // of rebuilding it. Because this write happens inside a read, the first call of
                // any getter writes to the database.
                this.SetDataConfig("DefaultConfigData", serializeJson);
            }
            return BizVo.Success<DataConfigDefaultDataVo>(data);
        }

        /// <summary>
        /// Replaces the whole defaults record, so each field must be passed, either as a fixed ID
        /// or as "DEFAULT_LAST_DATA" to turn on remembering. The result is success even if
        /// SetDataConfig returns null. Values remembered earlier are not cleared.
        /// </summary>
        public BizVo SaveDefaultData(string defaultProductId, string defaultPayeeAccountId, string defaultPayAccountId,
            string defaultShipperId, string defaultUnitPriceId)
        {
            var data = new DataConfigDefaultDataVo()
            {
                DefaultProductId = defaultProductId,
                DefaultUnitPriceId = defaultUnitPriceId,
                DefaultPayeeAccountId = defaultPayeeAccountId,
                DefaultPayAccountId = defaultPayAccountId,
                DefaultShipperId = defaultShipperId,
            };
            var serializeJson = JsonConvert.SerializeObject(data);
            this.SetDataConfig("DefaultConfigData", serializeJson);
            return BizVo.Success();
        }

        /// <summary>
        /// 获取打印机配置信息
        /// </summary>
        /// <returns></returns>
        public PurchaserConfigPrinterVo GetConfigPrinterInfo()
        {           
            // A stored, non-blank "PrinterInfo" value is deserialized and returned as is; the
            // detection below runs only when none exists.
            var dataConfig = GetDataConfig("PrinterInfo");
            if (dataConfig != null && !string.IsNullOrWhiteSpace(dataConfig.DataValue))
            {
                return JsonConvert.DeserializeObject<PurchaserConfigPrinterVo>(dataConfig.DataValue);
            }
            var printerInfo = new PurchaserConfigPrinterVo();
            var printers = GBiz.GetService<CommonService>().GetPrinters().Data;
            string defaultPrinter = null;
            if (printers != null && printers.Count > 0)
            {
                // Preference runs from names containing "80160", to "80180", to any "80". For
                // example, from ["PDF", "XP-80C"] no name contains 80160 or 80180, so "XP-80C" is
                // picked because it contains "80".
                defaultPrinter = printers.FirstOrDefault(x => x.Contains("80160"));//过滤过带有80160的打印名字
                if (string.IsNullOrWhiteSpace(defaultPrinter))
                {
                    defaultPrinter = printers.FirstOrDefault(x => x.Contains("80180"));
                    if (string.IsNullOrWhiteSpace(defaultPrinter))
                    {
                        defaultPrinter = printers.FirstOrDefault(x => x.Contains("80"));
                    }
                }
            }
            if (string.IsNullOrWhiteSpace(defaultPrinter))
            {//最后匹配取第一个
                // If no name matches, the first printer is used. With a null or empty list the
                // printer name stays null.
                defaultPrinter = printers?.FirstOrDefault();
            }
            // One detected printer is used for both the label and the small receipt output.
            printerInfo.MarkPrinterName = defaultPrinter;
            printerInfo.SmallPrinterName = defaultPrinter;
            printerInfo.PrinterDriver = "SmallPrinter";
            // Both the mark page width and the small page type start at 80, matching the 80-series
            // printer preference above.
            printerInfo.MarkPageWidth = 80;
            printerInfo.SmallPageType = 80;
            printerInfo.SmallPrinterCount = 1;
            printerInfo.SmallPrintAddressChecked = true;
            printerInfo.SmallPrintWorkerChecked = true;
            printerInfo.SmallPrintCompanyNameChecked = true;
            printerInfo.SmallPrintPhoneChecked = true;
            printerInfo.SmallPrintRemarkChecked = true;
            printerInfo.SmallSaveAndAutoPrintChecked = false;
            // The new defaults are saved before returning, so later calls can load them instead of
            // detecting printers again.
            GBiz.PurchaserConfigService.SavePrinter(printerInfo);
            return printerInfo;
        }

        /// <summary>
        /// 设置数据配置信息
        /// </summary>
        /// <param name="dataName"></param>
        /// <param name="dataValue"></param>
        /// <returns>null:设置失败,object:配置的实体</returns>
        public DataConfigLite SetDataConfig(string dataName, string dataValue)
        {
            // Upsert that returns the stored record, or null if the update or insert reports
            // failure.
            int successCount = 0;
            // The same name is kept separately for each username, so each user of the program has
            // their own settings.
            var authority = LocalSession.Authority;
            using (var db = DbCenterUtils.Open())
            {
                var col = db.GetCollection<DataConfigLite>("DataConfig");
                // FindOne returns the first match, so a duplicate name for the same user would
                // leave the other copies unchanged.
                var dc = col.FindOne(dv => dv.DataName == dataName && dv.Username == authority.Username);
                if (dc != null)
                {
                    dc.DataValue = dataValue;
                    // Update reports success as a bool, which is turned into the 0 or 1 count
                    // checked below.
                    successCount = col.Update(dc) ? 1 : 0;

                }
                else
                {
                    dc = new DataConfigLite();
                    // New records get a fresh ID from IdUtils.SimpleGuid; an existing record keeps
                    // its ID when updated.
                    dc.Id = IdUtils.SimpleGuid();
                    dc.DataName = dataName;
                    dc.DataValue = dataValue;
                    dc.Username = authority.Username;
                    successCount = col.Insert(dc) != null ? 1 : 0;
                }
                // Null tells the caller the write failed. GetDefaultData and SaveDefaultData
                // ignore this result.
                if (successCount == 0)
                {
                    return null;
                }
                return dc;
            }
        }

        /// <summary>
        /// Returns null both when no record exists and when the stored value is null, and callers
        /// treat the two cases the same way.
        /// </summary>
        public string GetDataConfigValue(string dataName)
        {
            var authority = LocalSession.Authority;
            using (var db = DbCenterUtils.Open())
            {
                var col = db.GetCollection<DataConfigLite>("DataConfig");
                var dc = col.FindOne(dv => dv.DataName == dataName && dv.Username == authority.Username);
                return dc?.DataValue;
            }
        }
        /// <summary>
        /// Returns the whole record or null, so callers can check DataValue themselves, as
        /// GetConfigPrinterInfo does.
        /// </summary>
        public DataConfigLite GetDataConfig(string dataName)
        {
            var authority = LocalSession.Authority;
            using (var db = DbCenterUtils.Open())
            {
                var col = db.GetCollection<DataConfigLite>("DataConfig");
                var dc = col.FindOne(dv => dv.DataName == dataName && dv.Username == authority.Username);
                return dc;
            }
        }
    }
}
