/*
 * Pairs a document name with its URL string.
 */
using System;

namespace Syrenix.Biz.Model.Vo
{
    public class DocUrlVO
    {
        public String DocName { get; set; }
        public String DocUrl { get; set; }
    }
}
