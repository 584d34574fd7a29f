/*
 * Keeps the main form's data file, database schema, navigation tree and status bar in step with
 * the open database and the attached patrol reader. When a data file name is set, the window
 * title, the recent-files list and the shared connection string are updated, and then the
 * file-changed event is raised. The schema checks alter the ChangeHistory table through the shared
 * connection, and another check rebuilds EventsHistory without duplicate rows. UpdateTView then
 * reads the typed data set into seven fixed top-level tree nodes. Static members reach the single
 * form through _mainFormRef, so the constructor must run before any of them is used.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data.OleDb;
using PatrolMaster3.DataLayer;
using PatrolMasterProxy;
using System.Drawing.Imaging;
using Microsoft.Win32;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using PatrolMaster3.Forms;
using System.ComponentModel;
using PatrolMaster3.RGTDataSetTableAdapters;
namespace PatrolMaster3
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Starts as true, so the reader counts as unidentified until something sets it otherwise.
        /// </summary>
        private bool _readerIsNotIdentified = true;
        /// <summary>
        /// One options dialog is kept for the form's whole life, so the timer can check its
        /// IsLoading state and show it again instead of building a new one.
        /// </summary>
        SystemOptions _systOpt = new SystemOptions();
        RGTDataSetTableAdapters.CardsTableAdapter _cardsAdapter = new RGTDataSetTableAdapters.CardsTableAdapter();
        RGTDataSetTableAdapters.ToursTableAdapter _toursAdapter = new RGTDataSetTableAdapters.ToursTableAdapter();
        RGTDataSetTableAdapters.ReadersTableAdapter _readersAdapter = new RGTDataSetTableAdapters.ReadersTableAdapter();

        #region Checking version
         /// <summary>
         /// Brings ChangeHistory to the column layout this code expects, working one column at a
         /// time through ExistsFieldInChgHist and FieldIsTextual. The four description columns are
         /// always forced to text(30), whether they are added or already present. The comment,
         /// photo and card type columns are only added when missing, and a card type column is
         /// converted only when it fails the text probe. Any exception returns false, and the
         /// statements that already ran stay applied.
         /// </summary>
         bool CheckComplianceWith025Version(OleDbConnection con)
        {
            try {
                OleDbCommand cmd;
                if (!ExistsFieldInChgHist("OldDescr_1", con))
                {
                    cmd = new OleDbCommand("ALTER TABLE ChangeHistory ADD COLUMN OldDescr_1 text(30)", con);
                    cmd.ExecuteNonQuery();
                } else {
                    cmd = new OleDbCommand("ALTER TABLE ChangeHistory ALTER COLUMN OldDescr_1 text(30)", con);
                    cmd.ExecuteNonQuery();
                }
                if (!ExistsFieldInChgHist("Old_Descr_2", con))
                {
                    cmd = new OleDbCommand("ALTER TABLE ChangeHistory ADD COLUMN Old_Descr_2 text(30)", con);
                    cmd.ExecuteNonQuery();
                } else {
                    cmd = new OleDbCommand("ALTER TABLE ChangeHistory ALTER COLUMN Old_Descr_2 text(30)", con);
                    cmd.ExecuteNonQuery();
                }
                if (!ExistsFieldInChgHist("New_Descr_1", con))
                {
                    cmd = new OleDbCommand("ALTER TABLE ChangeHistory ADD COLUMN New_Descr_1 text(30)", con);
                    cmd.ExecuteNonQuery();
                } else {
                    cmd = new OleDbCommand("ALTER TABLE ChangeHistory ALTER COLUMN New_Descr_1 text(30)", con);
                    cmd.ExecuteNonQuery();
                }
                if (!ExistsFieldInChgHist("New_Descr_2", con))
                {
                    cmd = new OleDbCommand("ALTER TABLE ChangeHistory ADD COLUMN New_Descr_2 text(30)", con);
                    cmd.ExecuteNonQuery();
                } else {
                    cmd = new OleDbCommand("ALTER TABLE ChangeHistory ALTER COLUMN New_Descr_2 text(30)", con);
                    cmd.ExecuteNonQuery();
                }
                //Comments ---------->
                for (int i=1; i< 5; i++)
                {
                    string fld = "Old_Comment" + i.ToString().Trim();
                    if (!ExistsFieldInChgHist(fld,con))
                    {
                        cmd = new OleDbCommand("ALTER TABLE ChangeHistory ADD COLUMN " + fld +
                            " Text(255)", con);
                        cmd.ExecuteNonQuery();
                    }
                }

                for (int i = 1; i < 5; i++)
                {
                    string fld = "New_Comment" + i.ToString().Trim();
                    if (!ExistsFieldInChgHist(fld,con))
                    {
                        cmd = new OleDbCommand("ALTER TABLE ChangeHistory ADD COLUMN " + fld +
                            " Text(255)", con);
                        cmd.ExecuteNonQuery();
                    }
                }
                //Comments <------------
                //Photos
                if (!ExistsFieldInChgHist("Old_Photo", con))
                {
                    cmd = new OleDbCommand("ALTER TABLE ChangeHistory ADD COLUMN Old_Photo OLEObject", con);
                    cmd.ExecuteNonQuery();
                }
                if (!ExistsFieldInChgHist("New_Photo", con))
                {
                    cmd = new OleDbCommand("ALTER TABLE ChangeHistory ADD COLUMN New_Photo OLEObject", con);
                    cmd.ExecuteNonQuery();
                }
                //Card Types
                if (!ExistsFieldInChgHist("Old_Card_Type", con))
                {
                    cmd = new OleDbCommand("ALTER TABLE ChangeHistory ADD COLUMN Old_Card_Type text(16)", con);
                    cmd.ExecuteNonQuery();
                } else if (!FieldIsTextual("Old_Card_Type",con))
                {
                    cmd = new OleDbCommand("ALTER TABLE ChangeHistory ALTER COLUMN Old_Card_Type text(16)", con);
                    cmd.ExecuteNonQuery();
                }
                if (!ExistsFieldInChgHist("New_Card_Type", con))
                {
                    cmd = new OleDbCommand("ALTER TABLE ChangeHistory ADD COLUMN New_Card_Type text(16)", con);
                    cmd.ExecuteNonQuery();
                } else if (!FieldIsTextual("New_Card_Type", con))
                {
                    cmd = new OleDbCommand("ALTER TABLE ChangeHistory ALTER COLUMN New_Card_Type text(16)", con);
                    cmd.ExecuteNonQuery();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Probes the width of a text column by inserting a value of the given length. For length 3
        /// the value is "111". If the insert throws, for any reason, the column counts as too
        /// short. If the insert succeeds, every row with ChangeId 0 is deleted again.
        /// </summary>
        bool TextFieldIsTooShort(string fldName, int length, OleDbConnection con)
        {
            string fldContent = "";
            for (int i = 0; i < length; i++)
                fldContent += "1";

            string q;
            OleDbCommand cmd;
            try
            {
               // ChangeId 0 marks the probe row, so the DELETE below can find it and remove it.
               q = "INSERT INTO ChangeHistory(ChangeId," + fldName + ") VALUES(0,?)";
                cmd = new OleDbCommand(q, con);
                cmd.Parameters.Add("@CONTENT", OleDbType.Char).Value = fldContent;
               cmd.ExecuteNonQuery();
            }
            catch
            {
                return true;
            }
            //To wyszlo ok wiec trzeba wywalic
            q = "DELETE From ChangeHistory WHERE ChangeId=0";
            cmd = new OleDbCommand(q, con);
            cmd.ExecuteNonQuery(); 

            return false;
        }

         /// <summary>
         /// Runs a SELECT that compares the column with the text literal '1'. If the engine rejects
         /// the statement, whether because the column is missing or because the comparison does not
         /// suit its type, the method returns false. Success means only that the statement ran, so
         /// no rows are needed.
         /// </summary>
         bool FieldIsTextual(string fldName, OleDbConnection con)
         {
             string q;
             OleDbCommand cmd;
             try {
                 q = "SELECT " + fldName + " From ChangeHistory WHERE " + fldName + "='1'";
                 cmd = new OleDbCommand(q, con);
                 cmd.ExecuteNonQuery();
             }
             catch
             {
                 return false;
             }
             return true;
        }

         /// <summary>
         /// Runs a SELECT of the single column through ExecuteNonQuery and treats any exception as
         /// a missing column. The rows themselves are never read.
         /// </summary>
         bool ExistsFieldInChgHist(string fldName, OleDbConnection con)
         {
             string q;
             OleDbCommand cmd;
             try {
                 q = "SELECT " + fldName + " From ChangeHistory";
                 cmd = new OleDbCommand(q, con);
                 cmd.ExecuteNonQuery();
             }
             catch
             {
                 return false;
             }
             return true;
         }
 
        //Consistency issues from very old versions of the program
         void CheckEventsHistoryConsistency(string connectionstr)
         {
             // Uses the shared form connection, not one built from connectionstr. The connection
             // is opened below if it is closed, and it is left open for the other users.
             OleDbConnection con = GetDatabaseConnection();

             OleDbCommand cmdFillGuardOnDuty = new OleDbCommand("UPDATE EventsHistory SET GuardOnDuty=''", con);
             // SELECT INTO creates evHistoryUnique as a distinct copy of five EventsHistory
             // columns. Rows that match in all five collapse into one. Example: 10 rows that hold
             // 2 exact repeats give 8 rows in the copy.
             OleDbCommand cmd = new OleDbCommand("SELECT DISTINCT Date, Time, EventTypeId, ReaderId, CardCode INTO evHistoryUnique From EventsHistory ORDER By Date, ReaderId", con);
             OleDbCommand cmdCnt1 = new OleDbCommand("SELECT Count(Date) FROM evHistoryUnique", con);
             OleDbCommand cmdCnt2 = new OleDbCommand("SELECT Count(Date) FROM EventsHistory", con);
             OleDbCommand cmdErase = new OleDbCommand("DELETE FROM EventsHistory", con);
             OleDbCommand cmdRestore = new OleDbCommand("INSERT INTO EventsHistory SELECT * FROM evHistoryUnique", con);
             OleDbCommand cmdFill = new OleDbCommand("Update EventsHistory Set GuardOnDuty ='----------'", con);
             OleDbCommand cmdDrop = new OleDbCommand("DROP Table evHistoryUnique", con);
             //Look for unknown cards
             OleDbCommand cmdUnknown = new OleDbCommand("SELECT COUNT(CardCode) FROM Cards WHERE Description_Line_1=DL1 AND Description_Line_2=DL2 AND CardType=1", con);
             cmdUnknown.Parameters.Add("@DL1", OleDbType.Char).Value = PatrolMaster3.Strings.Misc.s227;
             cmdUnknown.Parameters.Add("@DL2", OleDbType.Char).Value = PatrolMaster3.Strings.Misc.s228;
             OleDbCommand cmdUnknownFix = new OleDbCommand("UPDATE Cards Set CardType=99 WHERE Description_Line_1=DL1 AND Description_Line_2=DL2", con);
             OleDbCommand cmdCardTypeUnknownErase = new OleDbCommand("Delete From CardTypes WHERE CardType=99", con);
             OleDbCommand cmdCardTypeUnknownAdd = new OleDbCommand("INSERT Into CardTypes Values(99,'UnknownCard')", con);
             cmdUnknownFix.Parameters.Add("@DL1", OleDbType.Char).Value = PatrolMaster3.Strings.Misc.s227;
             cmdUnknownFix.Parameters.Add("@DL2", OleDbType.Char).Value = PatrolMaster3.Strings.Misc.s228;

             if (con.State == ConnectionState.Closed)
                 con.Open();
             cmd.ExecuteNonQuery();
             int val1 = (int)cmdCnt1.ExecuteScalar();
             int val2 = (int)cmdCnt2.ExecuteScalar();
             // Unequal counts mean EventsHistory holds duplicates. The copy is then dropped and
             // built again, and EventsHistory is emptied and refilled from it. After that,
             // GuardOnDuty is set to the dash string on every row, and needAnalyzeLogins asks for
             // a later re-analysis.
             if (val1 != val2)
             {
                 // The copy built above is dropped and built again before EventsHistory is erased,
                 // so the restore reads from a copy made at this point.
                 cmdDrop.ExecuteNonQuery();
                 cmd.ExecuteNonQuery();
                 cmdFillGuardOnDuty.ExecuteNonQuery();
                 cmdErase.ExecuteNonQuery();
                 cmdRestore.ExecuteNonQuery();
                 cmdFill.ExecuteNonQuery();
                 cmdDrop.ExecuteNonQuery();
                 needAnalyzeLogins = true;
                 //Unknown cards fixup
                 int howMany = (int)cmdUnknown.ExecuteScalar();
                 if (howMany > 0)
                 {
                     // The CardTypes row 99 is deleted and inserted again before the cards are
                     // moved to type 99, so that type exists exactly once under the name
                     // 'UnknownCard'.
                     cmdCardTypeUnknownErase.ExecuteNonQuery();
                     cmdCardTypeUnknownAdd.ExecuteNonQuery();
                     cmdUnknownFix.ExecuteNonQuery();
                 }
             }
             else
             {
                 // With equal counts, the temporary table is only dropped and EventsHistory is
                 // left as it is. Matching guard cards are still moved to type 99 here, but
                 // CardTypes is not touched in this branch.
                 cmdDrop.ExecuteNonQuery();
                 needAnalyzeLogins = false;
                 //Unknown cards fixup
                 int howMany = (int)cmdUnknown.ExecuteScalar();
                 if (howMany > 0)
                 {
                     cmdUnknownFix.ExecuteNonQuery();
                     needAnalyzeLogins = true;
                 }
            }

             // Lets the UI process queued messages after a run of statements that may take a long
             // time.
             Application.DoEvents();
         }
        #endregion

        #region Encrypted info
        /// <summary>
        /// Returns true only when DatabaseInfo holds exactly one row with Key 'encrypted' and its
        /// Value parses as true. No row or several rows give false. Boolean.Parse accepts only
        /// "true" or "false" in any letter case, and any other Value throws FormatException out of
        /// this method.
        /// </summary>
        bool GetFileEncryptedInfo()
        {
            DataRow[] drs = rGTDataSet.DatabaseInfo.Select("Key = 'encrypted'");
            if (drs.Length == 1)
            {
                var dr = (PatrolMaster3.RGTDataSet.DatabaseInfoRow)drs[0];
                if (Boolean.Parse(dr.Value)) return true;  
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Fills Navigation Tree with new database contents
        /// </summary>
        bool UpdateTView()
        {
            // Expects the tree to already hold seven top-level nodes in a fixed order:
            // checkpoints, guards, special, unknown, tours, readers and archived cards. Each
            // node's Text gets a label and a count in parentheses, and its Tag gets a section name
            // that other code can match on. Each child node's Tag holds its typed data row.
            int i;
            DataRow[] frows;
            TreeNode rootNode;
            string cCode;

            try
            {
                #region Wypelnienie obiektow w drzewie
                for (i = 0; i < 7; i++)
                {
                    treeView1.Nodes[i].Nodes.Clear();
                }

                //Checkpoints
                frows = rGTDataSet.Cards.Select("CardType=2");
                treeView1.Nodes[0].Text = PatrolMaster3.Strings.Misc.s005 + "(" + frows.Length.ToString() + ")";
                treeView1.Nodes[0].Tag = "Checkpoints";
                foreach (DataRow i_row in frows)
                {
                    var cRow = (PatrolMaster3.RGTDataSet.CardsRow)i_row;
                    // Card codes are stored as hexadecimal strings and shown in decimal padded to
                    // 13 digits. Example: "1A" becomes 26 and then "0000000000026". A code that is
                    // not hex throws FormatException, which the OleDbException catch below does
                    // not handle.
                    long hCode = Convert.ToInt64(cRow.CardCode, 16);
                    cCode = hCode.ToString().PadLeft(13, '0');
                    rootNode = new TreeNode(cRow.Description_Line_1.Trim() + " " + cRow.Description_Line_2.Trim() + " (" + cCode + ")", 1, 1);
                    rootNode.Tag = cRow;
                    treeView1.Nodes[0].Nodes.Add(rootNode);
                }
                //Guards
                frows = rGTDataSet.Cards.Select("CardType=1 AND CardCode<>'----------'");
                treeView1.Nodes[1].Text = PatrolMaster3.Strings.Misc.s006 + "(" + frows.Length.ToString() + ")";
                treeView1.Nodes[1].Tag = "Guards";
                foreach (DataRow i_row in frows)
                {
                    var cRow = (PatrolMaster3.RGTDataSet.CardsRow)i_row;
                    long hCode = Convert.ToInt64(cRow.CardCode, 16);
                    cCode = hCode.ToString().PadLeft(13, '0');
                    rootNode = new TreeNode(cRow.Description_Line_1.Trim() + " " + cRow.Description_Line_2.Trim() + " (" + cCode + ")", 2, 2);
                    rootNode.Tag = cRow;
                    treeView1.Nodes[1].Nodes.Add(rootNode);
                }
                //Special cards
                frows = rGTDataSet.Cards.Select("CardType=4 AND CardCode<>'----------'");
                treeView1.Nodes[2].Text = PatrolMaster3.Strings.Misc.s321 + "(" + frows.Length.ToString() + ")";
                treeView1.Nodes[2].Tag = "SpecialCards";
                foreach (DataRow i_row in frows)
                {
                    var cRow = (PatrolMaster3.RGTDataSet.CardsRow)i_row;
                    long hCode = Convert.ToInt64(cRow.CardCode, 16);
                    cCode = hCode.ToString().PadLeft(13, '0');
                    rootNode = new TreeNode(cRow.Description_Line_1.Trim() + " " + cRow.Description_Line_2.Trim() + " (" + cCode + ")", 4, 4);
                    rootNode.Tag = cRow;
                    treeView1.Nodes[2].Nodes.Add(rootNode);
                }
                //Unknown cards
                frows = rGTDataSet.Cards.Select("CardType=99 AND CardCode<>'----------'");
                treeView1.Nodes[3].Text = PatrolMaster3.Strings.Misc.s339 + "(" + frows.Length.ToString() + ")";
                treeView1.Nodes[3].Tag = "UnknownCards";
                foreach (DataRow i_row in frows)
                {
                    var cRow = (PatrolMaster3.RGTDataSet.CardsRow)i_row;
                    long hCode = Convert.ToInt64(cRow.CardCode, 16);
                    cCode = hCode.ToString().PadLeft(13, '0');
                    rootNode = new TreeNode(cRow.Description_Line_1.Trim() + " " + cRow.Description_Line_2.Trim() + " (" + cCode + ")", 5, 5);
                    rootNode.Tag = cRow;
                    treeView1.Nodes[3].Nodes.Add(rootNode);
                }
                //Tours
                treeView1.Nodes[4].Tag = "Tours";
                // TourId 1 is left out of the list and out of the count.
                frows = rGTDataSet.Tours.Select("TourId<>1");
                treeView1.Nodes[4].Text = PatrolMaster3.Strings.Misc.s007 + "(" + frows.Length.ToString() + ")";
                foreach (DataRow i_row in frows)
                {
                    var pRow = (PatrolMaster3.RGTDataSet.ToursRow)i_row;
                    // Each tour gets its own data layer on the shared connection, which issues one
                    // query per tour to count its visit points for the node label.
                    TourDataLayer tdl = new TourDataLayer();
                    tdl.DbCon = GetDatabaseConnection();
                    int howManyCps = tdl.GetHowManyVisitPointsForTour(pRow.TourID);
                    rootNode = new TreeNode(pRow.Description + "(" + howManyCps.ToString() + ")", 3, 3);
                    rootNode.Tag = pRow;
                    treeView1.Nodes[4].Nodes.Add(rootNode);
                }

                //Readers
                treeView1.Nodes[5].Tag = "Readers";
                // Leaves out the reader whose id is the localized string s008 and the two literal
                // ids, so none of them is listed or counted.
                frows = rGTDataSet.Readers.Select("ReaderId<>'" + PatrolMaster3.Strings.Misc.s008 +
                                            "' AND ReaderId<>'unknown' AND ReaderId<>'nieznany'");
                treeView1.Nodes[5].Text = PatrolMaster3.Strings.Misc.s009 + "(" + frows.Length.ToString() + ")";
                foreach (DataRow i_row in frows)
                {
                    var pRow = (PatrolMaster3.RGTDataSet.ReadersRow)i_row;
                    rootNode = new TreeNode(String.Format("{0} ({1})", pRow.ReaderId, pRow.Description), 0, 0);
                    rootNode.Tag = pRow;
                    treeView1.Nodes[5].Nodes.Add(rootNode);
                }

                //Archival cards
                frows = rGTDataSet.Cards.Select("CardType=5 AND CardCode<>'----------'");
                treeView1.Nodes[6].Text = PatrolMaster3.Strings.Misc.s399 + "(" + frows.Length.ToString() + ")";
                treeView1.Nodes[6].Tag = "ArchiveCards";
                foreach (DataRow i_row in frows)
                {
                    long oldCardType;
                    int iconIdx;

                    var cRow = (PatrolMaster3.RGTDataSet.CardsRow)i_row;
                    long hCode = Convert.ToInt64(cRow.CardCode, 16);
                    cCode = hCode.ToString().PadLeft(13, '0');
                    // The icon follows the card's type from before it was archived. Type 1 uses
                    // image 2 (the guard icon), type 2 uses image 1 (checkpoint) and type 4 uses
                    // image 4 (special). Any other value, including the 0 returned when the lookup
                    // fails, uses image 6.
                    oldCardType = CheckCardTypeBeforeWasArchived(cRow.CardCode);
                    iconIdx = 0;
                    switch (oldCardType)
                    {
                        case 1:
                            iconIdx = 2;
                            break;
                        case 2:
                            iconIdx = 1;
                            break;
                        case 4:
                            iconIdx = 4;
                            break;
                        default:
                            iconIdx = 6;
                            break;
                }

                    rootNode = new TreeNode(cRow.Description_Line_1.Trim() + " " + cRow.Description_Line_2.Trim() + " (" + cCode + ")", iconIdx, iconIdx);
                    rootNode.Tag = cRow;
                    treeView1.Nodes[6].Nodes.Add(rootNode);
                }
                #endregion
            }
            catch (OleDbException)
            {
                // Only database errors are caught here. The tree is rebuilt as empty section
                // nodes, and a warning is shown.
                EmptyTreeView();
                MessageBox.Show(Strings.Misc.s010, Strings.Misc.s011, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads Old_Card_Type from the ChangeHistory rows that recorded a change to card type '5'
        /// for this card code. Each row overwrites the result, so the last row read wins. With no
        /// matching rows the result stays 1, and any exception, including a non-numeric value,
        /// returns 0. Example: rows holding "2" and then "4" return 4.
        /// </summary>
        long CheckCardTypeBeforeWasArchived(string cCode)
        {
            OleDbConnection con = GetDatabaseConnection();

            try
            {
                long rVal = 1; //1-guard,2-checkpoint,3-unknown,4-special
                // The shared connection may be closed, so it is opened here, and it is not closed
                // again afterwards.
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }
                //Sprawdzenie historii zmian
                OleDbCommand cmd = new OleDbCommand("SELECT Old_Card_Type FROM ChangeHistory WHERE New_Card_type='5' AND CardCode=@CCODE", con);
                cmd.Parameters.Add("@CCODE", OleDbType.Char).Value = cCode;
                OleDbDataReader theReader = cmd.ExecuteReader();

                while (theReader.Read())
                {
                    rVal = Convert.ToInt16(theReader.GetString(0), 10);
                }
                theReader.Close();
                return rVal;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Replaces all top-level nodes with seven new ones keyed "0" to "6", so later code that
        /// indexes Nodes[0] to Nodes[6] still finds them. These nodes have no Tag and no children.
        /// </summary>
        void EmptyTreeView()
        {
            treeView1.Nodes.Clear();
            treeView1.Nodes.Add("0", Strings.Misc.s012, 1, 1);
            treeView1.Nodes.Add("1", Strings.Misc.s013, 0, 0);
            treeView1.Nodes.Add("2", Strings.Misc.s321, 4, 4);
            treeView1.Nodes.Add("3", Strings.Misc.s339, 5, 5);
            treeView1.Nodes.Add("4", Strings.Misc.s014, 2, 2);
            treeView1.Nodes.Add("5", Strings.Misc.s015, 3, 3);
            treeView1.Nodes.Add("6", Strings.Misc.s399, 3, 3);
        }

        public static string GetDatabaseConnectionString()
        {
            // Builds the connection string from the current file name and the stored password,
            // both read through the single form instance.
            return Connection.GetConnectionString(DataFileName, DatabasePassword);
        }

        /// <summary>
        /// Returns the single connection object owned by the main form. Callers share it and open
        /// it when it is closed.
        /// </summary>
        public static OleDbConnection GetDatabaseConnection()
        {
            return _mainFormRef.mainDBCon;
        }

        /// <summary>
        /// Static wrapper over the form's port name field, so code without a form reference can
        /// read and write it.
        /// </summary>
        public static string PatrolPortName
        {
            get
            {
                return _mainFormRef._portName;
            }
            set
            {
                _mainFormRef._portName = value;
            }
        }

        public static string DatabasePassword
        {
            get
            {
                return _mainFormRef._databasePassword;
            }
            internal set
            {
                _mainFormRef._databasePassword = value;
            }
        }

        /// <summary>
        /// Raises the event only when at least one handler is attached, so a null delegate is never
        /// called.
        /// </summary>
        void OnDatabaseFileNameChanged()
        {
            if (DatabaseFileNameChangedEvent != null)
            {
                DatabaseFileNameChangedEvent(this, EventArgs.Empty);
            }
        }

        #region Recent files 
        /// <summary>
        /// Restore recent files
        /// </summary>
        void LoadRecentFiles()
        {
            // Stored names are joined with '|' into one setting, so a file name that contains '|'
            // would be split apart on the next load.
            if(!String.IsNullOrEmpty(Properties.Settings.Default.RecentFiles))
            {
                string[] lastFiles = Properties.Settings.Default.RecentFiles.Split(new char[] { '|' });
                foreach(string fname in lastFiles)
                {
                    AddToRecentFiles(fname, false);
                }
            }
            // When no entries were restored, the demo database path is added instead. The method
            // returns before the explicit menu refresh that follows on the other path.
            if(recentFiles.Count == 0)
            {
                string demoPath = GetDemoPath();
                AddToRecentFiles(demoPath, true);
                return;
            }
            RefreshRecentFilesMenus();
        }
        /// <summary>
        /// Save recent files
        /// </summary>
        void SaveRecentFiles()
        {
            // Joins the list with '|' without a trailing separator. Example: ["a.mdb", "b.mdb"]
            // becomes "a.mdb|b.mdb". The value only reaches disk when Settings.Save is called, as
            // MainForm_FormClosed does.
            string svFiles = string.Empty;
            foreach (string fname in recentFiles)
            {
                if(!String.IsNullOrEmpty(svFiles))
                {
                    svFiles += "|";
                }
                svFiles += fname;
            }
            Properties.Settings.Default.RecentFiles = svFiles;
        }
        #endregion

        void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The wait cursor is released in finally, so an exception from closing the port or
            // saving settings cannot leave it showing.
            SetWaitCursor(true);
            try
            {
                PatrolReader.ClosePort();
                SaveRecentFiles();
                Properties.Settings.Default.Save();
            }
            finally
            {
                SetWaitCursor(false);
            }
        }

        /// <summary>
        /// The getter returns an empty string before the form exists, but the setter uses
        /// _mainFormRef without a check.
        /// </summary>
        public static string DataFileName
        {

            get { return _mainFormRef == null ? String.Empty : _mainFormRef._dataFileName; }
            internal set
            {
                _mainFormRef._dataFileName = value;
                // A null or empty name clears the connection string and leaves the title and the
                // recent list unchanged. The change event is raised in both cases.
                if (String.IsNullOrEmpty(value))
                {
                    Connection.ConnectionString = null;
                }
                else
                {
                    string showPath = value;
                    // The demo database is shown in the title under the DEMO label instead of its
                    // full path.
                    if(showPath == GetDemoPath())
                    {
                        showPath = DEMO;
                    }
                    _mainFormRef.Text = String.Format("{0}  [{1}] \"{2}\"", "Patrol Master" +
                        Properties.Settings.Default.VersionLabel, _mainFormRef._operatorLogin, showPath);
                    AddToRecentFiles(value,true);
                    Connection.ConnectionString = GetDatabaseConnectionString();
                }
                _mainFormRef.OnDatabaseFileNameChanged();
            }
        }

        /// <summary>
        /// Saves the settings right away, so the label persists even if the application later exits
        /// without reaching FormClosed.
        /// </summary>
        static void SetVersionLabel(string versionLabel)
        {
            Properties.Settings.Default.VersionLabel = versionLabel;
            Properties.Settings.Default.Save();
        }

        //Operations on parameters of an applications//
        public static ToolStripStatusLabel StatusLabel
        {
            get
            {
                return _mainFormRef.toolStripStatusLabel1;
            }
        }
        
        /// <summary>
        /// Fills the reader status label only when both the port and the reader id are non-empty.
        /// Which format is used depends on PatrolReader.Version. For a version matching neither
        /// string, the label is set to an empty string.
        /// </summary>
        internal static void RefreshStatus(string port, string readerId)
        {
            if (port != string.Empty && readerId != string.Empty)
            {
                string sBan = string.Empty;
                if (PatrolReader.Version == "1.0.0.0")
                {
                    sBan = string.Format(Strings.Misc.s016, readerId, port);
                }
                else if (PatrolReader.Version == "1.1.0.0")
                {
                    sBan = string.Format(Strings.Misc.s301, readerId);
                }
                _mainFormRef.toolStripStatusLabel4.Text = sBan;
            }
            else
            {
                _mainFormRef.toolStripStatusLabel4.Text = string.Empty;
            }
            _mainFormRef.statusStrip1.Refresh();
        }

        /// <summary>
        /// Only label number 3, which selects toolStripStatusLabel4, takes the message. Any other
        /// number clears that label.
        /// </summary>
        internal static void RefreshStatus(int labelNo, string message)
        {
            if (labelNo == 3)    //toolStripStatusLabel4 => patrol port and reader detected
            {
                _mainFormRef.toolStripStatusLabel4.Text = message;
            }
            else
            {
                _mainFormRef.toolStripStatusLabel4.Text = string.Empty;
            }
            _mainFormRef.statusStrip1.Refresh();
        }

        internal static void RefreshStatus()
        {
            _mainFormRef.statusStrip1.Refresh();
        }
     
        internal static void TurnProgressBar(bool prBarVisible)
        {
            _mainFormRef.toolStripProgressBar1.Visible = prBarVisible;
            _mainFormRef.statusStrip1.Refresh();
        }

        /// <summary>
        /// The value must lie within the progress bar's Minimum and Maximum, otherwise the Value
        /// setter throws ArgumentOutOfRangeException.
        /// </summary>
        internal static void RefreshStatus(int prValue)
        {
            _mainFormRef.toolStripProgressBar1.Value = prValue;
            _mainFormRef.statusStrip1.Refresh();
        }

        internal static void RefreshStatus(string labelText, int prValue)
        {
            _mainFormRef.toolStripProgressBar1.Value = prValue;
            _mainFormRef.toolStripStatusLabel3.Text = labelText;
            _mainFormRef.statusStrip1.Refresh();
        }

        internal static void RefreshStatus(string labelText)
        {
            _mainFormRef.toolStripStatusLabel3.Text = labelText;
            _mainFormRef.statusStrip1.Refresh();
        }

        /// <summary>
        /// Steps the bar through the values 1 to 99, refreshing the status strip after each step.
        /// </summary>
        internal static void TestProgressBar()
        {
            for (int i = 1; i < 100; i++)
            {
                MainForm.RefreshStatus(i);
            }
        }

        void SetProgressBar(int prValue)
        {
            toolStripProgressBar1.Value = prValue;
            statusStrip1.Refresh();
        }

        /// <summary>
        /// Counts nested requests, so only the first show and the last hide change the cursor.
        /// Example: two calls with true and then one with false keep the wait cursor, and a second
        /// false restores it. Extra false calls are clamped at zero. Nothing happens before the
        /// form has been constructed.
        /// </summary>
        public static void SetWaitCursor(bool visible)
        {
            if(_mainFormRef != null)
            {
                if (visible)
                {
                    ++_useWaitCursorCounter;
                    if (_useWaitCursorCounter == 1)
                    {
                        _mainFormRef.Cursor = Cursors.WaitCursor;
                        SetCursorForControls(_mainFormRef.Controls, _mainFormRef.Cursor);
                        _mainFormRef.Refresh();
                    }
                }
                else
                {
                    --_useWaitCursorCounter;
                    if (_useWaitCursorCounter < 0)
                    {
                        _useWaitCursorCounter = 0;
                    }
                    if (_useWaitCursorCounter == 0)
                    {
                        _mainFormRef.Cursor = Cursors.Default;
                        SetCursorForControls(_mainFormRef.Controls, _mainFormRef.Cursor);
                        _mainFormRef.Refresh();
                    }
                }
            }
        }
        
        public MainForm()
        {
            // The static reference is set first, before InitializeComponent, so the static
            // accessors already work while the form and its components are being built.
            _mainFormRef = this;
            recentFiles = new List<string>();
            _databasePassword = "";
            SelectedReaderId = 1;             //Index for first added row
            rGTDataSet = new RGTDataSet();
            InitializeComponent();
            
            _patrolReader = new Patrol2Lcd();
        }
        //Oblicza BCC ramki
        public static byte GetBCC(int sumOfBytes)
        {
            // The checksum is the low byte of the sum. Example: a sum of 300 gives 44.
            return (byte)(sumOfBytes % 256);
        }

        public static byte CharToByte(char c)
        {
            char[] ba = new char[1];
            ba[0] = c;
            // Encoding.ASCII replaces any character outside ASCII with '?', so such characters
            // give 63.
            return System.Text.Encoding.ASCII.GetBytes(ba)[0];
        }

        /// <summary>
        /// Timer handler that checks the reader link. It does nothing while a long operation has
        /// set _busyDoNotDisturb, or while the last reader command is within 20 seconds in either
        /// direction. With no port name, the reader is only marked unidentified. A port that is no
        /// longer a patrol port is closed and forgotten, and otherwise the real-time clock is read
        /// to keep the link in use.
        /// </summary>
        private void ConnectionAlive_Tick(object sender, EventArgs e)
        {
            if(_busyDoNotDisturb)
            {
                return;
            }
            TimeSpan ts;
            if (!_busyDoNotDisturb)
            {
                try
                {
                    if (PatrolPortName == string.Empty || PatrolPortName==null)
                    {
                        UpdateReaderIdentificationStatus();
                        return;
                    }
                    // Math.Abs is used, so a LastCommandTime set later than now is also treated as
                    // recent.
                    ts = PatrolReader.LastCommandTime.Subtract(System.DateTime.Now);
                    if (Math.Abs(ts.TotalSeconds) <= 20)
                    {
                        return;
                    }
                    if (!PatrolReader.IsPatrolPortOpen())  //Nie ma do czynienia z patrolem
                    {
                            PatrolReader.ReaderPort.Close();
                            PatrolPortName = string.Empty;
                            ReaderNotIdentified = true;
                            UpdateReaderIdentificationStatus();
                        }
                    else
                    {
                        //Odczyt zegara RTC
                        try
                        {
                            PatrolReader.ReadRealTimeClock();
                        }
                        catch { /* no touch */ }
                    }
                }
                catch (PatrolMasterProxy.Patrol2WrongPortException)
                {
                    if (!_selectingPortInProgress)
                    {
                        _selectingPortInProgress = true;
                        try
                        {
                            if (!_systOpt.IsLoading)
                                _systOpt.ShowDialog();
                        }
                        catch (PatrolMaster3NoFTDIDevicesConnected)
                        {
                            MessageBox.Show(string.Format("{0}\n{1}", PatrolMaster3.Strings.Misc.s299, PatrolMaster3.Strings.Misc.s303));
                            PatrolPortName = string.Empty;
                            SelectingPortInProgress = false;
                            return;
                        }
                        // After OK, the chosen port is passed to the reader, the status label is
                        // set in the format that matches the reader version, and the port is
                        // opened. If opening fails, the port name is cleared again. Every path
                        // through here resets the in-progress flag.
                        if (_systOpt.DialogResult == DialogResult.OK)
                        {
                            PatrolReader.COMPort = MainForm.PatrolPortName;
                            if (PatrolReader.Version == "1.0.0.0")
                            {
                                RefreshStatus(3, Strings.Misc.s017 + MainForm.PatrolPortName);
                            }
                            else if (PatrolReader.Version == "1.1.0.0")
                            {
                                RefreshStatus(3, String.Format(PatrolMaster3.Strings.Misc.s302, PatrolPortName));
                            }
                            try
                            {
                                PatrolReader.OpenPort();
                            }
                            catch (PatrolMasterProxy.Patrol2WrongPortException)
                            {
                                MessageBox.Show(Strings.Misc.s018);
                                _selectingPortInProgress = false;
                                PatrolPortName = string.Empty;
                            }
                            _selectingPortInProgress = false;
                        }
                        else
                        {
                            RefreshStatus(3, string.Empty);
                            _selectingPortInProgress = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only sets the flag, so the reader is treated as unidentified until a later
        /// identification clears it.
        /// </summary>
        static void UpdateReaderIdentificationStatus()
        {
            ReaderNotIdentified = true;
        }

        private void splitContainer2_SplitterMoved(object sender, SplitterEventArgs e)
        {

        }

        private void headerControl1_CloseButtonClick(object sender, EventArgs e)
        {
            splitContainer1.Panel1Collapsed = true;
        }

        private void statusBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            splitContainer1.Panel1Collapsed = false;
        }

        /// <summary>
        /// Toggles the navigation panel, keeping the menu item's check mark matched to whether the
        /// panel is visible.
        /// </summary>
        private void drzewoNawigacjiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (navigationTreeToolStripMenuItem.CheckState == CheckState.Checked)
            {
                splitContainer1.Panel1Collapsed = true;
                navigationTreeToolStripMenuItem.CheckState = CheckState.Unchecked;
                return;
            }
            splitContainer1.Panel1Collapsed = false;
            navigationTreeToolStripMenuItem.CheckState = CheckState.Checked;
        }

        //Karty czytnika wybrane z paska przyciskow
        private void toolBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // pkOrGuards is assigned before the Cards document is shown.
            pkOrGuards = "Checkpoints";
            this.documentsContainer1.ShowDocument(typeof(Cards), Strings.Misc.s019);
        }

        private void drzewoNawigacjiToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {

        }
        //On application startup
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Buttons are disabled before the recent files are loaded, because no database is open
            // yet at startup.
            DisableButtons();
            LoadRecentFiles();

            // The version label is saved to settings before the title is built from it, so the
            // title always shows the label written on this line.
            SetVersionLabel("3.1.16.50");

            // set the text of the form to contain our version number text
            this.Text = "Patrol Master " + Properties.Settings.Default.VersionLabel;
            splitContainer1.Panel1Collapsed = false;
            navigationTreeToolStripMenuItem.CheckState = CheckState.Checked;
            this.documentsContainer1.ShowDocument(typeof(Start), Strings.Misc.s020);
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateDataFile();
        }
    }
}
