using System;
using System.Windows.Forms;
using twisttester.BLL;

namespace twisttester.Forms
{
    static class Program
    {
        /// <summary>
        /// Creates the database where it is missing and opens the report print preview of the log
        /// whose ID is the first command-line argument.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            LogMasterBLL.GenrateDatabaseByCode();
            Application.Run(new frmViewReportPrint(Convert.ToInt32(args[0])));
        }
    }
}
