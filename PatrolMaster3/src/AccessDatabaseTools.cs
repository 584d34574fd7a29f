using System;
using System.Data.OleDb;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace PatrolMaster3
{
    public class AccessDatabaseTools
    {
        /// <summary>
        /// The source is named by connectionString; the compacted copy replaces outMdwFilename,
        /// which need not be the source file.
        /// </summary>
        public static void CompactAccessDB(string connectionString, string outMdwFilename, bool encryptDatabase, string databasePassword)
        {

            // Create a new jRO instance
            Object objJetEngine = Microsoft.VisualBasic.Interaction.CreateObject("JRO.JetEngine");

            // Create a temporary filename then delete it else the file
            // exists and it can not be created again
            string tempMDBWithNewFormat = Path.GetTempFileName();
            // The temp name is only used as a path, because CompactDatabase fails if the target
            // file already exists.
            File.Delete(tempMDBWithNewFormat);

            // Create a connection string
            string stringToMDBWithNewFormat =
                   String.Format(
                       "Provider=Microsoft.Jet.OLEDB.4.0;" +
                       "Data Source=\"{0}\";" +
                       "Jet OLEDB:Engine Type=5;" +
                           "Jet OLEDB:Encrypt Database={1};" +
                           "Jet OLEDB:Database Password={2}",
                       tempMDBWithNewFormat, 
                       encryptDatabase ? Boolean.TrueString : Boolean.FalseString,
                       databasePassword);

            // Compact the database
            Object[] oParams = new object[] {connectionString,
                                             stringToMDBWithNewFormat
                                            };
            try
            {
                // JRO is late-bound through reflection, so a misspelt member name fails only at run
                // time.
                objJetEngine.GetType().InvokeMember("CompactDatabase",
                                               BindingFlags.InvokeMethod,
                                               null,
                                               objJetEngine,
                                               oParams );

                // Delete the old .mdb 
                File.Delete(outMdwFilename);
                // Move the new file
                File.Move(tempMDBWithNewFormat, outMdwFilename);
            }
            finally
            {
                // The COM object is released whatever happened; a compacted copy is removed
                // unless it is the only copy left.
                if (File.Exists(tempMDBWithNewFormat) && File.Exists(outMdwFilename))
                    File.Delete(tempMDBWithNewFormat);
                if (Marshal.IsComObject(objJetEngine))
                    Marshal.ReleaseComObject(objJetEngine);
                objJetEngine = null;
            }
        }

        /// <summary>
        /// Makes a new data file with the tables and seed rows of DataFile.sql.
        /// </summary>
        public static void CreateAccessDB(string fileName)
        {
            File.WriteAllBytes(fileName, new byte[0]);
            using (StreamReader schema = new StreamReader(typeof(AccessDatabaseTools).Assembly.GetManifestResourceStream("PatrolMaster3.DataFile.sql")))
            using (OleDbConnection connection = new OleDbConnection(Connection.GetConnectionString(fileName, string.Empty)))
            {
                connection.Open();
                new OleDbCommand(schema.ReadToEnd(), connection).ExecuteNonQuery();
            }
        }
    }
}
