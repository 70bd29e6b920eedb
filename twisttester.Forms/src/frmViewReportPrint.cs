/*
 * Shows a print preview of one log's report and lets the user print it. The constructor stores the
 * log id and adds a report viewer that fills the form. On Load, the log's detail rows are fetched
 * by that id, and the TPMVALUE column is summarised into average, standard deviation, minimum and
 * maximum. Header fields are gathered with placeholder defaults, the logo path is read from app
 * settings, and the header and footer come from the decrypted print configuration. All of these
 * are bound to the LogDetailsReport.rdlc local report, and Ctrl+P opens the print dialog.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using twisttester.BLL;
using Microsoft.Reporting.WinForms;
using twisttester.Utilities;
using System.Configuration;

namespace twisttester.Forms
{
    public partial class frmViewReportPrint : Form
    {
        private int _id;
        /// <summary>
        /// Created in code, not by the designer, and added after InitializeComponent so that
        /// DockStyle.Fill sizes it to the whole form.
        /// </summary>
        private ReportViewer _reportViewer;
        public frmViewReportPrint(int Id)
        {
            // The Load handler reads this id for every lookup, so it must be set before the form
            // is shown.
            _id = Id;
            InitializeComponent();
            _reportViewer = new ReportViewer();
            _reportViewer.Dock = DockStyle.Fill;
            this.Controls.Add(_reportViewer);
        }

        /// <summary>
        /// ProcessCmdKey runs before the focused control handles the key, so Ctrl+P opens the
        /// viewer's print dialog from anywhere in the form. The base call still runs afterwards so
        /// other shortcuts keep working.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.P | Keys.Control))
            {
                _reportViewer.PrintDialog();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private int ComputeTpmValueSum(DataSet dataSet)
        {
            return Convert.ToInt32(dataSet.Tables[0].Compute("Sum(TPMVALUE)", ""));
        }

        private void frmViewReportPrint_Load(object sender, EventArgs e)
        {
            try
            {
                string avg = string.Empty;
                string stdDev = string.Empty;
                string Min = string.Empty;
                string Max = string.Empty;
                LogDetailMasterBLL logDetailmaster = new LogDetailMasterBLL();
                logDetailmaster.ID = _id;
                DataSet logDetails = logDetailmaster.GetLogDetailsMasterByLogId();
                if (logDetails != null && logDetails.Tables.Count > 0)
                {
                    // Average and standard deviation are rounded to two decimals, while minimum
                    // and maximum are not rounded; for example, an average of 312.456 becomes
                    // "312.46". If no dataset or table comes back, all four stay empty strings.
                    avg = Convert.ToString(Math.Round(CustomMethods.GetColumnAverageValueFromDataTable(logDetails.Tables[0], "TPMVALUE"), 2));
                    stdDev = Convert.ToString(Math.Round(CustomMethods.GetColumnStandardDeviationFromDataTable(logDetails.Tables[0], "TPMVALUE"), 2));
                    Min = Convert.ToString(CustomMethods.GetColumnMinimumValueFromDataTable(logDetails.Tables[0], "TPMVALUE"));
                    Max = Convert.ToString(CustomMethods.GetColumnMaximumValueFromDataTable(logDetails.Tables[0], "TPMVALUE"));
                }
                // A missing party name, lot number, position or operator name becomes "-" so the
                // report shows a placeholder. A missing remark or twist side becomes a single
                // space instead.
                string PartyName = logDetailmaster.GetPartyName(_id);
                if (string.IsNullOrEmpty(PartyName))
                {
                    PartyName = "-";
                }
                string LotNo = logDetailmaster.LotNo(_id);
                if (string.IsNullOrEmpty(LotNo))
                {
                    LotNo = "-";
                }
                string Position = logDetailmaster.GetPosition(_id);
                if (string.IsNullOrEmpty(Position))
                {
                    Position = "-";
                }
                var ReportNo = Convert.ToString(_id);
                string Logdate = logDetailmaster.GetDate(_id);
                string OperatorName = logDetailmaster.GetOperatorName(_id);
                if (string.IsNullOrEmpty(OperatorName))
                {
                    OperatorName = "-";
                }

                string Remark = logDetailmaster.GetRemarks(_id);
                if (string.IsNullOrEmpty(Remark))
                {
                    Remark = " ";
                }
                // Commas in the configured path are turned into spaces, and the result is trimmed;
                // for example, "logo.png," becomes "logo.png".
                string filePath = System.Configuration.ConfigurationManager.AppSettings["LogoFilePath"];
                filePath = filePath.Replace(',', ' ').Trim();
                string twistSide =  " ";
                if (!string.IsNullOrEmpty(logDetailmaster.GetTwistSide(_id)))
                {
                    twistSide = logDetailmaster.GetTwistSide(_id);
                }
              
                if (logDetails != null && logDetails.Tables.Count > 0 && logDetails.Tables[0] != null)
                {
                    // The print configuration is stored encrypted. After decryption, the text
                    // before the first '|' is the header and the text after it, up to any second
                    // '|', is the footer. Both default to a single space when no configuration
                    // exists.
                    string configTxt = CustomMethods.GetPrintConfiguration();
                    
                    string PrintHeader = " ";
                    string PrintFooter = " ";
                    if (!string.IsNullOrEmpty(configTxt))
                    {
                        configTxt = StringCipher.Decrypt(configTxt);
                        PrintHeader = configTxt.Split('|')[0];
                        PrintFooter = configTxt.Split('|')[1];
                    }


                    // These names must match the parameters declared in the rdlc. The final true
                    // makes the logo parameter visible, and EnableExternalImages below lets the
                    // report load the image from that file path.
                    ReportParameter[] param = new ReportParameter[15];
                    param[0] = new ReportParameter("PrintHeaderParameter", PrintHeader);
                    param[1] = new ReportParameter("PrintFooterParameter", PrintFooter);
                    param[2] = new ReportParameter("MaxTpmParameter", Max);
                    param[3] = new ReportParameter("MinTpmParameter", Min);
                    param[4] = new ReportParameter("avgTpmParameter", avg);
                    param[5] = new ReportParameter("stdDevTpmParameter", stdDev);
                    param[6] = new ReportParameter("PartyNameParam", PartyName);
                    param[7] = new ReportParameter("LotNoParam", LotNo);
                    param[8] = new ReportParameter("PositionParam", Position);
                    param[9] = new ReportParameter("ReportNoParam", ReportNo);
                    param[10] = new ReportParameter("LogDateParam", Logdate);
                    param[11] = new ReportParameter("OperatorNameParam", OperatorName);
                    param[12] = new ReportParameter("twistSideParameter", twistSide);
                    param[13] = new ReportParameter("RemarkParameter", Remark);
                    param[14] = new ReportParameter("paramterCompanyLogo",filePath, true);

                    // Clearing first leaves only LogDetailsDS bound. The report path is set before
                    // SetParameters because parameters are checked against the definition loaded
                    // from that path.
                    _reportViewer.LocalReport.DataSources.Clear();
                    _reportViewer.LocalReport.ReportPath = Path.Combine(Application.StartupPath, "LogDetailsReport.rdlc");
                    ReportDataSource reportDataSource = new ReportDataSource("LogDetailsDS", logDetails.Tables[0]);
                    _reportViewer.LocalReport.EnableExternalImages = true;
                    _reportViewer.LocalReport.DataSources.Add(reportDataSource);
                    _reportViewer.LocalReport.SetParameters(param);
                    reportDataSource.Value = logDetails.Tables[0];
                    // RefreshReport renders the report with the newly bound data and parameters.
                    _reportViewer.LocalReport.Refresh();
                    _reportViewer.RefreshReport();
                    _reportViewer.Visible = true;
                    _reportViewer.Show();
                }                
            }
            catch (Exception ex)
            {
                // The user sees only the message, while the log receives the full exception text
                // along with the sender's name and the form's name.
                MessageBox.Show(this, ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLogerHelper.LogFile(ex.Message, ex.ToString(), ((Control)sender).Name, this.FindForm().Name);
            }
        }
    }
}
