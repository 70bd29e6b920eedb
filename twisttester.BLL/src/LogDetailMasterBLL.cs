/*
 * Holds one log detail row (its own ID, the LOGID of its parent log, TPM and TPI readings and a
 * log time, all but the ids kept as strings) and hands each operation to the static
 * LogDetailsMasterDAL class. Saving and the by-log lookup pass the whole instance to the DAL, so
 * the properties it reads must be filled in first. The other lookups take an Id argument and
 * ignore the instance's fields. Every method wraps its DAL call in the same try/catch, which
 * rethrows a plain Exception carrying only the original message, so callers cannot catch by the
 * original exception type.
 */
using System;
using System.Data;
using twisttester.DAL;
using twisttester.Interfaces;

namespace twisttester.BLL
{
    public class LogDetailMasterBLL : ILogDetailMaster
    {
        private int _ID;
        public int ID
        {
            set { _ID = value; }
            get { return _ID; }
        }

        private int _LOGID;
        public int LOGID
        {
            set { _LOGID = value; }
            get { return _LOGID; }
        }

        /// <summary>
        /// TPMVALUE and TPIVALUE are stored as text, not numbers, so no numeric or range check is
        /// applied before they reach the DAL.
        /// </summary>
        private string _TPMVALUE;
        public string TPMVALUE
        {
            set { _TPMVALUE = value; }
            get { return _TPMVALUE; }
        }


        private string _TPIVALUE;
        public string TPIVALUE
        {
            set { _TPIVALUE = value; }
            get { return _TPIVALUE; }
        }


        /// <summary>
        /// LOGTIME is a raw string with no parsing or format check in this class, so whatever text
        /// is set is what the DAL receives.
        /// </summary>
        private string _LOGTIME;
        public string LOGTIME
        {
            set { _LOGTIME = value; }
            get { return _LOGTIME; }
        }

            /// <summary>
            /// save log detail master
            /// </summary>
        public virtual int SaveLogDetailMaster()
        {
            try
            {
                LogDetailsMasterDAL.SaveLogDetailMaster(this);
                // Returns 0 whenever the DAL call completes, whatever the DAL did. A failure never
                // shows up as a different return value, only as the exception raised by the catch
                // below.
                return 0;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }


            /// <summary>
            /// get log detail master by id
            /// </summary>
        public virtual DataSet GetLogDetailsMasterByLogId()
        {
            try
            {
                // Passes this instance rather than a single id, so the DAL works from whatever
                // property values were set on it before the call; unset string properties go
                // through as null.
                return LogDetailsMasterDAL.GetLogMasterLogDetailByLogId(this);              
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

            /// <summary>
            /// get twist side
            /// </summary>
        public virtual string GetTwistSide(int Id)
        {
            try
            {
                // Uses only the Id argument. The properties of this instance play no part in this
                // lookup or in the report lookups that follow.
                return LogDetailsMasterDAL.GetTwistSIDEByLogId(Id);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

            /// <summary>
            /// get party name
            /// </summary>
        public virtual string GetPartyName(int Id)
        {
            try
            {
                return LogDetailsMasterDAL.GetPartyName(Id);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

            /// <summary>
            /// get position
            /// </summary>
        public virtual string GetPosition(int Id)
        {
            try
            {
                return LogDetailsMasterDAL.GetPosition(Id);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }


            /// <summary>
            /// for report
            /// </summary>
        public virtual string GetDate(int Id)
        {
            try
            {
                return LogDetailsMasterDAL.GetDate(Id);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

            /// <summary>
            /// for report
            /// </summary>
        public virtual string GetOperatorName(int Id)
        {
            try
            {
                return LogDetailsMasterDAL.GetOperatorName(Id);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }


            /// <summary>
            /// for report
            /// </summary>
        public virtual string LotNo(int Id)
        {
            try
            {
                // Unlike its neighbours this method has no Get prefix, though it forwards to
                // GetLotNo in the same way.
                return LogDetailsMasterDAL.GetLotNo(Id);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// for report
        /// </summary>
        public virtual string GetRemarks(int Id)
        {
            try
            {
                return LogDetailsMasterDAL.GetRemarks(Id);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
