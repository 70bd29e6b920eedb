/*
 * Opens the report preview in a separate process and compares what its viewer shows with the
 * statistics and fields of the saved log. Main is the entry point of that process. ShowReport
 * starts the process with this test's data folder and a log ID, then returns the nonblank lines it
 * printed. The tests save the headers, readings and print configuration before calling ShowReport.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using twisttester.Forms;
using twisttester.Utilities;
using Xunit;

namespace twisttester.Tests
{
    public class ReportPreviewTests : FreshDatabase
    {
        /// <summary>
        /// Opens the preview of log args[1] with the data folder args[0], as Program opens it, and
        /// prints what its viewer shows: the parameter lines, then a "row:" line for each reading.
        /// The form reads its report from Application.StartupPath, which under the test host is the
        /// host's own folder, so the tests run this in a process of its own.
        /// </summary>
        private static void Main(string[] args)
        {
            DefaultConstants.DEFAULTDIRECTORYPATH = args[0];
            using (frmViewReportPrint form = new frmViewReportPrint(Convert.ToInt32(args[1])))
            {
                form.Show();
                // The form holds exactly one ReportViewer, and that viewer holds one text box and
                // one grid, so Single finds each of them.
                ReportViewer viewer = form.Controls.OfType<ReportViewer>().Single();
                Console.WriteLine(viewer.Controls.OfType<TextBox>().Single().Text);
                foreach (DataGridViewRow row in viewer.Controls.OfType<DataGridView>().Single().Rows)
                {
                    Console.WriteLine("row: " + row.Cells["LOGTIME"].Value + " " + row.Cells["TPMVALUE"].Value + " " + row.Cells["TPIVALUE"].Value);
                }
            }
        }

        private static string[] ShowReport(int id)
        {
            // The working directory is the test output folder, so that the relative name
            // twisttester.Tests.exe resolves there.
            ProcessStartInfo start = new ProcessStartInfo("mono", "twisttester.Tests.exe \"" + DefaultConstants.DEFAULTDIRECTORYPATH + "\" " + id)
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (Process preview = Process.Start(start))
            {
                // Output is read to its end before waiting, so that a full output pipe cannot
                // stall the child process while the test waits for it to exit.
                string shown = preview.StandardOutput.ReadToEnd();
                Assert.True(preview.WaitForExit(60000), "the preview did not close");
                // Blank lines are dropped, so an empty value printed on its own line leaves no gap
                // in the result.
                return shown.Split(new[] { Environment.NewLine }, StringSplitOptions.None).Where(line => line != "").ToArray();
            }
        }

        [Fact]
        public void Preview_ShowsHeaderStatisticsAndEveryReading()
        {
            // The header and footer parameters are taken from this encrypted "header|footer" text.
            File.WriteAllText(Path.Combine(DefaultConstants.DEFAULTDIRECTORYPATH, "PrintConfiguration.txt"), StringCipher.Encrypt("Acme Spinning|Checked by QA"));
            int id = SaveHeader("Acme Mills", "Ravi", "40s Cotton", "L-7", "2026-12-01");
            SaveReading(id, "9", "0.23", "10:00:00");
            SaveReading(id, "10", "0.25", "10:01:00");
            SaveReading(id, "20", "0.51", "10:02:00");
            SaveReading(id + 1, "500", "12.7", "10:03:00");

            // Only the three readings of this log count; the reading of 500 under id + 1 is left
            // out. For 9, 10 and 20, the maximum is 20, the minimum 9 and the average 13. The
            // squared deviations are 16, 9 and 49, so the population deviation is sqrt(74/3) ≈
            // 4.966, shown as 4.97.
            Assert.Equal(new[]
            {
                "PrintHeaderParameter: Acme Spinning", "PrintFooterParameter: Checked by QA",
                "MaxTpmParameter: 20", "MinTpmParameter: 9", "avgTpmParameter: 13", "stdDevTpmParameter: 4.97",
                "PartyNameParam: Acme Mills", "LotNoParam: L-7", "PositionParam: A-12", "ReportNoParam: " + id,
                "LogDateParam: 2026-12-01", "OperatorNameParam: Ravi", "twistSideParameter: S",
                "RemarkParameter: Ring frame 4", "paramterCompanyLogo: ",
                "row: 10:00:00 9 0.23", "row: 10:01:00 10 0.25", "row: 10:02:00 20 0.51"
            }, ShowReport(id));
        }

        [Fact]
        public void Preview_FillsEmptyFieldsAndAMissingPrintConfiguration()
        {
            int id = SaveHeader("", "", "40s Cotton", "", "2026-12-01");
            SaveReading(id, "10", "0.25", "10:00:00");

            string[] shown = ShowReport(id);

            // With no print configuration, the header and footer each show a single space, and the
            // empty party, lot and operator fields show "-".
            Assert.Contains("PrintHeaderParameter:  ", shown);
            Assert.Contains("PrintFooterParameter:  ", shown);
            Assert.Contains("PartyNameParam: -", shown);
            Assert.Contains("LotNoParam: -", shown);
            Assert.Contains("OperatorNameParam: -", shown);
        }
    }
}
