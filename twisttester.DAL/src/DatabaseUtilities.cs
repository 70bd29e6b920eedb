/*
 * Creates the application's SQLite database on first use. It makes the default directory if it is
 * missing, and only when the database file is absent does it create the file with the two tables
 * that the DAL classes read and write. An existing file is left as it is, so schema changes here
 * reach only new databases.
 */
using System;
using System.Data.SQLite;
using twisttester.Utilities;
using System.IO;

namespace twisttester.DAL
{
    public class DatabaseUtilities
    {
        public static string DATABASENAME = "twisttester.sqlite";

      /// <summary>
      /// Returns "Success" whenever no exception occurs, including when nothing was created. Any
      /// failure is rethrown as a plain Exception carrying only the original message.
      /// </summary>
      public static string DatabaseCreation()
      {
            try
            {
                #region Database Creation

                if (!Directory.Exists(DefaultConstants.DEFAULTDIRECTORYPATH))
                {
                    Directory.CreateDirectory(DefaultConstants.DEFAULTDIRECTORYPATH);
                }

                if (!File.Exists(DefaultConstants.DEFAULTDIRECTORYPATH + "\\TwistAppDb.sqlite"))
                {
                    // Opening a connection to a path that does not exist makes SQLite create the
                    // empty file, and the CREATE TABLE statements below then fill it.
                    SQLiteConnection m_dbConnection = new SQLiteConnection("Data Source =" + DefaultConstants.DEFAULTDIRECTORYPATH + "\\TwistAppDb.sqlite; Version = 3;");
                    m_dbConnection.Open();

                    #region Create Table Log Master
                    string sql = "CREATE TABLE LogMaster (ID INTEGER PRIMARY KEY AUTOINCREMENT,PARTYNAME varchar(100),OPERATORNAME varchar(100),YARNNAME varchar(100), LOTNO varchar(100),TWISTSIDE varchar(100),LENGTH varchar(100),SCALE varchar(100),LOGDATE varchar(100),POSITION VARCHAR(100),REMARKS VARCHAR(500))";
                    SQLiteCommand command = new SQLiteCommand(sql, m_dbConnection);
                    command.ExecuteNonQuery(); 
                    #endregion

                    #region Create Table Log Detail Master
                    // LOGID holds a LogMaster ID by value, and no foreign key is declared.
                    sql = "CREATE TABLE LogDetailMaster (ID INTEGER PRIMARY KEY   AUTOINCREMENT,LOGID INTEGER,TPMVALUE varchar(100),TPIVALUE varchar(100), LOGTIME varchar(100))";
                    command = new SQLiteCommand(sql, m_dbConnection);
                    command.ExecuteNonQuery();
                    #endregion

                    m_dbConnection.Close(); 
                }
                #endregion

              return "Success";
          }
          catch (Exception ex)
          {
              throw new Exception(ex.Message);
          }
      }
    }
}
