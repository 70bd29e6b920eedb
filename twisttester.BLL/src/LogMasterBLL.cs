/*
 * Holds the header of one tester log (party, operator, yarn, lot, twist side, length, scale,
 * position, remarks and dates, all strings apart from ID) and forwards each operation to the
 * static LogMasterDAL class. Saving and searching pass the whole instance to the DAL, so the
 * fields it reads must be set beforehand. The distinct-value methods take no input and return the
 * DAL's DataSets directly. Every instance method rethrows failures as a plain Exception with only
 * the message. The static database-creation method has no such wrapper and lets exceptions through
 * unchanged.
 */
using System;
using System.Data;
using twisttester.DAL;
using twisttester.Interfaces;



namespace twisttester.BLL
{
    public class LogMasterBLL : ILogMaster
    {
        private int _ID;
        public int ID
        {
            set { _ID = value; }
            get { return _ID; }
        }

        private string _PARTYNAME;
        public string PARTYNAME
        {
            set { _PARTYNAME = value; }
            get { return _PARTYNAME; }
        }

        private string _OPERATORNAME;
        public string OPERATORNAME
        {
            set { _OPERATORNAME = value; }
            get { return _OPERATORNAME; }
        }


        private string _YARNNAME;
        public string YARNNAME
        {
            set { _YARNNAME = value; }
            get { return _YARNNAME; }
        }

        private string _LOTNO;
        public string LOTNO
        {
            set { _LOTNO = value; }
            get { return _LOTNO; }
        }

        private string _TWISTSIDE;
        public string TWISTSIDE
        {
            set { _TWISTSIDE = value; }
            get { return _TWISTSIDE; }
        }

        /// <summary>
        /// LENGTH and SCALE are kept as text, and this class does no numeric conversion or check on
        /// them.
        /// </summary>
        private string _LENGTH;
        public string LENGTH
        {
            set { _LENGTH = value; }
            get { return _LENGTH; }
        }

        private string _SCALE;
        public string SCALE
        {
            set { _SCALE = value; }
            get { return _SCALE; }
        }

        private string _LOGDATE;
        public string LOGDATE
        {
            set { _LOGDATE = value; }
            get { return _LOGDATE; }
        }

        /// <summary>
        /// FROMDATE and UPTODATE are strings with no parsing here. Any format handling or range
        /// check is left to the DAL, which receives them through GetLogMasterBySearch.
        /// </summary>
        private string _FROMDATE;
        public string FROMDATE
        {
            set { _FROMDATE = value; }
            get { return _FROMDATE; }
        }

        private string _UPTODATE;
        public string UPTODATE
        {
            set { _UPTODATE = value; }
            get { return _UPTODATE; }
        }

        private string _POSITION;
        public string POSITION
        {
            set { _POSITION = value; }
            get { return _POSITION; }
        }


        private string _REMARKS;
        public string REMARKS
        {
            set { _REMARKS = value; }
            get { return _REMARKS; }
        }


        /// <summary>
        /// Save Log Master 
        /// </summary>
        public virtual int SaveLogMaster()
        {
            try
            {
                // Unlike the detail save, which always returns 0, this passes back whatever int
                // LogMasterDAL.SaveLogMaster produces.
                return LogMasterDAL.SaveLogMaster(this);
            }
            catch (Exception ex)
            {
                // Wrapping as new Exception(ex.Message) leaves out the original type, stack trace
                // and inner exception. Callers see only a generic Exception with the same text,
                // and the same holds for every catch in this class.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Get Distinct Party Names
        /// </summary>
        public virtual DataSet GetDistinctPartyNames()
        {
            try
            {
                // Reads no fields of this instance, so it works on a freshly constructed object.
                // The same holds for the other distinct-value lookups below.
                return LogMasterDAL.GetDistinctPartyNames();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Get Distinct Operator Names
        /// </summary>
        public virtual DataSet GetDistinctOperatorNames()
        {
            try
            {
                return LogMasterDAL.GetDistinctOperatorNames();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Get Distinct Yarn Names
        /// </summary>
        public virtual DataSet GetDistinctYarnNames()
        {
            try
            {
                return LogMasterDAL.GetDistinctYarnNames();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// get Distinct Lot number
        /// </summary>
        public virtual DataSet GetDistinctLotNo()
        {
            try
            {
                return LogMasterDAL.GetDistinctLotNo();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// get logmaster for search
        /// </summary>
        public virtual DataSet GetLogMasterBySearch()
        {
            try
            {
                // Sends this instance so the DAL can read the filter properties set on it. Any
                // property left unset passes its default, null for the strings and 0 for ID.
                return LogMasterDAL.GetLogMasterBySearch(this);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }



        /// <summary>
        /// Static and outside the try/catch pattern, so it needs no instance, and any DAL exception
        /// reaches the caller with its original type and stack trace.
        /// </summary>
        public static void GenrateDatabaseByCode()
        {
            LogMasterDAL.GenrateDatabaseByCode();
        }
    }
}
