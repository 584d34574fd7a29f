/*
 * Defines a typed DataSet over the tables of the patrol data file: twenty-two tables, four
 * relations, and typed table and row classes built on two small generic bases. RGTDataTable turns
 * an alternating list of column names and types into columns and a primary key, and creates rows
 * of its row type through a factory delegate. RGTDataRow maps database nulls to C# nulls or
 * defaults in both directions. The table properties find tables by name, so the name each table
 * class passes to its base must match the string its property uses.
 */
using System;
using System.Data;

namespace PatrolMaster3
{
    /// <summary>
    /// The tables of the data file that the program reads through data binding and adapters.
    /// Relations are for navigation only: they add no constraints.
    /// </summary>
    public class RGTDataSet : DataSet
    {
        /// <summary>
        /// All tables are added before the relations, because the relations reach their columns
        /// through the table properties, which look tables up by name.
        /// </summary>
        public RGTDataSet()
        {
            DataSetName = "RGTDataSet";
            foreach (DataTable table in new DataTable[] { new BackLightValuesDataTable(), new BatteryTypesDataTable(), new CardsDataTable(),
                new CardsByNamesDataTable(), new CardTypesDataTable(), new ChangeHistoryDataTable(), new CheckPointsDataTable(), new DatabaseInfoDataTable(),
                new EventsHistoryDataTable(), new EventTypesDataTable(), new EvHistoryDescrDataTable(), new GuardsDataTable(), new LabelsDataTable(),
                new OperatorsDataTable(), new PermissionsDataTable(), new ReadersDataTable(), new ReaderTypesDataTable(), new SpecialCardsDataTable(),
                new TourComparisonsDataTable(), new ToursDataTable(), new ToursVisitsDataTable(), new TranslationsDataTable() })
            {
                Tables.Add(table);
            }
            // The final false builds the relation without constraints, so an EventsHistory row
            // whose ReaderID has no Readers row is still accepted.
            Relations.Add(new DataRelation("Readers_EventsHistory", Readers.Columns["ReaderId"], EventsHistory.Columns["ReaderID"], false));
            // EvHistoryDescr declares only its ReaderID column up front, and this relation needs
            // that column before any fill.
            Relations.Add(new DataRelation("Readers_EvHistoryDescr", Readers.Columns["ReaderId"], EvHistoryDescr.Columns["ReaderID"], false));
            Relations.Add(new DataRelation("TypyZdarzenHistoriaZdarzeń", EventTypes.Columns["EventTypeID"], EventsHistory.Columns["EventTypeID"], false));
            Relations.Add(new DataRelation("BatteryTypesReaders", BatteryTypes.Columns["BatteryType"], Readers.Columns["BatteryType"], false));
        }

        /// <summary>
        /// Each property casts the table found by name. If a table class registers under a
        /// different name, the lookup finds nothing and the property returns null.
        /// </summary>
        public BackLightValuesDataTable BackLightValues { get { return (BackLightValuesDataTable)Tables["BackLightValues"]; } }
        public BatteryTypesDataTable BatteryTypes { get { return (BatteryTypesDataTable)Tables["BatteryTypes"]; } }
        public CardsDataTable Cards { get { return (CardsDataTable)Tables["Cards"]; } }
        public CardsByNamesDataTable CardsByNames { get { return (CardsByNamesDataTable)Tables["CardsByNames"]; } }
        public CardTypesDataTable CardTypes { get { return (CardTypesDataTable)Tables["CardTypes"]; } }
        public ChangeHistoryDataTable ChangeHistory { get { return (ChangeHistoryDataTable)Tables["ChangeHistory"]; } }
        public CheckPointsDataTable CheckPoints { get { return (CheckPointsDataTable)Tables["CheckPoints"]; } }
        public DatabaseInfoDataTable DatabaseInfo { get { return (DatabaseInfoDataTable)Tables["DatabaseInfo"]; } }
        public EventsHistoryDataTable EventsHistory { get { return (EventsHistoryDataTable)Tables["EventsHistory"]; } }
        public EventTypesDataTable EventTypes { get { return (EventTypesDataTable)Tables["EventTypes"]; } }
        public EvHistoryDescrDataTable EvHistoryDescr { get { return (EvHistoryDescrDataTable)Tables["EvHistoryDescr"]; } }
        public GuardsDataTable Guards { get { return (GuardsDataTable)Tables["Guards"]; } }
        public LabelsDataTable Labels { get { return (LabelsDataTable)Tables["Labels"]; } }
        public OperatorsDataTable Operators { get { return (OperatorsDataTable)Tables["Operators"]; } }
        public PermissionsDataTable Permissions { get { return (PermissionsDataTable)Tables["Permissions"]; } }
        public ReadersDataTable Readers { get { return (ReadersDataTable)Tables["Readers"]; } }
        public ReaderTypesDataTable ReaderTypes { get { return (ReaderTypesDataTable)Tables["ReaderTypes"]; } }
        public SpecialCardsDataTable SpecialCards { get { return (SpecialCardsDataTable)Tables["SpecialCards"]; } }
        public TourComparisonsDataTable TourComparisons { get { return (TourComparisonsDataTable)Tables["TourComparisons"]; } }
        public ToursDataTable Tours { get { return (ToursDataTable)Tables["Tours"]; } }
        public ToursVisitsDataTable ToursVisits { get { return (ToursVisitsDataTable)Tables["ToursVisits"]; } }
        public TranslationsDataTable Translations { get { return (TranslationsDataTable)Tables["Translations"]; } }

        /// <summary>
        /// A table of typed rows: its columns are given as name and type pairs, the first
        /// <paramref name="keyColumns"/> of them making the primary key.
        /// </summary>
        public abstract class RGTDataTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            /// <summary>
            /// Builds a row of the concrete row type from the builder that DataTable supplies. The
            /// row constructors are internal, so each table passes a lambda such as b =&gt; new
            /// CardsRow(b).
            /// </summary>
            private readonly Func<DataRowBuilder, TRow> _newRow;

            /// <summary>
            /// columns alternates names and types: "TourID", typeof(int), "Description",
            /// typeof(string) gives two columns. An odd-length list throws IndexOutOfRangeException
            /// at the last name. An element of the wrong kind throws InvalidCastException.
            /// </summary>
            protected RGTDataTable(string name, Func<DataRowBuilder, TRow> newRow, int keyColumns, params object[] columns)
            {
                TableName = name;
                _newRow = newRow;
                for (int i = 0; i < columns.Length; i += 2)
                {
                    Columns.Add((string)columns[i], (Type)columns[i + 1]);
                }
                // The key takes the first keyColumns columns in declaration order; with 2 and the
                // Labels columns, ReaderID and CardCode together form the key. A count of 0 gives
                // an empty key, so Rows.Find throws on that table. A count above the number of
                // columns throws.
                DataColumn[] key = new DataColumn[keyColumns];
                for (int i = 0; i < keyColumns; i++)
                {
                    key[i] = Columns[i];
                }
                // The key also makes those columns unique as a group, so adding a second row with
                // the same key throws ConstraintException.
                PrimaryKey = key;
            }

            /// <summary>
            /// Casts the row at that position; an index outside 0..Count-1 throws.
            /// </summary>
            public TRow this[int index]
            {
                get { return (TRow)Rows[index]; }
            }

            protected override Type GetRowType()
            {
                return typeof(TRow);
            }

            /// <summary>
            /// DataTable.NewRow and adapter fills both create rows through this override, so every
            /// row in the table is a TRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return _newRow(builder);
            }
        }

        /// <summary>
        /// Typed access to the columns; a database null reads as null (or the type's default).
        /// </summary>
        public abstract class RGTDataRow : DataRow
        {
            protected RGTDataRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// A null cell gives default(T): null for string and byte[], 0 for short, int and
            /// double, false for bool, and DateTime.MinValue for DateTime. Any other value is cast,
            /// so it must be exactly of type T; a column declared int read as short throws
            /// InvalidCastException.
            /// </summary>
            protected T Get<T>(string column)
            {
                object value = this[column];
                return value is DBNull ? default(T) : (T)value;
            }

            /// <summary>
            /// Null is stored as DBNull. Value-type properties never pass null, so they always
            /// store a real value.
            /// </summary>
            protected void Set(string column, object value)
            {
                this[column] = value ?? DBNull.Value;
            }
        }

        /// <summary>
        /// One column list is shared by Cards, Guards, CheckPoints, SpecialCards and CardsByNames,
        /// all keyed on CardCode. Changing it changes all five tables.
        /// </summary>
        private static readonly object[] CardColumns = { "CardCode", typeof(string), "Description_Line_1", typeof(string),
            "Description_Line_2", typeof(string), "Comment1", typeof(string), "Comment2", typeof(string), "Comment3", typeof(string),
            "Comment4", typeof(string), "Photo", typeof(byte[]), "CardType", typeof(short), "DateAdded", typeof(DateTime), "DateModified", typeof(DateTime) };

        public class CardsDataTable : RGTDataTable<CardsRow>
        {
            public CardsDataTable() : base("Cards", b => new CardsRow(b), 1, CardColumns)
            {
            }

            /// <summary>
            /// Looks the code up through the primary key and returns null when no row has it.
            /// </summary>
            public CardsRow FindByCardCode(string cardCode)
            {
                return (CardsRow)Rows.Find(cardCode);
            }

            /// <summary>
            /// DataRowCollection.Remove detaches the row instead of marking it Deleted, so a later
            /// adapter Update sends no DELETE for it.
            /// </summary>
            public void RemoveCardsRow(CardsRow row)
            {
                Rows.Remove(row);
            }
        }

        public class CardsRow : RGTDataRow
        {
            internal CardsRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string CardCode { get { return Get<string>("CardCode"); } set { Set("CardCode", value); } }
            public string Description_Line_1 { get { return Get<string>("Description_Line_1"); } set { Set("Description_Line_1", value); } }
            public string Description_Line_2 { get { return Get<string>("Description_Line_2"); } set { Set("Description_Line_2", value); } }
            public string Comment1 { get { return Get<string>("Comment1"); } set { Set("Comment1", value); } }
            public string Comment2 { get { return Get<string>("Comment2"); } set { Set("Comment2", value); } }
            public string Comment3 { get { return Get<string>("Comment3"); } set { Set("Comment3", value); } }
            public string Comment4 { get { return Get<string>("Comment4"); } set { Set("Comment4", value); } }
            public byte[] Photo { get { return Get<byte[]>("Photo"); } set { Set("Photo", value); } }
            public short CardType { get { return Get<short>("CardType"); } set { Set("CardType", value); } }
            public DateTime DateAdded { get { return Get<DateTime>("DateAdded"); } set { Set("DateAdded", value); } }
            public DateTime DateModified { get { return Get<DateTime>("DateModified"); } set { Set("DateModified", value); } }
        }

        /// <summary>
        /// Guards, checkpoints and special cards are the cards of one type each.
        /// </summary>
        public class GuardsDataTable : RGTDataTable<GuardsRow>
        {
            /// <summary>
            /// Same columns and key as Cards, but its rows are GuardsRow, which adds nothing to
            /// CardsRow.
            /// </summary>
            public GuardsDataTable() : base("Guards", b => new GuardsRow(b), 1, CardColumns)
            {
            }
        }

        public class GuardsRow : CardsRow
        {
            internal GuardsRow(DataRowBuilder builder) : base(builder)
            {
            }
        }

        public class CheckPointsDataTable : RGTDataTable<CheckPointsRow>
        {
            public CheckPointsDataTable() : base("CheckPoints", b => new CheckPointsRow(b), 1, CardColumns)
            {
            }
        }

        public class CheckPointsRow : CardsRow
        {
            internal CheckPointsRow(DataRowBuilder builder) : base(builder)
            {
            }
        }

        public class SpecialCardsDataTable : RGTDataTable<SpecialCardsRow>
        {
            public SpecialCardsDataTable() : base("SpecialCards", b => new SpecialCardsRow(b), 1, CardColumns)
            {
            }
        }

        public class SpecialCardsRow : CardsRow
        {
            internal SpecialCardsRow(DataRowBuilder builder) : base(builder)
            {
            }
        }

        public class CardsByNamesDataTable : RGTDataTable<CardsRow>
        {
            /// <summary>
            /// Its rows are plain CardsRow; this table differs from Cards only in its name.
            /// </summary>
            public CardsByNamesDataTable() : base("CardsByNames", b => new CardsRow(b), 1, CardColumns)
            {
            }
        }

        public class CardTypesDataTable : RGTDataTable<CardTypesRow>
        {
            /// <summary>
            /// CardType, typed int here, is the key.
            /// </summary>
            public CardTypesDataTable() : base("CardTypes", b => new CardTypesRow(b), 1, "CardType", typeof(int), "Description", typeof(string))
            {
            }

            /// <summary>
            /// Returns null when no row has that type.
            /// </summary>
            public CardTypesRow FindByCardType(int cardType)
            {
                return (CardTypesRow)Rows.Find(cardType);
            }
        }

        public class CardTypesRow : RGTDataRow
        {
            internal CardTypesRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int CardType { get { return Get<int>("CardType"); } set { Set("CardType", value); } }
            public string Description { get { return Get<string>("Description"); } set { Set("Description", value); } }
        }

        /// <summary>
        /// Tables whose columns come from the file when they are filled.
        /// </summary>
        public class ChangeHistoryDataTable : RGTDataTable<PlainRow>
        {
            /// <summary>
            /// With no declared columns and a key count of 0, the table has no primary key.
            /// Rows.Find throws on it, and duplicate rows are kept.
            /// </summary>
            public ChangeHistoryDataTable() : base("ChangeHistory", b => new PlainRow(b), 0)
            {
            }
        }

        public class PermissionsDataTable : RGTDataTable<PlainRow>
        {
            public PermissionsDataTable() : base("Permissions", b => new PlainRow(b), 0)
            {
            }
        }

        public class EvHistoryDescrDataTable : RGTDataTable<PlainRow>
        {
            /// <summary>
            /// ReaderID is declared here because the Readers_EvHistoryDescr relation needs the
            /// column when the DataSet is built; the other columns arrive with the fill.
            /// </summary>
            public EvHistoryDescrDataTable() : base("EvHistoryDescr", b => new PlainRow(b), 0, "ReaderID", typeof(string))
            {
            }
        }

        /// <summary>
        /// Has no typed accessors, so values are read and written through the DataRow indexer by
        /// column name.
        /// </summary>
        public class PlainRow : RGTDataRow
        {
            internal PlainRow(DataRowBuilder builder) : base(builder)
            {
            }
        }

        public class ToursDataTable : RGTDataTable<ToursRow>
        {
            /// <summary>
            /// TourID is the key, and Photo holds raw bytes.
            /// </summary>
            public ToursDataTable() : base("Tours", b => new ToursRow(b), 1, "TourID", typeof(int), "Description", typeof(string),
                "Comment1", typeof(string), "Comment2", typeof(string), "Comment3", typeof(string), "Comment4", typeof(string), "Photo", typeof(byte[]))
            {
            }

            /// <summary>
            /// Returns null when no tour has that id.
            /// </summary>
            public ToursRow FindByTourID(int tourId)
            {
                return (ToursRow)Rows.Find(tourId);
            }
        }

        public class ToursRow : RGTDataRow
        {
            internal ToursRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int TourID { get { return Get<int>("TourID"); } set { Set("TourID", value); } }
            public string Description { get { return Get<string>("Description"); } set { Set("Description", value); } }
            public string Comment1 { get { return Get<string>("Comment1"); } set { Set("Comment1", value); } }
            public string Comment2 { get { return Get<string>("Comment2"); } set { Set("Comment2", value); } }
            public string Comment3 { get { return Get<string>("Comment3"); } set { Set("Comment3", value); } }
            public string Comment4 { get { return Get<string>("Comment4"); } set { Set("Comment4", value); } }
            public byte[] Photo { get { return Get<byte[]>("Photo"); } set { Set("Photo", value); } }
        }

        public class ToursVisitsDataTable : RGTDataTable<ToursVisitsRow>
        {
            /// <summary>
            /// Each visit has its own ToursVisitId key. TourID and CardCode are plain columns, so
            /// one tour may list the same card many times.
            /// </summary>
            public ToursVisitsDataTable() : base("ToursVisits", b => new ToursVisitsRow(b), 1, "ToursVisitId", typeof(int), "TourID", typeof(int),
                "VisitDate", typeof(DateTime), "CardCode", typeof(string))
            {
            }
        }

        public class ToursVisitsRow : RGTDataRow
        {
            internal ToursVisitsRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int ToursVisitId { get { return Get<int>("ToursVisitId"); } set { Set("ToursVisitId", value); } }
            public int TourID { get { return Get<int>("TourID"); } set { Set("TourID", value); } }
            public DateTime VisitDate { get { return Get<DateTime>("VisitDate"); } set { Set("VisitDate", value); } }
            public string CardCode { get { return Get<string>("CardCode"); } set { Set("CardCode", value); } }
        }

        public class ReadersDataTable : RGTDataTable<ReadersRow>
        {
            /// <summary>
            /// ReaderId, a string, is the key. BatteryType is the child side of the
            /// BatteryTypesReaders relation.
            /// </summary>
            public ReadersDataTable() : base("Readers", b => new ReadersRow(b), 1, "ReaderId", typeof(string), "ModelType", typeof(int),
                "Description", typeof(string), "BatteryType", typeof(int), "BackLightPct", typeof(int), "TourID", typeof(int),
                "Comment1", typeof(string), "Comment2", typeof(string), "Comment3", typeof(string), "Comment4", typeof(string), "MobileReader", typeof(bool))
            {
            }

            public ReadersRow FindByReaderId(string readerId)
            {
                return (ReadersRow)Rows.Find(readerId);
            }

            /// <summary>
            /// As with RemoveCardsRow, the row leaves the collection instead of being marked
            /// Deleted.
            /// </summary>
            public void RemoveReadersRow(ReadersRow row)
            {
                Rows.Remove(row);
            }
        }

        public class ReadersRow : RGTDataRow
        {
            internal ReadersRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string ReaderId { get { return Get<string>("ReaderId"); } set { Set("ReaderId", value); } }
            public int ModelType { get { return Get<int>("ModelType"); } set { Set("ModelType", value); } }
            public string Description { get { return Get<string>("Description"); } set { Set("Description", value); } }
            public int BatteryType { get { return Get<int>("BatteryType"); } set { Set("BatteryType", value); } }
            public int BackLightPct { get { return Get<int>("BackLightPct"); } set { Set("BackLightPct", value); } }
            public int TourID { get { return Get<int>("TourID"); } set { Set("TourID", value); } }
            public string Comment1 { get { return Get<string>("Comment1"); } set { Set("Comment1", value); } }
            public string Comment2 { get { return Get<string>("Comment2"); } set { Set("Comment2", value); } }
            public string Comment3 { get { return Get<string>("Comment3"); } set { Set("Comment3", value); } }
            public string Comment4 { get { return Get<string>("Comment4"); } set { Set("Comment4", value); } }
            /// <summary>
            /// A null MobileReader reads as false, and a null BatteryType or TourID reads as 0.
            /// </summary>
            public bool MobileReader { get { return Get<bool>("MobileReader"); } set { Set("MobileReader", value); } }
        }

        public class ReaderTypesDataTable : RGTDataTable<PlainRow>
        {
            /// <summary>
            /// Keyed on ModelType. Its rows are PlainRow, so Description is read through the
            /// indexer.
            /// </summary>
            public ReaderTypesDataTable() : base("ReaderTypes", b => new PlainRow(b), 1, "ModelType", typeof(int), "Description", typeof(string))
            {
            }
        }

        public class BatteryTypesDataTable : RGTDataTable<PlainRow>
        {
            public BatteryTypesDataTable() : base("BatteryTypes", b => new PlainRow(b), 1, "BatteryType", typeof(int), "Description", typeof(string))
            {
            }
        }

        public class BackLightValuesDataTable : RGTDataTable<PlainRow>
        {
            /// <summary>
            /// BackLightPct is typed string in this table, while Readers types its column of the
            /// same name as int.
            /// </summary>
            public BackLightValuesDataTable() : base("BackLightValues", b => new PlainRow(b), 1, "BackLightId", typeof(int), "BackLightPct", typeof(string))
            {
            }
        }

        public class EventTypesDataTable : RGTDataTable<EventTypesRow>
        {
            /// <summary>
            /// EventTypesRow has no accessors for Code and Description_EN, so those are read by
            /// column name.
            /// </summary>
            public EventTypesDataTable() : base("EventTypes", b => new EventTypesRow(b), 1, "EventTypeID", typeof(int), "Code", typeof(string),
                "Description_EN", typeof(string), "Description_PL", typeof(string))
            {
            }

            /// <summary>
            /// Returns null when no row has that id.
            /// </summary>
            public EventTypesRow FindByEventTypeID(int eventTypeId)
            {
                return (EventTypesRow)Rows.Find(eventTypeId);
            }
        }

        public class EventTypesRow : RGTDataRow
        {
            internal EventTypesRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int EventTypeID { get { return Get<int>("EventTypeID"); } set { Set("EventTypeID", value); } }
            public string Description_PL { get { return Get<string>("Description_PL"); } set { Set("Description_PL", value); } }
        }

        public class EventsHistoryDataTable : RGTDataTable<EventsHistoryRow>
        {
            /// <summary>
            /// There is no key, so the same event may appear twice. Time is kept as a double,
            /// separate from Date.
            /// </summary>
            public EventsHistoryDataTable() : base("EventsHistory", b => new EventsHistoryRow(b), 0, "Date", typeof(DateTime), "Time", typeof(double),
                "EventTypeID", typeof(int), "ReaderID", typeof(string), "CardCode", typeof(string), "GuardOnDuty", typeof(string))
            {
            }
        }

        public class EventsHistoryRow : RGTDataRow
        {
            internal EventsHistoryRow(DataRowBuilder builder) : base(builder)
            {
            }

            public DateTime Date { get { return Get<DateTime>("Date"); } set { Set("Date", value); } }
            public double Time { get { return Get<double>("Time"); } set { Set("Time", value); } }
            public int EventTypeID { get { return Get<int>("EventTypeID"); } set { Set("EventTypeID", value); } }
            public string ReaderID { get { return Get<string>("ReaderID"); } set { Set("ReaderID", value); } }
            public string CardCode { get { return Get<string>("CardCode"); } set { Set("CardCode", value); } }
            public string GuardOnDuty { get { return Get<string>("GuardOnDuty"); } set { Set("GuardOnDuty", value); } }
        }

        public class DatabaseInfoDataTable : RGTDataTable<DatabaseInfoRow>
        {
            /// <summary>
            /// Key is the primary key, so each key holds at most one value.
            /// </summary>
            public DatabaseInfoDataTable() : base("DatabaseInfo", b => new DatabaseInfoRow(b), 1, "Key", typeof(string), "Value", typeof(string))
            {
            }
        }

        public class DatabaseInfoRow : RGTDataRow
        {
            internal DatabaseInfoRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string Key { get { return Get<string>("Key"); } set { Set("Key", value); } }
            public string Value { get { return Get<string>("Value"); } set { Set("Value", value); } }
        }

        public class OperatorsDataTable : RGTDataTable<OperatorsRow>
        {
            /// <summary>
            /// Username is the key, so adding a second row with the same name throws
            /// ConstraintException.
            /// </summary>
            public OperatorsDataTable() : base("Operators", b => new OperatorsRow(b), 1, "Username", typeof(string), "Password", typeof(string),
                "PermissionKey", typeof(string))
            {
            }
        }

        public class OperatorsRow : RGTDataRow
        {
            internal OperatorsRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Username and PermissionKey read as null when the cell is a database null.
            /// </summary>
            public string Username { get { return Get<string>("Username"); } set { Set("Username", value); } }
            /// <summary>
            /// Throws when the operator has no password (a database null).
            /// </summary>
            public string Password { get { return (string)this["Password"]; } set { Set("Password", value); } }
            public string PermissionKey { get { return Get<string>("PermissionKey"); } set { Set("PermissionKey", value); } }
        }

        public class LabelsDataTable : RGTDataTable<PlainRow>
        {
            /// <summary>
            /// The key is ReaderID and CardCode together, so a card has at most one row per reader;
            /// LabelId is not part of the key.
            /// </summary>
            public LabelsDataTable() : base("Labels", b => new PlainRow(b), 2, "ReaderID", typeof(string), "CardCode", typeof(string), "LabelId", typeof(int))
            {
            }
        }

        public class TranslationsDataTable : RGTDataTable<TranslationsRow>
        {
            /// <summary>
            /// TranslId and LangID form the key, so a TranslId may appear once per language.
            /// </summary>
            public TranslationsDataTable() : base("Translations", b => new TranslationsRow(b), 2, "TranslId", typeof(int), "LangID", typeof(int),
                "TranslationLine1", typeof(string), "TranslationLine2", typeof(string))
            {
            }
        }

        public class TranslationsRow : RGTDataRow
        {
            internal TranslationsRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Only the two text lines have accessors; TranslId and LangID are read by column name.
            /// </summary>
            public string TranslationLine1 { get { return Get<string>("TranslationLine1"); } set { Set("TranslationLine1", value); } }
            public string TranslationLine2 { get { return Get<string>("TranslationLine2"); } set { Set("TranslationLine2", value); } }
        }

        public class TourComparisonsDataTable : RGTDataTable<TourComparisonsRow>
        {
            /// <summary>
            /// There is no key, so comparison rows for the same tour and card may repeat.
            /// </summary>
            public TourComparisonsDataTable() : base("TourComparisons", b => new TourComparisonsRow(b), 0, "TourId", typeof(int), "Date", typeof(DateTime),
                "TimePlanned", typeof(DateTime), "CardCode", typeof(string), "TimeActual", typeof(DateTime), "GuardOnDuty", typeof(string),
                "Reader", typeof(string), "ComparisonResult", typeof(string))
            {
            }
        }

        public class TourComparisonsRow : RGTDataRow
        {
            internal TourComparisonsRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// This is the only typed accessor; the other columns are read by column name.
            /// </summary>
            public DateTime Date { get { return Get<DateTime>("Date"); } set { Set("Date", value); } }
        }
    }
}
