/*
 * Formats, filters and prints the reader's event-history grid, and runs the reader toolbar
 * actions: disconnect, configure, delete, erase, read and restore events. The CellFormatting
 * handler turns each stored hex card code into a display value. For names and card types it uses
 * MainForm's date-aware lookups, and it uses this control's Is... helpers, which look codes up in
 * the local rGTDataSet1.Cards table. The erase and restore commands set a mode flag and start
 * readerTaskBkgWorker and progressbkgWorker. Configure, delete and read do their work on the UI
 * thread, then refresh the database, MainForm's data sets and the tree. The current row of
 * readersBindingSource decides which reader is configured or deleted, and the unbound text boxes
 * keep the reader's numeric settings in their Tag properties.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;

using System.Windows.Forms;
using System.Data.OleDb;
using PatrolMasterProxy;
using PatrolMaster3.Properties;
using System.Xml;
using System.IO;
using System.Drawing.Printing;


namespace PatrolMaster3
{
    public partial class Readers : UserControl
    {
        //**********************************************************************************************
        private void eventsHistoryDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Runs for every cell the grid paints; the column name picks one branch, and each
            // branch reads the bound EventsHistoryRow through DataBoundItem so that lookups can
            // use the event's Date. Any exception, such as a value that is not hex, is caught at
            // the end and leaves e.Value as it stood at that point.
            try
            {
                string str;
                if (eventsHistoryDataGridView.Columns[e.ColumnIndex].Name.Equals("CheckPoint"))
                {
                    string text;
                    // The decimal form is computed before e.Value is replaced by the name, because
                    // the lookup overwrites the hex string. For a cell value "000000001A",
                    // Convert.ToInt64(..., 16) gives 26 and PadLeft gives "0000000000026".
                    text = Convert.ToInt64(((String)e.Value), 16).ToString().PadLeft(13, '0');

                    RGTDataSet.EventsHistoryRow r = (RGTDataSet.EventsHistoryRow)((DataRowView)eventsHistoryDataGridView.Rows[e.RowIndex].DataBoundItem).Row;
                    // The last argument is the card type the code must have for a name to come
                    // back; the CheckPoint, Guard, SpecialEvent and UnknownCode columns pass 2, 1,
                    // 4 and 99.
                    e.Value = MainForm.FindCardIdentifierName(r.Date, ((String)e.Value), 2);
                    // Only a name that was found gets the bracketed decimal code appended.
                    if (e.Value != string.Empty)
                        e.Value = e.Value + " (" + text + ")";
                }

                if (eventsHistoryDataGridView.Columns[e.ColumnIndex].Name.Equals("Guard"))
                {
                    string text;
                    text = Convert.ToInt64(((String)e.Value), 16).ToString().PadLeft(13, '0');
                    RGTDataSet.EventsHistoryRow r = (RGTDataSet.EventsHistoryRow)((DataRowView)eventsHistoryDataGridView.Rows[e.RowIndex].DataBoundItem).Row;
                    e.Value = MainForm.FindCardIdentifierName(r.Date, (String)e.Value, 1);
                    if (e.Value != string.Empty)
                        e.Value = e.Value + " (" + text + ")";
                }

                if (eventsHistoryDataGridView.Columns[e.ColumnIndex].Name.Equals("SpecialEvent"))
                {
                    string text;
                    text = Convert.ToInt64(((String)e.Value), 16).ToString().PadLeft(13, '0');
                    RGTDataSet.EventsHistoryRow r = (RGTDataSet.EventsHistoryRow)((DataRowView)eventsHistoryDataGridView.Rows[e.RowIndex].DataBoundItem).Row;
                    e.Value = MainForm.FindCardIdentifierName(r.Date, (String)e.Value, 4);
                    if (e.Value != string.Empty)
                        e.Value = e.Value + " (" + text + ")";
                }

                if (eventsHistoryDataGridView.Columns[e.ColumnIndex].Name.Equals("UnknownCode"))
                {
                    string text;
                    text = Convert.ToInt64(((String)e.Value), 16).ToString().PadLeft(13, '0');
                    RGTDataSet.EventsHistoryRow r = (RGTDataSet.EventsHistoryRow)((DataRowView)eventsHistoryDataGridView.Rows[e.RowIndex].DataBoundItem).Row;
                    // Same pattern as the columns above, with type 99, the same number
                    // IsUnKnownCodeRead tests for in the local Cards table.
                    e.Value = MainForm.FindCardIdentifierName(r.Date, (String)e.Value, 99);
                    if (e.Value != string.Empty)
                        e.Value = e.Value + " (" + text + ")";
                }

                if (eventsHistoryDataGridView.Columns[e.ColumnIndex].Name.Equals("GuardOnDuty"))
                {
                    // The read-events handler uses the marker "----------" as the guard when the
                    // grid had no previous row. Here it is shown as a fixed text instead of being
                    // parsed as hex, which would throw.
                    if (e.Value.ToString().Contains("----------"))
                    {
                        e.Value = PatrolMaster3.Strings.Misc.s237;
                    }
                    else
                    {
                        str = Convert.ToInt64(((String)e.Value), 16).ToString().PadLeft(13, '0');
                        RGTDataSet.EventsHistoryRow r = (RGTDataSet.EventsHistoryRow)((DataRowView)eventsHistoryDataGridView.Rows[e.RowIndex].DataBoundItem).Row;
                        // Guard on duty is looked up with the same type, 1, as the Guard column.
                        e.Value = MainForm.FindCardIdentifierName(r.Date, (String)e.Value, 1);
                        if (e.Value != string.Empty)
                            e.Value = e.Value + " (" + str + ")";
                    }
                }

                if (eventsHistoryDataGridView.Columns[e.ColumnIndex].Name.Equals("SystemEvent"))
                {
                    // The SystemEvent column shows an image resource rather than text. The tests
                    // run in order and the first match wins, so a code that is a system event in
                    // the local Cards table never reaches the date-aware card-type checks.
                    RGTDataSet.EventsHistoryRow r = (RGTDataSet.EventsHistoryRow)((DataRowView)eventsHistoryDataGridView.Rows[e.RowIndex].DataBoundItem).Row;
                    if (IsSystemEvent(((String)e.Value)))
                    {
                        // The stored code is shifted by one before the switch: code "0000000003"
                        // gives 3 + 1 = 4 and Resources._004. Values 12, 13 and 14 map to _013,
                        // _014 and _012, and any value outside 1 to 15 falls to syst1.
                        int n = Convert.ToInt32(((String)e.Value), 16) + 1;
                        switch (n)
                        {
                            case 1:
                                e.Value = Resources._001;
                                break;
                            case 2:
                                e.Value = Resources._002;
                                break;
                            case 3:
                                e.Value = Resources._003_1;
                                break;
                            case 4:
                                e.Value = Resources._004;
                                break;
                            case 5:
                                e.Value = Resources._005;
                                break;
                            case 6:
                                e.Value = Resources._006;
                                break;
                            case 7:
                                e.Value = Resources._007;
                                break;
                            case 8:
                                e.Value = Resources._008;
                                break;
                            case 9:
                                e.Value = Resources._009;
                                break;
                            case 10:
                                e.Value = Resources._010;
                                break;
                            case 11:
                                e.Value = Resources._011;
                                break;
                            case 12:
                                e.Value = Resources._013;
                                break;
                            case 13:
                                e.Value = Resources._014;
                                break;
                            case 14:
                                e.Value = Resources._012;
                                break;
                            case 15:
                                e.Value = Resources._015;
                                break;
                            default:
                                e.Value = Resources.syst1;
                                break;
                        }
                    }
                    else if (IsUnKnownCodeRead(((String)e.Value)))
                    {
                        // Codes whose local card type is 99 get the unknown-card image.
                        e.Value = Resources.karta_unknown;
                    }
                    else if (MainForm.IsThisCardTypeRead(1, r.Date, ((String)e.Value)))
                        e.Value = Resources.Strażnicy;

                    else if (MainForm.IsThisCardTypeRead(2, r.Date, ((String)e.Value)))
                        e.Value = Resources.checkpoint_patrol;

                    else if (MainForm.IsThisCardTypeRead(4, r.Date, ((String)e.Value)))
                        e.Value = Resources.Info4;

                    else if (IsArchiveGuardEventRead(((String)e.Value)))
                        e.Value = Resources.Strażnicy; // this is a guard event in the archive.
                    else
                        e.Value = Resources.Info3;
                }
                // EventTypeId runs the same tests in the same order as the SystemEvent chain, but
                // yields a text instead of an image; a code that matches none of them gives an
                // empty cell.
                if (eventsHistoryDataGridView.Columns[e.ColumnIndex].Name.Equals("EventTypeId"))
                {
                    RGTDataSet.EventsHistoryRow r = (RGTDataSet.EventsHistoryRow)((DataRowView)eventsHistoryDataGridView.Rows[e.RowIndex].DataBoundItem).Row;
                    if (IsSystemEvent(((String)e.Value)))
                    {
                        // System events get their text from GetSystemEventTypeValue, which itself
                        // returns an empty string for codes it does not list.
                        e.Value = GetSystemEventTypeValue(((String)e.Value));
                    }
                    else if (IsUnKnownCodeRead(((String)e.Value)))
                    {
                        e.Value = PatrolMaster3.Strings.Misc.s344;
                    }
                    else if (MainForm.IsThisCardTypeRead(1, r.Date, ((String)e.Value)))
                        e.Value = PatrolMaster3.Strings.Misc.s342;

                    else if (MainForm.IsThisCardTypeRead(2, r.Date, ((String)e.Value)))
                        e.Value = PatrolMaster3.Strings.Misc.s341;

                    else if (MainForm.IsThisCardTypeRead(4, r.Date, ((String)e.Value)))
                        e.Value = PatrolMaster3.Strings.Misc.s343;

                    else if (IsArchiveGuardEventRead(((String)e.Value)))
                        e.Value = PatrolMaster3.Strings.Misc.s342;
                    else
                        e.Value = string.Empty;
                }
            }
            catch (Exception)
            {
            }
        }
        //*************************************************************************************************
        string GetSystemEventTypeValue(string cCode)
        {
            // Uses the same plus-one shift as the SystemEvent images: "0000000001" gives 2 and
            // s345, and "000000000D" gives 14 and s357. Code zero gives 1, which returns the empty
            // string, as does anything below 1 or above 14. A code that is not hex throws
            // FormatException to the caller, and inside CellFormatting that is swallowed.
            int n = Convert.ToInt32(cCode, 16) + 1;
            switch (n)
            {
                case 2:
                    return PatrolMaster3.Strings.Misc.s345;
                case 3:
                    return PatrolMaster3.Strings.Misc.s346;
                case 4:
                    return PatrolMaster3.Strings.Misc.s347;
                case 5:
                    return PatrolMaster3.Strings.Misc.s348;
                case 6:
                    return PatrolMaster3.Strings.Misc.s349;
                case 7:
                    return PatrolMaster3.Strings.Misc.s350;
                case 8:
                    return PatrolMaster3.Strings.Misc.s351;
                case 9:
                    return PatrolMaster3.Strings.Misc.s352;
                case 10:
                    return PatrolMaster3.Strings.Misc.s353;
                case 11:
                    return PatrolMaster3.Strings.Misc.s354;
                case 12:
                    return PatrolMaster3.Strings.Misc.s355;
                case 13:
                    return PatrolMaster3.Strings.Misc.s356;
                case 14:
                    return PatrolMaster3.Strings.Misc.s357;
                default:
                    return string.Empty;
            }
        }
        //********************************************************************************
        bool IsSpecialEventRead(string cCode)
        {
            // Looks the code up by the Cards table's key in this control's own data set, not
            // MainForm's, and without a date; a code that is absent never matches.
            RGTDataSet.CardsRow r = rGTDataSet1.Cards.FindByCardCode(cCode);
            if (r == null)
                return false;

            if (r.CardType == (int)MainForm.CardTypes.MASTER_GUARD)
                return true;
            return false;
        }
        //**************************************************************************
        bool IsArchiveGuardEventRead(string cCode)
        {
            // Same lookup as IsSpecialEventRead, true only for type ARCHIVE_GUARD. CellFormatting
            // tries it only after the three date-aware type checks fail, so archive guards get the
            // guard image and text.
            RGTDataSet.CardsRow r = rGTDataSet1.Cards.FindByCardCode(cCode);
            if (r == null)
                return false;

            if (r.CardType == (int)MainForm.CardTypes.ARCHIVE_GUARD)
                return true;
            return false;
        }
        //********************************************************************************
        bool IsGuardRead(string cCode)
        {
            // Same lookup, true only when the stored type is GUARD.
            RGTDataSet.CardsRow r = rGTDataSet1.Cards.FindByCardCode(cCode);
            if (r == null)
                return false;

            if (r.CardType == (int)MainForm.CardTypes.GUARD)
                return true;
            return false;
        }
        //********************************************************************************
        bool IsCheckPointRead(string cCode)
        {
            // Same lookup, true only when the stored type is CHECKPOINT.
            RGTDataSet.CardsRow r = rGTDataSet1.Cards.FindByCardCode(cCode);
            if (r == null)
                return false;

            if (r.CardType == (int)MainForm.CardTypes.CHECKPOINT)
                return true;
            return false;
        }
        //**************************************************************************
        bool IsUnKnownCodeRead(string cCode)
        {
            // Type 99 is compared as a bare number here, while the other helpers compare against
            // MainForm.CardTypes members; it is the same value the UnknownCode column passes.
            RGTDataSet.CardsRow r = rGTDataSet1.Cards.FindByCardCode(cCode);
            if (r == null)
                return false;

            if (r.CardType == 99)
                return true;
            return false;
        }
        //********************************************************************************
        string FindCardIdentifierName(String cCode, int cardType)
        {
            // Returns a name only when the code exists in the local Cards table, has exactly the
            // requested type, and has a hex value of at least 15.
            RGTDataSet.CardsRow r = rGTDataSet1.Cards.FindByCardCode(cCode);
            if (r == null)
                return string.Empty;

            if (r.CardType != cardType)
                return string.Empty;

            // Parses the stored CardCode as hex, not the argument. "000000000E" is 14 and yields
            // an empty string; "0000000010" is 16 and yields Description_Line_1 and
            // Description_Line_2 joined by a space. The grid calls
            // MainForm.FindCardIdentifierName, which also takes the event date, rather than this
            // method.
            Int64 nOperationalCode = Convert.ToInt64(r.CardCode, 16);
            if (nOperationalCode < 15L)
            {
                return string.Empty;
            }
            return r.Description_Line_1 + " " + r.Description_Line_2;
        }

        //*************************************************************************
        bool IsSystemEvent(String cCode)
        {
            // True only for a code present in the local Cards table with type SYS_EVENT.
            // CellFormatting tests this first, and only then parses the code as a number for the
            // image and text switches.
            RGTDataSet.CardsRow r = rGTDataSet1.Cards.FindByCardCode(cCode);
            if (r == null)
                return false;

            if (r.CardType != (int)MainForm.CardTypes.SYS_EVENT)
                return false;

            return true;
        }

        private void ComboBox_EnabledChanged(object sender, EventArgs e)
        {
            // Whichever control raised the event, only modelTypeComboBox has its background set
            // back to the window color, and Refresh repaints it at once.
            modelTypeComboBox.BackColor = Color.FromKnownColor(KnownColor.Window);
            modelTypeComboBox.Refresh();
        }

        private void ComboBox_Enter(object sender, EventArgs e)
        {
            // The sender is cast without a check, so the handler must only be attached to ComboBox
            // events; each change of Enabled raises EnabledChanged on that box.
            ComboBox cmbb = (ComboBox)sender;
            cmbb.Enabled = false;
            cmbb.Enabled = true;
        }

        void toolStripLabel3_Click(object sender, EventArgs e)
        {
            // Subscribers are told, with empty strings, that no reader is identified, before the
            // port is touched.
            _readerIdentifiedHandlers(this, new Patrol2ReaderIdentifiedEventArgs(string.Empty, string.Empty));
            try
            {
                // Communication mode is ended before the port is closed, and then PatrolPortName
                // is cleared.
                MainForm.PatrolReader.EndCommunicationMode();
                MainForm.PatrolReader.ReaderPort.Close();
                MainForm.PatrolPortName = string.Empty;
                // Sleeps two seconds on the UI thread, so the control does not respond during that
                // time.
                System.Threading.Thread.Sleep(2000);
            }
            catch (Patrol2WrongPortException)
            {
                // On a wrong-port error only the port is closed; PatrolPortName keeps its value
                // and no message is shown.
                MainForm.PatrolReader.ReaderPort.Close();
            }
        }

        //************************************************
        private void toolStripLabel4_Click(object sender, EventArgs e)
        {

            // Configures the current reader through the ConfigureReader dialog. On OK or Yes, the
            // new settings are written to the row, the text boxes and the Readers table; with no
            // current reader nothing happens.
            DataRowView row = (DataRowView)readersBindingSource.Current;
            RGTDataSet.ReadersRow r = null;
            if (row != null)
            {
                r = (RGTDataSet.ReadersRow)row.Row;
                UpdateReaderIdentificationStatus();
            }
            else
            {
                return;
            }
            // The Tags must already hold boxed int values, as LocateRecord and this handler store
            // them; a null or non-int Tag throws here, before the dialog opens.
            int bl = (int)backLightPctTextBox.Tag;
            int bt = (int)batteryTypeTextBox.Tag;
            int tid = (int)tourIDTextBox.Tag;

            ConfigureReader cr = new ConfigureReader(modelTypeComboBox.Text, readerIdTextBox.Text, descriptionTextBox.Text, bl, bt, tid, _online);
            cr.ShowDialog();

            // OK and Yes both copy the dialog's values into the row; they differ only in the
            // message shown below.
            if ((cr.DialogResult == DialogResult.OK) || (cr.DialogResult == DialogResult.Yes))
            {
                //  now read from the object cr and correct the data set rGTDataSet1
                r.TourID = cr.TourId;
                r.BackLightPct = cr.BacklightPct;
                r.BatteryType = cr.BatteryType;
                r.Description = cr.Description;

                batteryTypeTextBox.Text = MainForm.FindBatteryType(r.BatteryType);
                batteryTypeTextBox.Tag = r.BatteryType;
                descriptionTextBox.Text = r.Description;
                try
                {
                    // A NullReferenceException from the backlight lookup is swallowed. The box
                    // then keeps its old text and Tag, while the row already holds the new value.
                    backLightPctTextBox.Text = MainForm.FindBacklightPCT(r.BackLightPct).ToString();
                    backLightPctTextBox.Tag = r.BackLightPct;
                }
                catch (NullReferenceException)
                {
                }

                // Processes pending window messages, so the updated boxes can repaint before the
                // modal message box blocks.
                Application.DoEvents();

                // With no error, OK shows s238 and Yes shows s290; an error shows s240 and turns
                // off the wait cursor. The row and the database are updated in all three cases.
                if ((cr.IsError == false) && (cr.DialogResult == DialogResult.OK))
                {
                    String message = PatrolMaster3.Strings.Misc.s238;
                    string caption = PatrolMaster3.Strings.Misc.s239;
                    MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if ((cr.IsError == false) && (cr.DialogResult == DialogResult.Yes))
                {
                    String message = PatrolMaster3.Strings.Misc.s290;
                    string caption = PatrolMaster3.Strings.Misc.s239;
                    MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    String message = PatrolMaster3.Strings.Misc.s240;
                    string caption = PatrolMaster3.Strings.Misc.s239;
                    MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MainForm.SetWaitCursor(false);
                }

                // The tour box is refreshed after the message, from the row's new TourID.
                tourIDTextBox.Text = MainForm.FindTourDescription(r.TourID);
                tourIDTextBox.Tag = r.TourID;

                // we will update the database
                OleDbConnection conn = MainForm.GetDatabaseConnection();


                // OleDb binds ? placeholders by position, not by name, so the AddWithValue calls
                // must stay in the same order as the placeholders in the statement.
                OleDbCommand cmd = new OleDbCommand("Update Readers SET Description = ?, TourId = ?, BatteryType = ?, BacklightPct = ? WHERE ReaderId = ?", conn);
                cmd.Parameters.AddWithValue("@Description", r.Description.ToString());
                cmd.Parameters.AddWithValue("@TourId", r.TourID);
                cmd.Parameters.AddWithValue("@BatteryType", r.BatteryType);
                cmd.Parameters.AddWithValue("@BacklightPct", r.BackLightPct);
                cmd.Parameters.AddWithValue("@ReaderId", r.ReaderId);

                // The connection from MainForm may already be open; it is opened only if it is
                // not, and it is not closed here.
                if (conn.State != ConnectionState.Open)
                    conn.Open();

                cmd.ExecuteNonQuery();
                // The local data sets are refilled before MainForm's, and then the status and the
                // guard and label lists are rebuilt from the fresh data.
                FillDataSets();
                MainForm.SetWaitCursor(false);

                MainForm.FillDataSets();
                MainForm.UpdateTreeView();
                UpdateReaderIdentificationStatus();
                RefreshGuardsList();
                RefreshLabelsList();
            }
            else if (cr.IsError)
            {
                // A dialog closed with another result shows the failure message only if its error
                // flag is set; otherwise nothing is shown.
                String message = PatrolMaster3.Strings.Misc.s240;
                string caption = PatrolMaster3.Strings.Misc.s239;
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                MainForm.SetWaitCursor(false);
            }
            // Accepted, cancelled or failed, the dialog is done with.
            cr.Dispose();
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        //****************************************************************

        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {

        }

        //******************************************************/
        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            // Create string formatting options (used for alignment in printing)
            m_stringFormat = new StringFormat();
            // Near horizontal and centered vertical alignment, with ellipsis trimming, for text
            // drawn into fixed-width cells.
            m_stringFormat.Alignment = StringAlignment.Near;
            m_stringFormat.LineAlignment = StringAlignment.Center;
            m_stringFormat.Trimming = StringTrimming.EllipsisCharacter;

            // Calculate total width of all columns in print out.
            m_totalWidth = 0;
            // Columns holds every column of the grid, so hidden columns are included in this sum.
            foreach (DataGridViewColumn col in eventsHistoryDataGridView.Columns)
            {
                m_totalWidth += col.Width;
            }

            // BeginPrint runs at the start of each print job, so resetting the page number,
            // new-page flag and row position here makes a second preview or print start again from
            // page 1 and row 0.
            m_pageNo = 1;
            m_newPage = true;
            m_rowPos = 0;
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            // The preview dialog renders printDocument1, which raises BeginPrint and then
            // PrintPage for each page.
            PatrolMaster3.Forms.PrintPreviewDlgSelectPrinter ds = new PatrolMaster3.Forms.PrintPreviewDlgSelectPrinter();
            ds.Document = printDocument1;
            ds.ShowDialog();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Toggles between all events and a view that hides rows whose CardCode is one of the
            // fifteen codes 0000000001 through 000000000F. Assigning Filter replaces whatever
            // filter was set before, including one from the filter panel, and clearing it shows
            // every row.
            if (_readsOnly == false)
            {
                _readsOnly = true;
                eventsHistoryBindingSource.Filter = @"CardCode<>'0000000001' AND CardCode<>'0000000002' AND CardCode<>'0000000003' AND CardCode<>'0000000004' AND CardCode<>'0000000005' AND CardCode<>'0000000006' AND CardCode<>'0000000007' AND CardCode<>'0000000008' AND CardCode<>'0000000009' AND CardCode<>'000000000A' AND CardCode<>'000000000B' AND CardCode<>'000000000C' AND CardCode<>'000000000D' AND CardCode<>'000000000E' AND CardCode<>'000000000F'";
            }
            else
            {
                _readsOnly = false;
                eventsHistoryBindingSource.Filter = string.Empty;
            }
        }

        private void backlightPctComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {

        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {

            // On Yes, the reader is removed in this order: from MainForm's data set, its events
            // from the local grid, the reader from the navigator's binding source, and finally its
            // events from the database through DeleteQuery.
            DialogResult dreasure = MessageBox.Show(PatrolMaster3.Strings.Misc.s242,
                                                  PatrolMaster3.Strings.Misc.s243,
                                                  MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dreasure == DialogResult.Yes)
            {

                // The current row is taken without a null check, so a reader must be selected when
                // the button is used.
                DataRowView row = (DataRowView)readersBindingNavigator.BindingSource.Current;
                RGTDataSet.ReadersRow r = (RGTDataSet.ReadersRow)row.Row;

                string readerID = r.ReaderId;
                try
                {
                    // Any exception from removing the row from MainForm's data set is ignored,
                    // including one for a reader it does not hold, and the local deletion goes
                    // ahead.
                    MainForm.rGTDataSet.Readers.RemoveReadersRow(MainForm.rGTDataSet.Readers.FindByReaderId(readerID));
                }
                catch
                {

                }

                eventsHistoryBindingSource.Filter = "ReaderId='" + readerID + "'";
                // Deletes every row the filter matches; the database delete below removes every
                // row for the reader too.
                int nCount = eventsHistoryBindingSource.Count;
                // RemoveCurrent deletes the current row and the next one becomes current. The
                // count is taken once before the loop, so with three matching rows the loop runs
                // three times and empties the filtered list.
                for (int n = 0, j = nCount; n < j; n++)
                {
                    eventsHistoryBindingSource.RemoveCurrent();
                }
                // The filter is cleared before the reader row is removed, so the grid shows all
                // remaining events again.
                eventsHistoryBindingSource.Filter = "";

                readersBindingNavigator.BindingSource.RemoveCurrent();
                OleDbConnection conn = MainForm.GetDatabaseConnection();
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                // The table adapter is pointed at MainForm's connection, opened if needed, before
                // DeleteQuery runs.
                eventsHistoryTableAdapter.Connection = conn;

                eventsHistoryTableAdapter.DeleteQuery(readerID);

                // MainForm drops its loaded data and rebuilds the tree, so the deleted reader is
                // no longer listed there.
                MainForm.UnloadAllData();
                MainForm.UpdateTreeView();
            }
        }
        //************************************************
        internal void LocateRecord(string rId)
        {
            // Find returns the index of the reader with this ReaderId, or -1 if there is none.
            int nPosition = readersBindingSource.Find("ReaderId", rId);
            readersBindingSource.Position = nPosition;
            // The boxes and their Tags are not bound, so they are filled here as the navigator's
            // buttons fill them.
            DataRowView reader = (DataRowView)readersBindingSource.Current;
            if (reader != null)
            {
                RGTDataSet.ReadersRow readerRow = (RGTDataSet.ReadersRow)reader.Row;
                batteryTypeTextBox.Text = MainForm.FindBatteryType(readerRow.BatteryType);
                batteryTypeTextBox.Tag = readerRow.BatteryType;
                tourIDTextBox.Text = MainForm.FindTourDescription(readerRow.TourID);
                tourIDTextBox.Tag = readerRow.TourID;
                backLightPctTextBox.Text = MainForm.FindBacklightPCT(readerRow.BackLightPct).ToString();
                backLightPctTextBox.Tag = readerRow.BackLightPct;
            }
            // When a reader configuration is loaded, MainForm searches the navigation tree for
            // that configuration's ReaderID, which is not necessarily rId.
            if (MainForm.PatrolReaderConfiguration != null)
            {
                MainForm.FindReaderOnNavigationTree(MainForm.PatrolReaderConfiguration.ReaderID);
            }
            // The identification status and the guard and label lists are rebuilt for the reader
            // that is now current.
            UpdateReaderIdentificationStatus();
            RefreshGuardsList();
            RefreshLabelsList();
        }
        //******************************************************
        private void eraseEventsFromReaderLabel_Click(object sender, EventArgs e)
        {
            try
            {
                // Stops if the port cannot be opened; a wrong-port error from opening or reading
                // goes to the catch below.
                if (!OpenPatrolPort())
                    return;

                // The event count read from the reader is passed to string.Format with s244 for
                // the confirmation prompt.
                int eventsCount = MainForm.PatrolReader.ReadEventsCount();
                DialogResult dresult = MessageBox.Show(string.Format(PatrolMaster3.Strings.Misc.s244, eventsCount),
                                                       PatrolMaster3.Strings.Misc.s245,
                                                       MessageBoxButtons.YesNo,
                                                       MessageBoxIcon.Information);


                if (dresult == DialogResult.Yes)
                {
                    // On Yes, _progress is reset and _erasingEventsFromReader is set before either
                    // worker starts. RunWorkerAsync does not block, so the handler returns while
                    // both workers run.
                    _progress = 0;
                    MainForm.RefreshStatus(PatrolMaster3.Strings.Misc.s246);

                    MainForm.TurnProgressBar(true);
                    _erasingEventsFromReader = true;
                    readerTaskBkgWorker.RunWorkerAsync();
                    progressbkgWorker.RunWorkerAsync(new TaskInfo(200, 20));
                }
                else
                {
                    return;
                }
            }
            catch (Patrol2WrongPortException)
            {
                // A wrong port closes the port, turns on wrong-port and reader-not-identified,
                // empties the port name and turns off port selection in MainForm, then shows s088.
                MainForm.PatrolReader.ReaderPort.Close();
                MainForm.WrongPortSelected = true;
                MainForm.ReaderNotIdentified = true;
                MainForm.PatrolPortName = string.Empty;
                MainForm.SelectingPortInProgress = false;
                MessageBox.Show(PatrolMaster3.Strings.Misc.s088);
            }
        }
        //*******************************************************************/
        private void toolStripButton1_Click_1(object sender, EventArgs e)
        {
            // Only Yes in the three-button prompt goes on; No and Cancel return at once. The
            // reader is then identified, the port opened, and events fetched through the
            // RestoreEvents dialog. On OK they are saved to a temp XML file, checked, loaded into
            // the grid and counted against the database.
            DialogResult dr = MessageBox.Show(string.Format(PatrolMaster3.Strings.Misc.s485,Environment.NewLine), PatrolMaster3.Strings.Misc.s230, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            if (dr != DialogResult.Yes)
            {
                return;
            }
            try
            {
                // A communication error during identification shows s304 and resets port selection
                // and the port name; a false result returns with no message.
                if (!IdentifyReader())
                    return;
            }
            catch (Patrol2CommunicationError)
            {
                MessageBox.Show(PatrolMaster3.Strings.Misc.s304);
                MainForm.SelectingPortInProgress = false;
                MainForm.PatrolPortName = string.Empty;
                return;
            }
            try
            {
                if (!OpenPatrolPort())
                    return;

                // DoNotDisturb stays true while the RestoreEvents dialog works with the reader,
                // and is set back to false on both dialog outcomes.
                MainForm.DoNotDisturb = true;
                //***************************************************

                RestoreEvents reDlg = new RestoreEvents(MainForm.PatrolReader);
                reDlg.ShowDialog();

                DateTime m_time_from = reDlg.DateFrom;
                DateTime m_time_to = reDlg.DateTo;

                //***************************************************
                if (reDlg.DialogResult == DialogResult.OK)
                {
                    // The GuardOnDuty of the last existing grid row is passed to
                    // LoadEventsToDataGrid. With an empty grid the "----------" marker is passed
                    // instead, which CellFormatting shows as s237.
                    eventsHistoryBindingSource.MoveLast();
                    DataRowView rw = (DataRowView)eventsHistoryBindingSource.Current;
                    string lastGuardOther = "----------";
                    if (rw != null)
                    {
                        RGTDataSet.EventsHistoryRow r = (RGTDataSet.EventsHistoryRow)rw.Row;
                        lastGuardOther = r.GuardOnDuty;
                    }

                    // List change notifications are off while rows are added, so the grid is not
                    // updated row by row; they are turned back on after loading.
                    eventsHistoryBindingSource.RaiseListChangedEvents = false;

                    // call wait window here and make it visible
                    _prWnd = new PatrolMaster3TaskProgress(PatrolMaster3.Strings.Misc.s473, PatrolMaster3.Strings.Misc.s474, BackgroundTask.OTHER_LONG_TASK);
                    _prWnd.Show();

                    MainForm.DoNotDisturb = false;
                    // The raw events are written to a temp XML file before VerifyAndCorrectEvents
                    // replaces xr with its result. The second save further down writes
                    // reDlg.EventsFromReader again, not xr.
                    PatrolMasterProxy.EventRecord[] xr = reDlg.EventsFromReader;
                    SaveEventsToXMLFile(reDlg.EventsFromReader);
                    xr = VerifyAndCorrectEvents(xr, m_time_from, m_time_to, reDlg.KnownCards);

                    _prWnd.Close();
                    _prWnd.Dispose();


                    // call wait window here and make it visible
                    _prWnd = new PatrolMaster3TaskProgress(PatrolMaster3.Strings.Misc.s247, PatrolMaster3.Strings.Misc.s248, MainForm.PatrolReader, BackgroundTask.ANALYZING_EVENTS);
                    // This progress window gets the reader and ANALYZING_EVENTS. It stays open
                    // while LoadEventsToDataGrid runs and is disposed after AnalyzingIsFinished is
                    // set.
                    _prWnd.Show();
                    _eventsReadCount = 0;

                    // The number reported is the difference of GetEventNumberFromDB before and
                    // after loading, not the length of xr: 120 before and 150 after reports 30.
                    int nFrom = GetEventNumberFromDB();
                    LoadEventsToDataGrid(xr, lastGuardOther);

                    _prWnd.AnalyzingIsFinished = true;
                    _prWnd.Dispose();

                    int nReallyRead = GetEventNumberFromDB() - nFrom;

                    MessageBox.Show(string.Format(PatrolMaster3.Strings.Misc.s249, nReallyRead), PatrolMaster3.Strings.Misc.s250, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    // A third progress window covers the second XML save, whose loop reports
                    // progress through _prWnd.
                    _prWnd = new PatrolMaster3TaskProgress(PatrolMaster3.Strings.Misc.s478, PatrolMaster3.Strings.Misc.s479, BackgroundTask.OTHER_LONG_TASK);
                    _prWnd.Show();

                    SaveEventsToXMLFile(reDlg.EventsFromReader);

                    _prWnd.Dispose();

                    eventsHistoryBindingSource.RaiseListChangedEvents = true;
                    // After change events are back on, setting the filter to two different strings
                    // in turn makes the binding source apply a filter again. The grid then shows
                    // the rows added while notifications were off; "1=1" keeps every row.
                    eventsHistoryBindingSource.Filter = "";
                    eventsHistoryBindingSource.Filter = "1=1";

                    // After the reader is relocated and the hourglass cleared, MainForm unloads,
                    // refills and redraws its data and then refreshes its windows.
                    LocateReader(MainForm.PatrolReaderConfiguration);
                    Hourglass(false);

                    MainForm.UnloadAllData();

                    MainForm.FillDataSets();

                    MainForm.UpdateTreeView();

                    MainForm.RefreshWindows();
                }
                else
                    MainForm.DoNotDisturb = false;
            }
            catch (Patrol2WrongPortException)
            {
                // Same port reset as in the erase handler.
                MainForm.PatrolReader.ReaderPort.Close();
                MainForm.WrongPortSelected = true;
                MainForm.ReaderNotIdentified = true;
                MainForm.PatrolPortName = string.Empty;
                MainForm.SelectingPortInProgress = false;
                MessageBox.Show(PatrolMaster3.Strings.Misc.s088);
            }
        }

        private void SaveEventsToXMLFile(EventRecord[] eventRecord)
        {
            // Builds an EventsHistory root with one ReaderEvent element per record, carrying its
            // date, type, code and IsCorrect flag, and writes it to a new file in the temp folder.
            // Progress goes to _prWnd when it is set, so the caller's open progress window shows
            // it.
            XmlDocument xd = new XmlDocument();
            XmlElement _xd_eventsHistory = xd.CreateElement("EventsHistory");
            xd.AppendChild(_xd_eventsHistory);
            XmlElement _xd_readerEvent = xd.CreateElement("ReaderEvent");
            // nLast is the last index, used for the message and the percentage. An empty array
            // gives -1, skips the loop and still writes a file with an empty root.
            int nLast = eventRecord.Length - 1;
            if (_prWnd != null)
                _prWnd.RefreshProgress(0);

            for (int n = 0; n < eventRecord.Length; n++)
            {
                if (_prWnd != null)
                {
                    _prWnd.RefreshMessage(string.Format("{0} z {1}", n, nLast));
                    double pct = 0;
                    // The percentage is computed in integer arithmetic before it is stored: n = 3
                    // and nLast = 7 give 300 / 7 = 42. With a single record nLast is 0, and pct
                    // stays 0 instead of dividing by zero.
                    if (nLast > 0)
                        pct = 100 * n / nLast;
                    _prWnd.RefreshProgress((int)pct);
                    // DoEvents lets the progress window repaint during the loop, which runs on the
                    // UI thread.
                    Application.DoEvents();
                }
                _xd_readerEvent = xd.CreateElement("ReaderEvent");
                // Written as the file import reads it back.
                _xd_readerEvent.SetAttribute("EventDate", eventRecord[n].EventDate.ToString("yyyy-MM-dd HH:mm:ss"));
                _xd_readerEvent.SetAttribute("EventTypeID", eventRecord[n].EventTypeID.ToString());
                _xd_readerEvent.SetAttribute("CardCode", eventRecord[n].CardCode);
                _xd_readerEvent.SetAttribute("IsCorrect", eventRecord[n].IsCorrect.ToString());
                _xd_eventsHistory.AppendChild(_xd_readerEvent);
            }
            string tmpFolder = Path.GetTempPath();
            // The file name embeds the current time as text, with ':' and '/' replaced by '_'; the
            // exact form depends on the culture's date format.
            string _fileName = string.Format("{0}\\Events_{1}.xml", tmpFolder, DateTime.Now.ToString().Replace(':', '_').Replace('/', '_'));
            // Closing the writer after the root element is written flushes the XML to the file.
            XmlWriter _fl = XmlWriter.Create(_fileName);
            _xd_eventsHistory.WriteTo(_fl);
            _fl.Close();
        }

        //*************************************************/
        void RestoreDeletedEventsFromReader()
        {
            try
            {
                // A port that throws ends with every reader button disabled except identify, so
                // the user must identify a reader again; one that does not open starts nothing.
                if (!OpenPatrolPort())
                    return;
            }
            catch
            {
                MessageBox.Show(PatrolMaster3.Strings.Misc.s223,
                    PatrolMaster3.Strings.Misc.s022,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                identifyReaderLabel1.Enabled = true;
                readEventsStripButton.Enabled = false;
                disconnectLabel.Enabled = false;
                configureReaderStripButton.Enabled = false;
                restoreDeletedEventsStripButton.Enabled = false;
                return;
            }
            
            // Past the port check, every reader button is disabled, identify included, while the
            // restore runs in the background.
            identifyReaderLabel1.Enabled = false;
            readEventsStripButton.Enabled = false;
            disconnectLabel.Enabled = false;
            configureReaderStripButton.Enabled = false;
            restoreDeletedEventsStripButton.Enabled = false;

            // As in the erase handler, _progress is reset and _restoringDeletedEvents is set
            // before the two workers start, and the handler returns without waiting for them.
            _progress = 0;
            MainForm.RefreshStatus(PatrolMaster3.Strings.Misc.s251);
            MainForm.TurnProgressBar(true);
            _restoringDeletedEvents = true;
            readerTaskBkgWorker.RunWorkerAsync();
            progressbkgWorker.RunWorkerAsync(new TaskInfo(200, 2500));
        }

        //******************************************************/
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // Toggles the filter panel. Closing it clears every filter flag and check box, removes
            // any binding-source filter (including one set by the reads-only button) and sets the
            // button text to s252. Opening it only shows the panel and sets the text to s253.
            if (_filterSet == true)
            {
                FilterPanel.Visible = false;
                _filterSet = false; _eventTypesSet = false; _dateRangeSet = false; _guardsSet = false;
                dateRangeChkBox.Checked = false; eventTypesFltChkBox.Checked = false; GuardsFltChkBox.Checked = false;
                eventsHistoryBindingSource.Filter = "";
                setFilterStripButton.Text = PatrolMaster3.Strings.Misc.s252;
            }
            else
            {
                FilterPanel.Visible = true;
                _filterSet = true;
                setFilterStripButton.Text = PatrolMaster3.Strings.Misc.s253;
            }
        }
    }//end public partial class Readers : UserControl
}//end patrolmaster  
