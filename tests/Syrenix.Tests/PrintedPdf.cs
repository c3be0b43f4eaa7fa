using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using LiteDB;
using Syrenix.Biz.Model.Lite;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Xunit;

namespace Syrenix.Tests
{
    /// <summary>
    /// The signed-in session and printer settings the print jobs read, and the text of the PDF that
    /// the CUPS-PDF printer "PDF" writes to ~/PDF.
    /// </summary>
    internal static class PrintedPdf
    {
        public const string CompanyName = "绿野果蔬";

        private static readonly string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");

        /// <summary>
        /// Stores the session's authority and saves small-slip settings naming printerName.
        /// </summary>
        public static void Setup(string printerName)
        {
            using (LiteDatabase db = DbCenterUtils.Open())
            {
                db.GetCollection<AuthorityLite>("Authority").DeleteAll();
                db.GetCollection<AuthorityLite>("Authority").Insert(new AuthorityLite { Id = "p1", Username = "printer-test", CompanyName = CompanyName, WorkerName = "老王" });
            }
            LocalSession.ClearCache();
            GBiz.PurchaserConfigService.SavePrinter(new PurchaserConfigPrinterVo
            {
                SmallPrinterName = printerName,
                MarkPrinterName = printerName,
                PrinterDriver = "SmallPrinter",
                SmallPageType = 80,
                SmallPrinterCount = 1,
                SmallPrintCompanyNameChecked = true,
                SmallPrintWorkerChecked = true,
                SmallPrintRemarkChecked = true
            });
        }

        /// <summary>
        /// Runs the print job, asserts it succeeded and returns the text of the PDF it made, read
        /// with pdftotext -layout and stripped of whitespace; waits up to 20 s for the PDF.
        /// </summary>
        public static string Print(Func<BizVo> print)
        {
            Directory.CreateDirectory(Folder);
            string[] before = Directory.GetFiles(Folder, "*.pdf");
            BizVo result = print();
            Assert.True(result.Flag, result.Mistake);
            for (int i = 0; i < 100; i++)
            {
                Thread.Sleep(200);
                string pdf = Directory.GetFiles(Folder, "*.pdf").Except(before).OrderBy(File.GetLastWriteTimeUtc).LastOrDefault();
                // Ghostscript ends a finished PDF with %%EOF.
                if (pdf != null && File.ReadAllText(pdf).TrimEnd().EndsWith("%%EOF"))
                {
                    return Regex.Replace(Text(pdf), @"\s", "");
                }
            }
            throw new TimeoutException("No PDF appeared in " + Folder);
        }

        private static string Text(string pdf)
        {
            var info = new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(info))
            {
                string text = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
                return text;
            }
        }
    }
}
