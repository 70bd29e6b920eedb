namespace twisttester.Interfaces
{
    /// <summary>
    /// One TPM/TPI reading under a log header as LogDetailsMasterDAL reads it.
    /// </summary>
    public interface ILogDetailMaster
    {
        int ID { get; set; }
        int LOGID { get; set; }
        string TPMVALUE { get; set; }
        string TPIVALUE { get; set; }
        string LOGTIME { get; set; }
    }
}
