using twisttester.Utilities;

namespace twisttester.DAL
{
    /// <summary>
    /// Base of the data-access classes. The connection string is built as
    /// DatabaseUtilities.DatabaseCreation builds it, so that it opens the very file created there.
    /// </summary>
    public class Configuration
    {
        public static string ConnectionString
        {
            get { return "Data Source =" + DefaultConstants.DEFAULTDIRECTORYPATH + "\\TwistAppDb.sqlite; Version = 3;"; }
        }
    }
}
