/*
 * Maps each RGTDataSet table to a table or query in the OLE DB data file. The generic base builds
 * parameterised commands, fills a DataTable from its SELECT and writes row changes back through
 * generated INSERT, UPDATE and DELETE statements. Each subclass supplies only the file table name
 * and the SELECT, plus a few direct queries. All commands share one connection per adapter,
 * created lazily from the connection string in effect at first use.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;

namespace PatrolMaster3.RGTDataSetTableAdapters
{
    /// <summary>
    /// Fills a table from the data file and writes its changes back. Without a connection of its
    /// own it uses one to the file open now (Connection.ConnectionString).
    /// </summary>
    public class RGTTableAdapter<TTable> : Component where TTable : DataTable
    {
        /// <summary>
        /// Name of the file table that Update and its generated statements write to. Several
        /// adapters below share Cards but read it through different SELECTs.
        /// </summary>
        private readonly string _fileTable;
        private readonly string _select;
        private OleDbConnection _connection;

        /// <summary>
        /// ClearBeforeFill starts as true, so a plain Fill replaces the table's rows instead of
        /// adding to them.
        /// </summary>
        protected RGTTableAdapter(string fileTable, string select)
        {
            _fileTable = fileTable;
            _select = select;
            ClearBeforeFill = true;
        }

        public bool ClearBeforeFill { get; set; }

        public OleDbConnection Connection
        {
            get
            {
                // The connection is created on first use, so it takes the connection string
                // current at that moment. Later changes do not reach an adapter whose connection
                // already exists unless a new one is assigned.
                if (_connection == null)
                    _connection = new OleDbConnection(PatrolMaster3.Connection.ConnectionString);
                return _connection;
            }
            set { _connection = value; }
        }

        public int Fill(TTable dataTable)
        {
            return Fill(dataTable, _select);
        }

        /// <summary>
        /// The values bind in order to the ? marks in select, because OLE DB parameters are
        /// positional. Returns the number of rows added or refreshed.
        /// </summary>
        protected int Fill(TTable dataTable, string select, params object[] values)
        {
            if (ClearBeforeFill)
                dataTable.Clear();
            // OleDbDataAdapter opens a closed connection for the fill and closes it again, so no
            // explicit Open is needed here.
            return new OleDbDataAdapter(Command(select, values)).Fill(dataTable);
        }

        /// <summary>
        /// Inserts the added rows, updates the changed ones and deletes the deleted ones, each
        /// found by its primary key.
        /// </summary>
        public int Update(TTable dataTable)
        {
            // Every DataTable column is written in column order, so each one must exist in the
            // file table under the same name. The brackets allow names such as Key or Date that
            // clash with SQL keywords.
            List<string> columns = new List<string>();
            foreach (DataColumn column in dataTable.Columns)
                columns.Add("[" + column.ColumnName + "]");
            string where = string.Join(" AND ", System.Array.ConvertAll(dataTable.PrimaryKey, c => "[" + c.ColumnName + "] = ?"));
            string insert = "INSERT INTO " + _fileTable + " (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", columns.ConvertAll(c => "?")) + ")";
            // For columns A and B with key A, this gives UPDATE T SET [A] = ?, [B] = ? WHERE [A] =
            // ?. The row then supplies current A, current B and original A, in that order.
            string update = "UPDATE " + _fileTable + " SET " + string.Join(", ", columns.ConvertAll(c => c + " = ?")) + " WHERE " + where;
            string delete = "DELETE FROM " + _fileTable + " WHERE " + where;
            int count = 0;
            // Iterates over a copy because AcceptChanges on a deleted row removes it from
            // dataTable.Rows, which would break enumeration of the live collection.
            foreach (DataRow row in new List<DataRow>(System.Linq.Enumerable.Cast<DataRow>(dataTable.Rows)))
            {
                List<object> values = new List<object>();
                // A deleted row's current values cannot be read, so it passes only its original
                // key values, which match the DELETE's parameters.
                if (row.RowState != DataRowState.Deleted)
                    values.AddRange(row.ItemArray);
                // Original key values let the UPDATE find the row even when its key was edited.
                // Added rows have no original version.
                if (row.RowState != DataRowState.Added)
                    foreach (DataColumn key in dataTable.PrimaryKey)
                        values.Add(row[key, DataRowVersion.Original]);
                if (row.RowState == DataRowState.Added)
                    count += Execute(insert, values.ToArray());
                else if (row.RowState == DataRowState.Modified)
                    count += Execute(update, values.ToArray());
                else if (row.RowState == DataRowState.Deleted)
                    count += Execute(delete, values.ToArray());
                else
                    continue;
                // Reached only after the statement returns without an exception. If one throws,
                // this row and all later rows keep their pending state, while earlier rows stay
                // accepted.
                row.AcceptChanges();
            }
            // Sum of the rows-affected counts reported by the database, not the number of
            // DataTable rows visited.
            return count;
        }

        /// <summary>
        /// Runs one statement, opening the connection for it when it is closed.
        /// </summary>
        protected int Execute(string sql, params object[] values)
        {
            // Records whether this call opened the connection, so it closes only what it opened. A
            // caller that opened it first keeps it open across several statements.
            bool wasClosed = Connection.State != ConnectionState.Open;
            if (wasClosed)
                Connection.Open();
            try
            {
                return Command(sql, values).ExecuteNonQuery();
            }
            finally
            {
                if (wasClosed)
                    Connection.Close();
            }
        }

        /// <summary>
        /// Each value becomes an unnamed positional parameter, so the count and order of values
        /// must match the ? marks in sql.
        /// </summary>
        private OleDbCommand Command(string sql, object[] values)
        {
            OleDbCommand command = new OleDbCommand(sql, Connection);
            foreach (object value in values)
                command.Parameters.AddWithValue("?", value);
            return command;
        }
    }

    public class BackLightValuesTableAdapter : RGTTableAdapter<RGTDataSet.BackLightValuesDataTable>
    {
        public BackLightValuesTableAdapter() : base("BackLightValues", "SELECT BackLightId, BackLightPct FROM BackLightValues")
        {
        }
    }

    public class BatteryTypesTableAdapter : RGTTableAdapter<RGTDataSet.BatteryTypesDataTable>
    {
        public BatteryTypesTableAdapter() : base("BatteryTypes", "SELECT BatteryType, Description FROM BatteryTypes")
        {
        }
    }

    public class CardsTableAdapter : RGTTableAdapter<RGTDataSet.CardsDataTable>
    {
        private const string Select = "SELECT CardCode, Description_Line_1, Description_Line_2, Comment1, Comment2, Comment3, Comment4, Photo, CardType, DateAdded, DateModified FROM Cards";

        public CardsTableAdapter() : base("Cards", Select)
        {
        }

        public int FillByCardType(RGTDataSet.CardsDataTable dataTable, int cardType)
        {
            // Appends a filter to the full Cards query. With ClearBeforeFill true, the table then
            // holds only cards of that type.
            return Fill(dataTable, Select + " WHERE CardType = ?", cardType);
        }
    }

    public class CardsByNamesTableAdapter : RGTTableAdapter<RGTDataSet.CardsByNamesDataTable>
    {
        public CardsByNamesTableAdapter() : base("Cards", "SELECT * FROM Cards ORDER BY Description_Line_1, Description_Line_2")
        {
        }
    }

    public class GuardsTableAdapter : RGTTableAdapter<RGTDataSet.GuardsDataTable>
    {
        /// <summary>
        /// Reads Cards filtered by a fixed CardType; Update on this adapter writes back to Cards.
        /// </summary>
        public GuardsTableAdapter() : base("Cards", "SELECT * FROM Cards WHERE CardType = 1")
        {
        }
    }

    public class CheckPointsTableAdapter : RGTTableAdapter<RGTDataSet.CheckPointsDataTable>
    {
        public CheckPointsTableAdapter() : base("Cards", "SELECT * FROM Cards WHERE CardType = 2")
        {
        }
    }

    public class SpecialCardsTableAdapter : RGTTableAdapter<RGTDataSet.SpecialCardsDataTable>
    {
        public SpecialCardsTableAdapter() : base("Cards", "SELECT * FROM Cards WHERE CardType = 4")
        {
        }
    }

    public class CardTypesTableAdapter : RGTTableAdapter<RGTDataSet.CardTypesDataTable>
    {
        public CardTypesTableAdapter() : base("CardTypes", "SELECT CardType, Description FROM CardTypes")
        {
        }

        public int Insert(int cardType, string description)
        {
            return Execute("INSERT INTO CardTypes (CardType, Description) VALUES (?, ?)", cardType, description);
        }
    }

    public class ChangeHistoryTableAdapter : RGTTableAdapter<RGTDataSet.ChangeHistoryDataTable>
    {
        public ChangeHistoryTableAdapter() : base("ChangeHistory", "SELECT * FROM ChangeHistory")
        {
        }
    }

    public class DatabaseInfoTableAdapter : RGTTableAdapter<RGTDataSet.DatabaseInfoDataTable>
    {
        public DatabaseInfoTableAdapter() : base("DatabaseInfo", "SELECT [Key], [Value] FROM DatabaseInfo")
        {
        }
    }

    public class EventTypesTableAdapter : RGTTableAdapter<RGTDataSet.EventTypesDataTable>
    {
        public EventTypesTableAdapter() : base("EventTypes", "SELECT EventTypeId, Code, Description_EN, Description_PL FROM EventTypes")
        {
        }

        public int Insert(int eventTypeId, string code, string descriptionEn, string descriptionPl)
        {
            return Execute("INSERT INTO EventTypes (EventTypeId, Code, Description_EN, Description_PL) VALUES (?, ?, ?, ?)", eventTypeId, code, descriptionEn, descriptionPl);
        }
    }

    public class EventsHistoryTableAdapter : RGTTableAdapter<RGTDataSet.EventsHistoryDataTable>
    {
        public EventsHistoryTableAdapter() : base("EventsHistory", "SELECT [Date], [Time], EventTypeId, ReaderId, CardCode, GuardOnDuty FROM EventsHistory")
        {
        }

        /// <summary>
        /// Deletes every stored event of the given reader directly in the file. Rows already filled
        /// into an EventsHistory table stay there.
        /// </summary>
        public int DeleteQuery(string readerId)
        {
            return Execute("DELETE FROM EventsHistory WHERE ReaderId = ?", readerId);
        }
    }

    public class EvHistoryDescrTableAdapter : RGTTableAdapter<RGTDataSet.EvHistoryDescrDataTable>
    {
        /// <summary>
        /// The LEFT JOIN adds the event type's Description_PL to each history row. Events whose
        /// type is absent from EventTypes still appear, with a null description.
        /// </summary>
        public EvHistoryDescrTableAdapter() : base("EventsHistory", "SELECT EventsHistory.*, EventTypes.Description_PL FROM EventsHistory LEFT JOIN EventTypes ON EventsHistory.EventTypeId = EventTypes.EventTypeId")
        {
        }
    }

    public class LabelsTableAdapter : RGTTableAdapter<RGTDataSet.LabelsDataTable>
    {
        public LabelsTableAdapter() : base("Labels", "SELECT ReaderId, CardCode, LabelId FROM Labels")
        {
        }
    }

    public class OperatorsTableAdapter : RGTTableAdapter<RGTDataSet.OperatorsDataTable>
    {
        private const string Select = "SELECT Username, Password, PermissionKey FROM Operators";

        public OperatorsTableAdapter() : base("Operators", Select)
        {
        }

        public RGTDataSet.OperatorsDataTable GetDataByOperatorName(string operatorName)
        {
            // Uses a fresh table on each call, so the result holds only rows whose Username equals
            // operatorName, and no rows when none match.
            RGTDataSet.OperatorsDataTable dataTable = new RGTDataSet.OperatorsDataTable();
            Fill(dataTable, Select + " WHERE Username = ?", operatorName);
            return dataTable;
        }
    }

    public class PermissionsTableAdapter : RGTTableAdapter<RGTDataSet.PermissionsDataTable>
    {
        public PermissionsTableAdapter() : base("Permissions", "SELECT * FROM Permissions")
        {
        }
    }

    public class ReadersTableAdapter : RGTTableAdapter<RGTDataSet.ReadersDataTable>
    {
        public ReadersTableAdapter() : base("Readers", "SELECT ReaderId, ModelType, Description, BatteryType, BackLightPct, TourId, Comment1, Comment2, Comment3, Comment4, MobileReader FROM Readers")
        {
        }
    }

    public class ReaderTypesTableAdapter : RGTTableAdapter<RGTDataSet.ReaderTypesDataTable>
    {
        public ReaderTypesTableAdapter() : base("ReaderTypes", "SELECT ModelType, Description FROM ReaderTypes")
        {
        }
    }

    public class TranslationsTableAdapter : RGTTableAdapter<RGTDataSet.TranslationsDataTable>
    {
        public TranslationsTableAdapter() : base("Translations", "SELECT TranslId, LangID, TranslationLine1, TranslationLine2 FROM Translations")
        {
        }
    }

    public class TourComparisonsTableAdapter : RGTTableAdapter<RGTDataSet.TourComparisonsDataTable>
    {
        public TourComparisonsTableAdapter() : base("TourComparisons", "SELECT * FROM TourComparisons")
        {
        }
    }

    public class ToursTableAdapter : RGTTableAdapter<RGTDataSet.ToursDataTable>
    {
        public ToursTableAdapter() : base("Tours", "SELECT TourID, Description, Comment1, Comment2, Comment3, Comment4, Photo FROM Tours")
        {
        }
    }

    public class ToursVisitsTableAdapter : RGTTableAdapter<RGTDataSet.ToursVisitsDataTable>
    {
        /// <summary>
        /// Sorts by the hour and then the minute of VisitDate, ignoring the date. A visit at 08:05
        /// on a later day therefore comes before one at 23:10 on an earlier day.
        /// </summary>
        public ToursVisitsTableAdapter() : base("ToursVisits", "SELECT ToursVisitId, TourID, VisitDate, CardCode FROM ToursVisits ORDER BY DatePart('h', VisitDate), DatePart('n', VisitDate)")
        {
        }
    }
}
