/*
 * Carries a product id, its name and an integer Enabled flag.
 */
using System;

namespace Syrenix.Biz.Model.Vo
{
    public class EditProductRDTO
    {
        public String Id { get; set; }
        public String Name { get; set; }
        public Int32 Enabled { get; set; }
    }
}
