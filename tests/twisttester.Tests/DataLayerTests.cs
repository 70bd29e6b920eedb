/*
 * Checks the data layer against a database that FreshDatabase creates anew for each test. Headers
 * are saved through SaveHeader with their text fields encrypted, and readings through SaveReading.
 * Each test then reads them back through the BLL getters, the distinct lists or the search. Column
 * turns a result into strings so that a whole column can be compared in row order.
 */
using System.Data;
using System.IO;
using System.Linq;
using twisttester.BLL;
using twisttester.Utilities;
using Xunit;

namespace twisttester.Tests
{
    public class DataLayerTests : FreshDatabase
    {
        private static string[] Column(DataSet dataSet, string column)
        {
            // Reads only the first table, keeping the order in which its rows came back; a DBNull
            // value becomes empty text.
            return dataSet.Tables[0].Rows.Cast<DataRow>().Select(row => row[column].ToString()).ToArray();
        }

        [Fact]
        public void DatabaseCreation_MakesFileAndBothTables_AndASecondCallKeepsTheirRows()
        {
            Assert.True(Directory.Exists(DefaultConstants.DEFAULTDIRECTORYPATH));
            Assert.True(File.Exists(DefaultConstants.DEFAULTDIRECTORYPATH + "\\TwistAppDb.sqlite"));
            int id = SaveHeader("Acme Mills", "Ravi", "40s Cotton", "L-7", "2026-12-01");
            SaveReading(id, "1200", "30.48", "10:00:00");

            // The database already exists from the constructor, so this second call must leave the
            // saved header and its reading in place.
            LogMasterBLL.GenrateDatabaseByCode();

            Assert.Equal("Acme Mills", new LogDetailMasterBLL().GetPartyName(id));
            Assert.Equal(new[] { "1200" }, Column(new LogDetailMasterBLL { ID = id }.GetLogDetailsMasterByLogId(), "TPMVALUE"));
        }

        [Fact]
        public void SaveLogMaster_ReturnsNewId_AndTheGettersGiveEachFieldBackPlain()
        {
            int first = SaveHeader("Acme Mills", "Ravi", "40s Cotton", "L-7", "2026-12-01 09:30");
            int second = SaveHeader("Birla", "Sita", "30s Poly", "L-8", "2026-12-02");
            LogDetailMasterBLL detail = new LogDetailMasterBLL();

            // In a fresh database the IDs follow each other, so the second header gets the first
            // one's ID plus one.
            Assert.Equal(first + 1, second);
            Assert.Equal("Acme Mills", detail.GetPartyName(first));
            Assert.Equal("L-7", detail.LotNo(first));
            Assert.Equal("A-12", detail.GetPosition(first));
            // LOGDATE is saved plain rather than encrypted, so it comes back exactly as given,
            // with its time included.
            Assert.Equal("2026-12-01 09:30", detail.GetDate(first));
            Assert.Equal("Ravi", detail.GetOperatorName(first));
            Assert.Equal("S", detail.GetTwistSide(first));
            Assert.Equal("Ring frame 4", detail.GetRemarks(first));
            // An ID one past the last saved header matches no row, and the getters give empty text
            // for it rather than throwing.
            Assert.Equal("", detail.GetPartyName(second + 1));
            Assert.Equal("", detail.GetDate(second + 1));
        }

        [Fact]
        public void GetLogDetailsMasterByLogId_GivesOnlyThatHeadersReadings()
        {
            int first = SaveHeader("Acme Mills", "Ravi", "40s Cotton", "L-7", "2026-12-01");
            int second = SaveHeader("Birla", "Sita", "30s Poly", "L-8", "2026-12-02");
            SaveReading(first, "1200", "30.48", "10:00:00");
            SaveReading(second, "900", "22.86", "10:01:00");
            SaveReading(first, "1250.5", "31.76", "10:02:00");

            DataSet readings = new LogDetailMasterBLL { ID = first }.GetLogDetailsMasterByLogId();

            // The second header's reading lies between the first header's two readings, so this
            // checks that it is filtered out and that the other two keep their order.
            Assert.Equal(new[] { first.ToString(), first.ToString() }, Column(readings, "LOGID"));
            Assert.Equal(new[] { "1200", "1250.5" }, Column(readings, "TPMVALUE"));
            Assert.Equal(new[] { "30.48", "31.76" }, Column(readings, "TPIVALUE"));
            Assert.Equal(new[] { "10:00:00", "10:02:00" }, Column(readings, "LOGTIME"));
        }

        [Fact]
        public void DistinctLists_ArePlainWithoutRepeatsOrBlanks()
        {
            SaveHeader("Acme Mills", "Ravi", "40s Cotton", "L-7", "2026-12-01");
            SaveHeader("Acme Mills", "Ravi", "40s Cotton", "L-7", "2026-12-02");
            SaveHeader("Birla", "Sita", "30s Poly", "L-8", "2026-12-03");
            // Encrypt returns empty text unchanged, so this header stores blank fields, and none
            // of the distinct lists below may include them.
            SaveHeader("", "", "", "", "2026-12-04");
            LogMasterBLL logMaster = new LogMasterBLL();

            // Only which values appear is asserted, not their order, so both sides are sorted
            // before they are compared.
            Assert.Equal(new[] { "Acme Mills", "Birla" }, Column(logMaster.GetDistinctPartyNames(), "PARTYNAME").OrderBy(name => name));
            Assert.Equal(new[] { "Ravi", "Sita" }, Column(logMaster.GetDistinctOperatorNames(), "OPERATORNAME").OrderBy(name => name));
            Assert.Equal(new[] { "30s Poly", "40s Cotton" }, Column(logMaster.GetDistinctYarnNames(), "YARNNAME").OrderBy(name => name));
            Assert.Equal(new[] { "L-7", "L-8" }, Column(logMaster.GetDistinctLotNo(), "LOTNO").OrderBy(name => name));
        }

        [Fact]
        public void GetLogMasterBySearch_FiltersByFieldAndDateRange_NewestFirst()
        {
            int first = SaveHeader("Acme Mills", "Ravi", "40s Cotton", "L-7", "2026-12-01");
            int second = SaveHeader("Birla", "Sita", "30s Poly", "L-8", "2026-12-05");
            int third = SaveHeader("Acme Mills", "Sita", "40s Cotton", "L-9", "2026-12-09");
            LogMasterBLL search = new LogMasterBLL { FROMDATE = "2026-12-01", UPTODATE = "2026-12-31" };

            // The search compares stored cipher text, so the party name is encrypted first. The
            // fixed key gives it the same cipher text it was saved with.
            search.PARTYNAME = StringCipher.Encrypt("Acme Mills");
            DataSet found = search.GetLogMasterBySearch();
            // The third and first headers both belong to Acme Mills, and they come back newest
            // first, with their decrypted fields.
            Assert.Equal(new[] { third.ToString(), first.ToString() }, Column(found, "ID"));
            Assert.Equal(new[] { "Acme Mills", "Acme Mills" }, Column(found, "PARTYNAME"));
            Assert.Equal(new[] { "L-9", "L-7" }, Column(found, "LOTNO"));
            Assert.Equal(new[] { "2026-12-09", "2026-12-01" }, Column(found, "LOGDATE"));

            search.PARTYNAME = "gvbGFQMbzFNpV94C7gkEgA==";
            Assert.Equal(new[] { third.ToString(), second.ToString(), first.ToString() }, Column(search.GetLogMasterBySearch(), "ID"));
            // An empty PARTYNAME applies no party filter, so every header in the date range comes
            // back.
            search.PARTYNAME = "";
            Assert.Equal(3, search.GetLogMasterBySearch().Tables[0].Rows.Count);

            // The range from 2026-12-02 to 2026-12-08 leaves out the headers dated 12-01 and
            // 12-09, so only the header dated 12-05 remains.
            search.FROMDATE = "2026-12-02";
            search.UPTODATE = "2026-12-08";
            Assert.Equal(new[] { second.ToString() }, Column(search.GetLogMasterBySearch(), "ID"));
        }
    }
}
