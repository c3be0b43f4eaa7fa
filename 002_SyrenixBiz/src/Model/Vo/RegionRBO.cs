/*
 * One region record with code, names, SuperCode, coordinates as strings, sort order, state, tenant
 * code and level. Id, Sort, DataState and Level are Nullable<Int32>, so an absent value stays
 * null.
 */
using System;

namespace Syrenix.Biz.Model.Vo
{
    public class RegionRBO
    {
        public Nullable<Int32> Id { get; set; }
        public String Code { get; set; }
        public String Name { get; set; }
        public String ShortName { get; set; }
        public String SuperCode { get; set; }
        public String Longitude { get; set; }
        public String Latitude { get; set; }
        public Nullable<Int32> Sort { get; set; }
        public String Description { get; set; }
        public Nullable<Int32> DataState { get; set; }
        public String TenantCode { get; set; }
        public Nullable<Int32> Level { get; set; }
    }
}
