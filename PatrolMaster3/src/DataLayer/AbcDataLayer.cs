using System.Data.OleDb;

namespace PatrolMaster3.DataLayer
{
    /// <summary>
    /// A data layer working on the data file through its connection.
    /// </summary>
    public abstract class AbcDataLayer
    {
        public abstract OleDbConnection DbCon { get; set; }
    }
}
