// Stand-in for Microsoft's ReportViewer (Microsoft.Reporting.WinForms), a Windows report renderer
// that no registry here serves. It renders nothing: it shows each report parameter's name and
// value in a read-only text box and the data source's rows in a grid.
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : UserControl
    {
        private readonly TextBox _parameters = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Top, Height = 240, ScrollBars = ScrollBars.Vertical };
        private readonly DataGridView _rows = new DataGridView { ReadOnly = true, AllowUserToAddRows = false, Dock = DockStyle.Fill };

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            Controls.Add(_rows);
            Controls.Add(_parameters);
        }

        public LocalReport LocalReport { get; private set; }

        /// <summary>
        /// Checks the report against its .rdlc and shows its parameters and rows.
        /// </summary>
        public void RefreshReport()
        {
            LocalReport.Refresh();
            _parameters.Text = LocalReport.GetParameterText();
            _rows.DataSource = LocalReport.DataSources.Count > 0 ? LocalReport.DataSources[0].Value : null;
        }

        /// <summary>
        /// Opens the standard print dialog.
        /// </summary>
        public DialogResult PrintDialog()
        {
            using (PrintDialog dialog = new PrintDialog { Document = new PrintDocument() })
            {
                return dialog.ShowDialog(this);
            }
        }
    }
}
