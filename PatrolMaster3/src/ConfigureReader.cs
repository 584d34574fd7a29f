/*
 * Creates a new patrol reader record or edits an existing one, and sends its configuration to the
 * connected reader. The configuration covers tour, battery type, backlight, clock time, the LCD
 * translation lines and which guard, checkpoint and special cards become labels.
 * ConfigureReader_Load fills the typed dataset tables over MainForm's OleDb connection. It then
 * splits each card set into an "in database" list and a "to reader" list, by whether the card has
 * a Labels row for this reader. Changing the tour moves that tour's checkpoints into the reader
 * list. The OK button checks the grid and the fields, opens the port through OpenPatrolPort and
 * saves translations, then rebuilds the Labels table with UpdateLabels and hands a ReaderRecord to
 * a progress dialog; button1 saves to the database without that task. State is shared through
 * _listLabels and through static MainForm members such as PatrolReader, PatrolPortName and the
 * port-selection flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using PatrolMasterProxy;
using System.Linq;
using System.Threading;
using PatrolMaster3.RGTDataSetTableAdapters;

namespace PatrolMaster3
{
    public partial class ConfigureReader : Form
    {
        /// <summary>
        /// Labels in the order they get label numbers. UpdateLabels rebuilds the list and numbers
        /// the entries from 1, and GetLabelId later looks route cards up in it, so UpdateLabels
        /// must run before any route is built.
        /// </summary>
        private List<LabelRecord> _listLabels;
        /// <summary>
        /// Kept equal to the reader id box by readerIdTextBox_TextChanged. Used in the
        /// "ReaderID='...'" filters on Readers and Labels and as the ReaderId of every Labels row
        /// written.
        /// </summary>
        private string _readerId;
        /// <summary>
        /// Set to true only by the editing constructor. It decides whether Load asks for a port and
        /// identifies a new reader, and whether the save paths insert a new Readers row.
        /// </summary>
        private bool _updating;
        private string _readerName;
        private string _modelName;
        /// <summary>
        /// An id from the BatteryTypes combo's BatteryType column. FindBatteryTypeByName maps 1, 2
        /// and 3 to the three battery enum values and anything else to nimh.
        /// </summary>
        private int _batteryType;
        /// <summary>
        /// An id from the BackLightValues combo's BackLightId column, 0 to 4. FindBackLightByName
        /// turns it into the matching Patrol2LcdBacklight value.
        /// </summary>
        private int _backlightPct;
        /// <summary>
        /// The tour whose visits fill tourListBox and become the reader's routes. It is replaced by
        /// the constructor, by Load for a new reader, by the tour combo's text-changed handler and
        /// by both save buttons.
        /// </summary>
        private int _tourId;
        private bool _cannotClose;
        private bool _iserror;
        private bool _online;
        private int _progress;

        /// <summary>
        /// Constructor for adding a reader. All fields start empty, and the reader id and
        /// description are filled in later by Load once a port has been chosen.
        /// </summary>
        public ConfigureReader() // new reader
        {
            InitializeComponent();
            _readerId = string.Empty;
            _readerName = string.Empty;
            _cannotClose = false; // user can close this form when it is no writing configuration to reader
            _updating = false;
            if (!_updating)
            {
                // The OK button starts disabled. Load recomputes its Enabled state from the reader
                // id, the port and the operator's permissions.
                OKbutton.Enabled = false;
                Refresh();

            }
            else
            {
                try
                {
                    dateTimePicker1.Value = DateTime.Now;
                    dateTimePicker2.Value = DateTime.Now;
                }
                catch
                {
                    dateTimePicker1.Value = DateTime.Now;
                    dateTimePicker2.Value = DateTime.Now;
                }
            }
            // The list must exist before UpdateLabels clears and refills it.
            _listLabels = new List<LabelRecord>();
            // The window title comes from the resource string Strings.Misc.s149.
            Text = Strings.Misc.s149;
        }

        /// <summary>
        /// Constructor for editing an existing reader. The caller passes the stored row values,
        /// which seed the fields and the combo selections.
        /// </summary>
        public ConfigureReader(string modelName, string readerId, string readerName, int backlightPct, int batteryType, int tourId, bool online)
        {
            InitializeComponent();
            _cannotClose = false; // user can close this form when it is no writing configuration to reader
            _updating = true;
            _modelName = modelName;
            _readerName = readerName;
            _readerId = readerId;
            _backlightPct = backlightPct;
            _batteryType = batteryType;
            _tourId = tourId;
            _listLabels = new List<LabelRecord>();
            // These selections are made before Load has filled the lookup tables the combos are
            // bound to. For that reason Load applies battery, backlight and tour once more after
            // its fills.
            batteryTypeComboBox.SelectedValue = _batteryType;
            // Filling the two text boxes fires their text-changed handlers, which copy the text
            // into _readerId and _readerName as well.
            readerIdTextBox.SelectedText = _readerId;
            descriptionTextBox.SelectedText = _readerName;
            modelTypeComboBox.SelectedValue = _modelName;
            backLightComboBox.SelectedValue = _backlightPct;
            batteryTypeComboBox.SelectedValue = _batteryType;
            TourIdComboBox.SelectedValue = _tourId;
            _online = online;
            if (!_updating)
            {
                OKbutton.Enabled = false;
            }
            else
            {
                try
                {
                    dateTimePicker1.Value = DateTime.Now;
                    dateTimePicker1.Value = DateTime.Now;
                }
                catch
                {
                    dateTimePicker1.Value = DateTime.Now;
                    dateTimePicker2.Value = DateTime.Now;
                }
            }
            Refresh();
        }

        /// <summary>
        /// Read-only views of the settings the form ended with. TourId follows the tour combo's
        /// text-changed handler, and BatteryType and BacklightPct are refreshed from the combos by
        /// both save buttons.
        /// </summary>
        public int TourId
        {
            get { return _tourId; }
        }

        public int BacklightPct
        {
            get { return _backlightPct; }
        }

        public int BatteryType
        {
            get { return _batteryType; }
        }

        public string Description
        {
            // Returns _readerName, which the description box's text-changed handler keeps in step
            // and button1_Click sets again before saving.
            get { return _readerName; }
        }

        public bool Updating
        {
            get { return _updating; }
        }

        private void splitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void cardsBindingNavigatorSaveItem_Click(object sender, EventArgs e)
        {
            Validate();
            cardsBindingSource.EndEdit();
            checkpointsTableAdapter.Update(rGTDataSet1.CheckPoints);

        }

        private void cardsBindingNavigatorSaveItem_Click_1(object sender, EventArgs e)
        {
            Validate();
            cardsBindingSource.EndEdit();
            checkpointsTableAdapter.Update(rGTDataSet1.CheckPoints);
        }

        private void cardsBindingNavigatorSaveItem_Click_2(object sender, EventArgs e)
        {
            Validate();
            cardsBindingSource.EndEdit();
            checkpointsTableAdapter.Update(rGTDataSet1.CheckPoints);

        }

        /// <summary>
        /// Makes sure MainForm.PatrolReader has an open port and returns whether the caller may go
        /// on. It first tries the stored port name. If that fails it shows the shared
        /// system-options dialog so the user can pick a port, then reopens. A false result means
        /// the user cancelled, no FTDI device was found, or the chosen port would not open.
        /// </summary>
        private bool OpenPatrolPort()
        {
            bool res = true;
            try
            {
                // The port name is stored on the reader object before OpenPort uses it.
                MainForm.PatrolReader.COMPort = MainForm.PatrolPortName;
                bool setConfigResult = MainForm.PatrolReader.OpenPort();
                // A failed open clears the selection flag so that the catch below may start a new
                // selection.
                if (!setConfigResult)
                {
                    MainForm.SelectingPortInProgress = false;
                    throw new PatrolNotConnectedException();
                }
                // A port that opened but has a null or empty name is handled the same way as a
                // failed open.
                if (MainForm.PatrolPortName == string.Empty || MainForm.PatrolPortName == null)
                {
                    throw new PatrolNotConnectedException();
                }
   
            }
            catch (PatrolNotConnectedException)
            {
                // Port selection is offered only when no selection is already under way and no
                // wrong port has been flagged. Otherwise nothing happens here and res stays true.
                if (!MainForm.SelectingPortInProgress && !MainForm.WrongPortSelected)
                {
                    MainForm.SelectingPortInProgress = true;
                    try
                    {
                        // The options dialog is shown only when it is not already loading. Its
                        // DialogResult is read below in either case.
                        if (!MainForm.systOpt.IsLoading)
                            MainForm.systOpt.ShowDialog();
                    }
                    catch (PatrolMaster3NoFTDIDevicesConnected)
                    {
                        // Without any FTDI device there is nothing to select: the port name is
                        // cleared and the method returns false at once.
                        MessageBox.Show(Strings.Misc.s299 + '\n' +
                                        Strings.Misc.s303);
                        MainForm.PatrolPortName = string.Empty;
                        MainForm.SelectingPortInProgress = false;
                        return false;
                    }
                    // OK in the options dialog means a port was chosen and written to
                    // MainForm.PatrolPortName.
                    if (MainForm.systOpt.DialogResult == DialogResult.OK)
                    {
                        if (MainForm.PatrolReader.Version == "1.0.0.0")
                            MainForm.RefreshStatus(3, Strings.Misc.s017 + MainForm.PatrolPortName);
                        else if (MainForm.PatrolReader.Version == "1.1.0.0")
                            MainForm.RefreshStatus(3, string.Format(Strings.Misc.s302, MainForm.PatrolPortName));
                        try
                        {
                            MainForm.PatrolReader.COMPort = MainForm.PatrolPortName;
                            // A port that still does not open counts as a wrong port.
                            if (!MainForm.PatrolReader.OpenPort())
                                throw new Patrol2WrongPortException();
                        }
                        catch (Patrol2WrongPortException)
                        {

                            // On a wrong port the port is closed and the name cleared.
                            // WrongPortSelected and ReaderNotIdentified are set, so later calls
                            // skip the dialog until other code resets them.
                            MainForm.SelectingPortInProgress = false;
                            MainForm.PatrolReader.ReaderPort.Close();
                            MainForm.ReaderNotIdentified = true;
                            MainForm.PatrolPortName = string.Empty;
                            MainForm.WrongPortSelected = true;
                            MessageBox.Show(Strings.Misc.s150);
                            return false;
                        }
                        MainForm.SelectingPortInProgress = false;
                    }
                    else
                    {
                        // The user cancelled the options dialog: the port name is cleared and the
                        // method reports failure.
                        MainForm.PatrolPortName = string.Empty;
                        MainForm.SelectingPortInProgress = false;
                        res = false;
                    }
                }
            }
            catch (Patrol2WrongPortException)
            {
            // Entered when OpenPort throws the wrong-port exception itself. The flow matches the
            // branch above, except that a failed reopen is retried once and WrongPortSelected is
            // not set.
            if (!MainForm.SelectingPortInProgress)
            {
                MainForm.SelectingPortInProgress = true;
                try
                {
                    if (!MainForm.systOpt.IsLoading)
                        MainForm.systOpt.ShowDialog();
                }
                catch (PatrolMaster3NoFTDIDevicesConnected)
                {
                    MessageBox.Show(Strings.Misc.s299 + '\n' +
                                    Strings.Misc.s303);
                    MainForm.PatrolPortName = string.Empty;
                    MainForm.SelectingPortInProgress = false;
                    return false;
                }
                if (MainForm.systOpt.DialogResult == DialogResult.OK)
                {
                    if (MainForm.PatrolReader.Version == "1.0.0.0")
                        MainForm.RefreshStatus(3, Strings.Misc.s017 + MainForm.PatrolPortName);
                    else if (MainForm.PatrolReader.Version == "1.1.0.0")
                        MainForm.RefreshStatus(3, string.Format(Strings.Misc.s302, MainForm.PatrolPortName));
                    try
                    {
                        MainForm.PatrolReader.COMPort = MainForm.PatrolPortName;
                        bool portOpenRes = MainForm.PatrolReader.OpenPort();
                        if (!portOpenRes)
                        {
                            // One retry after 500 ms, on the calling thread, before the port
                            // counts as not opening.
                            Thread.Sleep(500);
                            portOpenRes = MainForm.PatrolReader.OpenPort();
                        }
                        if (!portOpenRes)
                        {
                            MainForm.PatrolReader.ReaderPort.Close();
                            MessageBox.Show(Strings.Misc.s150);
                            MainForm.SelectingPortInProgress = false;
                            MainForm.ReaderNotIdentified = true;
                            return false;
                        }
                    }
                    catch (Patrol2WrongPortException)
                    {
                        MainForm.PatrolReader.ReaderPort.Close();
                        MessageBox.Show(Strings.Misc.s150);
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
                    res = false;
                }
            }
            }
            // True if the first open succeeded, if a later reopen succeeded, or if the catch did
            // nothing because a selection was already running or a wrong port was flagged.
            return res;
        }

        /// <summary>
        /// Fills every table the form shows, chooses and identifies the port for a new reader,
        /// splits cards into the two kinds of list and restores the combo selections. Several
        /// returns set DialogResult to Cancel, which ends the dialog before any list is filled.
        /// </summary>
        private void ConfigureReader_Load(object sender, EventArgs e)
        {
            // Filling the tours selects the first one, whose id the text-changed handler takes: an
            // existing reader's own tour is kept here.
            int readersTourId = _tourId;
            // Loads the LCD translation lines into the grid's own dataset. They are saved back by
            // UpdateTranslationStrings.
            translationStringDataSet1.FillEditDataSet();
            // All adapters and commands on this form use this one shared connection. Each user
            // opens it only when it is not already open, because GetLabelRecordByCCode and the
            // CloseConnection readers close it.
            OleDbConnection connection = MainForm.GetDatabaseConnection();
            readersTableAdapter.Connection = connection;
            if (connection.State != ConnectionState.Open)
                connection.Open();
            readersTableAdapter.Fill(rGTDataSet1.Readers);
            // When editing, readersBindingSource shows only this reader's row. For a new reader it
            // stays unfiltered, so the duplicate check below searches every reader.
            if (_updating)
                readersBindingSource.Filter = "ReaderID='" + _readerId + "'";
            // Sending the configuration needs three things: an existing reader, a reader id equal
            // to MainForm.PatrolPortName, and the SendConfiguration permission.
            OKbutton.Enabled = _updating && _readerId == MainForm.PatrolPortName && Permissions.ContainsCommand(MainForm.GetOperatorPermissions(), PermisionsConsts.View_Readers_SendConfiguration);
            // The save-to-database button depends only on the reader-edit permission.
            button1.Enabled = Permissions.ContainsCommand(MainForm.GetOperatorPermissions(), PermisionsConsts.View_Readers_Edit);

            if (!_updating)
            {
                // For a new reader any port that is open now is closed and forgotten, so the
                // options dialog below starts a fresh selection.
                if (MainForm.PatrolPortName != null && MainForm.PatrolPortName != string.Empty)
                {
                    MainForm.PatrolReader.ClosePort();
                    MainForm.PatrolPortName = string.Empty;
                }
                int readersCount;
                // Counts the readers already stored. The count goes into the default description.
                OleDbCommand readersCountCmd = new OleDbCommand("SELECT Count(ReaderId) FROM Readers", connection);
                try
                {
                    // If the query or the unboxing cast fails, the count falls back to 0.
                    readersCount = (int)readersCountCmd.ExecuteScalar();
                }
                catch
                {
                    readersCount = 0;
                }
                // If another window is already selecting a port, a new reader gets no port and no
                // default id or description from this block.
                if (!MainForm.SelectingPortInProgress)
                {
                    try
                    {
                        MainForm.SelectingPortInProgress = true;
                        if (!MainForm.systOpt.IsLoading)
                            MainForm.systOpt.ShowDialog();
                    }
                    catch (PatrolMaster3NoFTDIDevicesConnected)
                    {
                        MessageBox.Show(Strings.Misc.s299 + '\n' +
                                        Strings.Misc.s303);
                        MainForm.PatrolPortName = string.Empty;
                        MainForm.SelectingPortInProgress = false;
                        // Load returns at once, touching no further control, and the form closes
                        // with Cancel. (Disposed inside Load, Mono leaves the owner disabled.)
                        DialogResult = DialogResult.Cancel;
                        return;
                    }
                    // Cancelling the options dialog goes to the else branch below, which cancels
                    // this form as well.
                    if (MainForm.systOpt.DialogResult == DialogResult.OK)
                    {
                        if (MainForm.PatrolReader.Version == "1.0.0.0")
                            MainForm.RefreshStatus(3, Strings.Misc.s017 + MainForm.PatrolPortName);
                        else if (MainForm.PatrolReader.Version == "1.1.0.0") 
                        {
                            MainForm.RefreshStatus(3, string.Format(Strings.Misc.s302, MainForm.PatrolPortName));
                            MainForm.SelectingPortInProgress = true;
                            PatrolMaster3TaskProgress progress = new PatrolMaster3TaskProgress(Strings.Misc.s218, Strings.Misc.s219, MainForm.PatrolReader, BackgroundTask.IDENTIFYING_READER);
                            progress.ShowDialog();
                            if (progress.DialogResult == DialogResult.OK)
                            {
                                MainForm.PatrolReaderConfiguration = progress.GetConfigurationRecord;
                                if (MainForm.PatrolReaderConfiguration != null)
                                {
                                    MainForm.FindReaderOnNavigationTree(MainForm.PatrolReaderConfiguration.ReaderID);
                                    MainForm.RefreshWindows();
                                }
                                MainForm.SelectingPortInProgress = false;
                                OKbutton.Enabled = _updating && Permissions.ContainsCommand(MainForm.GetOperatorPermissions(), PermisionsConsts.View_Readers_SendConfiguration);
                            }
                        }
                        // The chosen port name is used as the new reader's id. The box's
                        // text-changed handler copies it into _readerId before the Labels filter
                        // further down reads it.
                        readerIdTextBox.Text = MainForm.PatrolPortName;
                        // A reader row with this id already exists, so a message is shown and the
                        // form closes with Cancel instead of creating a duplicate.
                        int currentReader = readersBindingSource.Find("ReaderID", MainForm.PatrolPortName);
                        if (currentReader != -1)
                        {
                            MessageBox.Show(Strings.Misc.s305);
                            MainForm.SelectingPortInProgress = false;
                            DialogResult = DialogResult.Cancel;
                            return;
                        }
                        // The default description is the resource text followed by the existing
                        // reader count padded to two digits: 7 readers give "07" and 123 give
                        // "123".
                        descriptionTextBox.Text = Strings.Misc.s152 + readersCount.ToString().PadLeft(2, '0');
                        MainForm.SelectingPortInProgress = false;

                    }

                    else
                    {
                        // The user cancelled port selection, so the form closes with Cancel before
                        // any table is filled.
                        MainForm.SelectingPortInProgress = false;
                        DialogResult = DialogResult.Cancel;
                        return;
                    }
                }

            }


            // Checkpoints, labels, guards and special cards are loaded here, before the card lists
            // are built from them. ClearBeforeFill stops repeated loads from duplicating rows.
            checkpointsTableAdapter.Connection = connection;
            checkpointsTableAdapter.ClearBeforeFill = true;
            checkpointsTableAdapter.Fill(rGTDataSet1.CheckPoints);

            LabelsTableAdapter labTableAdapter = new LabelsTableAdapter();
            labTableAdapter.Connection = connection;
            labTableAdapter.ClearBeforeFill = true;
            labTableAdapter.Fill(rGTDataSet1.Labels);

            guardsTableAdapter.Connection = connection;
            guardsTableAdapter.ClearBeforeFill = true;
            guardsTableAdapter.Fill(rGTDataSet1.Guards);

            specialCardsTableAdapter.Connection = connection;
            specialCardsTableAdapter.ClearBeforeFill = true;
            specialCardsTableAdapter.Fill(rGTDataSet1.SpecialCards);


            // This reader's Labels rows. A card found here by CardCode was sent to the reader
            // before, so it starts in the "to reader" list.
            BindingSource readers = new BindingSource(rGTDataSet1, "Labels");
            readers.Filter = "ReaderID='" + _readerId + "'";



            // Each guard card goes into exactly one of the two guard lists. The same rule is
            // applied to checkpoints and special cards below.
            foreach (RGTDataSet.GuardsRow row in rGTDataSet1.Guards.Rows)
            {
                int curIdx = readers.Find("CardCode", row.CardCode);
                // Card codes containing a run of ten dashes are left out of both lists.
                if (!row.CardCode.Contains("----------"))
                {
                    // The list text is the two trimmed description lines followed by the hex card
                    // code in decimal, padded to 13 digits in brackets. For example, "00000000FF"
                    // becomes "(0000000000255)". A code that is not valid hex throws here.
                    string descr = row.Description_Line_1.Trim() + " " + row.Description_Line_2.Trim() + " (" + Convert.ToInt64(row.CardCode, 16).ToString().PadLeft(13, '0') + ")";
                    GuardCPListBoxItem itemToAdd = new GuardCPListBoxItem(descr, row.CardCode);
                    if (curIdx == -1)
                        guardsInDatabaseListBox.Items.Add(itemToAdd);
                    else
                        guardsToCopyToReaderListBox.Items.Add(itemToAdd);
                }
            }

            // Checkpoints are listed before the tours are filled. Filling the tours fires the tour
            // handler, which moves the tour's checkpoints between these lists.
            foreach (RGTDataSet.CheckPointsRow row in rGTDataSet1.CheckPoints.Rows)
            {
                int curIdx = readers.Find("CardCode", row.CardCode);
                if (!row.CardCode.Contains("----------"))
                {
                    string descr = row.Description_Line_1.Trim() + " " + row.Description_Line_2.Trim() + " (" + Convert.ToInt64(row.CardCode, 16).ToString().PadLeft(13, '0') + ")";
                    GuardCPListBoxItem itemToAdd = new GuardCPListBoxItem(descr, row.CardCode);
                    if (curIdx == -1)
                        checkpointsInDatabaseListBox.Items.Add(itemToAdd);
                    else
                        checkpointsToCopyToReaderListBox.Items.Add(itemToAdd);
                }
            }

            // Special cards are split the same way into their own pair of lists.
            foreach (RGTDataSet.SpecialCardsRow row in rGTDataSet1.SpecialCards.Rows)
            {
                int curIdx = readers.Find("CardCode", row.CardCode);
                if (!row.CardCode.Contains("----------"))
                {
                    string descr = row.Description_Line_1.Trim() + " " + row.Description_Line_2.Trim() + " (" + Convert.ToInt64(row.CardCode, 16).ToString().PadLeft(13, '0') + ")";
                    GuardCPListBoxItem itemToAdd = new GuardCPListBoxItem(descr, row.CardCode);
                    if (curIdx == -1)
                        specialCardsInDatabaseListBox.Items.Add(itemToAdd);
                    else
                        specialCardsToCopyToReaderListBox.Items.Add(itemToAdd);
                }
            }

            // The full Cards table, used by FindCardIdentifierName through FindByCardCode.
            new CardsTableAdapter() { Connection = connection, ClearBeforeFill = true }.Fill(rGTDataSet1.Cards);

            // Filling Tours selects a row in TourIdComboBox and fires TourIdComboBox_TextChanged.
            // That handler sets _tourId and fills tourListBox and the checkpoint lists for that
            // tour.
            toursTableAdapter.Connection = connection;
            toursTableAdapter.Fill(rGTDataSet1.Tours);

            backLightValuesTableAdapter.Connection = connection;
            backLightValuesTableAdapter.Fill(rGTDataSet1.BackLightValues);


            batteryTypesTableAdapter.Connection = connection;
            batteryTypesTableAdapter.Fill(rGTDataSet1.BatteryTypes);

            readerTypesTableAdapter.Connection = connection;
            readerTypesTableAdapter.Fill(rGTDataSet1.ReaderTypes);

            // The guard copy buttons start enabled and the remove buttons disabled.
            // UpdateButtonsState then sets them from the list counts.
            copySelectedGuardsBtn.Enabled = true;
            copyAllGuardsBtn.Enabled = true;
            removeSelectedGuardsBtn.Enabled = false;
            removeAllGuardsBtn.Enabled = false;
            UpdateButtonsState();
            // Mono's bound combos show their first item without selecting it, as Windows does; a
            // new reader takes it, an existing one its own values below.
            foreach (ComboBox combo in new[] { batteryTypeComboBox, backLightComboBox, TourIdComboBox })
            {
                if (!_updating && combo.SelectedIndex < 0 && combo.Items.Count > 0)
                    combo.SelectedIndex = 0;
            }
            // An existing reader's id and model cannot be changed. Its stored battery, backlight
            // and tour are selected again now that the lookup tables hold data.
            if (_updating)
            {
                readerIdTextBox.Enabled = false;
                modelTypeComboBox.Enabled = false;
                batteryTypeComboBox.SelectedValue = _batteryType;
                backLightComboBox.SelectedValue = _backlightPct;
                batteryTypeComboBox.SelectedValue = _batteryType;
                // Selecting the saved tour fires the text-changed handler again, which replaces
                // the first tour's checkpoints with this tour's.
                TourIdComboBox.SelectedValue = readersTourId;
                Refresh();
            }

            else
            {
                // A new reader takes its tour id from MainForm.FindTourId, replacing the id the
                // tour handler set.
                _tourId = MainForm.FindTourId();
            }
            // tourListBox is refilled from the visit descriptions: tour 1 for a new reader,
            // _tourId for an existing one.
            string[] routesDescriptions = null;
            if (!_updating)
            {
                routesDescriptions = GetRoutesDescriptionsFromName(1);
            }
            else
            {
                routesDescriptions = GetRoutesDescriptionsFromName(_tourId);
            }
            tourListBox.Items.Clear();
            foreach (string cp in routesDescriptions)
            {
                tourListBox.Items.Add(cp);
            }
        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void cardsListBox_Format(object sender, ListControlConvertEventArgs e)
        {


        }


        private string FindCardIdentifierName(string cCode, int cardType)
        {
            RGTDataSet.CardsRow row = rGTDataSet1.Cards.FindByCardCode(cCode);
            if (row == null) return string.Empty;
            if (row.CardType != cardType) return string.Empty;
            long cardCode = Convert.ToInt64(row.CardCode, 16);
            if (cardCode >= 15)
                return row.Description_Line_1 + " " + row.Description_Line_2;
            else
                return string.Empty;
        }

        private void cardsDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {



        }

        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

        }



        /// <summary>
        /// Copies the selected database guards into the reader list. It then removes from the
        /// database list every item now in the reader list. Items are matched by reference, and
        /// removing an item that is not present does nothing.
        /// </summary>
        private void guardsCopySelectedButton_Click(object sender, EventArgs e)
        {
            ListBox.SelectedObjectCollection selobjcol = guardsInDatabaseListBox.SelectedItems;
            foreach (GuardCPListBoxItem str in selobjcol)
            {
                guardsToCopyToReaderListBox.Items.Add(str);
            }
            foreach (GuardCPListBoxItem str in guardsToCopyToReaderListBox.Items)
            {
                guardsInDatabaseListBox.Items.Remove(str);
            }
            UpdateButtonsState();
        }

        /// <summary>
        /// Sets the guard buttons from the list counts. Removing is enabled when the reader list
        /// has items, and copying when the database list has items.
        /// </summary>
        private void UpdateButtonsState()
        {
            if (guardsToCopyToReaderListBox.Items.Count > 0)
            {
                removeSelectedGuardsBtn.Enabled = true;
                removeAllGuardsBtn.Enabled = true;
            }
            else if (guardsToCopyToReaderListBox.Items.Count == 0)
            {
                removeSelectedGuardsBtn.Enabled = false;
                removeAllGuardsBtn.Enabled = false;
            }
            if (guardsInDatabaseListBox.Items.Count > 0)
            {

                copySelectedGuardsBtn.Enabled = true;
                copyAllGuardsBtn.Enabled = true;
            }
            else if (guardsInDatabaseListBox.Items.Count == 0)
            {
                copySelectedGuardsBtn.Enabled = false;
                copyAllGuardsBtn.Enabled = false;
            }
            else if (specialCardsInDatabaseListBox.Items.Count == 0)
            {
                copySelectedSpecialCardsBtn.Enabled = false;
                copyAllSpecialCardsBtn.Enabled = false;
            }
        }

        /// <summary>
        /// Moves the selected reader guards back to the database list.
        /// </summary>
        private void removeSelectedGuardsButton_Click(object sender, EventArgs e)
        {
            ListBox.SelectedObjectCollection selobjcol = guardsToCopyToReaderListBox.SelectedItems;
            // Items are gathered first because removing them while the SelectedItems collection is
            // being enumerated would break the enumeration.
            List<GuardCPListBoxItem> cpRouteToRemove = new List<GuardCPListBoxItem>();
            foreach (GuardCPListBoxItem str in selobjcol)
            {
                guardsInDatabaseListBox.Items.Add(str);
                cpRouteToRemove.Add(str);
            }
            foreach (GuardCPListBoxItem item in cpRouteToRemove)
            {
                guardsToCopyToReaderListBox.Items.Remove(item);
            }
            UpdateButtonsState();
        }

        private string FindCardCodeByName(string name)
        {
            if (name != null)
            {
                string[] nameWords = name.Split(' ');
                OleDbConnection conn = MainForm.GetDatabaseConnection();
                OleDbCommand queryCmd = new OleDbCommand("SELECT CardCode FROM Cards WHERE Description_Line_1 = @DESCR1 AND Description_Line_2 = @DESCR2", conn);
                // Only the first two space-separated words are used. A text without a space makes
                // nameWords[1] throw IndexOutOfRangeException. Parameters bind in Add order.
                queryCmd.Parameters.Add("@DESCR1", OleDbType.VarWChar).Value = nameWords[0];
                queryCmd.Parameters.Add("@DESCR2", OleDbType.VarWChar).Value = nameWords[1];

                if (conn.State != ConnectionState.Open)
                    conn.Open();
                object obj = queryCmd.ExecuteScalar();
                var upd = (string)obj;
                return upd;
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Moves every database guard into the reader list, then empties the database list.
        /// </summary>
        private void copyAllGuardsButton_Click(object sender, EventArgs e)
        {
            foreach (GuardCPListBoxItem str in guardsInDatabaseListBox.Items)
            {
                guardsToCopyToReaderListBox.Items.Add(str);
            }
            guardsInDatabaseListBox.Items.Clear();
            UpdateButtonsState();
        }

        /// <summary>
        /// Moves every reader guard back into the database list, then empties the reader list.
        /// </summary>
        private void removeAllGuardsButton_Click(object sender, EventArgs e)
        {
            foreach (GuardCPListBoxItem str in guardsToCopyToReaderListBox.Items)
            {
                guardsInDatabaseListBox.Items.Add(str);
            }
            guardsToCopyToReaderListBox.Items.Clear();
            UpdateButtonsState();
        }

        private void listBox3_ControlAdded(object sender, ControlEventArgs e)
        {
            if (guardsInDatabaseListBox.Items.Count > 0)
            {
                copySelectedGuardsBtn.Enabled = true;
                copyAllGuardsBtn.Enabled = true;
            }
        }

        private void listBox3_ControlRemoved(object sender, ControlEventArgs e)
        {
        }

        private void listBox1_ControlAdded(object sender, ControlEventArgs e)
        {
        }

        private void listBox1_ControlRemoved(object sender, ControlEventArgs e)
        {
            if (guardsInDatabaseListBox.Items.Count == 0)
            {
                removeSelectedGuardsBtn.Enabled = false;
                removeAllGuardsBtn.Enabled = false;
            }
        }

        private void copySelectedCheckpointsBtn_Click(object sender, EventArgs e)
        {
        }

        private void copyAllCheckpointsBtn_Click(object sender, EventArgs e)
        {
        }

        private void removeSelectedCheckpointsBtn_Click(object sender, EventArgs e)
        {
        }

        private void removeAllCheckpointsBtn_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves a new reader without the progress task. It rebuilds the Labels rows, sets the
        /// connected reader's clock and inserts the Readers row. It relies on MainForm.PatrolReader
        /// being usable, because GetExtras and SetRealTimeClock talk to the reader.
        /// </summary>
        private void AddNewReaderRecord()
        {
            _readerId = readerIdTextBox.Text;
            // UpdateLabels must come first: GetRoutesFromTourId finds each visit's label number
            // through GetLabelId in the freshly numbered _listLabels.
            UpdateLabels();
            // The reader's own limits: MaxConfigSize sizes the configuration record, and
            // MaxWaypoints is passed on when the routes are built.
            ExtrasRecord extras = MainForm.PatrolReader.GetExtras();
            ConfigurationRecord confRec = new ConfigurationRecord(extras.MaxConfigSize);
            confRec.ReaderID = readerIdTextBox.Text;
            confRec.ReaderName = descriptionTextBox.Text;
            // The stored ids become the reader's enum values. AddNewReaderRec later turns them
            // back into ids for the database.
            confRec.BatteryType = FindBatteryTypeByName(_batteryType);
            confRec.LcdBacklight = FindBackLightByName(_backlightPct);
            var fij = confRec.Routes;
            confRec.Routes = GetRoutesFromTourId(_tourId, extras.MaxWaypoints);
            // The system id is the fixed value returned by GetSelectedSystemId.
            confRec.SystemID = GetSelectedSystemId();
            // The clock value takes the day from the first picker and the hour, minute and second
            // from the second picker, which shows time only.
            _dateToPatrol = new DateTime(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month, dateTimePicker1.Value.Day,
                                    dateTimePicker2.Value.Hour, dateTimePicker2.Value.Minute, dateTimePicker2.Value.Second);
            MainForm.PatrolReader.SetRealTimeClock(_dateToPatrol);
            AddNewReaderRec(confRec);
        }
        private DateTime _dateToPatrol;

        private void WriteConfigurationToReader()
        {
            _readerId = readerIdTextBox.Text;
            UpdateLabels();
            ExtrasRecord extras = MainForm.PatrolReader.GetExtras();
            ConfigurationRecord confRec = new ConfigurationRecord(extras.MaxConfigSize);
            confRec.ReaderID = readerIdTextBox.Text;
            confRec.ReaderName = descriptionTextBox.Text;
            confRec.BatteryType = FindBatteryTypeByName(_batteryType);
            confRec.LcdBacklight = FindBackLightByName(_backlightPct);
            var fij = confRec.Routes;
            confRec.Routes = GetRoutesFromTourId(_tourId, extras.MaxWaypoints);
            confRec.SystemID = GetSelectedSystemId();
            if (!OpenPatrolPort())
                return;
            _dateToPatrol = new DateTime(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month, dateTimePicker1.Value.Day,
                                    dateTimePicker2.Value.Hour, dateTimePicker2.Value.Minute, dateTimePicker2.Value.Second);
            MainForm.PatrolReader.SetRealTimeClock(_dateToPatrol);

            MainForm.PatrolReader.ClearLabels();  
            WriteLabels(MainForm.PatrolReader);
            WriteTranslations(MainForm.PatrolReader);
            AddNewReaderRec(confRec);
            MainForm.PatrolReader.WriteConfig(confRec);
        }

        private void WriteTranslations(Patrol2Lcd patrol2Lcd)
        {
            OleDbConnection conn = MainForm.GetDatabaseConnection();
            TranslationsTableAdapter adapter = new TranslationsTableAdapter();
            adapter.Connection = conn;
            if (conn.State != ConnectionState.Open)
                conn.Open();
            adapter.Fill(rGTDataSet1.Translations);
            BindingSource translBindingSource = new BindingSource(rGTDataSet1, "Translations");
            translBindingSource.Filter = "LangID=1";
            translBindingSource.MoveFirst();
            for (byte i = 0; i < translBindingSource.Count; i++)
            {
                DataRowView rowView = (DataRowView) translBindingSource.Current;
                RGTDataSet.TranslationsRow tRec = (RGTDataSet.TranslationsRow) rowView.Row;
                if (tRec.TranslationLine1 == null) tRec.TranslationLine1 = "";
                if (tRec.TranslationLine2 == null) tRec.TranslationLine2 = "";
                Patrol2TranslationRecord transRec = new Patrol2TranslationRecord(tRec.TranslationLine1, tRec.TranslationLine2);
                MainForm.PatrolReader.DefineTranslationString(i, transRec);
                translBindingSource.MoveNext();
            }
        }

        private void SaveData()
        {
            
        }

        private void DisableControls(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                try
                {
                    control.Enabled = false;
                }
                catch
                {
                }

            }
        }

        public void SetWaitCursor(bool visible)
        {
            if (visible)
            {
                Cursor = Cursors.WaitCursor;
                SetCursorForControls(this.Controls, Cursor);
                Refresh();
            }
            else
            {
                Cursor = Cursors.Default;
                SetCursorForControls(this.Controls, Cursor);
                Refresh();
            }
        }

        private void SetCursorForControls(Control.ControlCollection controls, Cursor cursor)
        {
            foreach (Control control in controls)
            {
                try
                {
                    control.Cursor = cursor;
                }
                catch
                {
                }
                SetCursorForControls(control.Controls, cursor);
            }
        }

        /// <summary>
        /// Inserts one Readers row from the configuration record. The enum fields are converted
        /// back to database ids, and the tour comes from _tourId.
        /// </summary>
        private void AddNewReaderRec(ConfigurationRecord confRec)
        {

            OleDbConnection conn = MainForm.GetDatabaseConnection();
            int bType = BatteryTypeIntoId(confRec.BatteryType);
            // ModelType is fixed at 1 in the statement. OleDb binds the named parameters by the
            // order they are added, so that order must follow the VALUES list.
            OleDbCommand cmd = new OleDbCommand("INSERT INTO Readers(ModelType, ReaderID, Description, BatteryType, BackLightPct, TourID) VALUES(1,@RDRID,@DESCR,@BATTTYPE,@BCKLGHTPCT,@TOURID)", conn);
            cmd.Parameters.Add("@RDRID", OleDbType.Char).Value = confRec.ReaderID;
            cmd.Parameters.Add("@DESCR", OleDbType.Char).Value = confRec.ReaderName;
            cmd.Parameters.Add("@BATTTYPE", OleDbType.Integer).Value = BatteryTypeIntoId(confRec.BatteryType);

            // BackLightPctIntoId reverses FindBackLightByName: medium gives 2, and 2 gives medium
            // again.
            cmd.Parameters.Add("@BCKLGHTPCT", OleDbType.Integer).Value = BackLightPctIntoId(confRec.LcdBacklight);

            cmd.Parameters.Add("@TOURID", OleDbType.Integer).Value = _tourId;

            if (conn.State != ConnectionState.Open)
                conn.Open();
            // A failed insert, for example one rejected by the database, is shown in a message box
            // and not rethrown, so the caller carries on.
            try
            {
            cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Looks up a tour's id by its description, with null treated as an empty description.
        /// </summary>
        public static int TourNameToId(string tourName)
        {
            OleDbConnection conn = MainForm.GetDatabaseConnection();
            OleDbCommand queryCmd = new OleDbCommand("SELECT TourId FROM Tours WHERE Description = @DESCR", conn);
            queryCmd.Parameters.Add("@DESCR", OleDbType.VarWChar).Value = tourName ?? string.Empty;

            if (conn.State != ConnectionState.Open)
                conn.Open();
            object obj = queryCmd.ExecuteScalar();
            // With no matching tour ExecuteScalar returns null, and the unboxing cast then throws.
            var upd = (int)obj;
            return upd;
            
        }

        /// <summary>
        /// Maps each backlight level to its BackLightId, 0 for off up to 4 for alwaysOn. Any other
        /// value gives 0.
        /// </summary>
        public static int BackLightPctIntoId(Patrol2LcdBacklight patrol2LcdBacklight)
        {
            switch (patrol2LcdBacklight)
            {
                case Patrol2LcdBacklight.off:
                    return 0;
                case Patrol2LcdBacklight.small:
                    return 1;
                case Patrol2LcdBacklight.medium:
                    return 2;
                case Patrol2LcdBacklight.big:
                    return 3;
                case Patrol2LcdBacklight.alwaysOn:
                    return 4;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Maps battery kinds to ids 1 to 3 and anything else to 0. FindBatteryTypeByName maps 0 to
        /// nimh, so 0 comes back as 3 after a round trip.
        /// </summary>
        public static int BatteryTypeIntoId(Patrol2BatteryType patrol2BatteryType)
        {
            switch (patrol2BatteryType)
            {
                case Patrol2BatteryType.industrial:
                    return 1;
                case Patrol2BatteryType.standard:
                    return 2;
                case Patrol2BatteryType.nimh:
                    return 3;
                default:
                    return 0;
            }
        }


        /// <summary>
        /// Rebuilds _listLabels and this reader's Labels rows. Guards come first, then checkpoints,
        /// then special cards, then tour cards not already present. Each entry is numbered 1, 2, 3…
        /// in that order, the same order used for the reader's label numbers.
        /// </summary>
        private void UpdateLabels()
        {
            _listLabels.Clear();
            foreach (GuardCPListBoxItem str in guardsToCopyToReaderListBox.Items)
            {
                _listLabels.Add(GetLabelRecordByCCode(str.CardCode));
            }
            foreach (GuardCPListBoxItem str in checkpointsToCopyToReaderListBox.Items)
            {
                _listLabels.Add(GetLabelRecordByCCode(str.CardCode));
            }
            foreach (GuardCPListBoxItem str in specialCardsToCopyToReaderListBox.Items)
            {
                _listLabels.Add(GetLabelRecordByCCode(str.CardCode)); ;
            }
            // Tour entries are the formatted strings in tourListBox. An entry is added only when
            // its card code is not already in the list, so a checkpoint both copied and on the
            // tour gets one label.
            foreach (var str in tourListBox.Items)
            {
                LabelRecord curr = GetLabelRecordByTourVisitsName((string) str);
                if (!_listLabels.Exists(label => label.CardCode == curr.CardCode))
                {
                    _listLabels.Add(GetLabelRecordByTourVisitsName((string) str));
                }
            }
            OleDbConnection conn = MainForm.GetDatabaseConnection();
            // All earlier Labels rows for this reader are deleted before the new set is inserted,
            // so cards removed from the lists lose their labels.
            OleDbCommand cmd = new OleDbCommand("DELETE FROM Labels WHERE ReaderId = @RDRID", conn);
            cmd.Parameters.Add("@RDRID", OleDbType.VarWChar).Value = _readerId ?? string.Empty;
            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.ExecuteNonQuery();
            // The counter sets both the in-memory LabelId and the stored LabelId. For example,
            // three guards and two checkpoints get labels 1 to 5.
            int counter = 1;
            foreach (LabelRecord record in _listLabels)
            {
                _listLabels[counter - 1].LabelId = (short)counter;
                // The insert lists no column names, so the values go into the Labels columns in
                // table order: reader id, card code, label id.
                cmd = new OleDbCommand("INSERT INTO Labels VALUES(@RDRID, @CCODE, @LABELID)", conn);
                cmd.Parameters.Add("@RDRID", OleDbType.VarWChar).Value = _readerId ?? string.Empty;
                cmd.Parameters.Add("@CCODE", OleDbType.VarWChar).Value = record.CardCode ?? string.Empty;
                cmd.Parameters.Add("@LABELID", OleDbType.Integer).Value = counter;
                counter++;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Builds a label from one tourListBox entry. The card code is rebuilt from the bracketed
        /// decimal number, and the first two words of the description become the two label lines.
        /// </summary>
        private LabelRecord GetLabelRecordByTourVisitsName(string checkpointName)
        {
            if (checkpointName != null)
            {
                // Splitting on spaces with empty entries removed turns "08:05       Gate North
                // (0000000000255)" into "08:05", "Gate" and "North"; the bracketed code is dropped.
                string[] pNames = checkpointName.Split(new []{"      ", " "}, StringSplitOptions.RemoveEmptyEntries);
                // The last piece, the bracketed code, is dropped. pNames[0] is the time and
                // pNames[1] the first word of the description.
                Array.Resize(ref pNames, pNames.Length - 1);
                OleDbConnection conn = MainForm.GetDatabaseConnection();
                // A description may have any number of words: the card is the one whose code, as
                // 13 decimal digits, ends the line in brackets.
                OleDbCommand queryCmd = new OleDbCommand("SELECT CardCode FROM Cards WHERE CardCode = @CCODE", conn);
                // Takes the 13 digits after the last "(" and turns them into upper-case hex padded
                // to 10 characters. For example, "0000000000255" gives 255, then "FF", then
                // "00000000FF", which matches how Cards stores codes.
                queryCmd.Parameters.Add("@CCODE", OleDbType.VarWChar).Value = Convert.ToInt64(checkpointName.Substring(checkpointName.LastIndexOf('(') + 1, 13)).ToString("X").PadLeft(10, '0');

                if (conn.State != ConnectionState.Open)
                    conn.Open();
                // With no matching card ExecuteScalar returns null, and the label then has a null
                // card code.
                object obj = queryCmd.ExecuteScalar();
                var upd = (string)obj;
                // Words after the second one are dropped, and a one-word description gives an
                // empty second line. Unlike GetLabelRecordByCCode, the words are not cut to 12
                // characters.
                if (pNames.Length > 2)
                    return new LabelRecord(0, upd, pNames[1], pNames[2]);
                return new LabelRecord(0, upd, pNames[1], "");
            }
            return new LabelRecord(0, "", "", "");
        }

        /// <summary>
        /// Builds a label from a card's two description lines. If no card has this code, the card
        /// code and both lines stay empty.
        /// </summary>
        private LabelRecord GetLabelRecordByCCode(string guardCode)
        {
            OleDbConnection conn = MainForm.GetDatabaseConnection();
            OleDbCommand queryCmd = new OleDbCommand("SELECT Description_Line_1, Description_Line_2 FROM Cards WHERE CardCode = @CCODE", conn);
            queryCmd.Parameters.Add("@CCODE", OleDbType.VarWChar).Value = guardCode ?? string.Empty;

            if (conn.State != ConnectionState.Open) 
                conn.Open();
            OleDbDataReader reader = queryCmd.ExecuteReader();
            string cCode = string.Empty;
            string descr1 = string.Empty;
            string descr2 = string.Empty;
            while (reader.Read())
            {
                cCode = guardCode;
                descr1 = reader.GetString(0);
                // Each line is cut to its first 12 characters. This is the same 12-character limit
                // the translation grid checks.
                if (descr1.Length > 12)
                    descr1 = descr1.Substring(0, 12);
                descr2 = reader.GetString(1);
                if (descr2.Length > 12)
                    descr2 = descr2.Substring(0, 12);
            }
            // Closing here also closes the shared connection, which is why the other methods
            // reopen it whenever it is not open.
            conn.Close();
            return new LabelRecord(0, cCode, descr1, descr2);
        }

        private void WriteLabels(Patrol2Lcd patrol2)
        {
            
            short counter = 1;
            foreach (LabelRecord record in _listLabels)
            {
                patrol2.DefLabel(counter, record);
                counter++;
            }
        }

        /// <summary>
        /// Returns a fixed literal that every configuration record gets as its system id.
        /// </summary>
        internal static string GetSelectedSystemId()
        {

            return "Demo SA";
        }

        /// <summary>
        /// Turns a tour's visits into route records. Each record gets the label number of its card
        /// from _listLabels, or 0 when the card has no label, and its visit time. The records come
        /// back in the order the query returns them.
        /// </summary>
        private RouteRecord[] GetRoutesFromTourId(int tourId, int MaxRoutes)
        {
            var result = new List<RouteRecord>();
            OleDbConnection conn = MainForm.GetDatabaseConnection();
            // The tour id is an int, so putting it straight into the SQL text can only add digits.
            OleDbCommand queryCmd = new OleDbCommand("SELECT ToursVisitId, VisitDate, CardCode FROM ToursVisits WHERE TourID =" + tourId, conn);
            if (conn.State != ConnectionState.Open)
                conn.Open();  
            // CloseConnection closes the shared connection once the reader is closed.
            OleDbDataReader reader = queryCmd.ExecuteReader(CommandBehavior.CloseConnection);
            while (reader.Read())
            {
                RouteRecord route = new RouteRecord();
                route.LabelID = GetLabelId(reader.GetString(2));
                route.TimeOfVisit = reader.GetDateTime(1);
                result.Add(route);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Linear search for the first label with this card code, returning 0 when none matches. 0
        /// is never assigned by UpdateLabels, which numbers from 1.
        /// </summary>
        private short GetLabelId(string CCode)
        {
            foreach (LabelRecord record in _listLabels)
            {
                if (record.CardCode == CCode)
                {
                    return record.LabelId;
                }
            }
            return 0;
        }

        /// <summary>
        /// Inverse of BackLightPctIntoId: ids 0 to 4 in order, and anything else gives off.
        /// </summary>
        private Patrol2LcdBacklight FindBackLightByName(int backlight)
        {
            switch (backlight)
            {
                case 0: return Patrol2LcdBacklight.off;
                case 1: return Patrol2LcdBacklight.small;
                case 2: return Patrol2LcdBacklight.medium;
                case 3: return Patrol2LcdBacklight.big;
                case 4: return Patrol2LcdBacklight.alwaysOn;
                default: return Patrol2LcdBacklight.off;
            }
        }

        /// <summary>
        /// Ids 1 to 3 map to industrial, standard and nimh, and any other id also gives nimh.
        /// </summary>
        private Patrol2BatteryType FindBatteryTypeByName(int batteryType)
        {
            switch (batteryType)
            {
                case 1: return Patrol2BatteryType.industrial;
                case 2: return Patrol2BatteryType.standard;
                case 3: return Patrol2BatteryType.nimh;
                default: return Patrol2BatteryType.nimh;
            }
        }

        /// <summary>
        /// Runs whenever the tour combo's text changes, including when Load fills or re-selects it.
        /// It reloads the tour's visits into tourListBox and moves those checkpoints into the
        /// reader list. Any exception is shown in a message box.
        /// </summary>
        private void TourIdComboBox_TextChanged(object sender, EventArgs e)
        {
            
            try
            {
                List<GuardCPListBoxItem> cpListBoxItems = new List<GuardCPListBoxItem>();
                List<GuardCPListBoxItem> cpDatabaseListBoxItems = new List<GuardCPListBoxItem>();
                // A snapshot of the reader checkpoint list. It is used to move old items out and
                // then, once cleared, to skip duplicate cards within the new tour.
                foreach (var item in checkpointsToCopyToReaderListBox.Items)
                {
                    cpListBoxItems.Add((GuardCPListBoxItem)item);
                }
                foreach (var item in checkpointsInDatabaseListBox.Items)
                {
                    cpDatabaseListBoxItems.Add((GuardCPListBoxItem)item);
                }
                // If SelectedValue is null or not an int, this cast throws and the catch shows the
                // message; nothing after it runs.
                _tourId = (int)TourIdComboBox.SelectedValue;
                string[] routesDescriptions = GetRoutesDescriptionsFromName(_tourId);
                tourListBox.Items.Clear();
                // A tour with visits first sends every checkpoint in the reader list back to the
                // database list. All four checkpoint buttons are then disabled, so the reader list
                // holds just the tour's cards.
                if (routesDescriptions.Any())
                {
                    foreach (var item in cpListBoxItems)
                    {
                        DeletItemFromItemsInReader(item);
                    }
                    cpListBoxItems.Clear();
                    cpCopySelectedButton.Enabled = false;
                    copyAllCPButton.Enabled = false;
                    removeSelectedCPButton.Enabled = false;
                    removeAllCPButton.Enabled = false;
                }
                else
                {
                    // A tour without visits enables the checkpoint buttons so checkpoints can be
                    // picked by hand.
                    cpCopySelectedButton.Enabled = true;
                    copyAllCPButton.Enabled = true;
                    removeSelectedCPButton.Enabled = true;
                    removeAllCPButton.Enabled = true;
                }
                // Pauses the UI thread for half a second before the lists are filled.
                Thread.Sleep(500);
                foreach (string cp in routesDescriptions)
                {
                    tourListBox.Items.Add(cp);
                    // Each entry is "HH:mm", seven spaces, the description, " (", 13 digits and
                    // ")". For "08:05       Gate North (0000000000255)" the trimmed length is 38,
                    // so Substring(5, 17) gives the seven spaces plus "Gate North".
                    string cPname = cp.Substring(5, cp.Trim().Length - 21);
                    // The digits start after the time, the spaces and name part just cut, and "
                    // (": position 5 + 17 + 2 = 24, 13 characters long.
                    string cCardCodeLong = cp.Substring(5 + cPname.Length + 2, 13);
                    string cCardCode = Convert.ToInt64(cCardCodeLong).ToString().PadLeft(13, '0');
                    // Hex form as stored in Cards: 255 becomes "00000000FF". This is the card code
                    // the list item carries.
                    string cHexCardCode = Convert.ToInt64(cCardCodeLong).ToString("X").PadLeft(10, '0');

                    cPname = cPname.Trim() + " (" + cCardCode + ")";
                    GuardCPListBoxItem itemToInsert = new GuardCPListBoxItem(cPname.Trim(), cHexCardCode);
                    // The checkpoint is added only once for each card code. It is also taken out
                    // of the database list, which DeletItemFromItemsInReader may just have
                    // refilled with it.
                    if (!CPAlreadyInTheList(cHexCardCode, cpListBoxItems))
                    {
                        checkpointsToCopyToReaderListBox.Items.Add(itemToInsert);
                        cpListBoxItems.Add(itemToInsert);
                        DeleteItemFromAvailableCPList(itemToInsert.CardCode);
                    }
                    
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void TourIdComboBox_TextChanged_1(object sender, EventArgs e)
        {

            try
            {
                List<GuardCPListBoxItem> cpListBoxItems = new List<GuardCPListBoxItem>();
                List<GuardCPListBoxItem> cpDatabaseListBoxItems = new List<GuardCPListBoxItem>();
                foreach (var item in checkpointsToCopyToReaderListBox.Items)
                {
                    cpListBoxItems.Add((GuardCPListBoxItem)item);
                }
                foreach (var item in checkpointsInDatabaseListBox.Items)
                {
                    cpDatabaseListBoxItems.Add((GuardCPListBoxItem)item);
                }
                _tourId = (int)TourIdComboBox.SelectedValue;
                string[] routesDescriptions = GetRoutesDescriptionsFromName(_tourId);
                tourListBox.Items.Clear();
                bool noRoutes = true;
                if (routesDescriptions.Any())
                {
                    removeAllCPButton_Click(this, new System.EventArgs());
                }
                foreach (string cp in routesDescriptions)
                {
                    noRoutes = false;
                    tourListBox.Items.Add(cp);
                    string cPname = cp.Substring(5, cp.Trim().Length - 21);

                    string cCardCodeLong = cp.Substring(5 + cPname.Length + 2, 13);

                    string cCardCode = Convert.ToInt64(cCardCodeLong).ToString().PadLeft(13, '0');

                    string cHexCardCode = Convert.ToInt64(cCardCodeLong).ToString("X").PadLeft(10, '0');

                    cPname = cPname.Trim() + " (" + cCardCode + ")";
                    GuardCPListBoxItem itemToInsert = new GuardCPListBoxItem(cPname.Trim(), cHexCardCode);
                    if (!CPAlreadyInTheList(itemToInsert.CardCode, cpListBoxItems))
                    {
                        checkpointsToCopyToReaderListBox.Items.Add(itemToInsert);
                        cpListBoxItems.Add(itemToInsert);
                        DeleteItemFromAvailableCPList(itemToInsert.CardCode);
                    }
                    cpCopySelectedButton.Enabled = false;
                    copyAllCPButton.Enabled = false;
                    removeSelectedCPButton.Enabled = false;
                    removeAllCPButton.Enabled = false;
                }
                if (noRoutes)
                {
                    removeAllCPButton_Click(this, new System.EventArgs());
                    BindingSource readers = new BindingSource(rGTDataSet1, "Labels");
                    readers.Filter = "ReaderID='" + _readerId + "'";
                    foreach (RGTDataSet.CheckPointsRow row in rGTDataSet1.CheckPoints.Rows)
                    {
                        int curIdx = readers.Find("CardCode", row.CardCode);
                        if (!row.CardCode.Contains("----------"))
                        {
                            string descr = row.Description_Line_1.Trim() + " " + row.Description_Line_2.Trim() + " (" + Convert.ToInt64(row.CardCode, 16).ToString().PadLeft(13, '0') + ")";
                            GuardCPListBoxItem itemToAdd = new GuardCPListBoxItem(descr, row.CardCode);
                            if (curIdx == -1)
                                checkpointsInDatabaseListBox.Items.Add(itemToAdd);
                            else
                                checkpointsToCopyToReaderListBox.Items.Add(itemToAdd);
                        }
                    }
                    cpCopySelectedButton.Enabled = true;
                    copyAllCPButton.Enabled = true;
                    removeSelectedCPButton.Enabled = true;
                    removeAllCPButton.Enabled = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Removes the first database checkpoint with this card code. Without a match idx ends
        /// equal to Count, for example 3 for three items, the bounds check fails and nothing is
        /// removed.
        /// </summary>
        private void DeleteItemFromAvailableCPList(string cCode)
        {
            int idx = 0;
            try
            {
                foreach (GuardCPListBoxItem cpItem in checkpointsInDatabaseListBox.Items)
                {
                    if (cpItem.CardCode == cCode)
                        break;
                    idx++;
                }

                if (idx >= 0 && idx < checkpointsInDatabaseListBox.Items.Count)
                {
                    checkpointsInDatabaseListBox.Items.RemoveAt(idx);
                }
            }
            catch
            {
            }
        }

        private bool CPIsInAvailableList(GuardCPListBoxItem item, List<GuardCPListBoxItem> CPInDatabaseCurrentList)
        {
            var inDatabases = CPInDatabaseCurrentList.Where(o => o.CardCode == item.CardCode);
            if (inDatabases.ToArray().Length > 0)
                return true;
            return false;
        }

        /// <summary>
        /// True when any item in the list has exactly this card code string.
        /// </summary>
        private bool CPAlreadyInTheList(string CardCode, List<GuardCPListBoxItem> CPList)
        {
            var foundCpItem = CPList.Where(o => o.CardCode == CardCode).Select(o => o.CardCode);
            if (foundCpItem.ToArray().Length > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Returns one display string per visit of the tour. The order is by hour, then minute, of
        /// the visit time, whatever its date, and the format is the one TourIdComboBox_TextChanged
        /// parses.
        /// </summary>
        private string[] GetRoutesDescriptionsFromName(int tourId)
        {
            List<string> res = new List<string>();
            OleDbConnection conn = MainForm.GetDatabaseConnection();
            if (conn.State != ConnectionState.Open)
                conn.Open();
            OleDbCommand queryCmd = new OleDbCommand("SELECT ToursVisits.VisitDate, Cards.CardCode, Cards.Description_Line_1, Cards.Description_Line_2 " + 
            "FROM Cards INNER JOIN (Tours INNER JOIN ToursVisits ON Tours.TourID = ToursVisits.TourID) ON Cards.CardCode = ToursVisits.CardCode " +
            "WHERE Tours.TourId=" + tourId + " ORDER BY DatePart('h',ToursVisits.VisitDate), DatePart('n',ToursVisits.VisitDate) "
            , conn);

            OleDbDataReader reader = queryCmd.ExecuteReader(CommandBehavior.CloseConnection);
            while (reader.Read())
            {
                DateTime visitDate = reader.GetDateTime(0);
                string cardCode = reader.GetString(1);
                string Namespace = reader.GetString(2);
                string description = reader.GetString(3);
                // For a 08:05 visit of card "00000000FF" described "Gate" / "North" this gives
                // "08:05       Gate North (0000000000255)".
                string returnedStr = visitDate.Hour.ToString().PadLeft(2, '0') + ":" + visitDate.Minute.ToString().PadLeft(2, '0') + "       " + Namespace + " " + description + " (" + Convert.ToInt64(cardCode, 16).ToString().PadLeft(13, '0') + ")";
                res.Add(returnedStr);
            }
            // Closing the reader also closes the shared connection, because of CloseConnection.
            reader.Close();
            return res.ToArray();
        }

        private void TourIdComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
        }

        /// <summary>
        /// When the user types into the tour combo, tourListBox is refilled for the current
        /// _tourId. The checkpoint lists are left as they are.
        /// </summary>
        private void TourIdComboBox_TextUpdate(object sender, EventArgs e)
        {

            string[] routesDescriptions = GetRoutesDescriptionsFromName(_tourId);
            tourListBox.Items.Clear();
            foreach (string cp in routesDescriptions)
            {
                tourListBox.Items.Add(cp);
            }
        }

        private void readerTaskBkgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            WriteConfigurationToReader();
        }

        private void progressbkgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            TaskInfo taskInfo = (TaskInfo)e.Argument;

            while (true)
            {
                if (progressbkgWorker.CancellationPending)
                {
                    return;
                }

                Thread.Sleep(taskInfo.SleepTime);
                progressbkgWorker.ReportProgress(0, new TaskStatus("", ""));
            }
        }
        private void progressbkgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            TaskStatus taskStatus = (TaskStatus)e.UserState;
            _progress++;
            if (_progress <= 100)
                MainForm.RefreshStatus(_progress);
        }

        private void readerTaskBkgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            progressbkgWorker.CancelAsync();
            MainForm.RefreshStatus(0);
            MainForm.TurnProgressBar(false);
            MainForm.RefreshStatus(Strings.Misc.s157);
            MainForm.UpdateReaderDataSet();
            MainForm.UpdateTreeView();
            MainForm.SetWaitCursor(false);
            DialogResult = DialogResult.OK;
            _cannotClose = false;
            Close();
        }

        private void button6_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void patrol2Lcd2_ProgressChanged(object sender, Patrol2ProgressChangedEventArgs e)
        {
            Application.DoEvents();
        }

        private void ConfigureReader_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_cannotClose)
            {
                e.Cancel = true;
            }
        }

        private void modelTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {



        }

        private void backLightComboBox_TextUpdate(object sender, EventArgs e)
        {
            _backlightPct = ((int) backLightComboBox.SelectedValue);
        }

        private void batteryTypeComboBox_TextUpdate(object sender, EventArgs e)
        {
            _batteryType = (int) batteryTypeComboBox.SelectedValue;
        }

        /// <summary>
        /// Keeps _readerId equal to the id box, including when Load puts the port name there for a
        /// new reader.
        /// </summary>
        private void readerIdTextBox_TextChanged(object sender, EventArgs e)
        {
            _readerId = readerIdTextBox.Text;
        }

        /// <summary>
        /// Keeps _readerName equal to the description box, so Description returns what is shown.
        /// </summary>
        private void descriptionTextBox_TextChanged(object sender, EventArgs e)
        {
            _readerName = descriptionTextBox.Text;
        }

        private void modelTypeComboBox_TextChanged(object sender, EventArgs e)
        {
            _modelName = modelTypeComboBox.Text;
        }

        private void batteryTypeComboBox_TextChanged(object sender, EventArgs e)
        {
        }

        private void backLightComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {


        }

        private void backLightComboBox_Format(object sender, ListControlConvertEventArgs e)
        {

        }

        private void backLightComboBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _backlightPct = ((int)backLightComboBox.SelectedValue);
            }
            catch
            {
            }
        }

        private void backLightPctLabel1_Click(object sender, EventArgs e)
        {

        }

        private void bindingNavigator1_RefreshItems(object sender, EventArgs e)
        {

        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void TourIdComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void batteryTypeLabel_Click(object sender, EventArgs e)
        {

        }

        private void dateTimePicker2_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Set when opening the port fails or when the configuring task ends with anything but OK.
        /// </summary>
        public bool IsError { get { return _iserror; } }

        private void cardsBindingNavigatorSaveItem_Click_3(object sender, EventArgs e)
        {
            Validate();
            cardsBindingSource.EndEdit();
            cardsTableAdapter.Update(rGTDataSet1.Cards);

        }

        private void ConfigureReader_Load_1(object sender, EventArgs e)
        {
            readerTypesTableAdapter.Fill(rGTDataSet1.ReaderTypes);
            batteryTypesTableAdapter.Fill(rGTDataSet1.BatteryTypes);
            backLightValuesTableAdapter.Fill(rGTDataSet1.BackLightValues);
            toursTableAdapter.Fill(rGTDataSet1.Tours);
            guardsTableAdapter.Fill(rGTDataSet1.Guards);
            readersTableAdapter.Fill(rGTDataSet1.Readers);
            checkpointsTableAdapter.Fill(rGTDataSet1.CheckPoints);
            cardsTableAdapter.Fill(rGTDataSet1.Cards);
        }

        /// <summary>
        /// Set by timer1_Tick when any LCD line in the grid is longer than 12 characters. Both save
        /// buttons check it and stop.
        /// </summary>
        private bool _dgvHasErrors;

        /// <summary>
        /// Sends the configuration to the reader. It checks the grid, opens the port, saves
        /// translations and checks the fields. It then builds the labels and a ReaderRecord and
        /// runs the CONFIGURING_READER progress task, whose result becomes the form's DialogResult.
        /// </summary>
        private void OKbutton_Click(object sender, EventArgs e)
        {
            try
            {
                // Raised here and lowered on both outcomes of the progress task further down.
                MainForm.DoNotDisturb = true;
                // Runs the grid check at once instead of waiting for the next timer tick, so
                // _dgvHasErrors matches the current cell values.
                timer1_Tick(sender, e);
                if (_dgvHasErrors)
                    return;
               // If no port can be opened, the form closes with Abort and IsError set, before
               // anything is saved.
               if (!OpenPatrolPort())
                {
                    _iserror = true;
                    _cannotClose = false;
                    DialogResult = DialogResult.Abort;
                    Dispose();
                    return;
                }
               // Translation edits are saved before configuring. A failed save is ignored.
               UpdateTranslationStrings();
                   // Reads the current combo selections. A combo with no selection makes its
                   // unboxing cast throw, and the catches here do not handle that.
                   _batteryType = (int)batteryTypeComboBox.SelectedValue;
                   _backlightPct = (int)backLightComboBox.SelectedValue;
                   _tourId = (int)TourIdComboBox.SelectedValue;
                   UseWaitCursor = true;
                   Cursor = Cursors.WaitCursor;


                   // An empty id or description is reported through these exceptions and the
                   // matching catch below, and the method returns.
                   if (readerIdTextBox.Text.Trim() == string.Empty)
                       throw new ReaderIdEmptyException();
                   if (descriptionTextBox.Text.Trim() == string.Empty)
                       throw new ReaderNameEmptyException();
            }
            catch (ReaderIdEmptyException)
            {
                MessageBox.Show(Strings.Misc.s153, Strings.Misc.s022, MessageBoxButtons.OK,
                               MessageBoxIcon.Warning);
                Enabled = true;
                OKbutton.Enabled = true;
                cancelButton.Enabled = true;
                UseWaitCursor = false;
                Cursor = Cursors.Arrow;
                return;
            }
            catch (ReaderNameEmptyException)
            {
                MessageBox.Show(Strings.Misc.s154, Strings.Misc.s022, MessageBoxButtons.OK,
                               MessageBoxIcon.Warning);
                return;
            }
            _progress = 0;


            _cannotClose = true;


            MainForm.SetWaitCursor(true);
            SetWaitCursor(true);
            // Only the form's direct child controls are disabled, unlike the cursor change, which
            // goes into nested controls.
            DisableControls(Controls);


            _dateToPatrol = new DateTime(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month, dateTimePicker1.Value.Day,
                                    dateTimePicker2.Value.Hour, dateTimePicker2.Value.Minute, dateTimePicker2.Value.Second);
            // Rewrites the Labels table and numbers _listLabels. The record passes the list on, so
            // the reader's label numbers match the stored rows.
            UpdateLabels();
            // Battery and backlight travel as the integer values of the reader enums, not as
            // database ids.
            ReaderRecord record = new ReaderRecord(readerIdTextBox.Text, descriptionTextBox.Text, (int)FindBatteryTypeByName(_batteryType), (int)FindBackLightByName(_backlightPct),
                                                   _tourId, _dateToPatrol, _listLabels);
            // The progress dialog runs the configuring task on MainForm.PatrolReader with this
            // record and blocks until it ends.
            PatrolMaster3TaskProgress progress = new PatrolMaster3TaskProgress(Strings.Misc.s155, Strings.Misc.s156, MainForm.PatrolReader, BackgroundTask.CONFIGURING_READER, record);
            progress.ShowDialog();
            if (progress.DialogResult == DialogResult.OK)
            {
                progress.Dispose();
                DialogResult = DialogResult.OK;
                MainForm.SetWaitCursor(false);
                MainForm.UpdateTreeView();
                SetWaitCursor(false);
                _cannotClose = false;
                MainForm.DoNotDisturb = false;
                Close();
            }
            else
            {
                // Any other result, such as cancel or failure, is copied into the form's
                // DialogResult, and IsError is set.
                _iserror = true;
                _cannotClose = false;
                DialogResult = progress.DialogResult;
                progress.Dispose();
                SetWaitCursor(false);
                MainForm.DoNotDisturb = false;
                Close();
            }
            // For a new reader, the main window's data, tree and windows are reloaded afterwards
            // so the new row appears.
            if (!_updating)
            {
                MainForm.UnloadAllData();
                MainForm.FillDataSets();
                MainForm.UpdateTreeView();
                MainForm.RefreshWindows();
                MainForm.SetWaitCursor(false);
                DialogResult = DialogResult.OK;
                _cannotClose = false;
                MainForm.DoNotDisturb = false;
                Close();
            }
        }

        /// <summary>
        /// Saves the translation grid's dataset. Any exception is swallowed, so callers carry on as
        /// if it had worked.
        /// </summary>
        private void UpdateTranslationStrings()
        {
            try
            {
                translationStringDataSet1.UpdateDataSet();
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Saves the settings to the database without the progress task. It runs the same grid and
        /// field checks as OK and rebuilds the Labels rows, then closes with DialogResult.Yes. For
        /// a new reader it also inserts the Readers row and reloads the main window.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                
                // Runs the grid check now so the save stops on any line longer than 12 characters.
                timer1_Tick(sender, e);
                if (_dgvHasErrors)
                    return;
                _batteryType = (int)batteryTypeComboBox.SelectedValue;
                _backlightPct = (int)backLightComboBox.SelectedValue;
                _readerName = descriptionTextBox.Text;
                _tourId = (int)TourIdComboBox.SelectedValue;
                UpdateTranslationStrings();
                UseWaitCursor = true;
                Cursor = Cursors.WaitCursor;


                if (readerIdTextBox.Text.Trim() == string.Empty)
                    throw new ReaderIdEmptyException();
                if (descriptionTextBox.Text.Trim() == string.Empty)
                    throw new ReaderNameEmptyException();
                // The id is trimmed only after both empty checks have passed.
                _readerId = readerIdTextBox.Text.Trim();
            }
            catch (ReaderIdEmptyException)
            {
                MessageBox.Show(Strings.Misc.s153, Strings.Misc.s022, MessageBoxButtons.OK,
                               MessageBoxIcon.Warning);
                Enabled = true;
                OKbutton.Enabled = true;
                cancelButton.Enabled = true;
                UseWaitCursor = false;
                Cursor = Cursors.Arrow;
                return;
            }
            catch (ReaderNameEmptyException)
            {
                MessageBox.Show(Strings.Misc.s154, Strings.Misc.s022, MessageBoxButtons.OK,
                               MessageBoxIcon.Warning);
                return;
            }
            _progress = 0;


            _cannotClose = true;


            MainForm.SetWaitCursor(true);
            SetWaitCursor(true);
            DisableControls(Controls);


            _dateToPatrol = new DateTime(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month, dateTimePicker1.Value.Day,
                                    dateTimePicker2.Value.Hour, dateTimePicker2.Value.Minute, dateTimePicker2.Value.Second);
            UpdateLabels();
            // For an existing reader only the labels and translations were written here. The
            // Readers row is not updated in this method.
            DialogResult = DialogResult.Yes;
            if (!_updating)
            {
                // AddNewReaderRecord also sets the connected reader's clock, so a port must be
                // usable for a new reader.
                AddNewReaderRecord();
                MainForm.UnloadAllData();
                MainForm.FillDataSets();
                MainForm.UpdateTreeView();
                MainForm.RefreshWindows();
                MainForm.SetWaitCursor(false);
            }
            _cannotClose = false;
            Close();
        }

        private void hLine3_Load(object sender, EventArgs e)
        {

        }

        private void guardsInDatabaseListBox_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Copies the selected database checkpoints into the reader list, skipping any card code
        /// already there, for example one the tour added. It then removes from the database list
        /// every item now in the reader list.
        /// </summary>
        private void CPCopySelectedButton_Click(object sender, System.EventArgs e) { 
             
            ListBox.SelectedObjectCollection selobjcol = checkpointsInDatabaseListBox.SelectedItems;
            List<GuardCPListBoxItem> tmp = new List<GuardCPListBoxItem>();
            // The snapshot is taken before adding, so two selected items with the same code would
            // both be added.
            foreach (GuardCPListBoxItem guardCPListBoxItem in checkpointsToCopyToReaderListBox.Items)
            {
                tmp.Add(guardCPListBoxItem);
            }
            foreach (GuardCPListBoxItem str in selobjcol)
            {
                if (!CPAlreadyInTheList(str.CardCode, tmp))
                    checkpointsToCopyToReaderListBox.Items.Add(str);
            }
            foreach (GuardCPListBoxItem str in checkpointsToCopyToReaderListBox.Items)
            {
                checkpointsInDatabaseListBox.Items.Remove(str);
            }
            UpdateButtonsState();
        }

        /// <summary>
        /// Moves every database checkpoint to the reader list, then empties the database list.
        /// </summary>
        private void copyAllCPButton_Click(object sender, EventArgs e)
        {
            foreach (GuardCPListBoxItem str in checkpointsInDatabaseListBox.Items)
            {
                checkpointsToCopyToReaderListBox.Items.Add(str);
            }
            checkpointsInDatabaseListBox.Items.Clear();
            UpdateButtonsState();
        }

        /// <summary>
        /// Moves one checkpoint from the reader list back to the database list, matched by
        /// reference.
        /// </summary>
        private void DeletItemFromItemsInReader(GuardCPListBoxItem item)
        {
            checkpointsToCopyToReaderListBox.Items.Remove(item);
            checkpointsInDatabaseListBox.Items.Add(item);
        }

        /// <summary>
        /// Moves the selected reader checkpoints back. They are gathered first so the SelectedItems
        /// collection is not changed while it is being enumerated.
        /// </summary>
        private void removeSelectedCPButton_Click(object sender, EventArgs e)
        {
            ListBox.SelectedObjectCollection selobjcol = checkpointsToCopyToReaderListBox.SelectedItems;
            List<GuardCPListBoxItem> cpRouteToRemove = new List<GuardCPListBoxItem>();
            foreach (GuardCPListBoxItem str in selobjcol)
            {
                checkpointsInDatabaseListBox.Items.Add(str);
                cpRouteToRemove.Add(str);
            }
            foreach (var item in cpRouteToRemove)
            {
                checkpointsToCopyToReaderListBox.Items.Remove(item);
            }
            UpdateButtonsState();
        }

        /// <summary>
        /// Moves every reader checkpoint back to the database list, then empties the reader list.
        /// </summary>
        private void removeAllCPButton_Click(object sender, EventArgs e)
        {
            foreach (GuardCPListBoxItem str in checkpointsToCopyToReaderListBox.Items)
            {
                checkpointsInDatabaseListBox.Items.Add(str);
            }
            checkpointsToCopyToReaderListBox.Items.Clear();
            UpdateButtonsState();
        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        private void hLine8_Load(object sender, EventArgs e)
        {

        }

        private void guardsToCopyToReaderListBox_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void label10_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Copies the selected database special cards to the reader list, then removes from the
        /// database list everything now in the reader list.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            ListBox.SelectedObjectCollection selobjcol = specialCardsInDatabaseListBox.SelectedItems;
            foreach (GuardCPListBoxItem str in selobjcol)
            {
                specialCardsToCopyToReaderListBox.Items.Add(str);
            }
            foreach (GuardCPListBoxItem str in specialCardsToCopyToReaderListBox.Items)
            {
                specialCardsInDatabaseListBox.Items.Remove(str);
            }
            UpdateButtonsState();
        }

        /// <summary>
        /// Moves all database special cards to the reader list.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            foreach (GuardCPListBoxItem str in specialCardsInDatabaseListBox.Items)
            {
                specialCardsToCopyToReaderListBox.Items.Add(str);
            }
            specialCardsInDatabaseListBox.Items.Clear();
            UpdateButtonsState();
        }

        /// <summary>
        /// Moves the selected reader special cards back, gathering them first so the selection is
        /// not changed while it is enumerated.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            ListBox.SelectedObjectCollection selobjcol = specialCardsToCopyToReaderListBox.SelectedItems;
            List<GuardCPListBoxItem> cpRouteToRemove = new List<GuardCPListBoxItem>();
            foreach (GuardCPListBoxItem str in selobjcol)
            {
                specialCardsInDatabaseListBox.Items.Add(str);
                cpRouteToRemove.Add(str);
            }
            foreach (GuardCPListBoxItem item in cpRouteToRemove)
            {
                specialCardsToCopyToReaderListBox.Items.Remove(item);
            }
            UpdateButtonsState();
        }

        /// <summary>
        /// Moves all reader special cards back to the database list.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            foreach (GuardCPListBoxItem str in specialCardsToCopyToReaderListBox.Items)
            {
                specialCardsInDatabaseListBox.Items.Add(str);
            }
            specialCardsToCopyToReaderListBox.Items.Clear();
            UpdateButtonsState();
        }

        private void button2_Click_1(object sender, EventArgs e)
        {
            UpdateTranslationStrings();
        }

        /// <summary>
        /// Shows a readable name in the read-only Descr column in place of the bound TranslId. Ids
        /// 1 to 20 each map to their own resource string. Any exception, such as a row without a
        /// bound item, leaves the cell as it is.
        /// </summary>
        private void dataGridView1_CellFormatting_1(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (dataGridView1.Columns[e.ColumnIndex].Name.Equals("Descr"))
                {
                    PatrolMaster3.Datasets.TranslationStringDataSet.TranslationStringsRow rec =
                        (PatrolMaster3.Datasets.TranslationStringDataSet.TranslationStringsRow)
                        (((System.Data.DataRowView) (dataGridView1.Rows[e.RowIndex].DataBoundItem)).Row);
                    int translId = rec.TranslId;
                    switch (translId)
                    {
                        case 1:
                            e.Value = Strings.Misc.s453;
                            break;
                        case 2:
                            e.Value = Strings.Misc.s454;
                            break;
                        case 3:
                            e.Value = Strings.Misc.s455;
                            break;
                        case 4:
                            e.Value = Strings.Misc.s456;
                            break;
                        case 5:
                            e.Value = Strings.Misc.s457;
                            break;
                        case 6:
                            e.Value = Strings.Misc.s458;
                            break;
                        case 7:
                            e.Value = Strings.Misc.s459;
                            break;
                        case 8:
                            e.Value = Strings.Misc.s460;
                            break;
                        case 9:
                            e.Value = Strings.Misc.s461;
                            break;
                        case 10:
                            e.Value = Strings.Misc.s462;
                            break;
                        case 11:
                            e.Value = Strings.Misc.s463;
                            break;
                        case 12:
                            e.Value = Strings.Misc.s464;
                            break;
                        case 13:
                            e.Value = Strings.Misc.s465;
                            break;
                        case 14:
                            e.Value = Strings.Misc.s466;
                            break;
                        case 15:
                            e.Value = Strings.Misc.s467;
                            break;
                        case 16:
                            e.Value = Strings.Misc.s468;
                            break;
                        case 17:
                            e.Value = Strings.Misc.s469;
                            break;
                        case 18:
                            e.Value = Strings.Misc.s470;
                            break;
                        case 19:
                            e.Value = Strings.Misc.s471;
                            break;
                        case 20:
                            e.Value = Strings.Misc.s472;
                            break;
                        default:
                            // Ids outside 1 to 20 show a fixed literal.
                            e.Value = "Nieznany";
                            break;
                    }

                }
                if (dataGridView1.Columns[e.ColumnIndex].Name.Equals("ImgSymbol"))
                {
                    PatrolMaster3.Datasets.TranslationStringDataSet.TranslationStringsRow rec =
                        (PatrolMaster3.Datasets.TranslationStringDataSet.TranslationStringsRow)
                        (((System.Data.DataRowView)(dataGridView1.Rows[e.RowIndex].DataBoundItem)).Row);
                    int translId = rec.TranslId;
                    switch (translId)
                    {
                        case 1:
                            e.Value = Properties.Resources._001;
                            break;
                        case 2:
                            e.Value = Properties.Resources._002;
                            break;
                        case 3:
                            e.Value = Properties.Resources._003_1;
                            break;
                        case 4:
                            e.Value = Properties.Resources._004;
                            break;
                        case 5:
                            e.Value = Properties.Resources._005;
                            break;
                        case 6:
                            e.Value = Properties.Resources._006;
                            break;
                        case 7:
                            e.Value = Properties.Resources._007;
                            break;
                        case 8:
                            e.Value = Properties.Resources._008;
                            break;
                        case 9:
                            e.Value = Properties.Resources._009;
                            break;
                        case 10:
                            e.Value = Properties.Resources._010;
                            break;
                        case 11:
                            e.Value = Properties.Resources._011;
                            break;
                        case 12:
                            e.Value = Properties.Resources._013;
                            break;
                        case 13:
                            e.Value = Properties.Resources._014;
                            break;
                        case 14:
                            e.Value = Properties.Resources._012;
                            break;
                        case 15:
                            e.Value = Properties.Resources._015;
                            break;
                        default:
                            e.Value = Properties.Resources.syst1;
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void dataGridView1_Validating(object sender, CancelEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            bool erroroccured = false;
            foreach (DataGridViewRow curRow in dataGridView.Rows)
            {
                for (int i = 1; i < 3; i++)
                {
                    if (curRow.Cells[i].Value != DBNull.Value)
                    {
                        string cellVal = (string) curRow.Cells[i].Value;
                        if (cellVal.Length >= 13)
                        {
                            curRow.Cells[i].ErrorText = "Komunikat LCD może mieć co najwyzej 12 znaków";
                            erroroccured = true;
                        }
                    }
                }
            }
            if (erroroccured)
                e.Cancel = true;
        }

        private void dataGridView1_Validated(object sender, EventArgs e)
        {
            
            foreach (DataGridViewRow curRow in dataGridView1.Rows)
            {
                for (int i = 1; i < 3; i++)
                {
                    if (curRow.Cells[i].Value != DBNull.Value && !curRow.Cells[i].IsInEditMode)
                    {
                        string cellVal = (string)curRow.Cells[i].Value;
                        if (cellVal.Length <= 12)
                        {
                            curRow.Cells[i].ErrorText = "";
                        }
                    }
                }
            }
        }

        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell) (dataGridView1[e.ColumnIndex, e.RowIndex]);
            cell.ErrorText = string.Empty;
            bool erroroccured = false;
                if (e.ColumnIndex > 0)
                {
                    if (cell.Value != null)
                    {
                        string cellVal = (string)cell.Value;
                        if (cellVal.Length > 12)
                        {
                            cell.ErrorText = "Komunikat LCD może mieć co najwyzej 12 znaków";
                            erroroccured = true;
                        }
                        else
                        {
                            cell.ErrorText = string.Empty;
                        }
                    }
                    Application.DoEvents();
                }
        }

        private void dataGridView1_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)(dataGridView1[e.ColumnIndex, e.RowIndex]);
            cell.ErrorText = string.Empty;

            Application.DoEvents();
        }

        private void dataGridView1_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)(dataGridView1[e.ColumnIndex, e.RowIndex]);
            cell.ErrorText = string.Empty;
            bool erroroccured = false;
            if (e.ColumnIndex > 0)
            {
                if (cell.Value != null)
                {
                    string cellVal = (string)cell.Value;
                    if (cellVal.Length > 12)
                    {
                        cell.ErrorText = "Komunikat LCD może mieć co najwyzej 12 znaków";
                        erroroccured = true;
                    }
                    else
                    {
                        cell.ErrorText = string.Empty;
                    }
                }
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Runs every second while the form is open, and directly from both save buttons. It marks
        /// each LCD line cell, columns 1 and 2, holding 13 or more characters and sets
        /// _dgvHasErrors; shorter values have their mark cleared.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            _dgvHasErrors = false;
            foreach (DataGridViewRow curRow in dataGridView1.Rows)
            {
                for (int i = 1; i < 3; i++)
                {
                    // A cell being edited is skipped, so text not yet committed neither sets nor
                    // clears the error.
                    if (!curRow.Cells[i].IsInEditMode)
                    {
                    if (curRow.Cells[i].Value != DBNull.Value)
                    {
                        string cellVal = (string) curRow.Cells[i].Value;
                        // A 12-character line passes and a 13-character line is marked. DBNull
                        // cells are left as they are.
                        if (cellVal.Length >= 13)
                        {
                            curRow.Cells[i].ErrorText = "Komunikat LCD może mieć co najwyzej 12 znaków";
                                _dgvHasErrors = true;
                        }
                        else
                        {
                            curRow.Cells[i].ErrorText = string.Empty;
                        }
                    }
                    }
                }
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Resets both LCD lines of every grid row to the built-in defaults. The rows are taken by
        /// position 1, 2, 3… in display order, not by TranslId.
        /// </summary>
        private void button2_Click_2(object sender, EventArgs e)
        {
            int i = 1;
            foreach (DataGridViewRow curRow in dataGridView1.Rows)
            {
                for (int ii = 1; ii < 3; ii++)
                {
                    ((DataGridViewTextBoxCell)curRow.Cells[ii]).Value =
                        GetDefaultValueForRowIdxAndCol(i, ii);
                }
                i++;
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Returns the default text for a row position and line. Column 1 is the first line and any
        /// other column the second. Rows 5 and 9 have an empty second line, and positions outside 1
        /// to 20 get empty text.
        /// </summary>
        private string GetDefaultValueForRowIdxAndCol(int rowidx, int col)
        {
            switch (rowidx)
            {
                case 1: 
                    if (col == 1)
                        return Strings.Misc.s415;
                    else
                        return Strings.Misc.s416;
                case 2: 
                    if (col == 1)
                        return Strings.Misc.s417;
                    else
                        return Strings.Misc.s418;
                case 3:
                    if (col == 1)
                        return Strings.Misc.s419;
                    else
                        return Strings.Misc.s420;
                case 4: 
                    if (col == 1)
                        return Strings.Misc.s421;
                    else
                        return Strings.Misc.s422;
                case 5: 
                    if (col == 1)
                        return Strings.Misc.s423;
                    else
                        return string.Empty;
                case 6: 
                    if (col == 1)
                        return Strings.Misc.s424;
                    else
                        return Strings.Misc.s425;
                case 7:
                    if (col == 1)
                        return Strings.Misc.s426;
                    else
                        return Strings.Misc.s427;
                case 8: 
                    if (col == 1)
                        return Strings.Misc.s428;
                    else
                        return Strings.Misc.s429;
                case 9: 
                    if (col == 1)
                        return Strings.Misc.s430;
                    else
                        return string.Empty;
                case 10:
                    if (col == 1)
                        return Strings.Misc.s431;
                    else
                        return Strings.Misc.s432;
                case 11: 
                    if (col == 1)
                        return Strings.Misc.s433;
                    else
                        return Strings.Misc.s434;
                case 12: 
                    if (col == 1)
                        return Strings.Misc.s435;
                    else
                        return Strings.Misc.s436;
                case 13:
                    if (col == 1)
                        return Strings.Misc.s437;
                    else
                        return Strings.Misc.s438;
                case 14:
                    if (col == 1)
                        return Strings.Misc.s439;
                    else
                        return Strings.Misc.s440;
                case 15: 
                    if (col == 1)
                        return Strings.Misc.s441;
                    else
                        return Strings.Misc.s442;
                case 16: 
                    if (col == 1)
                        return Strings.Misc.s443;
                    else
                        return Strings.Misc.s444;
                case 17:
                    if (col == 1)
                        return Strings.Misc.s445;
                    else
                        return Strings.Misc.s446;
                case 18:
                    if (col == 1)
                        return Strings.Misc.s447;
                    else
                        return Strings.Misc.s448;
                case 19: 
                    if (col == 1)
                        return Strings.Misc.s449;
                    else
                        return Strings.Misc.s450;
                case 20: 
                    if (col == 1)
                        return Strings.Misc.s451;
                    else
                        return Strings.Misc.s452;
                default: return string.Empty;
            }
        }

        private void specialCardsInDatabaseListBox_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void hLine7_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps _dateToPatrol as the date from this picker with the time from the time-only
        /// picker.
        /// </summary>
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            _dateToPatrol = new DateTime(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month, dateTimePicker1.Value.Day,
                                    dateTimePicker2.Value.Hour, dateTimePicker2.Value.Minute, dateTimePicker2.Value.Second);
        }

        /// <summary>
        /// The same combination, updated when the time picker changes.
        /// </summary>
        private void dateTimePicker2_ValueChanged_1(object sender, EventArgs e)
        {
            _dateToPatrol = new DateTime(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month, dateTimePicker1.Value.Day,
                                    dateTimePicker2.Value.Hour, dateTimePicker2.Value.Minute, dateTimePicker2.Value.Second);
        }
    }
}
