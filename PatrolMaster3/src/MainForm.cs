/*
 * Opens a password-protected data file, logs an operator on, and loads the file's tables into
 * rGTDataSet for the main window; it also rewrites each reader's event history with event types
 * and the guard on duty. Static members act on the one form instance in _mainFormRef, so that must
 * be set before any of them run. Opening runs DisableButtons, then CheckAuthorization, which
 * builds and opens mainDBCon and sets the operator permissions. LoadData then runs over that same
 * connection. On success the file goes into recentFiles, DataFileName is set, the tree is
 * refreshed and EnableButtons runs. UpdateEvHist reads the Cards table, so LoadData must have
 * filled it first.
 */
#region Using directives

using System;
using System.IO;
using System.Threading;

using System.Collections.Generic;

using System.Text;

using System.Reflection.Emit;
using System.Resources;

using System.Security.Cryptography;

using System.ComponentModel.Design;

using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using System.Data;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Data.OleDb;

using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.VisualStyles;

using Microsoft.Win32;
using PatrolMaster3.BusinessObjects;
using PatrolMaster3.DataLayer;

using PatrolMaster3.Properties;

#endregion

namespace PatrolMaster3
{
	public partial class MainForm : Form
	{
        /// <summary>
        /// Hands back the shared recentFiles list itself, so a caller that adds or removes entries
        /// changes the list that AddToRecentFiles and the menus use.
        /// </summary>
        internal static List<string> GetRecentFiles()
        {
            return recentFiles;
        }


        /// <summary>
        /// Replaces the connection on the single form instance. LoadData and UpdateEventsHistory
        /// use whatever connection is stored here, and CheckAuthorization overwrites it with a new
        /// one on every open.
        /// </summary>
        public static void SetDBConnection(OleDbConnection con)
        {
           _mainFormRef.mainDBCon =  con;
        }

        /// <summary>
        /// Raises the static RefreshRecentFilesMenusEvent with the form instance as sender. When
        /// nothing is subscribed, the null check makes this a no-op.
        /// </summary>
        public static void OnRefreshRecentFilesMenus() 
		{
			if (RefreshRecentFilesMenusEvent != null)
				RefreshRecentFilesMenusEvent(_mainFormRef, EventArgs.Empty);
		}

        private static void RefreshRecentFilesMenus()
        {
            OnRefreshRecentFilesMenus();
        }

        /// <summary>
        /// Keeps each file name in the list once, moving it if it is already there. The
        /// culture-specific demo path is stored as DEMO instead, so the demo keeps one entry
        /// whatever culture opened it. Example: with [a, b, c], adding b first gives [b, a, c];
        /// adding it last gives [a, c, b]. The menus are refreshed in both cases.
        /// </summary>
        public static void AddToRecentFiles(string fileName, bool insertFirst)
        { 
            if (fileName == GetDemoPath()) fileName = DEMO;
            // IndexOf compares exact strings, so the same file reached through a path with
            // different casing or form counts as a new entry.
            int exists = recentFiles.IndexOf(fileName);
            if (exists > -1)
            {
                recentFiles.RemoveAt(exists);
            }

            if (insertFirst)
            {
                recentFiles.Insert(0, fileName);
            }
            else
            {
                recentFiles.Add(fileName);
            }
            RefreshRecentFilesMenus();
        }

        /// <summary>
        /// Lets static callers read the instance's SelectedReaderId.
        /// </summary>
        public static int GetSelectedReaderId()
        {
            return _mainFormRef.SelectedReaderId;
        }

        /// <summary>
        /// Walks the whole control tree depth-first, setting the cursor on each control and then on
        /// its children.
        /// </summary>
        private static void SetCursorForControls(Control.ControlCollection controls, Cursor cursor)
        {
            foreach (Control c in controls)
            {
                // An exception from one control's Cursor setter is swallowed, and the recursion
                // into that control's children still runs.
                try
                {
                    c.Cursor = cursor;
                }
                catch 
                { 
                }
                SetCursorForControls(c.Controls, cursor);
            }
        }

        /// <summary>
        /// Gives the demo file's path for the current UI culture. AddToRecentFiles compares against
        /// it so it can store the short DEMO name instead.
        /// </summary>
        private static string GetDemoPath()
        {
            return GetFileNamePathFromCurrentCulture(DEMO);
        }


        /// <summary>
        /// Finds fileName in a culture folder beside the executable, trying the full culture name,
        /// then its language part, then en. Example for culture pl-PL: the exe folder's pl-PL
        /// subfolder, then its pl subfolder, then its en subfolder. The en path is returned without
        /// checking that the file exists there.
        /// </summary>
        public static string GetFileNamePathFromCurrentCulture(string fileName)
        {
            try
            {
                string cultureName = Thread.CurrentThread.CurrentUICulture.Name;
                string fnamePath = Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar +
                    cultureName + Path.DirectorySeparatorChar + fileName;

                if (!File.Exists(fnamePath))
                {
                    // A culture name without a dash, such as a neutral culture or the invariant
                    // culture's empty name, makes IndexOf return -1 and Substring throw. The catch
                    // below then yields the en path.
                    string culShort = cultureName.Substring(0, cultureName.IndexOf('-'));
                    // The language part is empty only for a name that starts with a dash; that
                    // case also falls through to the en path below.
                    if (culShort != string.Empty)
                    {
                        fnamePath = Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar +
                                    culShort + Path.DirectorySeparatorChar + fileName;
                        if (!File.Exists(fnamePath))
                        {
                            fnamePath = string.Empty;
                        }
                    }
                    else
                    {
                        fnamePath = string.Empty;
                    }
                }

                // Reached with an empty path when neither culture folder holds the file.
                if (fnamePath == string.Empty)
                {
                    fnamePath = Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar +
                                    "en" + Path.DirectorySeparatorChar + fileName;
                }
                return fnamePath;
            }
            catch 
            {

            }
            // Any exception in the lookup, including the Substring case above, ends here with the
            // same en path.
            string res = Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar +
                                    "en" + Path.DirectorySeparatorChar + fileName;
            return res;
            
        }

        /// <summary>
        /// Disables the file-dependent controls before the dialog opens. They are re-enabled only
        /// after a file loads and the operator logs on, or after a cancel while a file is still
        /// open.
        /// </summary>
        public static void OpenDataFile()
        {
            _mainFormRef.DisableButtons();

            OpenFileDialog ofd = new OpenFileDialog();

            ofd.InitialDirectory = Environment.GetFolderPath(
                    Environment.SpecialFolder.Personal);
            ofd.Filter = Strings.Misc.s001;

            ofd.Title = Strings.Misc.s002;
            DialogResult res = ofd.ShowDialog();
            if (res == DialogResult.OK)
            {
                // The current data is unloaded only after the user confirms the dialog, so
                // cancelling keeps the open file and re-enables the buttons if one is open.
                UnloadData();
                SetWaitCursor(true);
                try
                {
                    bool auth = _mainFormRef.CheckAuthorization(ofd.FileName);
                    // LoadData runs only when authorization succeeds. A failed logon or a
                    // cancelled password leaves the buttons disabled, with the previous file
                    // already unloaded.
                    bool ret = auth && _mainFormRef.LoadData(ofd.FileName);
                    if (ret)
                    {
                        // The file is appended to the end of the list rather than the front,
                        // because insertFirst is false.
                        AddToRecentFiles(ofd.FileName, false);
                        // DataFileName is set only after a successful load. That is what the
                        // cancel branch below tests before re-enabling the buttons.
                        DataFileName = ofd.FileName;
                        _mainFormRef.UpdateTView();
                        _mainFormRef.EnableButtons();
                    }
                }
                finally
                {
                    // Restores the cursor even when LoadData throws; the exception itself still
                    // reaches the caller.
                    SetWaitCursor(false);
                }
            }
            else if (!string.IsNullOrEmpty(DataFileName))
            {
                _mainFormRef.EnableButtons();
            }

        }

        /// <summary>
        /// Follows the same steps as OpenDataFile but without a dialog. The current data is
        /// unloaded before authorization, so a failed logon leaves no file open and the buttons
        /// disabled.
        /// </summary>
        public static void OpenRecentFile(string fname)
        {
            // A plain "demo.rgt" entry is expanded to the culture-specific demo path before the
            // file is opened.
            if (fname == "demo.rgt") fname = GetDemoPath(); 
            _mainFormRef.DisableButtons();
            UnloadData();
            SetWaitCursor(true);
            try
            {
                bool auth = _mainFormRef.CheckAuthorization(fname);
                bool ret = auth && _mainFormRef.LoadData(fname);
                if (ret)
                {
                    AddToRecentFiles(fname, false);
                    DataFileName = fname;
                    _mainFormRef.UpdateTView();
                    _mainFormRef.EnableButtons();
                }
            }
            finally
            {
                SetWaitCursor(false);
            }
        }

        

        /// <summary>
        /// Opens mainDBCon on fname and runs the operator logon, returning true only when the logon
        /// is confirmed. The first attempt uses an empty database password. If opening throws an
        /// OleDbException, the password dialog is shown and the open and logon are repeated with
        /// the entered password. On success it stores the login name, permissions and password for
        /// EnableButtons and LoadData, and leaves the connection open for LoadData to reuse.
        /// </summary>
        private bool CheckAuthorization(string fname)
        {
            string dbPassword = string.Empty;

            string connectionString = Connection.GetConnectionString(fname, dbPassword);
           
            // A new connection object replaces mainDBCon on every call, before any check has
            // succeeded.
            mainDBCon = new OleDbConnection(connectionString);

            try
            {
                mainDBCon.Open();
                

                OperatorLogon uac = new OperatorLogon(fname, dbPassword);
                uac.ShowDialog();
                // A cancelled logon returns false with the connection still open and the previous
                // login and permissions unchanged.
                if (uac.DialogResult == DialogResult.OK)
                {
                    _operatorLogin = uac.UserName;
                    _operatorPermissions = uac.Permissions;
                    DatabasePassword = dbPassword;
                    return true;
                }
                return false;
            }
            catch (OleDbException)
            {
                // Reached when opening with the empty password fails with an OleDbException.
                DBPassword dbpass = new DBPassword(fname);
                try
                {
                    dbpass.ShowDialog();
                    if (dbpass.DialogResult == DialogResult.OK)
                    {
                        // The entered password is kept in DatabasePassword once the file opens with
                        // it; LoadData later reads it through _databasePassword.
                        dbPassword = dbpass.FilePassword;
                        connectionString = Connection.GetConnectionString(fname, dbPassword);
                        // The connection is closed first because OleDbConnection does not allow
                        // its ConnectionString to change while it is open.
                        if (mainDBCon.State == ConnectionState.Open)
                        {
                            mainDBCon.Close();
                        }
                        mainDBCon.ConnectionString = connectionString;
                        mainDBCon.Open();
                        
                        OperatorLogon uac = new OperatorLogon(fname, dbPassword);
                        uac.ShowDialog();
                        if (uac.DialogResult == DialogResult.OK)
                        {
                            _operatorLogin = uac.UserName;
                            _operatorPermissions = uac.Permissions;
                            DatabasePassword = dbPassword;
                            return true;
                        }
                    }
                    // Both a cancelled password dialog and a cancelled logon end here.
                    return false;
                }
                catch (Exception ex)
                {
                    // Any failure during the retry, such as Open failing again with the entered
                    // password, is shown as the exception message and treated as not authorized.
                    MessageBox.Show(ex.Message);
                    return false;
                }
            }

        }

        
        
        /// <summary>
        /// Disables and greys the tree, and disables the file-dependent toolbar buttons and menu
        /// items. The data-file subitems and context-menu items that EnableButtons also sets are
        /// not touched here, so they keep their last state.
        /// </summary>
        private void DisableButtons()
        {
            treeView1.Enabled = false;
            treeView1.BackColor = SystemColors.ButtonFace;
            this.importExportToolStripButton.Enabled = false;
            this.checkpointsToolStripButton.Enabled = false;
            this.compareTourWithHistoryStripButton.Enabled = false;
            this.guardsToolStripButton1.Enabled = false;
            this.toursToolStripButton7.Enabled = false;
            this.readersToolStripButton.Enabled = false;
            this.eventsHistoryStripButton2.Enabled = false;
            this.specialCardtoolStripButton.Enabled = false;
            this.unknownCardtoolStripButton.Enabled = false;
            this.importExportToolStripMenuItem.Enabled = false;
            this.logoutToolStripMenuItem.Enabled = false;
            this.saveAsToolStripMenuItem.Enabled = false;
            this.checkpointsToolStripMenuItem.Enabled = false;
            this.guardsToolStripMenuItem.Enabled = false;
            this.toursToolStripMenuItem.Enabled = false;
            this.readersToolStripMenuItem.Enabled = false;
            this.eventsHistoryToolStripMenuItem.Enabled = false;
            this.eventHistoryToolStripMenuItem.Enabled = false;
            this.compareTourWithHistoryToolStripMenuItem.Enabled = false;
            this.importujUstawieniaSystemuToolStripMenuItem.Enabled = false;
            this.eksportujUstawieniaSystemuToolStripMenuItem.Enabled = false;
            this.deleteOldestEventsToolStripMenuItem.Enabled = false;
            this.exportEventsHistoryToolStripMenuItem.Enabled = false;
            this.SpecialCardsToolStripMenuItem.Enabled = false;
            this.UnknownCardsToolStripMenuItem.Enabled = false;
            this.guardReportToolStripMenuItem.Enabled = false;
            this.checkpointsReportStripMenuItem.Enabled = false;
            this.tourReportToolStripMenuItem.Enabled = false;
            this.readerReportToolStripMenuItem.Enabled = false;
            this.datafileToolStripMenuItem.Enabled = false;
            this.programOperatorsToolStripMenuItem.Enabled = false;
            

        }

        /// <summary>
        /// Enables each control only when _operatorPermissions contains its command, so this must
        /// run after CheckAuthorization has set the permissions. Each toolbar button shares its
        /// permission with the menu item of like name, so the two stay in step.
        /// </summary>
        private void EnableButtons()
        {
            
            importExportToolStripButton.Enabled = 
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.File_Import_Configuration_From_Patrol2);
            checkpointsToolStripButton.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Checkpoints_Browse);
            guardsToolStripButton1.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Guards_Browse);
            toursToolStripButton7.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Tours_Browse);
            readersToolStripButton.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Readers_Browse); 
            eventsHistoryStripButton2.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_EventsHistory_Browse); 
            specialCardtoolStripButton.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_SpecialCards_Browse);
            unknownCardtoolStripButton.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_UnknownCards_Browse);
            compareTourWithHistoryStripButton.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_EventsHistory_VerifyToursWithHistory);  
            importExportToolStripMenuItem.Enabled = 
                    Permissions.ContainsCommand(_operatorPermissions,PermisionsConsts.File_Import_Configuration_From_Patrol2);
            importujUstawieniaSystemuToolStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.File_Import_Configuration);
            deleteOldestEventsToolStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.File_Delete_LastEvents);
            exportEventsHistoryToolStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.File_Export_Events);
            eksportujUstawieniaSystemuToolStripMenuItem.Enabled = 
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.File_Export_Configuration);

            // Logout and Save As, like the data-file menu below, are enabled for every operator
            // whatever the permissions.
            logoutToolStripMenuItem.Enabled = true;
            saveAsToolStripMenuItem.Enabled = true;
            checkpointsToolStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Checkpoints_Browse);
            guardsToolStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Guards_Browse);
            toursToolStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Tours_Browse);
            readersToolStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Readers_Browse);
            eventsHistoryToolStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_EventsHistory_Browse);
            guardReportToolStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.Reports_Guards);
            checkpointsReportStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.Reports_Checkpoints);
            tourReportToolStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.Reports_Tours);
            readerReportToolStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.Reports_Readers);
            datafileToolStripMenuItem.Enabled = true;
            changeDBPasswordToolStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions,PermisionsConsts.Tools_DataFile_SetPassword);
            codeDBToolStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions,PermisionsConsts.Tools_DataFile_EncodeDecode);
            compactRepairDBToolStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions,PermisionsConsts.Tools_DataFile_CompactRepair);
            programOperatorsToolStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions,PermisionsConsts.Tools_Operators_Browse);
            eventHistoryToolStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions,PermisionsConsts.View_EventsHistory_Browse);
            compareTourWithHistoryToolStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions,
                    PermisionsConsts.View_EventsHistory_VerifyToursWithHistory);
            SpecialCardsToolStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_SpecialCards_Browse);
            UnknownCardsToolStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_UnknownCards_Browse);

            // Re-enables the tree with a white background, reversing DisableButtons. The
            // context-menu items after it get their own add, edit and delete permissions.
            treeView1.Enabled = true;
            treeView1.BackColor = Color.White;
            addNewCheckpointMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Checkpoints_Add);
            deleteCheckpointStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Checkpoints_Delete);
            editCheckpointStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Checkpoints_Edit);
            addNewGuardStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Guards_Add);
            deleteGuardStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Guards_Delete);
            editGuardStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Guards_Edit);
            addSpecialCardToolStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_SpecialCards_Add);
            removeSpecialCardToolStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_SpecialCards_Delete);
            editSpecialCardToolStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_SpecialCards_Edit);
            removeUnknownCardToolStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_UnknownCards_Delete);
            assignUnknownCardTypeToolStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_UnknownCards_Edit);
            addNewTourStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Tours_Add);
            deleteTourStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Tours_Delete);
            editTourStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Tours_Edit);
            addNewReaderToolStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Readers_Add);
            deleteReaderStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Readers_Delete);
            editReaderStripMenuItem.Enabled =
                    Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Readers_Edit);
        }

        /// <summary>
        /// Asks for confirmation, then loads the demo file through the same authorization and load
        /// steps as the other open paths, but without a wait cursor.
        /// </summary>
        public void LoadDemo()
		{
            if (MessageBox.Show(Strings.Misc.s003,
                Strings.Misc.s004, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // This method closes the database itself instead of calling UnloadData, unlike the
                // open paths; the buttons wait, disabled, for a file that loads.
                CloseDatabase();
                DisableButtons();
                string fname = GetDemoPath();
                // On a failed logon the previous database is already closed and the buttons stay
                // disabled.
                bool auth = _mainFormRef.CheckAuthorization(fname);
                bool ret = auth && _mainFormRef.LoadData(fname);
                if (ret)
                {
                    // AddToRecentFiles stores this path as the short DEMO name.
                    AddToRecentFiles(fname, false);
                    DataFileName = fname;
                    _mainFormRef.UpdateTView();
                    _mainFormRef.EnableButtons();
                }
            }
            
        }


        public static void LoadDemoFile()
        {
            _mainFormRef.LoadDemo();
        }

        /// <summary>
        /// Lets static callers redraw the tree from the loaded dataset.
        /// </summary>
        public static void UpdateTreeView()
        {
            _mainFormRef.UpdateTView();
        }

        /// <summary>
        /// Recomputes event types and guards on duty for every reader in the Readers table,
        /// skipping ids equal to s008, "nieznany" or "unknown". Each remaining reader goes to
        /// UpdateEvHist on the same connection while this data reader is still open.
        /// </summary>
        public static void UpdateEventsHistory()
        {

            OleDbCommand selCmd = new OleDbCommand(
                "SELECT ReaderId From Readers",
                _mainFormRef.mainDBCon);

            if (_mainFormRef.mainDBCon.State != ConnectionState.Open)
            {
                _mainFormRef.mainDBCon.Open();
            }

            OleDbDataReader myReader = selCmd.ExecuteReader();


            while (myReader.Read())
            {
                string readerId = myReader.GetString(0);
                if ((readerId != Strings.Misc.s008) && (readerId != "nieznany") && (readerId != "unknown"))
                {
                    _mainFormRef.UpdateEvHist(_mainFormRef.mainDBCon, readerId);
                }
            }
            myReader.Close();
        }

        /// <summary>
        /// Rewrites EventTypeId and GuardOnDuty for every event row of one reader in date order,
        /// showing a progress window. The guard on duty carries forward: each event gets the code
        /// of the latest guard card read up to and including it, or "----------" before the first
        /// one. Example: reads G1, A, B, G2, C are tagged G1, G1, G1, G2, G2. Event types come from
        /// GetEventTypeId, so rGTDataSet.Cards must already be filled.
        /// </summary>
        public void UpdateEvHist(OleDbConnection con, string _readerId)
        {

            PatrolMaster3TaskProgress progress = null;

            ReaderDataLayer readDl = new ReaderDataLayer();
            readDl.DbCon = con;

            PatrolMasterReader reader = readDl.GetReader(_readerId);

            // If ReaderDataLayer cannot find the id, the history is left untouched.
            if (reader == null) 
            {
                return;
            }

            EventsDataLayer evDl = new EventsDataLayer();
            evDl.DbCon = con;

            evDl.GetAllGuardsLogins(reader);
            evDl.GetAllControlPointsReads(reader);


            OleDbCommand selCmd = new OleDbCommand(
                 "SELECT Date, Time, EventTypeId, ReaderId, CardCode, GuardOnDuty " +
                 "From EventsHistory " +
                 "WHERE ReaderId=@READERID ORDER By Date",
                 con);

            selCmd.Parameters.Add(
                 "@READERID",
                 OleDbType.Char).Value =
                 _readerId;

            OleDbCommand OleDbCommand2 =
                 new OleDbCommand(
                 "SELECT Count(Date) FROM EventsHistory WHERE ReaderId=@READERID",
                 con);
            OleDbCommand2.Parameters.Add(
                 "@READERID",
                 OleDbType.Char).Value =
                 _readerId;

            OleDbCommand updCmd = null;

            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }

            // The count sets the progress scale. A reader with no events returns before the row
            // query runs or any progress window appears.
            int iCnt = (int)OleDbCommand2.ExecuteScalar();

            int iPos = 0;
            if (iCnt <= 0)
                return;

            OleDbDataReader myReader = selCmd.ExecuteReader();


            string newGuard = "----------";
            // The first row is handled before the loop so the update command can be built from it.
            // With iCnt above zero, a row is expected here.
            myReader.Read();

            string cardType = myReader.GetString(4); //card code
            if (IsGuard(cardType))
            {
                newGuard = cardType;
            }
            int evType = GetEventTypeId(cardType);
            DateTime dtime;
            string id;
            string id2;

            int progressValue = 0;
            int percents = 0;
            dtime = myReader.GetDateTime(0); //date
            id = string.Empty;
            id2 = string.Empty;

            string taskDescription = Strings.Misc.s364 + " " + Strings.Misc.s370 + " " + _readerId;
                progress = new PatrolMaster3TaskProgress(taskDescription,
                                                      Strings.Misc.s365 + " " + Strings.Misc.s370 + " " + _readerId,
                                                      BackgroundTask.OTHER_LONG_TASK);
                progress.Show();
                progress.RefreshProgress(progressValue);


            // Rows are matched by Date and ReaderID only, so every row of this reader with the
            // same Date value receives the same event type and guard.
            updCmd =
                new OleDbCommand(
                    "UPDATE EventsHistory SET EventTypeId=@EVTYPE " +
                    ", GuardOnDuty =@GRDONDUTY WHERE [Date] = @ORIGDATE AND ReaderID = @RDRID",
                    con);
            updCmd.Parameters.Add(
                "@EVTYPE",
                OleDbType.Integer).Value =
                evType;
            updCmd.Parameters.Add(
                 "@GRDONDUTY",
                 OleDbType.Char).Value =
                 newGuard;
            updCmd.Parameters.Add(
                "@ORIGDATE",
                OleDbType.Date).Value =
                dtime;
            updCmd.Parameters.Add(
                 "@RDRID",
                 OleDbType.Char).Value =
                 _readerId;

            // A first row with -1, a card missing from Cards, is left untouched, as the rows
            // inside the loop are.
            if (evType >= 0)
                updCmd.ExecuteNonQuery();

            // Covers the remaining rows. A row whose card is missing from Cards gets -1 and is
            // skipped with no update, leaving the guard and the progress count unchanged.
            while (myReader.Read())
            {
                dtime = myReader.GetDateTime(0); //date
                cardType = myReader.GetString(4); //card code

                // id starts empty, so the first row of the loop only records the reader id. After
                // that, a change in the reader id column between consecutive rows resets the guard
                // to the placeholder.
                id2 = id;
                id = myReader.GetString(3); //reader ID
                if ((id != id2) && (id2 != string.Empty))
                {
                    newGuard = "----------";
                }

                evType = GetEventTypeId(cardType);
                if (evType >= 0)
                {
                    if (IsGuard(cardType))
                    {
                        newGuard = cardType;
                    }

                    

                    // A fresh command with new parameters is built for each updated row.
                    updCmd =
                        new OleDbCommand(
                            "UPDATE EventsHistory SET " +
                            "EventTypeId=@EVTYPE , GuardOnDuty =@GRDONDUTY WHERE [Date] = @ORIGDATE " +
                            "AND ReaderID = @RDRID",
                            con);
                    updCmd.Parameters.Add(
                        "@EVTYPE",
                        OleDbType.Integer).Value =
                        evType;
                    updCmd.Parameters.Add(
                         "@GRDONDUTY",
                         OleDbType.Char).Value =
                         newGuard;
                    updCmd.Parameters.Add(
                        "@ORIGDATE",
                        OleDbType.Date).Value =
                        dtime;
                    updCmd.Parameters.Add(
                        "@RDRID",
                        OleDbType.Char).Value =
                        _readerId;

                    updCmd.ExecuteNonQuery();

                    // iPos counts only rows updated inside the loop, so the first row is never
                    // counted. Example: with iCnt 400, iPos 4 gives 1 percent. The bar and
                    // DoEvents run only when the whole percentage rises, and the last value shown
                    // is 99 when every row is valid.
                    iPos++;
                    progressValue = (100 * iPos) / iCnt;
                    if (progressValue > percents)
                    {
                        if ((progress != null) && (progressValue <= 100))
                        {
                            progress.RefreshProgress(progressValue);
                            percents = progressValue;
                        }
                        System.Windows.Forms.Application.DoEvents();
                    }
                    // Every 50 updated rows the progress window is repainted, even when the
                    // percentage has not moved.
                    if (iPos % 50 == 0)
                    {
                        if (progress != null)
                            progress.Refresh();
                    }
                }

            }
            // The progress window is closed and disposed before the data reader is closed.
            if (progress != null)
            {
                progress.Close();
                progress.Dispose();
            }
            System.Windows.Forms.Application.DoEvents();

            myReader.Close();
            myReader.Dispose();

        }

        /// <summary>
        /// Maps a card code to an event type id through the Cards table; a code missing from Cards
        /// gives -1, which callers skip. Card type 3 gives the code read as hexadecimal plus one:
        /// "0A" gives 11, and a code that is not valid hex makes Convert throw a FormatException.
        /// Type 99 gives 100, the event type LoadData adds when missing. Every other type gives 1.
        /// </summary>
        private int GetEventTypeId(string cCode)
        {
            RGTDataSet.CardsRow card = rGTDataSet.Cards.FindByCardCode(cCode);

            if (card == null)
            {
                return -1;
            }
            switch (card.CardType)
            {
                case 3:
                    return Convert.ToInt32(cCode, 16) + 1;
                case 99: //unknown card
                    return 100; //unknown => "S"
                default:
                    return 1;
            }
        }



        /// <summary>
        /// Fills rGTDataSet from the file over mainDBCon, which CheckAuthorization must already
        /// have created. The connection string built here is only passed to
        /// CheckEventsHistoryConsistency. The method adds card types 4, 5 and 99 and event type 100
        /// to the file when they are missing. It returns true whenever it finishes, so failures
        /// reach callers only as exceptions.
        /// </summary>
        public bool LoadData(string fname)
        {
            string dbPassword = this._databasePassword;
            string connectionString = Connection.GetConnectionString(fname, dbPassword);

            if (mainDBCon.State != ConnectionState.Open)
            {
                mainDBCon.Open();
            }

            // CardTypes is cleared and filled first so the FindByCardType checks below see the
            // file's current rows.
            rGTDataSet.CardTypes.Clear();


            RGTDataSetTableAdapters.CardTypesTableAdapter ta = new RGTDataSetTableAdapters.CardTypesTableAdapter();
            ta.Connection = mainDBCon;
            ta.Fill(rGTDataSet.CardTypes);


            RGTDataSet.CardTypesRow row = rGTDataSet.CardTypes.FindByCardType(4);
            if (row == null)
            {
                // Insert writes the row to the file through the adapter; the filled CardTypes
                // table is not refilled in this method.
                ta.Insert(4, "SpecialCard");
                ta.Update(rGTDataSet.CardTypes);
            }

            row = rGTDataSet.CardTypes.FindByCardType(99);
            if (row == null)
            {
                ta.Insert(99, "UnknownCard");
                ta.Update(rGTDataSet.CardTypes);
            }

            row = rGTDataSet.CardTypes.FindByCardType(5);
            if (row == null)
            {
                ta.Insert(5, "ArchiveCard");
                ta.Update(rGTDataSet.CardTypes);
            }

            CheckEventsHistoryConsistency(connectionString);

            // Constraint checks are turned off before the remaining tables are filled, so rows
            // that break the dataset's keys or relations load without throwing.
            rGTDataSet.EnforceConstraints = false;

            CheckComplianceWith025Version(mainDBCon);

            rGTDataSet.ChangeHistory.Clear();
            RGTDataSetTableAdapters.ChangeHistoryTableAdapter taCHist = new RGTDataSetTableAdapters.ChangeHistoryTableAdapter();
            taCHist.Connection = mainDBCon;
            taCHist.ClearBeforeFill = true;
            taCHist.Fill(rGTDataSet.ChangeHistory);

            // Cards is filled before any UpdateEvHist call below, because GetEventTypeId searches
            // it.
            RGTDataSetTableAdapters.CardsTableAdapter taCards = new RGTDataSetTableAdapters.CardsTableAdapter();
            taCards.Connection = mainDBCon;
            taCards.Fill(rGTDataSet.Cards);

            RGTDataSetTableAdapters.ToursTableAdapter taTours = new RGTDataSetTableAdapters.ToursTableAdapter();
            taTours.Connection = mainDBCon;
            taTours.Fill(rGTDataSet.Tours);

            rGTDataSet.BatteryTypes.Clear();
            RGTDataSetTableAdapters.BatteryTypesTableAdapter taBatt = new RGTDataSetTableAdapters.BatteryTypesTableAdapter();
            taBatt.Connection = mainDBCon;
            taBatt.Fill(rGTDataSet.BatteryTypes);

            rGTDataSet.BackLightValues.Clear();
            RGTDataSetTableAdapters.BackLightValuesTableAdapter taBL = new RGTDataSetTableAdapters.BackLightValuesTableAdapter();
            taBL.Connection = mainDBCon;
            taBL.Fill(rGTDataSet.BackLightValues);

            rGTDataSet.ReaderTypes.Clear();
            RGTDataSetTableAdapters.ReaderTypesTableAdapter taRdrTypes = new RGTDataSetTableAdapters.ReaderTypesTableAdapter();
            taRdrTypes.Connection = mainDBCon;
            taRdrTypes.Fill(rGTDataSet.ReaderTypes);
            
            rGTDataSet.EventTypes.Clear();
            RGTDataSetTableAdapters.EventTypesTableAdapter taEvType = new RGTDataSetTableAdapters.EventTypesTableAdapter();
            taEvType.Connection = mainDBCon;
            taEvType.Fill(rGTDataSet.EventTypes);

            //adding extra event type: unknown card read
            RGTDataSet.EventTypesRow rowInfoEvType = rGTDataSet.EventTypes.FindByEventTypeID(100);
            // Event type 100 is the id GetEventTypeId returns for card type 99, so it must exist
            // in the file.
            if (rowInfoEvType == null)
            {
                taEvType.Insert(100, "S", "Unknown code read", "Odczyt nieznanej karty");
                taEvType.Update(rGTDataSet.EventTypes);
            }

            RGTDataSetTableAdapters.DatabaseInfoTableAdapter taInfo = new RGTDataSetTableAdapters.DatabaseInfoTableAdapter();
            taInfo.Connection = mainDBCon;
            taInfo.Fill(rGTDataSet.DatabaseInfo);
            // Evaluated only after DatabaseInfo has been filled just above.
            FileEncrypted = GetFileEncryptedInfo();

            RGTDataSetTableAdapters.ToursVisitsTableAdapter taVisits = new RGTDataSetTableAdapters.ToursVisitsTableAdapter();
            taVisits.Connection = mainDBCon;
            taVisits.Fill(rGTDataSet.ToursVisits);

            RGTDataSetTableAdapters.ReadersTableAdapter taReaders = new RGTDataSetTableAdapters.ReadersTableAdapter();
            taReaders.Connection = mainDBCon;
            taReaders.Fill(rGTDataSet.Readers);

            rGTDataSet.EventsHistory.Clear();

            // Events are loaded before the optional rebuild below, which loads them again.
            RGTDataSetTableAdapters.EventsHistoryTableAdapter taEvents = new RGTDataSetTableAdapters.EventsHistoryTableAdapter();
            taEvents.Connection = mainDBCon;
            taEvents.Fill(rGTDataSet.EventsHistory);

            // When this flag is set, each reader's events are rewritten in the file as
            // UpdateEventsHistory does, skipping the same placeholder ids. EventsHistory is then
            // filled again so the dataset holds the new values.
            if (needAnalyzeLogins)
            {
                OleDbCommand selCmd = new OleDbCommand(
                    "SELECT ReaderId From Readers",
                    mainDBCon);

                if (mainDBCon.State != ConnectionState.Open)
                {
                    mainDBCon.Open();
                }

                OleDbDataReader myReader = selCmd.ExecuteReader();


                while (myReader.Read())
                {
                    string readerId = myReader.GetString(0);
                    if ((readerId != Strings.Misc.s008) && (readerId != "nieznany") && (readerId != "unknown"))
                    {
                        UpdateEvHist(mainDBCon, readerId);
                    }
                }
                myReader.Close();
                taEvents.Fill(rGTDataSet.EventsHistory);

            }

            return true;
        }

	}
}
