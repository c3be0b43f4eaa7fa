/*
 * Carries a product feature id and its new name.
 */
using System;

namespace Syrenix.Biz.Model.Vo
{
    public class EditProductFeatureRDTO
    {
        public String Id { get; set; }
        public String Name { get; set; }
    }
}
