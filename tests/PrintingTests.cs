/*
 * Captures printed output by watching the folder the PDF printer writes into and converting the
 * new file to text with pdftotext; also checks that printing can be switched off and that an
 * unknown printer is reported.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Tests
{
    public class PrintingTests
    {
        private static readonly string PdfDir = Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? "/root", "PDF");

        /// <summary>
        /// Runs print and returns the text of the PDF that the printer PDF writes for it, or null;
        /// how holds further pdftotext options (-bbox gives each word with its place).
        /// </summary>
        public static string Printed(Action print, int tenths = 100, string how = "")
        {
            Directory.CreateDirectory(PdfDir);
            // Files already present are ignored, so only this print's PDF is read.
            string[] before = Directory.GetFiles(PdfDir);
            print();
            // Polls every 100 ms, so the default of 100 waits about ten seconds.
            for (int i = 0; i < tenths; i++)
            {
                string pdf = Directory.GetFiles(PdfDir).Except(before).FirstOrDefault();
                if (pdf != null)
                {
                    // Lets the writer finish the file before it is read.
                    Thread.Sleep(500);
                    // The trailing - sends the text to standard output.
                    Process p = Process.Start(new ProcessStartInfo("pdftotext", how + " \"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
                    string text = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    return text;
                }
                Thread.Sleep(100);
            }
            return null;
        }

        [Fact]
        public void NothingPrintsWhenSwitchedOffAndABadPrinterIsReported()
        {
            using (new Settings("SetPrint.ini").Set("SET", "ShiF", "false"))
                Assert.Null(Printed(() => mrmf.PrintClass.dayingdb("添加会员一", " where 序号='1'"), 30));
            using (new Settings("SetPrint.ini").Set("SET", "PrintJ", "没有这台打印机"))
                Assert.Equal(new[] { "指定的打印机无效！" }, Ui.Run(() => mrmf.PrintClass.dayingdb("添加会员一", " where 序号='1'")));
        }
    }
}
