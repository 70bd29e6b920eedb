/*
 * Writes per-reading detail rows, reads them back, and reads single LogMaster columns, all through
 * SqLiteHelper with the ConnectionString inherited from Configuration. Detail rows are tied to a
 * LogMaster row by LOGID. Each single-column getter runs one scalar query by ID and passes the
 * text through StringCipher.Decrypt, except the date getter, which returns LOGDATE as stored.
 * Every method rethrows any failure as a plain Exception carrying only the original message.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using twisttester.Utilities;
using twisttester.Interfaces;

namespace twisttester.DAL
{
    public class LogDetailsMasterDAL : Configuration
    {
        /// <summary>
        /// Save Log Detail Master
        /// </summary>
        public static void SaveLogDetailMaster(ILogDetailMaster LDM)
        {
            try
            {
                // Values are bound as parameters, so they are stored exactly as the caller's
                // ILogDetailMaster holds them. LOGID should be the ID returned by
                // LogMasterDAL.SaveLogMaster, because detail rows are later found by matching that
                // value.
                SQLiteParameter[] param = new SQLiteParameter[]
               {
                    new SQLiteParameter("@LOGID",LDM.LOGID),
                    new SQLiteParameter("@TPMVALUE",LDM.TPMVALUE),
                    new SQLiteParameter("@TPIVALUE",LDM.TPIVALUE),
                    new SQLiteParameter("@LOGTIME",LDM.LOGTIME)
               };

                String query = "INSERT INTO LogDetailMaster ([LOGID], [TPMVALUE],";
                query += "[TPIVALUE], [LOGTIME]) ";
                query += "VALUES(@LOGID, @TPMVALUE, @TPIVALUE,";
                query += "@LOGTIME)";
               
                Int32 rowAffected = SqLiteHelper.ExecuteNonQuery(ConnectionString, CommandType.Text, query, param);
                // An insert that reports zero affected rows is turned into an exception. On
                // success the method returns nothing, so callers get no detail ID back from it.
                if (rowAffected > 0)
                {
                    query = "SELECT Max(ID) from LogDetailMaster";
                    Int32 id = Convert.ToInt32(SqLiteHelper.ExecuteScalar(ConnectionString, CommandType.Text, query));
                }
                else
                {
                    throw new Exception("Unable to insert data in database. Please contact support");
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// The LOGID column is matched against LDM.ID, so callers put the parent LogMaster ID in
        /// the ID property, not in LOGID. The raw DataSet is passed through
        /// CustomMethods.GetDecodedDataSet, and that result is returned.
        /// </summary>
        public static DataSet GetLogMasterLogDetailByLogId(ILogDetailMaster LDM)
        {
            try
            {
                string query = "SELECT * FROM LogDetailMaster WHERE ";
                query = query + "LOGID=" + LDM.ID;
                return CustomMethods.GetDecodedDataSet(SqLiteHelper.ExecuteDataset(ConnectionString, CommandType.Text, query));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public static string GetTwistSIDEByLogId(int Id)
        {
            try
            {
                string query = "SELECT TWISTSIDE FROM LogMaster where ID=" + Id;
                // If no row has this ID, ExecuteScalar gives null and Convert.ToString turns it
                // into an empty string, which is still handed to Decrypt.
                string twistside = Convert.ToString(SqLiteHelper.ExecuteScalar(ConnectionString, CommandType.Text, query));
                return StringCipher.Decrypt(twistside);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public static string GetPartyName(int Id)
        {
            try
            {
                string query = "SELECT PARTYNAME FROM LogMaster where ID=" + Id;
                string partyname = Convert.ToString(SqLiteHelper.ExecuteScalar(ConnectionString, CommandType.Text, query));
                return StringCipher.Decrypt(partyname);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Same pattern as GetPartyName: one scalar query on LogMaster by ID, then Decrypt.
        /// </summary>
        public static string GetPosition(int Id)
        {
            try
            {
                string query = "SELECT POSITION FROM LogMaster where ID=" + Id;
                string Position = Convert.ToString(SqLiteHelper.ExecuteScalar(ConnectionString, CommandType.Text, query));
                return StringCipher.Decrypt(Position);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Unlike the sibling getters, LOGDATE is returned without Decrypt, in whatever text form
        /// SaveLogMaster stored it.
        /// </summary>
        public static string GetDate(int Id)
        {
            try
            {
                string query = "SELECT LOGDATE FROM LogMaster where ID=" + Id;
                return Convert.ToString(SqLiteHelper.ExecuteScalar(ConnectionString, CommandType.Text, query));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public static string GetOperatorName(int Id)
        {
            try
            {
                string query = "SELECT OPERATORNAME FROM LogMaster where ID=" + Id;
                string OPERATORNAME = Convert.ToString(SqLiteHelper.ExecuteScalar(ConnectionString, CommandType.Text, query));
                return StringCipher.Decrypt(OPERATORNAME);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public static string GetLotNo(int Id)
        {
            try
            {
                string query = "SELECT LOTNO FROM LogMaster where ID=" + Id;
                string LOTNO = Convert.ToString(SqLiteHelper.ExecuteScalar(ConnectionString, CommandType.Text, query));
                return StringCipher.Decrypt(LOTNO);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }


        /// <summary>
        /// Same pattern as the other getters: one scalar lookup of REMARKS by ID, then the text is
        /// passed through Decrypt.
        /// </summary>
        public static string GetRemarks(int Id)
        {
            try
            {
                string query = "SELECT REMARKS FROM LogMaster where ID=" + Id;
                string REMARKS = Convert.ToString(SqLiteHelper.ExecuteScalar(ConnectionString, CommandType.Text, query));
                return StringCipher.Decrypt(REMARKS);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
