using System;
using System.IO;

namespace twisttester.Utilities
{
    public class DefaultConstants
    {
        /// <summary>
        /// The program's data folder: the database, the print configuration and the error log are
        /// kept here. Every caller reads this one value.
        /// </summary>
        public static string DEFAULTDIRECTORYPATH = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "twisttester");
    }
}
