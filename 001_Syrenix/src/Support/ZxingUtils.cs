using System.Windows.Media;
using ZXing;
using ZXing.Common;

namespace Syrenix.Support
{
    /// <summary>
    /// QR codes drawn by ZXing.Net as WPF images; call on the UI thread.
    /// </summary>
    public static class ZxingUtils
    {
        public static ImageSource GenerateQRCodeImageSource(string text, int width, int height)
        {
            var writer = new ZXing.Presentation.BarcodeWriter
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new EncodingOptions { Width = width, Height = height, Margin = 1 }
            };
            return writer.Write(text);
        }
    }
}
