/*
 * Each test runs the program's own data code against a fresh temporary .rgt file. The constructor
 * creates the file with CreateAccessDB and points the static Connection.ConnectionString at it
 * with an empty password. It also builds one connection that the adapters and data layers receive,
 * and Dispose closes that connection and deletes the file. The extern alias and the using aliases
 * select the program's own System.Data.OleDb types over the framework's types of the same names.
 */
extern alias pm3;
using System;
using System.IO;
using pm3::PatrolMaster3;
using pm3::PatrolMaster3.BusinessObjects;
using pm3::PatrolMaster3.DataLayer;
using pm3::PatrolMaster3.RGTDataSetTableAdapters;
using OleDbCommand = pm3::System.Data.OleDb.OleDbCommand;
using OleDbConnection = pm3::System.Data.OleDb.OleDbConnection;
using OleDbException = pm3::System.Data.OleDb.OleDbException;
using Xunit;

namespace PatrolMaster.Tests
{
    /// <summary>
    /// The data file through the program's own data code: a new file, its tables and adapters,
    /// the data layers, the password and compact.
    /// </summary>
    public class DataFileTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so the GUID gives each test its own file and
        /// no test sees another's rows.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), "data-" + Guid.NewGuid().ToString("N") + ".rgt");
        private readonly OleDbConnection _connection;
        private readonly RGTDataSet _data = new RGTDataSet();

        public DataFileTests()
        {
            AccessDatabaseTools.CreateAccessDB(_file);
            // The connection string is static, so it stays set process-wide until the next test's
            // constructor points it at that test's file.
            Connection.ConnectionString = Connection.GetConnectionString(_file, "");
            _connection = new OleDbConnection(Connection.ConnectionString);
        }

        public void Dispose()
        {
            // The connection is closed before the delete so that no handle to the file is left
            // open.
            _connection.Dispose();
            File.Delete(_file);
        }

        private T Adapter<T>() where T : System.ComponentModel.Component, new()
        {
            T adapter = new T();
            // Component, the type constraint, has no Connection property, so the property is set
            // by reflection. A T without a public Connection property makes GetProperty return
            // null, and this line then throws NullReferenceException.
            typeof(T).GetProperty("Connection").SetValue(adapter, _connection);
            return adapter;
        }

        [Fact]
        public void ANewFileHoldsTheSeedRows()
        {
            Adapter<CardTypesTableAdapter>().Fill(_data.CardTypes);
            Adapter<CardsTableAdapter>().Fill(_data.Cards);
            Adapter<ToursTableAdapter>().Fill(_data.Tours);
            Adapter<DatabaseInfoTableAdapter>().Fill(_data.DatabaseInfo);
            Assert.Equal("UnknownCard", _data.CardTypes.FindByCardType(99).Description);
            Assert.Equal(3, _data.Cards.FindByCardCode("000000000F").CardType);
            Assert.Equal(1, _data.Cards.FindByCardCode("----------").CardType);
            Assert.NotNull(_data.Tours.FindByTourID(1));
            Assert.Equal("False", _data.DatabaseInfo.Select("Key = 'encrypted'")[0]["Value"]);
            RGTDataSet.OperatorsDataTable admin = new OperatorsTableAdapter().GetDataByOperatorName("admin");
            Assert.Equal("ALL", admin[0].PermissionKey);
            Assert.Throws<InvalidCastException>(() => admin[0].Password);
        }

        [Fact]
        public void CardsAreAddedFoundEditedAndDeleted()
        {
            ControlPointDataLayer points = new ControlPointDataLayer { DbCon = _connection };
            Assert.True(points.AddControlPoint(new PatrolMasterControlPoint { CardCode = "0A004FE19E", Description1 = "Gate", Description2 = "North", CardType = 2, DateAdded = DateTime.Today, DateModified = DateTime.Today }));
            // The code is passed in lower case yet finds the point added in upper case, so the
            // lookup must not depend on letter case.
            Assert.Equal("North", points.GetControlPoint("0a004fe19e").Description2);

            CardsTableAdapter cards = Adapter<CardsTableAdapter>();
            // The filter is type 2, the type given to the point above, so the new card is among
            // the rows loaded.
            cards.FillByCardType(_data.Cards, 2);
            RGTDataSet.CardsRow card = _data.Cards.FindByCardCode("0A004FE19E");
            Assert.Null(card.Photo);
            Assert.Equal(DateTime.Today, card.DateAdded);
            card.Description_Line_1 = "Back gate";
            card.Photo = new byte[] { 1, 2, 3 };
            cards.Update(_data.Cards);
            Assert.Equal("Back gate", points.GetControlPoint("0A004FE19E").Description1);

            card.Delete();
            // The deletion reaches the file only through this second Update; afterwards
            // GetControlPoint gives null for the code.
            cards.Update(_data.Cards);
            Assert.Null(points.GetControlPoint("0A004FE19E"));
        }

        [Fact]
        public void ToursReadersAndEventsAreStoredAndRead()
        {
            new ControlPointDataLayer { DbCon = _connection }.AddControlPoint(new PatrolMasterControlPoint { CardCode = "0A004FDC5B", Description1 = "Hall", CardType = 2, DateAdded = DateTime.Today, DateModified = DateTime.Today });
            // Rows go in this order, with the card and the tour before the rows that name them,
            // because the file enforces its relations.
            RGTDataSet.ToursRow tour = _data.Tours.NewRow() as RGTDataSet.ToursRow;
            tour.TourID = 2;
            tour.Description = "Night";
            _data.Tours.Rows.Add(tour);
            Adapter<ToursTableAdapter>().Update(_data.Tours);
            // The visit time sits on 30 December 1899, the day zero on which the data code keeps
            // times of day.
            _data.ToursVisits.Rows.Add(1, 2, new DateTime(1899, 12, 30, 22, 15, 0), "0A004FDC5B");
            Adapter<ToursVisitsTableAdapter>().Update(_data.ToursVisits);
            _data.Readers.Rows.Add("Reader_Z", 1, "Demo_1", 1, 2, 2, null, null, null, null, false);
            Adapter<ReadersTableAdapter>().Update(_data.Readers);
            // This event falls inside the one-day range queried below, so exactly one read is
            // expected.
            _data.EventsHistory.Rows.Add(new DateTime(2026, 3, 15, 22, 16, 0), 0.5, 1, "Reader_Z", "0A004FDC5B", "----------");
            Adapter<EventsHistoryTableAdapter>().Update(_data.EventsHistory);

            Assert.Equal(1, new TourDataLayer { DbCon = _connection }.GetHowManyVisitPointsForTour(2));
            PatrolMasterReader reader = new ReaderDataLayer { DbCon = _connection }.GetReader("Reader_Z");
            Assert.Equal("Night", reader.Tour.TourDescription);
            EventsDataLayer events = new EventsDataLayer { DbCon = _connection };
            PatrolMasterEvent read = Assert.Single(events.GetControlPointsReads(reader, new DateTime(2026, 3, 15), new DateTime(2026, 3, 16)));
            Assert.Equal(new DateTime(2026, 3, 15, 22, 16, 0), read.EventDate);
            Assert.Empty(events.GetAllGuardsLogins(reader));
        }

        [Fact]
        public void ACheckpointOfATourCannotBeDeleted()
        {
            new ControlPointDataLayer { DbCon = _connection }.AddControlPoint(new PatrolMasterControlPoint { CardCode = "0A004FDC5B", CardType = 2, DateAdded = DateTime.Today, DateModified = DateTime.Today });
            _data.ToursVisits.Rows.Add(1, 1, new DateTime(1899, 12, 30, 22, 15, 0), "0A004FDC5B");
            Adapter<ToursVisitsTableAdapter>().Update(_data.ToursVisits);
            CardsTableAdapter cards = Adapter<CardsTableAdapter>();
            cards.Fill(_data.Cards);
            // The visit saved above names this card, so deleting the card breaks an enforced
            // relation.
            _data.Cards.FindByCardCode("0A004FDC5B").Delete();
            OleDbException refused = Assert.Throws<OleDbException>(() => cards.Update(_data.Cards));
            // -2147467259 is 0x80004005, Jet's general error, which the OleDb layer gives for any
            // SQLite constraint failure.
            Assert.Equal(-2147467259, refused.ErrorCode);
        }

        [Fact]
        public void ACompactSetsANewPassword()
        {
            // Compacting with "secret" gives the file that password. After that, both the empty
            // password used so far and a wrong one are refused at Open.
            AccessDatabaseTools.CompactAccessDB(Connection.ConnectionString, _file, false, "secret");
            Assert.Throws<OleDbException>(() => new OleDbConnection(Connection.GetConnectionString(_file, "")).Open());
            Assert.Throws<OleDbException>(() => new OleDbConnection(Connection.GetConnectionString(_file, "wrong")).Open());
            using (OleDbConnection opened = new OleDbConnection(Connection.GetConnectionString(_file, "secret")))
            {
                opened.Open();
                // The six seed card types survive the compact. ExecuteScalar must return an Int32
                // for this to pass, because a boxed long 6 would not equal the boxed int 6.
                Assert.Equal(6, new OleDbCommand("SELECT COUNT(*) FROM CardTypes", opened).ExecuteScalar());
            }
        }
    }
}
