using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;

namespace twisttester.Utilities
{
    public class CustomMethods
    {
        /// <summary>
        /// Decrypts every text value of every table in place and returns the same DataSet. A value
        /// that is not cipher text, such as the plain LOGDATE, is kept as stored.
        /// </summary>
        public static DataSet GetDecodedDataSet(DataSet dataSet)
        {
            foreach (DataTable table in dataSet.Tables)
            {
                foreach (DataRow row in table.Rows)
                {
                    foreach (DataColumn column in table.Columns)
                    {
                        string value = row[column] as string;
                        if (string.IsNullOrEmpty(value))
                        {
                            continue;
                        }
                        try
                        {
                            row[column] = StringCipher.Decrypt(value);
                        }
                        catch (Exception)
                        {
                            // Not cipher text of this key (not Base64, or not whole blocks): kept as stored.
                        }
                    }
                }
            }
            return dataSet;
        }

        public static double GetColumnAverageValueFromDataTable(DataTable table, string columnName)
        {
            return GetColumnValues(table, columnName).Average();
        }

        /// <summary>
        /// The population standard deviation.
        /// </summary>
        public static double GetColumnStandardDeviationFromDataTable(DataTable table, string columnName)
        {
            double average = GetColumnAverageValueFromDataTable(table, columnName);
            return Math.Sqrt(GetColumnValues(table, columnName).Average(value => (value - average) * (value - average)));
        }

        public static double GetColumnMinimumValueFromDataTable(DataTable table, string columnName)
        {
            return GetColumnValues(table, columnName).Min();
        }

        public static double GetColumnMaximumValueFromDataTable(DataTable table, string columnName)
        {
            return GetColumnValues(table, columnName).Max();
        }

        /// <summary>
        /// The stored, encrypted "header|footer" text of PrintConfiguration.txt in the data folder,
        /// or empty text where there is none.
        /// </summary>
        public static string GetPrintConfiguration()
        {
            string path = Path.Combine(DefaultConstants.DEFAULTDIRECTORYPATH, "PrintConfiguration.txt");
            return File.Exists(path) ? File.ReadAllText(path).Trim() : string.Empty;
        }

        private static IEnumerable<double> GetColumnValues(DataTable table, string columnName)
        {
            return table.Rows.Cast<DataRow>().Select(row => Convert.ToDouble(row[columnName], CultureInfo.InvariantCulture));
        }
    }
}
