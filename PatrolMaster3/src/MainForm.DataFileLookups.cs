using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace PatrolMaster3
{
    /// <summary>
    /// Lookups and writes on the data file open now. Battery types, backlight values, card types of
    /// guards and the change history are read from the file, since the data set does not keep them
    /// filled.
    /// </summary>
    public partial class MainForm : Form
    {
        public enum CardTypes
        {
            GUARD = 1,
            CHECKPOINT = 2,
            SYS_EVENT = 3,
            MASTER_GUARD = 4,
            ARCHIVE_GUARD = 5
        }

        /// <summary>
        /// File > New: makes a data file with the tables and seed rows of a new one and opens it
        /// as OpenDataFile does.
        /// </summary>
        public void CreateDataFile()
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            sfd.Filter = Strings.Misc.s001;
            if (sfd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            DisableButtons();
            UnloadData();
            SetWaitCursor(true);
            try
            {
                AccessDatabaseTools.CreateAccessDB(sfd.FileName);
                if (CheckAuthorization(sfd.FileName) && LoadData(sfd.FileName))
                {
                    AddToRecentFiles(sfd.FileName, false);
                    DataFileName = sfd.FileName;
                    UpdateTView();
                    EnableButtons();
                }
            }
            finally
            {
                SetWaitCursor(false);
            }
        }

        /// <summary>
        /// Runs one statement on the data file open now, its values bound in order; the first
        /// value it selects, if any.
        /// </summary>
        internal static object QueryValue(string sql, params object[] values)
        {
            OleDbConnection con = GetDatabaseConnection();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            OleDbCommand cmd = new OleDbCommand(sql, con);
            foreach (object value in values)
            {
                cmd.Parameters.AddWithValue("?", value);
            }
            return cmd.ExecuteScalar();
        }

        public static string FindBatteryType(int batteryType)
        {
            return QueryValue("SELECT Description FROM BatteryTypes WHERE BatteryType = ?", batteryType) as string;
        }

        public static object FindBacklightPCT(int backLightId)
        {
            return QueryValue("SELECT BackLightPct FROM BackLightValues WHERE BackLightId = ?", backLightId);
        }

        public static string FindTourDescription(int tourId)
        {
            RGTDataSet.ToursRow tour = rGTDataSet.Tours.FindByTourID(tourId);
            return tour == null ? string.Empty : tour.Description;
        }

        public static string FindReaderName(string readerId)
        {
            RGTDataSet.ReadersRow reader = rGTDataSet.Readers.FindByReaderId(readerId);
            return reader == null ? string.Empty : reader.Description;
        }

        /// <summary>
        /// The tour a new reader gets: the default tour.
        /// </summary>
        public static int FindTourId()
        {
            return 1;
        }

        public static bool IsGuard(string cardCode)
        {
            object cardType = QueryValue("SELECT CardType FROM Cards WHERE CardCode = ?", cardCode);
            return cardType != null && Convert.ToInt32(cardType) == (int)CardTypes.GUARD;
        }

        /// <summary>
        /// The card's type before it was archived, when the event precedes the archiving; 0 when
        /// there is no such archive record.
        /// </summary>
        public static int FindArchiveCtype(DateTime evDate, string cardCode)
        {
            object oldType = QueryValue("SELECT Old_Card_Type FROM ChangeHistory WHERE CardCode = ? AND New_Card_Type = '5' AND DateOfChange > ? ORDER BY DateOfChange",
                cardCode, evDate);
            return oldType == null ? 0 : int.Parse(oldType.ToString());
        }

        /// <summary>
        /// "Line 1 Line 2" of the card when it counted as that type at that date; empty otherwise
        /// and for the codes below 15, which stand for events.
        /// </summary>
        public static string FindCardIdentifierName(DateTime evDate, string cardCode, int cardType)
        {
            if (!IsThisCardTypeRead(cardType, evDate, cardCode))
            {
                return string.Empty;
            }
            return FindCardIdentifierName(cardCode, -1);
        }

        /// <summary>
        /// As above, for the card's type now; a type of -1 takes any type.
        /// </summary>
        public static string FindCardIdentifierName(string cardCode, int cardType)
        {
            RGTDataSet.CardsRow card = rGTDataSet.Cards.FindByCardCode(cardCode);
            if (card == null || (cardType != -1 && card.CardType != cardType) || Convert.ToInt64(card.CardCode, 16) < 15L)
            {
                return string.Empty;
            }
            return card.Description_Line_1 + " " + card.Description_Line_2;
        }

        public static int GetMaxChangeHistId(OleDbConnection con)
        {
            object maxId = new OleDbCommand("SELECT MAX(ChangeId) FROM ChangeHistory", con).ExecuteScalar();
            return maxId is DBNull ? 0 : (int)maxId;
        }

        /// <summary>
        /// Records a card's change in ChangeHistory, as MoveCardToArchive does.
        /// </summary>
        public static void InsChangeRecord(OleDbConnection con, string cardCode, string oldDescr1, string oldDescr2, string newDescr1, string newDescr2,
            string oldComment1, string oldComment2, string oldComment3, string oldComment4, byte[] oldPhoto, short oldCardType,
            string newComment1, string newComment2, string newComment3, string newComment4, byte[] newPhoto, short newCardType)
        {
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            OleDbCommand cmd = new OleDbCommand("INSERT INTO ChangeHistory(ChangeId, CardCode, DateOfChange, OldDescr_1, Old_Descr_2, New_Descr_1, New_Descr_2, Old_Comment1, Old_Comment2, Old_Comment3, Old_Comment4, New_Comment1, New_Comment2, New_Comment3, New_Comment4, Old_Photo, New_Photo, Old_Card_Type, New_Card_Type) VALUES(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", con);
            object[] values = { GetMaxChangeHistId(con) + 1, cardCode, DateTime.Now, oldDescr1, oldDescr2, newDescr1, newDescr2,
                oldComment1, oldComment2, oldComment3, oldComment4, newComment1, newComment2, newComment3, newComment4,
                oldPhoto ?? new byte[1], newPhoto ?? new byte[1], oldCardType.ToString(), newCardType.ToString() };
            foreach (object value in values)
            {
                cmd.Parameters.AddWithValue("?", value);
            }
            cmd.ExecuteNonQuery();
        }

        public static void UpdateCardDataInDB(string cardCode, string descr1, string descr2, string comment1, string comment2, string comment3, string comment4,
            byte[] photo, short cardType, DateTime dateModified)
        {
            QueryValue("UPDATE Cards SET Description_Line_1 = ?, Description_Line_2 = ?, Comment1 = ?, Comment2 = ?, Comment3 = ?, Comment4 = ?, Photo = ?, CardType = ?, DateModified = ? WHERE CardCode = ?",
                descr1, descr2, comment1, comment2, comment3, comment4, photo, cardType, dateModified, cardCode);
        }

        private void InsertNewTourToDB(int tourId, string description, string comment1, string comment2, string comment3, string comment4, byte[] photo)
        {
            QueryValue("INSERT INTO Tours(TourID, Description, Comment1, Comment2, Comment3, Comment4, Photo) VALUES(?, ?, ?, ?, ?, ?, ?)",
                tourId, description, comment1, comment2, comment3, comment4, photo);
        }
    }
}
