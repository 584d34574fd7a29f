// Stand-in for the COM object JRO.JetEngine (Jet and Replication Objects), which Mono cannot create:
// CompactDatabase writes a compacted copy of the source file to the destination's Data Source,
// with the destination's password. The OleDb stand-in keeps the file and its password.
using System.Data.OleDb;
using System.Runtime.InteropServices;
using Mono.Data.Sqlite;

namespace JRO
{
    [ProgId("JRO.JetEngine")]
    public class JetEngine
    {
        public void CompactDatabase(string SourceConnection, string Destconnection)
        {
            string destination = OleDbConnection.Setting(Destconnection, "Data Source");
            using (OleDbConnection source = new OleDbConnection(SourceConnection))
            {
                source.Open();
                using (SqliteCommand vacuum = new SqliteCommand("VACUUM INTO @DEST", source.Inner))
                {
                    vacuum.Parameters.AddWithValue("@DEST", destination);
                    vacuum.ExecuteNonQuery();
                }
            }
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = destination;
            builder.FailIfMissing = true;
            using (SqliteConnection copy = new SqliteConnection(builder.ToString()))
            {
                copy.Open();
                OleDbConnection.StorePassword(copy, OleDbConnection.Setting(Destconnection, "Jet OLEDB:Database Password"));
            }
        }
    }
}
