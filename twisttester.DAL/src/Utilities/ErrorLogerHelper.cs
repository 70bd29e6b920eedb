using System;
using System.IO;

namespace twisttester.Utilities
{
    public class ErrorLogerHelper
    {
        /// <summary>
        /// Appends a dated entry with the message, its detail and where it happened to ErrorLog.txt
        /// in the data folder.
        /// </summary>
        public static void LogFile(string message, string detail, string controlName, string formName)
        {
            string entry = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " | " + formName + " | " + controlName + " | " + message
                + Environment.NewLine + detail + Environment.NewLine;
            File.AppendAllText(Path.Combine(DefaultConstants.DEFAULTDIRECTORYPATH, "ErrorLog.txt"), entry);
        }
    }
}
