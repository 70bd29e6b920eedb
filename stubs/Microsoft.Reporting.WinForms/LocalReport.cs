// Stand-in for Microsoft's LocalReport: it reads only the parameter and DataSet names that the
// .rdlc at ReportPath declares, and refuses any other, as the real one does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public class LocalReport
    {
        private readonly List<ReportParameter> _parameters = new List<ReportParameter>();

        public LocalReport()
        {
            DataSources = new List<ReportDataSource>();
        }

        public string ReportPath { get; set; }

        public bool EnableExternalImages { get; set; }

        public List<ReportDataSource> DataSources { get; private set; }

        /// <summary>
        /// Throws for a parameter that the .rdlc does not declare.
        /// </summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            List<string> declared = GetDeclaredNames("ReportParameter");
            foreach (ReportParameter parameter in parameters)
            {
                if (!declared.Contains(parameter.Name))
                {
                    throw new ArgumentException("The report parameter '" + parameter.Name + "' is not declared in " + ReportPath + ".");
                }
                _parameters.RemoveAll(set => set.Name == parameter.Name);
                _parameters.Add(parameter);
            }
        }

        /// <summary>
        /// Throws for a data source that is not a DataSet of the .rdlc.
        /// </summary>
        public void Refresh()
        {
            List<string> dataSets = GetDeclaredNames("DataSet");
            foreach (ReportDataSource dataSource in DataSources)
            {
                if (!dataSets.Contains(dataSource.Name))
                {
                    throw new InvalidOperationException("The data source '" + dataSource.Name + "' is not a DataSet of " + ReportPath + ".");
                }
            }
        }

        internal string GetParameterText()
        {
            return string.Join(Environment.NewLine, _parameters.Select(parameter => parameter.Name + ": " + parameter.Value));
        }

        private List<string> GetDeclaredNames(string elementName)
        {
            return XDocument.Load(ReportPath).Descendants().Where(element => element.Name.LocalName == elementName)
                .Select(element => (string)element.Attribute("Name")).ToList();
        }
    }
}
