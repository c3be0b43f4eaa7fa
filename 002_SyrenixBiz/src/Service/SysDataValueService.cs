/*
 * Reads warning-threshold settings for orders, stock and shippers from the SysDataValue collection
 * of a local LiteDB database. Each method opens the database through DbCenterUtils.Open and finds
 * the row whose DataCode matches its key. It then deserializes the JSON in DataValue into a Vo, or
 * falls back to hard-coded defaults when the row, its value or the parsed object is missing. The
 * database is opened and disposed on every call, so nothing is cached between calls.
 */
using Syrenix.Biz.Model.Lite;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Utils;
using Syrenix.SDK.Inject.Annotation;
using LiteDB;
using Newtonsoft.Json;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// 系统参数Service
    /// </summary>
    [InjectService]
    public class SysDataValueService
    {

        /// <summary>
        /// 获取订单数据记录数提醒
        /// </summary>
        /// <returns></returns>
        public CheckOrderNumberVo GetCheckOrderNumber()
        {
            using (LiteDatabase database = DbCenterUtils.Open())
            {
                // FindOne returns the first matching row or null, so only one row per DataCode is
                // ever used.
                SysDataValueLite sysDataValueLite = database.GetCollection<SysDataValueLite>("SysDataValue").FindOne(x => x.DataCode == "order_number_warn");

                if (sysDataValueLite != null && !string.IsNullOrWhiteSpace(sysDataValueLite.DataValue))
                {
                    // A DataValue holding the JSON literal null deserializes to null and falls
                    // through to the default. Malformed JSON makes JsonConvert throw out of the
                    // method.
                    var checkOrderNumberVo = JsonConvert.DeserializeObject<CheckOrderNumberVo>(sysDataValueLite.DataValue);
                    if (checkOrderNumberVo != null)
                    {
                        // Returning inside the using block still disposes the database before the
                        // caller receives the Vo.
                        return checkOrderNumberVo;
                    }
                } 
            }
            // Default when no usable setting exists: warn at 30 records with WarnStatus 0. For
            // example, a fresh database with no order_number_warn row yields exactly this.
            return new CheckOrderNumberVo()
            {
                WarnCount = 30,
                WarnStatus = 0
            };
        }

        /// <summary>
        /// 获取库存数据记录数提醒
        /// </summary>
        /// <returns></returns>
        public CheckStockNumberVo GetCheckStockNumber()
        {
            using (LiteDatabase database = DbCenterUtils.Open())
            {
                SysDataValueLite sysDataValueLite = database.GetCollection<SysDataValueLite>("SysDataValue").FindOne(x => x.DataCode == "stock_warn");
          
                if (sysDataValueLite != null && !string.IsNullOrWhiteSpace(sysDataValueLite.DataValue))
                {
                    var checkStockNumberVo = JsonConvert.DeserializeObject<CheckStockNumberVo>(sysDataValueLite.DataValue);
                    if (checkStockNumberVo != null)
                    {
                        return checkStockNumberVo;
                    }
                }
            }
            // Stock falls back to a count of 5 with WarnStatus 0 when the stock_warn row is
            // absent, blank or deserializes to null.
            return new CheckStockNumberVo()
            {
                WarnCount = 5,
                WarnStatus = 0
            };
        }

        /// <summary>
        /// 获取货主数据记录数提醒
        /// </summary>
        /// <returns></returns>
        public CheckShipperNumberVo GetCheckShipperNumber()
        {
            using (LiteDatabase database = DbCenterUtils.Open())
            {
                // Shipper thresholds are read from the purchaser_number_warn key, so that is the
                // DataCode to write when changing this setting.
                SysDataValueLite sysDataValueLite = database.GetCollection<SysDataValueLite>("SysDataValue").FindOne(x =>x.DataCode == "purchaser_number_warn");
          
                if (sysDataValueLite != null && !string.IsNullOrWhiteSpace(sysDataValueLite.DataValue))
                {
                    var checkShipperNumberVo = JsonConvert.DeserializeObject<CheckShipperNumberVo>(sysDataValueLite.DataValue);
                    if (checkShipperNumberVo != null)
                    {
                        return checkShipperNumberVo;
                    }
                }
            }
            // Shipper falls back to a count of 1 with WarnStatus 0.
            return new CheckShipperNumberVo()
            {
                WarnCount =1,
                WarnStatus = 0
            };
        }
    }
}
