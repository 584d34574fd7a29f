/*
 * Loads the Translations rows of one fixed language into a single typed table and writes edits
 * back, each time through a new OleDb connection built from Connection.ConnectionString.
 * FillEditDataSet replaces the table's contents. After the caller edits rows, UpdateDataSet sends
 * one UPDATE per modified row and marks all rows unchanged again.
 */
using System.Data;
using System.Data.OleDb;

namespace PatrolMaster3.Datasets
{
    /// <summary>
    /// The reader's translation strings (the Translations rows of language 1) of the file open now.
    /// </summary>
    public class TranslationStringDataSet : DataSet
    {
        /// <summary>
        /// Every query and update is limited to this language id.
        /// </summary>
        private const int LangId = 1;

        public TranslationStringDataSet()
        {
            DataSetName = "TranslationStringDataSet";
            Tables.Add(new TranslationStringsDataTable());
        }

        public TranslationStringsDataTable TranslationStrings
        {
            get { return (TranslationStringsDataTable)Tables["TranslationStrings"]; }
        }

        public void FillEditDataSet()
        {
            // Without a connection string the call goes to ThrowNotConnectionString before any
            // database work.
            if (string.IsNullOrEmpty(Connection.ConnectionString))
                InvalidDatabaseOperationExceptions.ThrowNotConnectionString();
            TranslationStrings.Clear();
            using (OleDbConnection connection = new OleDbConnection(Connection.ConnectionString))
            {
                OleDbDataAdapter adapter = new OleDbDataAdapter("SELECT TranslId, TranslationLine1, TranslationLine2 FROM Translations WHERE LangID = ? ORDER BY TranslId", connection);
                adapter.SelectCommand.Parameters.AddWithValue("?", LangId);
                // Fill opens the closed connection and closes it again, and the rows arrive in
                // TranslId order.
                adapter.Fill(TranslationStrings);
            }
            // Rows start unchanged, so the next UpdateDataSet only sends edits made after loading.
            TranslationStrings.AcceptChanges();
        }

        public void UpdateDataSet()
        {
            if (string.IsNullOrEmpty(Connection.ConnectionString))
                InvalidDatabaseOperationExceptions.ThrowNotConnectionString();
            using (OleDbConnection connection = new OleDbConnection(Connection.ConnectionString))
            {
                connection.Open();
                // Only modified rows get an UPDATE; added or deleted rows send nothing.
                foreach (TranslationStringsRow row in TranslationStrings.Select(null, null, DataViewRowState.ModifiedCurrent))
                {
                    OleDbCommand command = new OleDbCommand("UPDATE Translations SET TranslationLine1 = ?, TranslationLine2 = ? WHERE TranslId = ? AND LangID = ?", connection);
                    // The ? placeholders are positional: both lines, then TranslId, then the
                    // language id, in the same order as the SQL.
                    command.Parameters.AddWithValue("?", row.TranslationLine1);
                    command.Parameters.AddWithValue("?", row.TranslationLine2);
                    command.Parameters.AddWithValue("?", row.TranslId);
                    command.Parameters.AddWithValue("?", LangId);
                    command.ExecuteNonQuery();
                }
            }
            // If any UPDATE throws, this line is not reached and the rows stay modified, so a
            // later call sends them again.
            TranslationStrings.AcceptChanges();
        }

        public class TranslationStringsDataTable : RGTDataSet.RGTDataTable<TranslationStringsRow>
        {
            public TranslationStringsDataTable() : base("TranslationStrings", b => new TranslationStringsRow(b), 1, "TranslId", typeof(int),
                "TranslationLine1", typeof(string), "TranslationLine2", typeof(string))
            {
            }
        }

        public class TranslationStringsRow : RGTDataSet.RGTDataRow
        {
            internal TranslationStringsRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Typed access to the columns by name, through the base row's Get and Set.
            /// </summary>
            public int TranslId { get { return Get<int>("TranslId"); } set { Set("TranslId", value); } }
            public string TranslationLine1 { get { return Get<string>("TranslationLine1"); } set { Set("TranslationLine1", value); } }
            public string TranslationLine2 { get { return Get<string>("TranslationLine2"); } set { Set("TranslationLine2", value); } }
        }
    }
}

namespace PatrolMaster3.Datasets.TranslationStringDataSetTableAdapters
{
    public class TranslationStringsTableAdapter : System.ComponentModel.Component
    {
        public bool ClearBeforeFill { get; set; }
    }
}
