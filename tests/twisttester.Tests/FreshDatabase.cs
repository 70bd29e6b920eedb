using System;
using System.IO;
using twisttester.BLL;
using twisttester.Utilities;

namespace twisttester.Tests
{
    /// <summary>
    /// Points the data folder at a new folder of its own for each test and creates the database
    /// there, as the program does at its start; both are deleted after the test.
    /// </summary>
    public abstract class FreshDatabase : IDisposable
    {
        protected FreshDatabase()
        {
            DefaultConstants.DEFAULTDIRECTORYPATH = Path.Combine(Path.GetTempPath(), "twisttester-test-" + Guid.NewGuid().ToString("N"));
            LogMasterBLL.GenrateDatabaseByCode();
        }

        public void Dispose()
        {
            File.Delete(DefaultConstants.DEFAULTDIRECTORYPATH + "\\TwistAppDb.sqlite");
            Directory.Delete(DefaultConstants.DEFAULTDIRECTORYPATH, true);
        }

        /// <summary>
        /// Saves a header with its text fields encrypted and its date plain, as they are stored.
        /// </summary>
        protected static int SaveHeader(string party, string operatorName, string yarn, string lotNo, string logDate)
        {
            LogMasterBLL header = new LogMasterBLL
            {
                PARTYNAME = StringCipher.Encrypt(party),
                OPERATORNAME = StringCipher.Encrypt(operatorName),
                YARNNAME = StringCipher.Encrypt(yarn),
                LOTNO = StringCipher.Encrypt(lotNo),
                TWISTSIDE = StringCipher.Encrypt("S"),
                LENGTH = StringCipher.Encrypt("250"),
                SCALE = StringCipher.Encrypt("TPM"),
                LOGDATE = logDate,
                POSITION = StringCipher.Encrypt("A-12"),
                REMARKS = StringCipher.Encrypt("Ring frame 4")
            };
            return header.SaveLogMaster();
        }

        protected static void SaveReading(int logId, string tpm, string tpi, string time)
        {
            new LogDetailMasterBLL { LOGID = logId, TPMVALUE = tpm, TPIVALUE = tpi, LOGTIME = time }.SaveLogDetailMaster();
        }
    }
}
