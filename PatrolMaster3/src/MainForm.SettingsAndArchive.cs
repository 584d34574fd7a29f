/*
 * Replaces the cards, card types, tours, tour visits, readers and operators in the database with
 * the contents of an XML DataSet file. It also sets a selected card's type to 5 while logging a
 * ChangeHistory row, deletes or exports EventsHistory rows by date, and answers card lookups
 * against the in-memory rGTDataSet. Each database step gets its connection from
 * GetDatabaseConnection and opens it only when it is not already open. OleDb binds command
 * parameters by position, not by name, so each run of Parameters.Add must follow the placeholder
 * order in its SQL. Handlers that change the database end by calling UnloadAllData, FillDataSets,
 * UpdateTreeView and RefreshWindows, so the tree and windows show what the database now holds.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Data.Odbc;
using System.Resources;
using System.Threading;
using System.Drawing.Printing;
using System.Net.NetworkInformation;
using PatrolMaster3.Strings;
using System.Xml;
using PatrolMasterProxy;
using System.Data.OleDb;
using PatrolMaster3.Forms;
using Microsoft.Win32;
using System.Data.Common;
using System.Security.Permissions;

namespace PatrolMaster3
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Backing field for DoNotDisturb. Because it is static, one value is shared by every
        /// MainForm instance and by the static members.
        /// </summary>
        private static bool _busyDoNotDisturb = false;
        /// <summary>
        /// Delegate type for a method that takes a progress value as an int.
        /// </summary>
        delegate void  SetProgressCallback(int prBarValue);
        private static readonly string DEMO = "demo.rgt";
        /// <summary>
        /// Created once, when MainForm's static fields are initialized.
        /// </summary>
        private static PrinterSettings _defaultPrinterSettings = new PrinterSettings();
        /// <summary>
        /// Public and static, so any code can read or replace this value.
        /// </summary>
        public static string pkOrGuards = "Guards";

        /// <summary>
        /// Runs only after a Yes on the confirmation and a chosen file. It empties seven tables and
        /// then rebuilds six of them from the file. EventsHistory is emptied, but nothing is
        /// written back to it.
        /// </summary>
        private void importujUstawieniaSystemu(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();
            PatrolMaster3TaskProgress ptp;
            OleDbCommand cmd;
            OpenFileDialog oFD = new OpenFileDialog();
            oFD.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            oFD.Filter = Misc.s371;
            oFD.Title = Misc.s373;
            if (MessageBox.Show(Misc.s374, Misc.s245, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (oFD.ShowDialog() == DialogResult.OK)
                {
                    // The progress window is shown modelessly and is updated by hand after each
                    // step below.
                    ptp = new PatrolMaster3TaskProgress(Misc.s375, Misc.s376, BackgroundTask.OTHER_LONG_TASK);
                    ptp.Show();
                    XmlReaderSettings xrs = new XmlReaderSettings();
                    // DTD processing is prohibited and there is no resolver. A file that contains
                    // a DTD makes XmlReader throw, and no external resource is fetched while
                    // reading.
                    xrs.DtdProcessing = DtdProcessing.Prohibit;
                    xrs.XmlResolver = null;
                    using (XmlReader xr = XmlReader.Create(oFD.FileName, xrs))
                    {
                        // ReadSchema builds the tables from the schema stored in the file itself.
                        // Table and column names therefore come from the file, and the loops below
                        // look the tables up by those names.
                        ds.ReadXml(xr, XmlReadMode.ReadSchema);
                    }
                    // The typed tables are emptied so each can serve as a one-row staging area in
                    // the loops below.
                    rGTDataSet.Cards.Clear();
                    rGTDataSet.CardTypes.Clear();
                    rGTDataSet.Tours.Clear();
                    rGTDataSet.ToursVisits.Clear();
                    rGTDataSet.Readers.Clear();
                    rGTDataSet.Operators.Clear();
                    // Turned off so rows copied into the typed tables are not checked against
                    // their constraints. It is turned back on only after the reload at the end.
                    rGTDataSet.EnforceConstraints = false;
                    OleDbConnection objConnection = GetDatabaseConnection();
                    if (objConnection.State != ConnectionState.Open)
                    {
                        objConnection.Open();
                    }
                    // Deletes run in the order EventsHistory, ToursVisits, Cards, CardTypes,
                    // Readers, Tours, Operators. Progress steps by 10 from 0 to 50 along the way.
                    cmd = new OleDbCommand("DELETE FROM EventsHistory", objConnection);
                    ptp.RefreshProgress(0);
                    ptp.RefreshMessage(Misc.s377);
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    ptp.RefreshProgress(10);
                    // Each Thread.Sleep(500) blocks the UI thread that runs this handler for half
                    // a second between steps.
                    Thread.Sleep(500);
                    cmd = new OleDbCommand("DELETE FROM ToursVisits", objConnection);
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    cmd = new OleDbCommand("DELETE FROM Cards", objConnection);
                    ptp.RefreshMessage(Misc.s378);
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    ptp.RefreshProgress(20);
                    Thread.Sleep(500);
                    cmd = new OleDbCommand("DELETE FROM CardTypes", objConnection);
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    ptp.RefreshProgress(30);
                    cmd = new OleDbCommand("DELETE FROM Readers", objConnection);
                    Thread.Sleep(500);
                    ptp.RefreshMessage(Misc.s380);
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    ptp.RefreshProgress(40);
                    Thread.Sleep(500);
                    cmd = new OleDbCommand("DELETE FROM Tours", objConnection);
                    ptp.RefreshMessage(Misc.s381);
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    ptp.RefreshProgress(50);
                    Thread.Sleep(500);
                    cmd = new OleDbCommand("DELETE FROM Operators", objConnection);
                    ptp.RefreshMessage(Misc.s382);
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    // The title changes for the insert phase while progress stays at 50.
                    ptp.RefreshTitle(Misc.s387);
                    Thread.Sleep(500);

                    ptp.RefreshMessage(Misc.s383);
                    // Each source row is copied into the emptied typed table, read back as row 0
                    // to get typed properties, inserted, and then cleared. The table therefore
                    // holds one row at a time, and index 0 is the row just copied.
                    foreach (DataRow dr1 in ds.Tables["CardTypes"].Rows)
                    {
                        rGTDataSet.CardTypes.ImportRow(dr1);
                        RGTDataSet.CardTypesRow r = rGTDataSet.CardTypes[0];
                        this.InsertNewCardTypeToDB(r.CardType, r.Description);
                        rGTDataSet.CardTypes.Clear();
                    }
                    // Cards are written after card types, visits after tours, and readers after
                    // tours. Rows that carry a CardType or TourID are therefore written after the
                    // rows with those values.
                    foreach (DataRow dr1 in ds.Tables["Cards"].Rows)
                    {
                        rGTDataSet.Cards.ImportRow(dr1);
                        RGTDataSet.CardsRow cr = rGTDataSet.Cards[0];
                        this.InsertNewCardToDB(cr);
                        rGTDataSet.Cards.Clear();
                    }
                    ptp.RefreshProgress(60);
                    Thread.Sleep(500);
                    ptp.RefreshMessage(Misc.s385);

                    foreach (DataRow dr1 in ds.Tables["Tours"].Rows)
                    {
                        rGTDataSet.Tours.ImportRow(dr1);
                        RGTDataSet.ToursRow tr = rGTDataSet.Tours[0];
                        this.InsertNewTourToDB(tr.TourID, tr.Description, tr.Comment1, tr.Comment2, tr.Comment3, tr.Comment4, tr.Photo);
                        rGTDataSet.Tours.Clear();
                    }
                    ptp.RefreshProgress(70);
                    foreach (DataRow dr1 in ds.Tables["ToursVisits"].Rows)
                    {
                        rGTDataSet.ToursVisits.ImportRow(dr1);
                        RGTDataSet.ToursVisitsRow tvr = rGTDataSet.ToursVisits[0];
                        this.InsertNewTourVisitToDB(tvr);
                        rGTDataSet.ToursVisits.Clear();
                    }
                    ptp.RefreshProgress(80);
                    Thread.Sleep(500);
                    ptp.RefreshMessage(Misc.s384);

                    foreach (DataRow dr1 in ds.Tables["Readers"].Rows)
                    {
                        rGTDataSet.Readers.ImportRow(dr1);
                        RGTDataSet.ReadersRow rr = rGTDataSet.Readers[0];
                        this.InsertNewReaderToDB(rr);
                        rGTDataSet.Readers.Clear();
                    }
                    ptp.RefreshProgress(90);
                    Thread.Sleep(500);
                    ptp.RefreshMessage(Misc.s386);
                    foreach (DataRow dr1 in ds.Tables["Operators"].Rows)
                    {
                        rGTDataSet.Operators.ImportRow(dr1);
                        RGTDataSet.OperatorsRow rr = rGTDataSet.Operators[0];
                        this.InsertNewOperatorToDB(rr);
                        rGTDataSet.Operators.Clear();
                    }
                    ptp.RefreshProgress(100);
                    Thread.Sleep(500);
                    ptp.Close();
                    ptp.Dispose();
                    MessageBox.Show(Misc.s388, Misc.s066, MessageBoxButtons.OK);
                    // The in-memory data is reloaded from the database, so anything an insert
                    // helper could not store is absent here too.
                    UnloadAllData();
                    FillDataSets();
                    UpdateTreeView();
                    RefreshWindows();
                    // Re-enabled only after FillDataSets has reloaded the tables from the
                    // database.
                    rGTDataSet.EnforceConstraints = true;
                    ds.Dispose();
                }
            }
        }

        /// <summary>
        /// Writes one operator through a positional VALUES list, so the three parameters must match
        /// the column order of Operators. The insert has no try/catch, so a failure here propagates
        /// out of the import handler.
        /// </summary>
        private void InsertNewOperatorToDB(RGTDataSet.OperatorsRow dr1)
        {
            OleDbConnection odbcConnection = GetDatabaseConnection();
            if (odbcConnection.State != ConnectionState.Open)
            {
                odbcConnection.Open();
            }
            OleDbCommand cmd = new OleDbCommand("INSERT INTO Operators VALUES(@USRNAME, @PASSWD, @PERMKEY)", odbcConnection);
            cmd.Parameters.Add("@USRNAME", OleDbType.Char).Value = dr1.Username;
            // If reading Password throws, as a typed row does when that column holds no value, an
            // empty string is stored instead.
            try
            {
                cmd.Parameters.Add("@PASSWD", OleDbType.Char).Value = dr1.Password;
            }
            catch 
            {
                cmd.Parameters.Add("@PASSWD", OleDbType.Char).Value = string.Empty;
            }
            cmd.Parameters.Add("@PERMKEY", OleDbType.Char).Value = dr1.PermissionKey;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// A failure on this insert is shown, the reader is skipped and the import carries on.
        /// </summary>
        private void InsertNewReaderToDB(RGTDataSet.ReadersRow dr1)
        {
            OleDbConnection odbcConnection = GetDatabaseConnection();
            if (odbcConnection.State != ConnectionState.Open)
            {
                odbcConnection.Open();
            }
            // Naming the columns frees this insert from the table's column order, but the
            // parameters still bind by position to the VALUES list.
            OleDbCommand cmd = new OleDbCommand("INSERT INTO Readers(ModelType, ReaderID, Description,  BatteryType, BackLightPct, TourID, Comment1, Comment2, Comment3, Comment4) VALUES(@MODELT, @RDRID, @DESCR, @BATTYPE, @BCKLGHTPCT, @TRID, @CMT1, @CMT2, @CMT3, @CMT4)", odbcConnection);
            cmd.Parameters.Add("@MODELT", OleDbType.Integer).Value = dr1.ModelType;
            cmd.Parameters.Add("@RDRID", OleDbType.Char).Value = dr1.ReaderId;
            cmd.Parameters.Add("@DESCR", OleDbType.Char).Value = dr1.Description;
            cmd.Parameters.Add("@BATTYPE", OleDbType.Integer).Value = dr1.BatteryType;
            cmd.Parameters.Add("@BCKLGHTPCT", OleDbType.Integer).Value = dr1.BackLightPct;
            cmd.Parameters.Add("@TRID", OleDbType.Integer).Value = dr1.TourID;
            cmd.Parameters.Add("@CMT1", OleDbType.Char).Value = dr1.Comment1;
            cmd.Parameters.Add("@CMT2", OleDbType.Char).Value = dr1.Comment2;
            cmd.Parameters.Add("@CMT3", OleDbType.Char).Value = dr1.Comment3;
            cmd.Parameters.Add("@CMT4", OleDbType.Char).Value = dr1.Comment4;
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Failures are shown just as for readers. The positional VALUES ties this insert to
        /// the column order of ToursVisits.
        /// </summary>
        private void InsertNewTourVisitToDB(RGTDataSet.ToursVisitsRow dr1)
        {
            OleDbConnection odbcConnection = GetDatabaseConnection();
            if (odbcConnection.State != ConnectionState.Open)
            {
                odbcConnection.Open();
            }
            OleDbCommand cmd = new OleDbCommand("INSERT INTO ToursVisits VALUES(@TVVISITID, @TOURID, @VISITTIME, @CRDCODE)", odbcConnection);
            // The visit keeps the ToursVisitId it had in the file rather than receiving a new one.
            cmd.Parameters.Add("@TVVISITID", OleDbType.Integer).Value = dr1.ToursVisitId;
            cmd.Parameters.Add("@TOURID", OleDbType.Integer).Value = dr1.TourID;
            cmd.Parameters.Add("@VISITTIME", OleDbType.Date).Value = dr1.VisitDate;
            cmd.Parameters.Add("@CRDCODE", OleDbType.Char).Value = dr1.CardCode;
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The card is written with DateTime.Now as its date value, so any dates the file held for
        /// it are not carried over. Failures are not caught here.
        /// </summary>
        private void InsertNewCardToDB(RGTDataSet.CardsRow dr1)
        {
            OleDbConnection objCon = GetDatabaseConnection();
            if (objCon.State != ConnectionState.Open)
            {
                objCon.Open();
            }
            OleDbCommand cmd = new OleDbCommand("INSERT INTO CARDS(CardCode, Description_Line_1, Description_Line_2, CardType, DateAdded, DateModified) VALUES (@CRDCODE, @LINE1, @LINE2, @CRDTYPE, @DATEADD, @DATEADD)", objCon);
            cmd.Parameters.Add("@CRDCODE", OleDbType.Char).Value = dr1.CardCode;
            cmd.Parameters.Add("@LINE1", OleDbType.Char).Value = dr1.Description_Line_1;
            cmd.Parameters.Add("@LINE2", OleDbType.Char).Value = dr1.Description_Line_2;
            cmd.Parameters.Add("@CRDTYPE", OleDbType.Integer).Value = dr1.CardType;
            cmd.Parameters.Add("@DATEADD", OleDbType.Date).Value = DateTime.Now;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Takes plain values rather than a row. A failure propagates to the import handler.
        /// </summary>
        private void InsertNewCardTypeToDB(int crdType, string descr)
        {
            OleDbConnection objCon = GetDatabaseConnection();
            if (objCon.State != ConnectionState.Open)
            {
                objCon.Open();
            }
            OleDbCommand cmd = new OleDbCommand("INSERT INTO CardTypes(CardType,Description) Values(@CRDTYPE, @DESCR)", objCon);
            cmd.Parameters.Add("@CRDTYPE", OleDbType.Integer).Value = crdType;
            cmd.Parameters.Add("@DESCR", OleDbType.Char).Value = descr;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Context-menu handler. The selected tree node's Tag must hold a CardsRow, and the cast
        /// throws for any other tag. On Yes, the card goes through MoveCardToArchive, and only a
        /// true result triggers the reload.
        /// </summary>
        private void moveToToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RGTDataSet.CardsRow dr = (RGTDataSet.CardsRow)treeView1.SelectedNode.Tag;
            OleDbConnection objConnection = GetDatabaseConnection();
            if (objConnection.State != ConnectionState.Open)
            {
                objConnection.Open();
            }
            // The connection is opened before the prompt, so answering No leaves it open.
            if (MessageBox.Show(String.Format(Misc.s396, Environment.NewLine), Misc.s245, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (this.MoveCardToArchive(objConnection, dr) == true)
                {
                    UnloadAllData();
                    RefreshWindows();
                    FillDataSets();
                    UpdateTreeView();
                }
            }
        }

        /// <summary>
        /// Sets the card's CardType to 5 and then appends a ChangeHistory row describing that
        /// change. It returns true when both commands have run. On any exception it shows the
        /// message and returns false, so callers skip their reload.
        /// </summary>
        private bool MoveCardToArchive(OleDbConnection con, RGTDataSet.CardsRow cr)
        {
            try
            {
                string cmdText = "UPDATE Cards SET CardType=5 WHERE CardCode=CCODE";
                OleDbCommand cmd = new OleDbCommand(cmdText, con);
                cmd.Parameters.Add("@CCODE", OleDbType.Char).Value = cr.CardCode;
                cmd.ExecuteNonQuery();
                // The new ChangeId is one above the value GetMaxChangeHistId returns. For example,
                // 41 gives a ChangeId of 42.
                int maxid = GetMaxChangeHistId(con);
                maxid++;
                // A one-byte array, written for both photo columns when the card has no photo.
                byte[] pBrak = new byte[1];
                OleDbCommand cmd1 = new OleDbCommand("INSERT INTO ChangeHistory(ChangeId, CardCode, DateOfChange, OldDescr_1, Old_Descr_2, New_Descr_1, New_Descr_2, Old_Comment1, Old_Comment2, Old_Comment3, Old_Comment4, New_Comment1, New_Comment2, New_Comment3, New_Comment4, Old_Photo, New_Photo, Old_Card_Type, New_Card_Type) VALUES(CHGID,CCODE,DOFCHG,OLDDESCR1,OLDDESCR2,NEWDESCR1,NEWDESCR2,OLDCOM1,OLDCOM2,OLDCOM3,OLDCOM4,NEWCOM1,NEWCOM2,NEWCOM3, NEWCOM4, OLDPHOTO, NEWPHOTO, OLDCTYPE, NCTYPE)", con);
                cmd1.Parameters.Add("@CHGID", OleDbType.Integer).Value = maxid;
                cmd1.Parameters.Add("@CCODE", OleDbType.VarWChar).Value = cr.CardCode;
                cmd1.Parameters.Add("@DOFCHG", OleDbType.Date).Value = DateTime.Now;
                // Old and new descriptions, comments and photos receive the same values, because
                // only the card type changes.
                cmd1.Parameters.Add("@OLDDESCR1", OleDbType.VarWChar).Value = cr.Description_Line_1;
                cmd1.Parameters.Add("@OLDDESCR2", OleDbType.VarWChar).Value = cr.Description_Line_2;
                cmd1.Parameters.Add("@NEWDESCR1", OleDbType.VarWChar).Value = cr.Description_Line_1;
                cmd1.Parameters.Add("@NEWDESCR2", OleDbType.VarWChar).Value = cr.Description_Line_2;
                cmd1.Parameters.Add("@OLDCOM1", OleDbType.VarWChar).Value = cr.Comment1;
                cmd1.Parameters.Add("@OLDCOM2", OleDbType.VarWChar).Value = cr.Comment2;
                cmd1.Parameters.Add("@OLDCOM3", OleDbType.VarWChar).Value = cr.Comment3;
                cmd1.Parameters.Add("@OLDCOM4", OleDbType.VarWChar).Value = cr.Comment4;
                cmd1.Parameters.Add("@NEWCOM1", OleDbType.VarWChar).Value = cr.Comment1;
                cmd1.Parameters.Add("@NEWCOM2", OleDbType.VarWChar).Value = cr.Comment2;
                cmd1.Parameters.Add("@NEWCOM3", OleDbType.VarWChar).Value = cr.Comment3;
                cmd1.Parameters.Add("@NEWCOM4", OleDbType.VarWChar).Value = cr.Comment4;
                if (cr.Photo != null)
                {
                    cmd1.Parameters.Add("@OLDPHOTO", OleDbType.LongVarBinary).Value = cr.Photo;
                }
                else
                {
                    cmd1.Parameters.Add("@OLDPHOTO", OleDbType.LongVarBinary).Value = pBrak;
                }
                if (cr.Photo != null)
                {
                    cmd1.Parameters.Add("@NEWPHOTO", OleDbType.LongVarBinary).Value = cr.Photo;
                }
                else
                {
                    cmd1.Parameters.Add("@NEWPHOTO", OleDbType.LongVarBinary).Value = pBrak;
                }

                // Card types are stored as text here. The old type becomes its trimmed decimal
                // string, so 3 becomes "3", and the new type is always "5".
                cmd1.Parameters.Add("@OLDCTYPE", OleDbType.Char).Value = cr.CardType.ToString().Trim();
                cmd1.Parameters.Add("@NCTYPE", OleDbType.Char).Value = "5";
                cmd1.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same flow as moveToToolStripMenuItem_Click, but the prompt uses Misc.s400.
        /// </summary>
        private void moveToArchiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RGTDataSet.CardsRow dr = (RGTDataSet.CardsRow)treeView1.SelectedNode.Tag;
            OleDbConnection objConnection = GetDatabaseConnection();
            if (objConnection.State != ConnectionState.Open)
            {
                objConnection.Open();
            }
            if (MessageBox.Show(String.Format(Misc.s400, Environment.NewLine), Misc.s245, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (this.MoveCardToArchive(objConnection, dr) == true)
                {
                    UnloadAllData();
                    RefreshWindows();
                    FillDataSets();
                    UpdateTreeView();
                }
            }
        }

        /// <summary>
        /// Compares crdType with the type FindArchiveCtype returns for evDate and cCode. A non-zero
        /// result decides the answer on its own. A zero result falls back to the card's current
        /// type in rGTDataSet, and an unknown card then gives false. Example: crdType 3 against a
        /// result of 5 gives false; against a result of 0 and a current type of 3 it gives true.
        /// </summary>
        internal static bool IsThisCardTypeRead(int crdType, DateTime evDate, string cCode)
        {
            int ctype = FindArchiveCtype(evDate, cCode);
            if (ctype == crdType)
            {
                return true;
            }
            else if (ctype == 0)
            {
                RGTDataSet.CardsRow cr = rGTDataSet.Cards.FindByCardCode(cCode);
                if (cr == null)
                {
                    return false;
                }
                if (cr.CardType == crdType)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            return false;
        }

        /// <summary>
        /// Same flow again, with Misc.s401 as the prompt.
        /// </summary>
        private void moveToArchiveToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            RGTDataSet.CardsRow dr = (RGTDataSet.CardsRow)treeView1.SelectedNode.Tag;
            OleDbConnection objConnection = GetDatabaseConnection();
            if (objConnection.State != ConnectionState.Open)
            {
                objConnection.Open();
            }
            if (MessageBox.Show(String.Format(Misc.s401, Environment.NewLine), Misc.s245, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (this.MoveCardToArchive(objConnection, dr) == true)
                {
                    UnloadAllData();
                    RefreshWindows();
                    FillDataSets();
                    UpdateTreeView();
                }
            }
        }

        /// <summary>
        /// Asks for a cutoff date and passes it to DeleteOldestEvents, which asks its own
        /// confirmation. After OK here, the reload runs whether or not any rows were deleted.
        /// </summary>
        private void deleteOldestEventsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EnterDateForDeleting_Events edfd = new EnterDateForDeleting_Events();

            if (edfd.ShowDialog() == DialogResult.OK)
            {
                DeleteOldestEvents(edfd.DeletionDate);
                edfd.Close();
                edfd.Dispose();
                UnloadAllData();
                RefreshWindows();
                FillDataSets();
                UpdateTreeView();
            }
        }

        /// <summary>
        /// Counts, then deletes, the EventsHistory rows dated strictly before _date, so an event
        /// exactly at the cutoff stays. Both messages show the count taken before the delete; for
        /// example, 120 older events make the prompt show 120.
        /// </summary>
        private static void DeleteOldestEvents(DateTime _date)
        {
            int iRows;
            OleDbConnection objConnection = GetDatabaseConnection();
            if (objConnection.State != ConnectionState.Open)
            {
                objConnection.Open();
            }
            OleDbCommand cmd = new OleDbCommand("SELECT Count(Date) FROM EventsHistory WHERE Date<@DELETIONDATE", objConnection);
            cmd.Parameters.Add("@DELETIONDATE", OleDbType.Date).Value = _date;
            // Count(Date) skips rows whose Date is null, and the DELETE's comparison excludes
            // those same rows.
            iRows = (int)cmd.ExecuteScalar();
            if (MessageBox.Show(String.Format(Misc.s408, iRows, Environment.NewLine), Misc.s245, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                OleDbCommand cmdDeleteOldestEvents = new OleDbCommand("DELETE FROM EventsHistory WHERE Date<@DELETIONDATE", objConnection);
                cmdDeleteOldestEvents.Parameters.Add("@DELETIONDATE", OleDbType.Date).Value = _date;
                cmdDeleteOldestEvents.ExecuteNonQuery();
                MessageBox.Show(String.Format(Misc.s409, iRows, MessageBoxButtons.OK));
            }
        }

        /// <summary>
        /// Returns the earliest Date in EventsHistory. If the query fails, it returns the current
        /// time instead. This includes an empty table, where MIN gives DBNull and the cast to
        /// DateTime throws.
        /// </summary>
        internal static DateTime GetTheOldestEventDate()
        {
            DateTime dt = DateTime.Now;
            try
            {
                OleDbConnection objConnection = GetDatabaseConnection();
                if (objConnection.State != ConnectionState.Open)
                {
                    objConnection.Open();
                }
                OleDbCommand cmd = new OleDbCommand("SELECT MIN(Date) FROM EventsHistory", objConnection);
                dt = (DateTime)cmd.ExecuteScalar();
            }
            catch
            {
                return dt;
            }
            return dt;
        }

        /// <summary>
        /// Exports the events in the chosen range to an XML file that includes its schema. Both
        /// bounds are inclusive. The date-range dialog is disposed in the finally block however the
        /// handler ends.
        /// </summary>
        private void exportEventsHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PatrolMaster3TaskProgress ptp;
            SaveFileDialog sfd;
            SelectEventsDateRange sEDR = new SelectEventsDateRange();
            try
            {
                if (sEDR.ShowDialog() == DialogResult.OK)
                {
                    sfd = new SaveFileDialog();
                    sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    sfd.Filter = Misc.s402;
                    sfd.Title = Misc.s403;
                    string cmdText;
                    OleDbDataAdapter da;
                    DataSet ds = new DataSet();

                    OleDbConnection objConnection = GetDatabaseConnection();
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        ptp = new PatrolMaster3TaskProgress(Misc.s404, Misc.s066, BackgroundTask.OTHER_LONG_TASK);
                        ptp.Show();
                        if (objConnection.State != ConnectionState.Open)
                        {
                            objConnection.Open();
                        }
                        cmdText = "SELECT * FROM EventsHistory WHERE Date>=@DATEFROM AND Date<=@DATETO";
                        da = new OleDbDataAdapter(cmdText, objConnection);
                        da.SelectCommand.Parameters.Add("@DATEFROM", OleDbType.Date).Value = sEDR.DateFrom;
                        da.SelectCommand.Parameters.Add("@DATETO", OleDbType.Date).Value = sEDR.DateTo;
                        ptp.RefreshProgress(0);
                        ptp.RefreshMessage(Misc.s404);
                        // Inside the written file, the table is named EventsHistory.
                        da.Fill(ds, "EventsHistory");
                        da.Dispose();
                        Thread.Sleep(500);
                        ptp.RefreshProgress(50);
                        ptp.RefreshMessage(Misc.s394);
                        // WriteSchema stores the schema in the file, so the file can be read back
                        // with XmlReadMode.ReadSchema, as the import does.
                        ds.WriteXml(sfd.FileName, XmlWriteMode.WriteSchema);
                        ptp.RefreshProgress(100);
                        Thread.Sleep(500);
                        ptp.Close();
                        ptp.Dispose();
                        MessageBox.Show(Misc.s405, Misc.s066, MessageBoxButtons.OK);
                        ds.Dispose();
                    }
                }
            }
            finally
            {
                sEDR.Dispose();
            }
        }
        internal static bool DoNotDisturb
        {
            get
            {
                return _busyDoNotDisturb;
            }
            set
            {
                _busyDoNotDisturb = value;
            }
        }

        private void one_specialCardMenuStrip_Opening(object sender, CancelEventArgs e)
        {

        }

        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Looks the code up in the in-memory Cards table, not in the database, so the answer
        /// reflects the last FillDataSets. An unmatched code gives false.
        /// </summary>
        internal static bool CheckIfCardIsKnown(string crCode)
        {
            RGTDataSet.CardsRow cr = rGTDataSet.Cards.FindByCardCode(crCode);
            if (cr == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

            
        private void one_readerMenuStrip_Opening(object sender, CancelEventArgs e)
        {

        }
    }
}
