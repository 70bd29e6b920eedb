namespace twisttester.Interfaces
{
    /// <summary>
    /// A test log header as LogMasterDAL reads it. The text fields are passed on as they are, so
    /// they hold the stored (encrypted) values; FROMDATE and UPTODATE bound a search.
    /// </summary>
    public interface ILogMaster
    {
        string PARTYNAME { get; set; }
        string OPERATORNAME { get; set; }
        string YARNNAME { get; set; }
        string LOTNO { get; set; }
        string TWISTSIDE { get; set; }
        string LENGTH { get; set; }
        string SCALE { get; set; }
        string LOGDATE { get; set; }
        string POSITION { get; set; }
        string REMARKS { get; set; }
        string FROMDATE { get; set; }
        string UPTODATE { get; set; }
    }
}
