/*
 * Shows the reader records of a data set in a bound panel with an events grid, reloads that data
 * set from a shared OleDb connection, and handles connecting to and identifying a physical patrol
 * reader. Control flows either from the reconnect button through OpenPatrolPort, a modal
 * identification task and LocateReader, or from IdentifyReader straight to ReadConfig and
 * LocateReader. LocateReader raises ReaderIdentified, whose handler switches the panel between
 * online and offline and sets buttons by operator permission. Port state lives in static MainForm
 * members (PatrolPortName, PatrolReader, PatrolReaderConfiguration and the
 * SelectingPortInProgress, WrongPortSelected and ReaderNotIdentified flags), which every port path
 * reads and resets. When a reader has no record, AddNewReaderRecord stores one, reloads MainForm's
 * data and then this panel's FillDataSets.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using PatrolMaster3;
using System.Collections;
using System.Drawing.Printing;
using PatrolMasterProxy;
using PatrolMaster3.Strings;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Threading;

namespace PatrolMaster3
{
    public partial class Readers : UserControl
    {
        #region Fields
        // Patrol2ReaderIdentification event
        private event EventHandler<Patrol2ReaderIdentifiedEventArgs> ReaderIdentified
        {
            // The event has no backing delegate of its own; it forwards to the field
            // _readerIdentifiedHandlers, which other methods invoke directly. The constructor
            // subscribes a handler, so _readerIdentifiedHandlers is non-null from then on.
            add { _readerIdentifiedHandlers += value; }
            remove { _readerIdentifiedHandlers -= value; }
        }
        /// <summary>
        /// Both strings are set once, when the control is built; m_userName joins the text
        /// Misc.s213 with whatever MainForm.UserName() returns at that moment, so a later change of
        /// user does not reach this field.
        /// </summary>
        private string m_pageHeader = Misc.s212;
        private string m_userName = Misc.s213 + GetUserName();
        private ArrayList m_columnLefts = new ArrayList();
        private ArrayList m_columnWidths = new ArrayList();

        ToolTip _tt = new ToolTip();
        #endregion

        public Readers()
        {
            // Both identification flags start false, so the panel counts as offline until a
            // ReaderIdentified event arrives with Identified set.
            _readerIdentified = false;
            _identifyingReader = false;
            // InitializeComponent creates eventsHistoryBindingSource and the other designer
            // controls, so it has to run before the DataMember assignment below.
            InitializeComponent();
            // Mono's BindingSource drops the relation it was given while the readers' binding
            // source was still initializing; the events grid shows the current reader's events.
            eventsHistoryBindingSource.DataMember = "Readers_EventsHistory";
            // This subscription is what keeps _readerIdentifiedHandlers non-null. LocateReader and
            // IdentifyReader call it without a null check, so removing it would make those calls throw.
            this.ReaderIdentified += Readers_ReaderIdentified;
        }

        /// <summary>
        /// Static because the m_userName field initializer calls it, and a field initializer cannot
        /// call an instance method.
        /// </summary>
        private static string GetUserName()
        {
            return MainForm.UserName();
        }

        /// <summary>
        /// Switches the panel between online and offline from e.Identified. Online enables the
        /// download, erase, configure and restore buttons only where the operator's permissions
        /// contain the matching command, so being online does not by itself make a button usable.
        /// Offline disables all of them except configure, which still follows the browse
        /// permission. _online records the state and drives SetClockBtn in both branches.
        /// </summary>
        private void Readers_ReaderIdentified(object sender, Patrol2ReaderIdentifiedEventArgs e)
        {
            if (e.Identified)
            {
                // The status bar gets the port and reader id carried by the event, which
                // LocateReader fills from PatrolReader.COMPort and the configuration's ReaderID.
                MainForm.RefreshStatus(e.Port, e.ReaderId);
                // Clears the shared flag that the wrong-port paths in this panel set to true.
                MainForm.ReaderNotIdentified = false;
                _readerIdentified = true;
                // Identification is disabled while a reader is online; the offline branch enables
                // it again.
                identifyReaderLabel1.Enabled = false;
                readEventsStripButton.Enabled = Permissions.ContainsCommand(MainForm.GetOperatorPermissions(), PermisionsConsts.View_Readers_DownloadEvents);
                eraseEventsFromReaderStripButton.Enabled = Permissions.ContainsCommand(MainForm.GetOperatorPermissions(), PermisionsConsts.View_Readers_DeleteEventsFromReader);
                disconnectLabel.Enabled = true;
                configureReaderStripButton.Enabled = Permissions.ContainsCommand(MainForm.GetOperatorPermissions(), PermisionsConsts.View_Readers_Browse);
                restoreDeletedEventsStripButton.Enabled = Permissions.ContainsCommand(MainForm.GetOperatorPermissions(), PermisionsConsts.View_Readers_RestoreDeletedEvents);
                statusLabel5.Text = Misc.s215;
                _online = true;
                statusLabel5.ForeColor = Color.LimeGreen;
            }
            else
            {
                // With no reader, the status bar is given the text Misc.s214 and an empty reader
                // id.
                MainForm.RefreshStatus(Misc.s214, string.Empty);
                _readerIdentified = false;
                identifyReaderLabel1.Enabled = true;
                readEventsStripButton.Enabled = false;                
                disconnectLabel.Enabled = false;                
                // Configure stays available offline for operators with the browse permission,
                // unlike the reader-only buttons around it.
                configureReaderStripButton.Enabled = Permissions.ContainsCommand(MainForm.GetOperatorPermissions(), PermisionsConsts.View_Readers_Browse);                
                eraseEventsFromReaderStripButton.Enabled = false;                
                restoreDeletedEventsStripButton.Enabled = false;                
                statusLabel5.Text = Misc.s216;
                _online = false;
                statusLabel5.ForeColor = Color.Black;
            }
            // Set after both branches so the clock button always matches _online.
            SetClockBtn.Enabled = _online;
        }

        #region FormEvents

        /// <summary>
        /// Validate commits the value still being typed in the focused control, EndEdit pushes the
        /// current row's pending edits into the Readers table, and Update then writes added,
        /// changed and deleted rows to the database; skipping EndEdit would leave the row being
        /// edited out of the save.
        /// </summary>
        private void readersBindingNavigatorSaveItem_Click(object sender, EventArgs e)
        {
            Validate();
            readersBindingSource.EndEdit();
            readersTableAdapter.Update(this.rGTDataSet1.Readers);
        }


        #endregion


        /// <summary>
        /// Reloads every table of rGTDataSet1 from the database while keeping the navigator on the
        /// same reader. The current reader id is captured first, the tables are cleared child-first
        /// and refilled lookup-first with Readers before EventsHistory, the reader filter is
        /// applied, and LocateRecord is handed the captured id. An OleDb error ends the reload with
        /// a warning, which can leave tables partly filled.
        /// </summary>
        public void FillDataSets()
        {
            // Current is null when the filtered view has no rows; casting null to DataRowView is
            // allowed and simply gives null.
            System.Data.DataRowView readerView = (System.Data.DataRowView)(readersBindingNavigator.BindingSource.Current);

            if (readerView != null)
            {
                RGTDataSet.ReadersRow thisReaderRow = (RGTDataSet.ReadersRow)readerView.Row;
                // With no current row _readerId keeps its earlier value, so the reload returns to
                // the last reader seen.
                _readerId = thisReaderRow.ReaderId;
            }

            try
            {
                // The connection is MainForm's shared one; it is opened only when needed and left
                // open afterwards for the adapters below and for other callers.
                OleDbConnection eventsAccessConnection = MainForm.GetDatabaseConnection();
                if (eventsAccessConnection.State != ConnectionState.Open)
                {
                    eventsAccessConnection.Open();
                }
                // Constraints are turned off before clearing so that tables can be emptied and
                // refilled one at a time without key or relation checks firing while parent rows
                // are still missing.
                this.rGTDataSet1.EnforceConstraints = false;
                // Child tables such as EventsHistory are cleared first and Readers, the parent of
                // the events relation, last.
                rGTDataSet1.EventsHistory.Clear();
                rGTDataSet1.EventTypes.Clear();
                rGTDataSet1.Labels.Clear();
                rGTDataSet1.CheckPoints.Clear();
                rGTDataSet1.Guards.Clear();
                rGTDataSet1.Cards.Clear();
                rGTDataSet1.BackLightValues.Clear();
                rGTDataSet1.BatteryTypes.Clear();
                rGTDataSet1.Tours.Clear();
                rGTDataSet1.ReaderTypes.Clear();
                rGTDataSet1.Readers.Clear();

                // Each adapter is created fresh and pointed at the shared connection;
                // ClearBeforeFill empties its table before loading, on top of the explicit clears
                // above.
                PatrolMaster3.RGTDataSetTableAdapters.ReaderTypesTableAdapter readerTypesTableAdapter = new RGTDataSetTableAdapters.ReaderTypesTableAdapter();
                readerTypesTableAdapter.Connection = eventsAccessConnection;
                readerTypesTableAdapter.ClearBeforeFill = true;
                readerTypesTableAdapter.Fill(this.rGTDataSet1.ReaderTypes);

                PatrolMaster3.RGTDataSetTableAdapters.ToursTableAdapter tourTableAdapter = new RGTDataSetTableAdapters.ToursTableAdapter();
                tourTableAdapter.Connection = eventsAccessConnection;
                tourTableAdapter.ClearBeforeFill = true;
                tourTableAdapter.Fill(this.rGTDataSet1.Tours);

                PatrolMaster3.RGTDataSetTableAdapters.BatteryTypesTableAdapter batteryAdapter = new RGTDataSetTableAdapters.BatteryTypesTableAdapter();
                batteryAdapter.Connection = eventsAccessConnection;
                batteryAdapter.ClearBeforeFill = true;
                batteryAdapter.Fill(this.rGTDataSet1.BatteryTypes);

                PatrolMaster3.RGTDataSetTableAdapters.BackLightValuesTableAdapter backLightAdapter = new RGTDataSetTableAdapters.BackLightValuesTableAdapter();
                backLightAdapter.Connection = eventsAccessConnection;
                backLightAdapter.ClearBeforeFill = true;
                backLightAdapter.Fill(this.rGTDataSet1.BackLightValues);
                
                PatrolMaster3.RGTDataSetTableAdapters.CardsTableAdapter cardsTableAdapter = new RGTDataSetTableAdapters.CardsTableAdapter();
                cardsTableAdapter.Connection = eventsAccessConnection;
                cardsTableAdapter.ClearBeforeFill = true;
                cardsTableAdapter.Fill(this.rGTDataSet1.Cards);

                PatrolMaster3.RGTDataSetTableAdapters.GuardsTableAdapter guardsTableAdapter = new RGTDataSetTableAdapters.GuardsTableAdapter();
                guardsTableAdapter.Connection = eventsAccessConnection;
                guardsTableAdapter.ClearBeforeFill = true;
                guardsTableAdapter.Fill(this.rGTDataSet1.Guards);

                PatrolMaster3.RGTDataSetTableAdapters.CheckPointsTableAdapter chkPointsAdapter = new RGTDataSetTableAdapters.CheckPointsTableAdapter();
                chkPointsAdapter.Connection = eventsAccessConnection;
                chkPointsAdapter.ClearBeforeFill = true;
                chkPointsAdapter.Fill(this.rGTDataSet1.CheckPoints);

                PatrolMaster3.RGTDataSetTableAdapters.LabelsTableAdapter labelsAdapter = new RGTDataSetTableAdapters.LabelsTableAdapter();
                labelsAdapter.Connection = eventsAccessConnection;
                labelsAdapter.ClearBeforeFill = true;
                labelsAdapter.Fill(this.rGTDataSet1.Labels);

                PatrolMaster3.RGTDataSetTableAdapters.EventTypesTableAdapter evTypesAdapter = new RGTDataSetTableAdapters.EventTypesTableAdapter();
                evTypesAdapter.Connection = eventsAccessConnection;
                evTypesAdapter.ClearBeforeFill = true;
                evTypesAdapter.Fill(this.rGTDataSet1.EventTypes);

                // Readers is filled after all the lookup tables it refers to.
                PatrolMaster3.RGTDataSetTableAdapters.ReadersTableAdapter stdReadersAdapter = new RGTDataSetTableAdapters.ReadersTableAdapter();
                stdReadersAdapter.Connection = eventsAccessConnection;
                stdReadersAdapter.ClearBeforeFill = true;
                stdReadersAdapter.Fill(this.rGTDataSet1.Readers);

                // Hides rows whose ReaderId equals Misc.s008 or the literals 'nieznany' or
                // 'unknown'. The rows stay in the table and only the navigator's view drops them,
                // so a reader with ReaderId 'unknown' is loaded but never shown.
                string readersFilter = "ReaderId<>'" + Misc.s008 + "' AND ReaderId<> 'nieznany' AND ReaderId<> 'unknown'";
                readersBindingNavigator.BindingSource.Filter = readersFilter;

                // EventsHistory is loaded last, once the reader rows its relation points to exist.
                PatrolMaster3.RGTDataSetTableAdapters.EventsHistoryTableAdapter evHistAdapter = new RGTDataSetTableAdapters.EventsHistoryTableAdapter();
                evHistAdapter.Connection = eventsAccessConnection;
                evHistAdapter.ClearBeforeFill = true;
                evHistAdapter.Fill(this.rGTDataSet1.EventsHistory);

                // Setting the filter and refilling can move the position, so the remembered id is
                // passed to LocateRecord to return to it.
                if (_readerId != null)
                {
                    LocateRecord(_readerId);                    
                }
                // Mono's grid binds its columns while the reloaded readers have no events list yet.
                eventsHistoryDataGridView.DataSource = null;
                eventsHistoryDataGridView.DataSource = eventsHistoryBindingSource;
            }
            catch (OleDbException)
            {
                // Only OleDb errors reach this warning; any other exception from the fills goes to
                // the caller.
                MessageBox.Show(Misc.s217, Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// On load the panel fills its data, refreshes the guard, label and tour lists, shows the
        /// current reader's lookups, sets buttons by permission, styles the read-only boxes, and
        /// finally tries to read the configuration of a reader on a port that is already set.
        /// </summary>
        private void Readers_Load(object sender, EventArgs e)
        {
            FillDataSets();

            RefreshGuardsList();
            RefreshLabelsList();
            RefreshTour();

            // Current is read again after FillDataSets, which may have moved the position.
            System.Data.DataRowView readerView = (System.Data.DataRowView)(readersBindingNavigator.BindingSource.Current);
            RGTDataSet.ReadersRow thisReaderRow = null;

            if (readerView != null)
            {
                thisReaderRow = (RGTDataSet.ReadersRow)readerView.Row;
                // Each box shows the description MainForm looks up for the stored code, while Tag
                // keeps the raw code so it can be read back without parsing text; for example, a
                // BatteryType of 2 shows its looked-up description with Tag 2.
                batteryTypeTextBox.Text = MainForm.FindBatteryType(thisReaderRow.BatteryType);
                batteryTypeTextBox.Tag = thisReaderRow.BatteryType;
                tourIDTextBox.Text = MainForm.FindTourDescription(thisReaderRow.TourID);
                tourIDTextBox.Tag = thisReaderRow.TourID;
                backLightPctTextBox.Text = MainForm.FindBacklightPCT(thisReaderRow.BackLightPct).ToString();
                backLightPctTextBox.Tag = thisReaderRow.BackLightPct;
                Refresh();
            }

            // Before identification the reader buttons follow only the operator's permissions;
            // Readers_ReaderIdentified overrides them once a reader is found or lost.
            readEventsStripButton.Enabled = Permissions.ContainsCommand(MainForm.GetOperatorPermissions(), PermisionsConsts.View_Readers_DownloadEvents);
          
            // Disconnect stays off until the online branch of Readers_ReaderIdentified enables it.
            disconnectLabel.Enabled = false;
           
            configureReaderStripButton.Enabled = Permissions.ContainsCommand(MainForm.GetOperatorPermissions(), PermisionsConsts.View_Readers_Browse);

            eraseEventsFromReaderStripButton.Enabled = Permissions.ContainsCommand(MainForm.GetOperatorPermissions(), PermisionsConsts.View_Readers_DeleteEventsFromReader);

            restoreDeletedEventsStripButton.Enabled = Permissions.ContainsCommand(MainForm.GetOperatorPermissions(), PermisionsConsts.View_Readers_RestoreDeletedEvents);

            printReaderReportStripButton.Enabled = Permissions.ContainsCommand(MainForm.GetOperatorPermissions(), PermisionsConsts.View_Readers_PrintReport);

            statusLabel5.Text = PatrolMaster3.Strings.Misc.s216;
            statusLabel5.ForeColor = Color.Black;

            // A read-only TextBox takes the grey control colour by default; setting Window and
            // WindowText keeps these fields looking like normal ones while they cannot be edited.
            modelTypeComboBox.BackColor = SystemColors.Window;
            modelTypeComboBox.ForeColor = SystemColors.WindowText;            
            readerIdTextBox.ReadOnly = true;
            readerIdTextBox.BackColor = SystemColors.Window;
            readerIdTextBox.ForeColor = SystemColors.WindowText;
            descriptionTextBox.ReadOnly = true;
            descriptionTextBox.BackColor = SystemColors.Window;
            descriptionTextBox.ForeColor = SystemColors.WindowText;
            batteryTypeTextBox.ReadOnly = true;
            batteryTypeTextBox.BackColor = SystemColors.Window;
            batteryTypeTextBox.ForeColor = SystemColors.WindowText;
            backLightPctTextBox.ReadOnly = true;
            backLightPctTextBox.BackColor = SystemColors.Window;
            batteryTypeTextBox.ForeColor = SystemColors.WindowText;            
            tourIDTextBox.ReadOnly = true;
            tourIDTextBox.BackColor = SystemColors.Window;
            tourIDTextBox.ForeColor = SystemColors.WindowText;

            // Follow the reader port, if one is set.
            if ((MainForm.PatrolReaderConfiguration == null) && (MainForm.PatrolPortName != null))
            {
                // Reads only when nothing is cached and a port name is set. PatrolPortName is
                // compared with null, so the string.Empty that other paths store still passes this
                // test and ReadConfig is tried; a wrong port resets the name to null, which makes
                // later loads skip the read.
                try
                {
                    MainForm.PatrolReaderConfiguration = MainForm.PatrolReader.ReadConfig();
                }
                catch (Patrol2WrongPortException)
                {
                    MainForm.PatrolPortName = null;
                }
            }
        }

        private void readerIdLabel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reconnects the reader. The port is closed and the stored name emptied, so OpenPatrolPort
        /// meets an empty name and, unless a selection is running or a wrong port is flagged, shows
        /// the options dialog to pick a port. After a successful pick a modal task identifies the
        /// reader and LocateReader moves to its record. Not-connected and wrong-port errors raised
        /// in this method itself are handled below with the same dialog and flags as
        /// OpenPatrolPort.
        /// </summary>
        private void toolStripLabel1_Click(object sender, EventArgs e)
        {
            Hourglass(true);
            try
            {
                MainForm.PatrolReader.ClosePort();
                MainForm.PatrolPortName = string.Empty;
                // On false the reader's port is opened again with the COMPort that OpenPatrolPort
                // left, and the handler returns; finally still resets the cursor.
                if (!OpenPatrolPort())
                {
                    MainForm.PatrolReader.OpenPort();
                    return;
                }
                else
                {
                    // These stay off during identification; Readers_ReaderIdentified enables them
                    // again by permission when a reader answers.
                    readEventsStripButton.Enabled = false;
                    configureReaderStripButton.Enabled = false;
                    eraseEventsFromReaderStripButton.Enabled = false;

                    // While this flag is set, the port handlers here, in OpenPatrolPort and in
                    // IdentifyReader do not open the options dialog again.
                    MainForm.SelectingPortInProgress = true;
                    // ShowDialog blocks until the identification task closes it; only an OK result
                    // is followed up.
                    PatrolMaster3TaskProgress taskProgress = new PatrolMaster3TaskProgress(Misc.s218, Misc.s219, MainForm.PatrolReader, BackgroundTask.IDENTIFYING_READER);
                    taskProgress.ShowDialog();

                    if (taskProgress.DialogResult == DialogResult.OK)
                    {
                        // LocateReader runs only when a configuration was produced, since it
                        // raises ReaderIdentified with that configuration's ReaderID.
                        if (MainForm.PatrolReaderConfiguration != null)
                        {
                            LocateReader(MainForm.PatrolReaderConfiguration);
                            MainForm.FindReaderOnNavigationTree(MainForm.PatrolReaderConfiguration.ReaderID);
                        }
                    }
                    MainForm.SelectingPortInProgress = false;
                }
            }
            catch (PatrolNotConnectedException)
            {
                // Reached when a call in this method, such as ClosePort or the OpenPort in the
                // false branch, reports no connection; it repeats OpenPatrolPort's dialog path but
                // does not reopen the port afterwards.
                if (!MainForm.SelectingPortInProgress)
                {
                    MainForm.SelectingPortInProgress = true;

                    try
                    {
                        // While the options dialog reports IsLoading it is not shown, and
                        // DialogResult below is whatever it held from its last showing.
                        if (!MainForm.systOpt.IsLoading)
                        {
                            MainForm.systOpt.ShowDialog();
                        }
                    }
                    catch (PatrolMaster3NoFTDIDevicesConnected)
                    {
                        MessageBox.Show(Misc.s299 + "\n" + Misc.s303);
                        MainForm.PatrolPortName = string.Empty;
                        MainForm.SelectingPortInProgress = false;
                        return;
                    }

                    if (MainForm.systOpt.DialogResult == DialogResult.OK)
                    {
                        // The status text is picked by the proxy's Version string; any other
                        // version leaves the status unchanged.
                        if (MainForm.PatrolReader.Version == "1.0.0.0")
                        {
                            MainForm.RefreshStatus(3, Misc.s017 + MainForm.PatrolPortName);
                        }
                        else if (MainForm.PatrolReader.Version == "1.1.0.0")
                        {
                            MainForm.RefreshStatus(3, string.Format(Misc.s302, MainForm.PatrolPortName));
                        }
                        MainForm.SelectingPortInProgress = false;
                    }
                    else
                    {
                        MainForm.PatrolPortName = string.Empty;
                        MainForm.SelectingPortInProgress = false;
                    }
                }

            }
            catch (Patrol2WrongPortException)
            {
                // A wrong port is closed and flagged in WrongPortSelected, which stops
                // OpenPatrolPort's not-connected path from opening the dialog again; the name is
                // cleared so the next attempt starts without a port.
                MainForm.PatrolReader.ReaderPort.Close();
                MainForm.WrongPortSelected = true;
                MainForm.ReaderNotIdentified = true;
                MainForm.PatrolPortName = string.Empty;
                MainForm.SelectingPortInProgress = false;
                MessageBox.Show(PatrolMaster3.Strings.Misc.s088);
                return;
            }
            finally
            {
                // Every way out, the early returns too, ends the busy cursor.
                Hourglass(false);
            }
        }


        /// <summary>
        /// Assigns the stored port name to the reader and opens it, returning true on success. An
        /// empty name or a failed open raises PatrolNotConnectedException, which shows the options
        /// dialog and reopens the port under the chosen name; a Patrol2WrongPortException from the
        /// reader also leads to the dialog. False comes back when the operator cancels, when the
        /// dialog throws PatrolMaster3NoFTDIDevicesConnected, or when the chosen port will not
        /// open; when the dialog is skipped because a selection is running or a wrong port is
        /// flagged, retVal stays true.
        /// </summary>
        private bool OpenPatrolPort()
        {
            bool retVal = true;

            try
            {
                // COMPort is set before the checks, so the reader holds the name even when it is
                // empty.
                MainForm.PatrolReader.COMPort = MainForm.PatrolPortName;
                // For example, after toolStripLabel1_Click empties the name, this throws at once
                // and no open is tried.
                if (MainForm.PatrolPortName == string.Empty)
                {
                    throw new PatrolNotConnectedException();
                }
                if (!MainForm.PatrolReader.OpenPort())
                {
                    throw new PatrolNotConnectedException();
                }

                // A null name passes the empty-string test above and reaches OpenPort; it is
                // rejected only here, after the open attempt.
                if ((MainForm.PatrolPortName == string.Empty) || (MainForm.PatrolPortName == null))
                {
                    throw new PatrolNotConnectedException();
                }
            }
            catch (PatrolNotConnectedException)
            {
                // WrongPortSelected keeps the dialog from reappearing after a wrong port was
                // chosen; the wrong-port branch below does not check this flag.
                if (!MainForm.SelectingPortInProgress && !MainForm.WrongPortSelected)
                {
                    MainForm.SelectingPortInProgress = true;

                    try
                    {
                        if (!MainForm.systOpt.IsLoading)
                        {
                            MainForm.systOpt.ShowDialog();
                        }
                    }
                    catch (PatrolMaster3NoFTDIDevicesConnected)
                    {
                        MessageBox.Show(Misc.s299 + "\n" + Misc.s303);
                        MainForm.PatrolPortName = string.Empty;
                        MainForm.SelectingPortInProgress = false;
                        return false;
                    }

                    // OK means the dialog accepted a port; cancel empties the name and makes the
                    // method return false.
                    if (MainForm.systOpt.DialogResult == DialogResult.OK)
                    {
                        if (MainForm.PatrolReader.Version == "1.0.0.0")
                        {
                            MainForm.RefreshStatus(3, Misc.s017 + MainForm.PatrolPortName);
                        }
                        else if (MainForm.PatrolReader.Version == "1.1.0.0")
                        {
                            MainForm.RefreshStatus(3, string.Format(Misc.s302, MainForm.PatrolPortName));
                        }

                        try
                        {
                            // The port is reopened with whatever name the dialog stored in
                            // MainForm.PatrolPortName; one that does not open is a wrong port.
                            MainForm.PatrolReader.COMPort = MainForm.PatrolPortName;
                            if (!MainForm.PatrolReader.OpenPort())
                                throw new Patrol2WrongPortException();
                        }
                        catch (Patrol2WrongPortException)
                        {
                            // A chosen port that will not open is closed, its name cleared and
                            // WrongPortSelected set, which keeps this branch from showing the
                            // dialog on the next call.
                            MainForm.SelectingPortInProgress = false;
                            MainForm.PatrolReader.ReaderPort.Close();
                            MainForm.ReaderNotIdentified = true;
                            MainForm.PatrolPortName = string.Empty;
                            MainForm.WrongPortSelected = true;
                            MessageBox.Show(Misc.s088);
                            return false;
                        }

                        MainForm.SelectingPortInProgress = false;
                    }
                    else
                    {
                        MainForm.PatrolPortName = string.Empty;
                        MainForm.SelectingPortInProgress = false;
                        retVal = false;
                    }
                }

            }
            catch (Patrol2WrongPortException)
            {

                // Reached when the reader reports a wrong port during the first open; only
                // SelectingPortInProgress is checked on this path.
                if (!MainForm.SelectingPortInProgress)
                {
                    MainForm.SelectingPortInProgress = true;

                    try
                    {
                        if (!MainForm.systOpt.IsLoading)
                        {
                            MainForm.systOpt.ShowDialog();
                        }
                    }
                    catch (PatrolMaster3NoFTDIDevicesConnected)
                    {
                        MessageBox.Show(Misc.s299 + "\n" + Misc.s303);
                        MainForm.PatrolPortName = string.Empty;
                        MainForm.SelectingPortInProgress = false;
                        return false;
                    }

                    if (MainForm.systOpt.DialogResult == DialogResult.OK)
                    {
                        if (MainForm.PatrolReader.Version == "1.0.0.0")
                        {
                            MainForm.RefreshStatus(3, Misc.s017 + MainForm.PatrolPortName);
                        }
                        else if (MainForm.PatrolReader.Version == "1.1.0.0")
                        {
                            MainForm.RefreshStatus(3, string.Format(Misc.s302, MainForm.PatrolPortName));
                        }

                        try
                        {
                            // The port is reopened under the name the dialog stored.
                            MainForm.PatrolReader.COMPort = MainForm.PatrolPortName;
                            bool retVala = MainForm.PatrolReader.OpenPort();
                            if (retVala == false)
                            {
                                System.Threading.Thread.Sleep(500);
                                retVala = MainForm.PatrolReader.OpenPort();
                                MainForm.PatrolReader.ReaderPort.Close();
                                MessageBox.Show(Misc.s088);
                                MainForm.SelectingPortInProgress = false;
                                MainForm.ReaderNotIdentified = true;
                                return false;
                            }
                        }
                        catch (Patrol2WrongPortException)
                        {
                            // A wrong port thrown on the reopen closes the port and returns false,
                            // leaving the name as the dialog stored it.
                            MainForm.PatrolReader.ReaderPort.Close();
                            MessageBox.Show(Misc.s088);
                            MainForm.SelectingPortInProgress = false;
                            MainForm.ReaderNotIdentified = true;
                            return false;
                        }

                        MainForm.SelectingPortInProgress = false;
                    }
                    else
                    {
                        MainForm.PatrolPortName = string.Empty;
                        MainForm.SelectingPortInProgress = false;
                        retVal = false;
                    }
                }

            }
            // retVal is false only on the two cancel branches; every other failure returns false
            // early, and success or a skipped dialog leaves it true.
            return retVal;
        }


        /// <summary>
        /// Reads the configuration from the open port, moves the panel to that reader and selects
        /// it in the navigation tree, returning true. A wrong port shows the options dialog,
        /// reopens the chosen port and tries the read once more. A refused port or a communication
        /// error switches the panel offline, and each path that returns false also clears
        /// PatrolPortName.
        /// </summary>
        public bool IdentifyReader()
        {
            try
            {
                // The configuration is stored on MainForm, where Readers_Load and the reconnect
                // handler check it.
                MainForm.PatrolReaderConfiguration = MainForm.PatrolReader.ReadConfig();
                LocateReader(MainForm.PatrolReaderConfiguration);
                MainForm.FindReaderOnNavigationTree(MainForm.PatrolReaderConfiguration.ReaderID);
            }
            catch (UnauthorizedAccessException)
            {
                // Access to the port was refused, for example because it is held elsewhere, so the
                // panel is switched to the offline state, the port is closed and its name cleared.
                _readerIdentifiedHandlers(this, new Patrol2ReaderIdentifiedEventArgs(false));
                MainForm.PatrolReader.ReaderPort.Close();
                MainForm.PatrolPortName = string.Empty;
                return false;
            }
            catch (Patrol2WrongPortException)
            {
                // When a selection is already running, the dialog is not opened again.
                if (!MainForm.SelectingPortInProgress)
                {
                    MainForm.SelectingPortInProgress = true;

                    try
                    {
                        if (!MainForm.systOpt.IsLoading)
                        {
                            MainForm.systOpt.ShowDialog();
                        }
                    }
                    catch (PatrolMaster3NoFTDIDevicesConnected)
                    {
                        MessageBox.Show(Misc.s299 + "\n" + Misc.s303);
                        MainForm.PatrolPortName = string.Empty;
                        MainForm.SelectingPortInProgress = false;
                        return false;
                    }

                    if (MainForm.systOpt.DialogResult == DialogResult.OK)
                    {
                        if (MainForm.PatrolReader.Version == "1.0.0.0")
                        {
                            MainForm.RefreshStatus(3, Misc.s017 + MainForm.PatrolPortName);
                        }
                        else if (MainForm.PatrolReader.Version == "1.1.0.0")
                        {
                            MainForm.RefreshStatus(3, string.Format(Misc.s302, MainForm.PatrolPortName));
                        }
                        // The flag is cleared before reopening; the catches below clear it too.
                        MainForm.SelectingPortInProgress = false;

                        try
                        {
                            MainForm.PatrolReader.COMPort = MainForm.PatrolPortName;
                            if (!MainForm.PatrolReader.OpenPort())
                                throw new Patrol2WrongPortException();
                        }
                        catch (Patrol2WrongPortException)
                        {
                            MainForm.SelectingPortInProgress = false;
                            MainForm.PatrolPortName = string.Empty;
                            MainForm.PatrolReader.ReaderPort.Close();
                            MainForm.ReaderNotIdentified = true;
                            MessageBox.Show(Misc.s088);
                            return false;
                        }
                        

                        // The second read repeats the first try block against the newly opened
                        // port; either failure shows the same message, clears the name and returns
                        // false.
                        try
                        {
                            MainForm.PatrolReaderConfiguration = MainForm.PatrolReader.ReadConfig();
                            LocateReader(MainForm.PatrolReaderConfiguration);
                            MainForm.FindReaderOnNavigationTree(MainForm.PatrolReaderConfiguration.ReaderID);
                            MainForm.SelectingPortInProgress = false;
                        }
                        catch (Patrol2WrongPortException)
                        {
                            MessageBox.Show(PatrolMaster3.Strings.Misc.s304);
                            MainForm.SelectingPortInProgress = false;
                            MainForm.PatrolPortName = string.Empty;
                            return false;
                        }
                        catch (Patrol2CommunicationError)
                        {
                            MessageBox.Show(PatrolMaster3.Strings.Misc.s304);
                            MainForm.SelectingPortInProgress = false;
                            MainForm.PatrolPortName = string.Empty;
                            return false;
                        }
                    }
                    else
                    {
                        MainForm.PatrolPortName = string.Empty;
                        MainForm.SelectingPortInProgress = false;
                        return false;
                    }
                }
            }
            catch (Patrol2CommunicationError)
            {
                MessageBox.Show(PatrolMaster3.Strings.Misc.s304);
                MainForm.SelectingPortInProgress = false;
                MainForm.PatrolPortName = string.Empty;
                _readerIdentified = false;
                // The handler is called directly rather than through _readerIdentifiedHandlers, so
                // only this panel's state changes to offline.
                Readers_ReaderIdentified(this, new Patrol2ReaderIdentifiedEventArgs(_readerIdentified));
                return false;
            }
            return true;
        }

        private void ClosePatrolPort()
        {
        }

        #region Reader methods
        /// <summary>
        /// Raises ReaderIdentified for the configured reader and then moves readersBindingSource to
        /// the row whose ReaderId matches p2Conf.ReaderID. Without a current row, or when Find
        /// gives -1, a record is added through AddNewReaderRecord; after an add that becomes
        /// visible, the method calls itself to move to it. A current row that already matches
        /// leaves the position unchanged.
        /// </summary>
        private void LocateReader(ConfigurationRecord p2Conf)
        {
            // Current is null when the filtered view is empty, which sends control to the add
            // branch at the end.
            System.Data.DataRowView readerView = (System.Data.DataRowView)(readersBindingSource.Current);
            RGTDataSet.ReadersRow thisReaderRow;
            if (readerView != null)
            {
                thisReaderRow = (RGTDataSet.ReadersRow)readerView.Row;
            }
            else
            {
                thisReaderRow = null;
            }
            if (p2Conf != null)
            {
                // The event args carry the reader's current COMPort and the configured ReaderID,
                // which the handler passes to MainForm.RefreshStatus.
                _readerIdentifiedHandlers(this, new Patrol2ReaderIdentifiedEventArgs(MainForm.PatrolReader.COMPort, p2Conf.ReaderID));
                p2Conf.ReaderID = MainForm.PatrolPortName;
            }

            if (thisReaderRow != null)
            {
                if (p2Conf.ReaderID != thisReaderRow.ReaderId)
                {
                    // Find searches the filtered view, so an id hidden by the filter, such as
                    // 'unknown', returns -1 and a new record is added for it.
                    int foundRow = readersBindingSource.Find("ReaderID", p2Conf.ReaderID);
                    if (foundRow == -1)
                    {
                        AddNewReaderRecord(p2Conf);                        
                        // Only a record that now shows is searched again; else the search would not end.
                        if (readersBindingSource.Find("ReaderID", p2Conf.ReaderID) != -1)
                            LocateReader(p2Conf);
                    }
                    else
                    {
                        // Find has shown that the id is in the view, so the walk restarts from the
                        // first row and compares each in turn.
                        readersBindingSource.MoveFirst();
                        readerView = (System.Data.DataRowView)(readersBindingSource.Current);
                        thisReaderRow = (RGTDataSet.ReadersRow)readerView.Row;

                        // i counts the rows visited, and the loop stops at the last row even
                        // without a match. Example with Count 3: row 0 gives i 1; row 1 gives i 2,
                        // and 2 > 2 is false; row 2 gives i 3 > 2, so its boxes are filled and the
                        // loop breaks. A match at row 1 ends the loop before that.
                        int i = 1;
                        while (p2Conf.ReaderID != thisReaderRow.ReaderId)
                        {
                            readersBindingSource.MoveNext();
                            readerView = (System.Data.DataRowView)(readersBindingSource.Current);
                            thisReaderRow = (RGTDataSet.ReadersRow)readerView.Row;
                            i++;
                            if (i > readersBindingSource.Count - 1)
                            {
                                batteryTypeTextBox.Text = MainForm.FindBatteryType(thisReaderRow.BatteryType);
                                batteryTypeTextBox.Tag = thisReaderRow.BatteryType;
                                tourIDTextBox.Text = MainForm.FindTourDescription(thisReaderRow.TourID);
                                tourIDTextBox.Tag = thisReaderRow.TourID;
                                // A NullReferenceException from the backlight lookup leaves the
                                // backlight box as it was, while the battery and tour boxes
                                // already show the row.
                                try
                                {
                                    backLightPctTextBox.Text = MainForm.FindBacklightPCT(thisReaderRow.BackLightPct).ToString();
                                    backLightPctTextBox.Tag = thisReaderRow.BackLightPct;     
                                }
                                catch (NullReferenceException)
                                {
                                }
                                
                                // DoEvents lets pending window messages, such as repaints from the
                                // binding change, run before Refresh redraws the control.
                                Application.DoEvents();
                                Refresh();
                                break;
                            }
                        }
                        // A reader found before the last row shows its own boxes and lists too.
                        LocateRecord(thisReaderRow.ReaderId);
                    }

                }
            }
            else
            {
                AddNewReaderRecord(p2Conf);                
            }
        }


        /// <summary>
        /// Builds a Readers row from a reader configuration, adds it to MainForm's data set and
        /// hands its fields to AddNewReaderRecordToDB, then reloads MainForm's data and tree and
        /// this panel. The boxes then show the lookups of whatever row is current after the reload,
        /// or of code 0 when none is. Any exception ends the method with its message in a box,
        /// after whatever steps already ran.
        /// </summary>
        private void AddNewReaderRecord(ConfigurationRecord confRec)
        {
            bool readerFound = true;
            try
            {
                MainForm.GetDatabaseConnection();
                // The row belongs to MainForm's rGTDataSet, not this panel's rGTDataSet1, which
                // only sees the reader after FillDataSets below.
                RGTDataSet.ReadersRow newReader = (RGTDataSet.ReadersRow)MainForm.rGTDataSet.Readers.NewRow();
                newReader.ModelType = 1;
                newReader.ReaderId = confRec.ReaderID;

                // Maps the reader's backlight level to a stored code from 0 to 4; for example,
                // BACKLIGHT_40_PERCENT is stored as 2, and any level not listed is stored as 4,
                // the same as 100 percent.
                switch (confRec.LcdBacklight)
                {
                    case Patrol2LcdBacklight.BACKLIGHT_OFF:
                        newReader.BackLightPct = 0;
                        break;
                    case Patrol2LcdBacklight.BACKLIGHT_10_PERCENT:
                        newReader.BackLightPct = 1;
                        break;
                    case Patrol2LcdBacklight.BACKLIGHT_40_PERCENT:
                        newReader.BackLightPct = 2;
                        break;
                    case Patrol2LcdBacklight.BACKLIGHT_70_PERCENT:
                        newReader.BackLightPct = 3;
                        break;
                    case Patrol2LcdBacklight.BACKLIGHT_100_PERCENT:
                        newReader.BackLightPct = 4;
                        break;
                    default:
                        newReader.BackLightPct = 4;
                        break;
                }
                // NiMH is stored as 1 and alkaline as 2; AA_OTHER and any unlisted battery type
                // become 3.
                switch (confRec.BatteryType)
                {
                    case Patrol2BatteryType.AA_NIMH:
                        newReader.BatteryType = 1;
                        break;
                    case Patrol2BatteryType.AA_ALCALINE:
                        newReader.BatteryType = 2;
                        break;
                    case Patrol2BatteryType.AA_OTHER:
                        newReader.BatteryType = 3;
                        break;
                    default:
                        newReader.BatteryType = 3;
                        break;
                }
                newReader.Description = confRec.ReaderName;

                // Every reader added here starts with TourID 1.
                int defaultTourId = 1;
                newReader.TourID = defaultTourId;

                // With empty comments, the typed getters read in the call below return values
                // instead of throwing on null columns.
                newReader.Comment1 = newReader.Comment2 = newReader.Comment3 = newReader.Comment4 = String.Empty;

                newReader.MobileReader = true;

                // The row is in MainForm's Readers table before the database call, so a failing
                // call leaves it there and the catch skips the reloads.
                MainForm.rGTDataSet.Readers.Rows.Add(newReader);

                AddNewReaderRecordToDB(newReader.ModelType, newReader.ReaderId, newReader.Description,
                    newReader.BatteryType, newReader.BackLightPct, newReader.TourID, newReader.Comment1,
                    newReader.Comment2, newReader.Comment3, newReader.Comment4);

                // MainForm drops and refills its own data and rebuilds the tree first, then this
                // panel's FillDataSets reloads rGTDataSet1, so the new reader appears in both.
                MainForm.UnloadAllData();
                MainForm.FillDataSets();
                MainForm.UpdateTreeView();

                FillDataSets();

                // After the reload the current row is whichever one the navigator settled on, not
                // necessarily the reader just added.
                DataRowView readerView = (DataRowView)(readersBindingNavigator.BindingSource.Current);
                RGTDataSet.ReadersRow thisReaderRow;
                if (readerView != null)
                {
                    thisReaderRow = (RGTDataSet.ReadersRow)readerView.Row;
                }
                else
                {
                    thisReaderRow = null;
                    readerFound = false;
                }
                if (readerFound)
                {
                    batteryTypeTextBox.Text = MainForm.FindBatteryType(thisReaderRow.BatteryType);
                    batteryTypeTextBox.Tag = thisReaderRow.BatteryType;
                    tourIDTextBox.Text = MainForm.FindTourDescription(thisReaderRow.TourID);
                    tourIDTextBox.Tag = thisReaderRow.TourID;
                    backLightPctTextBox.Text = MainForm.FindBacklightPCT(thisReaderRow.BackLightPct).ToString();
                    backLightPctTextBox.Tag = thisReaderRow.BackLightPct;
                    

                }
                else
                {
                    // With no current row, each box shows MainForm's lookup for code 0 and a Tag
                    // of 0.
                    batteryTypeTextBox.Text = MainForm.FindBatteryType(0);
                    batteryTypeTextBox.Tag = 0;
                    tourIDTextBox.Text = MainForm.FindTourDescription(0);
                    tourIDTextBox.Tag = 0;
                    backLightPctTextBox.Text = MainForm.FindBacklightPCT(0).ToString();
                    backLightPctTextBox.Tag = 0;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Counts Cards rows with the given CardCode and returns true only when there are none; for
        /// example, a code stored twice gives 2 and false.
        /// </summary>
        private bool EvCardDoesNotExistInDB(string cCode)
        {
            bool retVal = false;
            // The shared connection is opened only if needed and left open.
            OleDbConnection checkConnection = MainForm.GetDatabaseConnection();
            if (checkConnection.State != ConnectionState.Open)
            {
                checkConnection.Open();
            }

            OleDbCommand cardCheckCommand = new OleDbCommand("SELECT Count(*) FROM Cards WHERE CardCode=@CCODE", checkConnection);
            // The OleDb provider matches parameters by position, so this single Add fills the one
            // placeholder in the query whatever its name.
            cardCheckCommand.Parameters.Add("@CCODE", OleDbType.Char).Value = cCode;

            // ExecuteScalar returns object; the unboxing cast to int needs the provider to return
            // an Int32 count and throws InvalidCastException otherwise.
            retVal = ((int)cardCheckCommand.ExecuteScalar() == 0);

            return retVal;
        }


        /// <summary>
        /// Returns the number of rows in the whole EventsHistory table on the shared connection,
        /// not only those of one reader; an empty table gives 0.
        /// </summary>
        private int GetEventNumberFromDB()
        {
            int retVal = 0;
            OleDbConnection connection = MainForm.GetDatabaseConnection();
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            OleDbCommand eveCountCmd = new OleDbCommand("SELECT Count(*) FROM EventsHistory", connection);
            retVal = (int)eveCountCmd.ExecuteScalar();

            return retVal;
        }
        #endregion
    }
}
