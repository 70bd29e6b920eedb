/*
 * Stores LogMaster header rows and answers the lookups and searches over them, using SqLiteHelper
 * with the ConnectionString inherited from Configuration. SaveLogMaster inserts a row and returns
 * an ID that detail rows then carry as LOGID. Each distinct-value method returns the non-blank
 * values of one column, and GetLogMasterBySearch builds a WHERE clause from whichever filter
 * fields are set. Query results pass through CustomMethods.GetDecodedDataSet, and failures are
 * rethrown as a plain Exception carrying only the message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using twisttester.Utilities;
using twisttester.Interfaces;

namespace twisttester.DAL
{
    public class LogMasterDAL : Configuration
    {
        public static int SaveLogMaster(ILogMaster LM)
        {
            try
            {
                // Every column is bound as a parameter, so the values are written exactly as LM
                // holds them, and the search filters later compare against these stored forms.
                SQLiteParameter[] param = new SQLiteParameter[]
               {
                    new SQLiteParameter("@PARTYNAME",LM.PARTYNAME),
                    new SQLiteParameter("@OPERATORNAME",LM.OPERATORNAME),
                    new SQLiteParameter("@YARNNAME",LM.YARNNAME),
                    new SQLiteParameter("@LOTNO",LM.LOTNO),
                    new SQLiteParameter("@TWISTSIDE",LM.TWISTSIDE),
                    new SQLiteParameter("@LENGTH",LM.LENGTH),
                    new SQLiteParameter("@SCALE",LM.SCALE),
                    new SQLiteParameter("@LOGDATE",LM.LOGDATE),
                    new SQLiteParameter("@POSITION",LM.POSITION),
                    new SQLiteParameter("@REMARKS",LM.REMARKS)
               };

                String query = "INSERT INTO LogMaster ([PARTYNAME], [OPERATORNAME],";
                query += "[YARNNAME], [LOTNO], [TWISTSIDE],";
                query += "[LENGTH],[SCALE],[LOGDATE],[POSITION],[REMARKS]) ";
                query += "VALUES(@PARTYNAME, @OPERATORNAME, @YARNNAME,";
                query += "@LOTNO, @TWISTSIDE,@LENGTH,@SCALE,@LOGDATE,@POSITION,@REMARKS)";
                
                Int32 rowAffected = SqLiteHelper.ExecuteNonQuery(ConnectionString, CommandType.Text, query,param);
                // Zero affected rows raises an exception. Otherwise the largest ID in LogMaster,
                // fetched by a second query, is returned as the new row's ID for use as
                // LogDetailMaster.LOGID.
                if (rowAffected > 0)
                {
                    query = "SELECT Max(ID) from LogMaster";
                    return Convert.ToInt32(SqLiteHelper.ExecuteScalar(ConnectionString, CommandType.Text,query));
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
        
        public static DataSet GetDistinctPartyNames()
        {
            try
            {
                // TRIM(...)!='' drops empty and space-only names, and NULL values are excluded too
                // because a comparison with NULL is not true in SQL. The three methods below use
                // the same filter on their own columns.
                string query = "SELECT DISTINCT PARTYNAME FROM LogMaster Where TRIM(PARTYNAME)!=''";
                return CustomMethods.GetDecodedDataSet(SqLiteHelper.ExecuteDataset(ConnectionString, CommandType.Text, query));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public static DataSet GetDistinctOperatorNames()
        {
            try
            {
                string query = "SELECT DISTINCT OPERATORNAME FROM LogMaster Where TRIM(OPERATORNAME)!=''";

                return CustomMethods.GetDecodedDataSet (SqLiteHelper.ExecuteDataset(ConnectionString, CommandType.Text, query));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public static DataSet GetDistinctYarnNames()
        {
            try
            {
                string query = "SELECT DISTINCT YARNNAME FROM LogMaster Where TRIM(YARNNAME)!=''";

                return CustomMethods.GetDecodedDataSet (SqLiteHelper.ExecuteDataset(ConnectionString, CommandType.Text, query));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public static DataSet GetDistinctLotNo()
        {
            try
            {
                string query = "SELECT DISTINCT LOTNO FROM LogMaster Where TRIM(LOTNO)!=''";

                return CustomMethods.GetDecodedDataSet (SqLiteHelper.ExecuteDataset(ConnectionString, CommandType.Text, query));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Builds the WHERE clause from optional filters followed by a required date range. Filters
        /// compare with = against stored values, so LM's fields must be in the same form the rows
        /// were saved in.
        /// </summary>
        public static DataSet GetLogMasterBySearch(ILogMaster LM)
        {
            try
            {
                List<SQLiteParameter> param = new List<SQLiteParameter>();
                string query = "SELECT * FROM LogMaster WHERE ";
                // A filter is skipped when its value is null, empty, or equal to this fixed
                // literal, and the same literal is checked for all five fields.
                if (!String.IsNullOrEmpty(LM.PARTYNAME) && LM.PARTYNAME != "gvbGFQMbzFNpV94C7gkEgA==")
                {
                    // Each filter ends in " AND ", which the date conditions appended after the
                    // last filter always close. Example with only PARTYNAME set: SELECT * FROM
                    // LogMaster WHERE PARTYNAME=@PARTYNAME AND LOGDATE >= @FROMDATE AND LOGDATE <=
                    // @UPTODATE ORDER BY ID DESC.
                    query = query + "PARTYNAME=@PARTYNAME AND ";
                    param.Add(new SQLiteParameter("@PARTYNAME", LM.PARTYNAME));
                }
                if (!String.IsNullOrEmpty(LM.OPERATORNAME) && LM.OPERATORNAME != "gvbGFQMbzFNpV94C7gkEgA==")
                {
                    query = query + "OPERATORNAME=@OPERATORNAME AND ";
                    param.Add(new SQLiteParameter("@OPERATORNAME", LM.OPERATORNAME));
                }
                if (!String.IsNullOrEmpty(LM.YARNNAME) && LM.YARNNAME != "gvbGFQMbzFNpV94C7gkEgA==")
                {
                    query = query + "YARNNAME=@YARNNAME AND ";
                    param.Add(new SQLiteParameter("@YARNNAME", LM.YARNNAME));
                }
                if (!String.IsNullOrEmpty(LM.LOTNO) && LM.LOTNO != "gvbGFQMbzFNpV94C7gkEgA==")
                {
                    query = query + "LOTNO=@LOTNO AND ";
                    param.Add(new SQLiteParameter("@LOTNO", LM.LOTNO));
                }
                if (!String.IsNullOrEmpty(LM.TWISTSIDE) && LM.TWISTSIDE != "gvbGFQMbzFNpV94C7gkEgA==")
                {
                    query = query + "TWISTSIDE=@TWISTSIDE AND ";
                    param.Add(new SQLiteParameter("@TWISTSIDE", LM.TWISTSIDE));
                }
                // Both date bounds are always added, even when no other filter is set, and both
                // are inclusive.
                query = query + "LOGDATE >= @FROMDATE AND ";
                // Dates are compared as text, so the range matches correctly only if LOGDATE was
                // stored in the same format as the bounds and that format sorts in date order.
                param.Add(new SQLiteParameter("@FROMDATE", LM.FROMDATE.ToString()));
                // ORDER BY ID DESC lists the most recently inserted rows first, since
                // AUTOINCREMENT IDs only grow.
                query = query + "LOGDATE <= @UPTODATE ORDER BY ID DESC";
                param.Add(new SQLiteParameter("@UPTODATE", LM.UPTODATE.ToString()));
                return CustomMethods.GetDecodedDataSet(SqLiteHelper.ExecuteDataset(ConnectionString, CommandType.Text, query, param.ToArray()));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        
        /// <summary>
        /// Delegates to DatabaseUtilities.DatabaseCreation and discards its "Success" result, while
        /// any exception still propagates to the caller.
        /// </summary>
        public static void GenrateDatabaseByCode()
        {  
            DatabaseUtilities.DatabaseCreation();
        }
    }
}
