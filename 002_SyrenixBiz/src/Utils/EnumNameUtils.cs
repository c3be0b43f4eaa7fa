namespace Syrenix.Biz.Utils
{
    public static class EnumNameUtils
    {
        /// <summary>
        /// The name of an order's source: 1 the client, 2 the scanner, 3 the back office.
        /// </summary>
        public static string GetNameFromSource(int? source)
        {
            switch (source)
            {
                case 1: return "客户端";
                case 2: return "扫描端";
                case 3: return "后台";
                default: return string.Empty;
            }
        }
    }
}
