/*
 * Builds and maintains the reader's event history in an OLE DB database and saves the reader's
 * comment fields. generateDemoEventHistory turns the rows of a tour comparison sheet into
 * EventsHistory rows, inserting a guard-change row about every two hours and rotating through the
 * guards in listBox1 with NextGuard. It then calls updateGuardOnDuty, which walks the selected
 * reader's events in date order and stamps each one with the last guard card seen.
 * insertDiscrepancies shifts event timestamps by small random offsets, and the XML import reads
 * ReaderEvent elements into records that LoadEventsToDataGrid stores. These methods share the
 * _readerId field, which is refreshed from the binding source's current reader row, and the
 * database connection returned by MainForm.GetDatabaseConnection, which each method opens only if
 * it is not already open.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Data;
using System.Data.OleDb;

namespace PatrolMaster3
    {
       public partial class Readers : UserControl
        {
            /// <summary>
            /// Moves every event except the first by a whole number of minutes. Rows are read from
            /// EventsHistory for all readers, ordered by Date, and each row is rewritten in place
            /// by matching its original Date.
            /// </summary>
            private void insertDiscrepancies()
            {
                // The fixed seed makes every run produce the same sequence of offsets, so the
                // shifted history can be reproduced.
                Random rnd = new Random(2);

                OleDbConnection cn = MainForm.GetDatabaseConnection();

                OleDbCommand sql = new OleDbCommand("SELECT Date, Time, EventTypeId, ReaderId, CardCode, GuardOnDuty " +
                                     "From EventsHistory ORDER By Date", cn);

                OleDbCommand sql_upd = null;
                if (cn.State != ConnectionState.Open) cn.Open();

                OleDbDataReader rs = sql.ExecuteReader();

                Int32 staggerTime = 0;
                DateTime currentDateTime;
                DateTime dTimePrev;
                String currentCheckPoint;
                String nextGuard;

                // The first row is read only to seed the two strings and is never updated, so its
                // timestamp keeps its value.
                rs.Read();
                currentCheckPoint = rs.GetString(4);
                nextGuard = rs.GetString(5);
                
                while (rs.Read())
                {
                    currentDateTime = rs.GetDateTime(0);
                    // The offset applied here was drawn while handling the previous row, so each
                    // row is shifted by its predecessor's draw and the first updated row moves by
                    // 0 minutes. For example, if the previous draw was -3, an event at 10:00 is
                    // written as 09:57.
                    dTimePrev = currentDateTime.AddMinutes(staggerTime);

                    String readerId = rs.GetString(3);
                    currentCheckPoint = rs.GetString(4);
                    nextGuard = rs.GetString(5);

                    // This compares the row's CardCode with its GuardOnDuty, so a checkpoint card
                    // scanned while a guard is on duty counts as a discrepancy.
                    if (currentCheckPoint != nextGuard)         // generate significant delay, if discrepancy
                    {
                        // Random.Next excludes its upper bound, so this gives -5 to 4 minutes.
                        staggerTime = rnd.Next(-5, 5);
                    }
                    else                                        // generate little delay, if normal
                    {
                        // The upper bound is excluded here too, so the only possible offsets are
                        // -1 and 0.
                        staggerTime = rnd.Next(-1, 1);
                    }
                    
                    // The WHERE clause matches on the original Date value alone, so every row
                    // sharing that exact timestamp, for any reader, receives the same new Date and
                    // Time.
                    sql_upd = new OleDbCommand("UPDATE EventsHistory SET [Date] = @EVTDATE, [Time] = @EVTIME WHERE [Date] = @EVTDATEORG", cn);
                    sql_upd.Parameters.Add("@EVTDATE", OleDbType.Date).Value = dTimePrev;
                    // The Time column holds the time of day as seconds since midnight, for example
                    // 09:57:00 becomes 35820.
                    sql_upd.Parameters.Add("@EVTIME", OleDbType.Double).Value = dTimePrev.TimeOfDay.TotalSeconds;
                    sql_upd.Parameters.Add("@EVTDATEORG", OleDbType.Date).Value = currentDateTime;
                    sql_upd.ExecuteNonQuery();
                }
            }

            /// <summary>
            /// Recomputes the guard on duty for the selected reader and then reloads this control's
            /// data sets so the grid shows the new values. The order matters because reloading
            /// first would show the old GuardOnDuty values.
            /// </summary>
            private void updategeneratedEventHistory(object sender, EventArgs e)
            {
                updateGuardOnDuty();
                FillDataSets();
            }

            /// <summary>
            /// Fills EventsHistory with a demo history for the selected reader. It first has
            /// CompareHistoryWithTour build an empty comparison sheet for the reader's tour over a
            /// fixed hard-coded month, then inserts one event per sheet row and adds guard-change
            /// events in between. It needs a current reader row and at least one guard item in
            /// listBox1.
            /// </summary>
            private void generateDemoEventHistory(object sender, EventArgs e)
            {
                DataRowView dv = (DataRowView)readersBindingNavigator.BindingSource.Current;
                RGTDataSet.ReadersRow readerRow = null;
                if (dv != null)
                {
                    readerRow = (RGTDataSet.ReadersRow)dv.Row;
                    // This stores the reader id in the shared field, so every insert below and the
                    // updateGuardOnDuty call at the end use this reader.
                    _readerId = readerRow.ReaderId;
                }

                CompareHistoryWithTour.GenerateEmptyTourComparisonsSheet(readerRow.TourID, new DateTime(2010, 3, 1, 0, 0, 0), 
                    new DateTime(2010, 3, 1, 0, 0, 0), new DateTime(2010, 3, 31, 0, 0, 0), new DateTime(2010, 3, 31, 23, 59, 0));

                OleDbConnection cn = MainForm.GetDatabaseConnection();

                OleDbCommand sql = new OleDbCommand("SELECT Date, TimePlanned, CardCode From TourComparisons", cn);
                OleDbCommand sql_upd = null;
                if (cn.State != ConnectionState.Open) cn.Open();

                OleDbDataReader rs = sql.ExecuteReader();

                DateTime currentDTime;
                DateTime currentTime;
                DateTime dTimePrev;

                String currentGuard;
                String currentCheckPoint;
                
                Int32 currentGuardNr = 0;

                // The first sheet row is consumed here and its values are read further down, after
                // the opening guard event has been written.
                rs.Read();

                // The guard rotation starts at list index 0. NextGuard later advances
                // currentGuardNr from this value.
                GuardCPListBoxItem gitem = (GuardCPListBoxItem)listBox1.Items[currentGuardNr];

                currentCheckPoint = gitem.CardCode;

                // The start of the hard-coded range is both the time of the opening guard event
                // and the first reference point for the two-hour guard switch.
                dTimePrev = new DateTime(2010, 3, 1, 0, 0, 0);
                currentDTime = dTimePrev;
                currentGuard = currentCheckPoint;

                // VALUES follows the column order Date, Time, EventTypeId, ReaderId, CardCode,
                // GuardOnDuty, with event type fixed at 1. This opening row uses the guard's card
                // as both the scanned card and the guard on duty.
                sql_upd = new OleDbCommand("INSERT INTO EventsHistory VALUES(@EVTDATE, @EVTTIME, 1, @RDRID, @CURRGDONDTY, @CURRGDONDTY)", cn);
                sql_upd.Parameters.Add("@EVTDATE", OleDbType.Date).Value = dTimePrev;
                sql_upd.Parameters.Add("@EVTTIME", OleDbType.Double).Value = dTimePrev.TimeOfDay.TotalSeconds;    
                sql_upd.Parameters.Add("@RDRID", OleDbType.Integer).Value = _readerId;                
                sql_upd.Parameters.Add("@CURRGDONDTY", OleDbType.Char).Value = currentCheckPoint;
                sql_upd.ExecuteNonQuery();

                currentDTime = rs.GetDateTime(0);
                currentTime = rs.GetDateTime(1);
                currentCheckPoint = rs.GetString(2);

                // The sheet keeps the day in Date and the planned time in TimePlanned, so the
                // event timestamp takes the date part of one and the time part of the other. For
                // example, a Date on day 5 and a TimePlanned of 14:30:00 give 14:30:00 on day 5.
                currentDTime = new DateTime(currentDTime.Year, currentDTime.Month, currentDTime.Day,
                    currentTime.Hour, currentTime.Minute, currentTime.Second);
                    
                sql_upd = new OleDbCommand("INSERT INTO EventsHistory VALUES(@EVTDATE, @EVTTIME, 1, @RDRID, @CURRCHKP, @CURRGDONDTY)", cn);
                sql_upd.Parameters.Add("@EVTDATE", OleDbType.Date).Value = currentDTime;
                sql_upd.Parameters.Add("@EVTTIME", OleDbType.Double).Value = currentDTime.TimeOfDay.TotalSeconds;
                sql_upd.Parameters.Add("@RDRID", OleDbType.Integer).Value = _readerId;                
                sql_upd.Parameters.Add("@CURRCHKP", OleDbType.Char).Value = currentCheckPoint;
                sql_upd.Parameters.Add("@CURRGDONDTY", OleDbType.Char).Value = currentGuard;
                sql_upd.ExecuteNonQuery();

                // Each row after the first becomes a checkpoint event stamped with the current
                // guard. Rows are used in the order the SELECT returns them, because the query has
                // no ORDER BY.
                while (rs.Read())
                {
                    currentDTime = rs.GetDateTime(0);
                    currentTime = rs.GetDateTime(1);
                    currentCheckPoint = rs.GetString(2);

                    currentDTime = new DateTime(currentDTime.Year, currentDTime.Month, currentDTime.Day,
                        currentTime.Hour, currentTime.Minute, currentTime.Second);

                    sql_upd = new OleDbCommand("INSERT INTO EventsHistory VALUES(@EVTDATE, @EVTTIME, 1, @RDRID, @CURRCHKP, @CURRGDONDTY)", cn);
                    sql_upd.Parameters.Add("@EVTDATE", OleDbType.Date).Value = currentDTime;
                    // The time of day of currentTime and currentDTime is the same after the
                    // combination above, so either one yields the same seconds value.
                    sql_upd.Parameters.Add("@EVTTIME", OleDbType.Double).Value = currentTime.TimeOfDay.TotalSeconds;
                    sql_upd.Parameters.Add("@RDRID", OleDbType.Integer).Value = _readerId;                
                    sql_upd.Parameters.Add("@CURRCHKP", OleDbType.Char).Value = currentCheckPoint;
                    sql_upd.Parameters.Add("@CURRGDONDTY", OleDbType.Char).Value = currentGuard;
                    sql_upd.ExecuteNonQuery();

                    TimeSpan diff = currentDTime.Subtract(dTimePrev);
                    // The 1.95 threshold lets an event just under two hours after the last switch
                    // still trigger a change. Tracing it: with the last switch at 00:00, an event
                    // at 01:57 is 1.95 hours later and triggers a switch, while an event at 01:56
                    // is about 1.93 hours later and does not.
                    if (Math.Abs(diff.TotalHours) >= 1.95)
                    {
                        // The guard-change event is placed exactly two hours after the previous
                        // switch rather than at the triggering event's time. This keeps switches
                        // on a two-hour grid, so in the trace above the switch is stamped 02:00,
                        // after the 01:57 event.
                        currentDTime = dTimePrev.AddHours(2);
                        currentGuard = NextGuard(ref currentGuardNr);
                        currentCheckPoint = currentGuard;

                        sql_upd = new OleDbCommand("INSERT INTO EventsHistory VALUES(@EVTDATE, @EVTTIME, 1, @RDRID, @CURRCHKP, @CURRGDONDTY)", cn);
                        sql_upd.Parameters.Add("@EVTDATE", OleDbType.Date).Value = currentDTime;
                        sql_upd.Parameters.Add("@EVTTIME", OleDbType.Double).Value = currentDTime.TimeOfDay.TotalSeconds;
                        sql_upd.Parameters.Add("@RDRID", OleDbType.Integer).Value = _readerId;                
                        sql_upd.Parameters.Add("@CURRCHKP", OleDbType.Char).Value = currentCheckPoint;
                        sql_upd.Parameters.Add("@CURRGDONDTY", OleDbType.Char).Value = currentGuard;
                        sql_upd.ExecuteNonQuery();

                        // Moving the reference point here means the next switch is measured from
                        // this guard change.
                        dTimePrev = currentDTime;
                    }
                }
                // The inserted rows carry the guard that was current when each was written.
                // updateGuardOnDuty then recomputes GuardOnDuty for every event of this reader,
                // except the first in date order, from the guard cards in date order.
                updateGuardOnDuty();
            }

            /// <summary>
            /// Rewrites GuardOnDuty for every event of the current reader except the first one.
            /// Events are walked in Date order, and each row is given the most recent card that
            /// MainForm.IsGuard accepts, including the row's own card.
            /// </summary>
            private void updateGuardOnDuty()
            {
                DataRowView dv = (DataRowView)readersBindingNavigator.BindingSource.Current;
                RGTDataSet.ReadersRow readerRow = null;
                if (dv != null)
                {
                    readerRow = (RGTDataSet.ReadersRow)dv.Row;
                    _readerId = readerRow.ReaderId;
                }

                OleDbConnection cn = MainForm.GetDatabaseConnection();

                OleDbCommand sql = new OleDbCommand("SELECT Date, Time, EventTypeId, ReaderId, CardCode, GuardOnDuty " +
                                     "From EventsHistory WHERE ReaderID = @RDRID ORDER By Date", cn);
                // If _readerId is null, an empty string is sent instead, so the query returns no
                // rows and nothing is updated.
                sql.Parameters.Add("@RDRID", OleDbType.Char).Value = (object)_readerId ?? string.Empty;
                OleDbCommand sql_upd = null;
                if (cn.State != ConnectionState.Open) cn.Open();

                OleDbDataReader rs = sql.ExecuteReader();

                String currentGuardOnDuty = string.Empty;
                DateTime currentDateTime;
                String currentCheckpoint;

                // The first row only seeds the current guard and is not itself updated; a reader
                // with no rows has nothing to update.
                if (!rs.Read())
                {
                    rs.Close();
                    return;
                }
                currentCheckpoint = rs.GetString(4);
                // If the first event is not a guard card, the current guard stays empty, and every
                // event before the first guard card is written with an empty GuardOnDuty.
                if (MainForm.IsGuard(currentCheckpoint))
                {
                    currentGuardOnDuty = currentCheckpoint;
                }

                while (rs.Read())
                {
                    currentDateTime = rs.GetDateTime(0);
                    currentCheckpoint = rs.GetString(4);

                    // Trace with cards G1, C5, C7, G2, C3 where only the G cards are guards: C5
                    // and C7 get G1, G2 gets itself, and C3 gets G2.
                    if (MainForm.IsGuard(currentCheckpoint))
                    {
                        currentGuardOnDuty = currentCheckpoint;
                    }

                    // Rows are matched by Date and ReaderID, so two events of the same reader with
                    // an identical timestamp both receive the guard computed for whichever of them
                    // is processed last.
                    sql_upd = new OleDbCommand("UPDATE EventsHistory SET GuardOnDuty = @GRDONDTY WHERE [Date] = @ORIGDATE AND ReaderID = @RDRID", cn);
                    sql_upd.Parameters.Add("@GRDONDTY", OleDbType.Char).Value = currentGuardOnDuty;
                    sql_upd.Parameters.Add("@ORIGDATE", OleDbType.Date).Value = currentDateTime;
                    sql_upd.Parameters.Add("@RDRID", OleDbType.Char).Value = _readerId;
                    sql_upd.ExecuteNonQuery();

                }
                rs.Close();
            }

            /// <summary>
            /// Advances the guard index passed by reference to the next item in listBox1, wrapping
            /// to 0 after the last item, and returns that item's card code.
            /// </summary>
            private string NextGuard(ref Int32 currentGuard)
            {
                GuardCPListBoxItem gitem;

                // The post-increment compares the old index and then advances it. With three
                // items, an index of 0 becomes 1 and 1 becomes 2, while an index of 2 fails the
                // test, becomes 3, and is reset to 0 below, so the rotation is 0, 1, 2, 0.
                if (currentGuard++ < listBox1.Items.Count - 1)
                {
                    gitem = (GuardCPListBoxItem)listBox1.Items[currentGuard];
                    return gitem.CardCode;
                }
                else
                {
                    currentGuard = 0;
                    gitem = (GuardCPListBoxItem)listBox1.Items[currentGuard];
                    return gitem.CardCode;
                }
            }

            private void comment1TextBox_TextChanged(object sender, EventArgs e)
            {

            }

            /// <summary>
            /// Writes the bound row's Comment1 to the Readers row with the same ReaderId when the
            /// text box is validated. Nothing is written if there is no current reader, and a
            /// database error is only shown in a message box.
            /// </summary>
            private void comment1TextBox_Validated(object sender, EventArgs e)
            {
                DataRowView drv = (DataRowView)readersBindingNavigator.BindingSource.Current;

                if (drv != null)
                {
                    RGTDataSet.ReadersRow row = (RGTDataSet.ReadersRow)drv.Row;
                    // zapis do bazy
                    OleDbConnection cn = MainForm.GetDatabaseConnection();
                    OleDbCommand sql = new OleDbCommand("Update Readers SET Comment1 = @COMMENT WHERE ReaderId = @RDRID", cn);
                    sql.Parameters.Add("@COMMENT", OleDbType.Char).Value = row.Comment1;
                    sql.Parameters.Add("@RDRID", OleDbType.Char).Value = row.ReaderId;
                    if (cn.State != ConnectionState.Open) cn.Open();
                    try
                    {
                        sql.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }

            /// <summary>
            /// Works like the Comment1 handler but writes the Comment2 column.
            /// </summary>
            private void comment2TextBox_Validated(object sender, EventArgs e)
            {
                DataRowView drv = (DataRowView)readersBindingNavigator.BindingSource.Current;

                if (drv != null)
                {
                    RGTDataSet.ReadersRow row = (RGTDataSet.ReadersRow)drv.Row;
                    // zapis do bazy
                    OleDbConnection cn = MainForm.GetDatabaseConnection();
                    OleDbCommand sql = new OleDbCommand("Update Readers SET Comment2 = @COMMENT WHERE ReaderId = @RDRID", cn);
                    sql.Parameters.Add("@COMMENT", OleDbType.Char).Value = row.Comment2;
                    sql.Parameters.Add("@RDRID", OleDbType.Char).Value = row.ReaderId;
                    if (cn.State != ConnectionState.Open) cn.Open();
                    try
                    {
                        sql.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }

            /// <summary>
            /// Works like the Comment1 handler but writes the Comment3 column.
            /// </summary>
            private void comment3TextBox_Validated(object sender, EventArgs e)
            {
                DataRowView drv = (DataRowView)readersBindingNavigator.BindingSource.Current;

                if (drv != null)
                {
                    RGTDataSet.ReadersRow row = (RGTDataSet.ReadersRow)drv.Row;
                    // zapis do bazy
                    OleDbConnection cn = MainForm.GetDatabaseConnection();
                    OleDbCommand sql = new OleDbCommand("Update Readers SET Comment3 = @COMMENT WHERE ReaderId = @RDRID", cn);
                    sql.Parameters.Add("@COMMENT", OleDbType.Char).Value = row.Comment3;
                    sql.Parameters.Add("@RDRID", OleDbType.Char).Value = row.ReaderId;
                    if (cn.State != ConnectionState.Open) cn.Open();
                    try
                    {
                        sql.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }

            /// <summary>
            /// Works like the Comment1 handler but writes the Comment4 column.
            /// </summary>
            private void comment4TextBox_Validated(object sender, EventArgs e)
            {
                DataRowView drv = (DataRowView)readersBindingNavigator.BindingSource.Current;

                if (drv != null)
                {
                    RGTDataSet.ReadersRow row = (RGTDataSet.ReadersRow)drv.Row;
                    // zapis do bazy
                    OleDbConnection cn = MainForm.GetDatabaseConnection();
                    OleDbCommand sql = new OleDbCommand("Update Readers SET Comment4 = @COMMENT WHERE ReaderId = @RDRID", cn);
                    sql.Parameters.Add("@COMMENT", OleDbType.Char).Value = row.Comment4;
                    sql.Parameters.Add("@RDRID", OleDbType.Char).Value = row.ReaderId;
                    if (cn.State != ConnectionState.Open) cn.Open();
                    try
                    {
                        sql.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }

            private void hLine1_Load(object sender, EventArgs e)
            {

            }

            private void hLine3_Load(object sender, EventArgs e)
            {

            }

            private void toolStripButton1_Click_3(object sender, EventArgs e)
            {
                // This call runs before the unload and reload, so whatever it changes is picked up
                // when the tables are reloaded below.
                MainForm.UpdateEventsHistory();
                MainForm.UnloadAllData();           // close all data
                MainForm.FillDataSets();            // reload all tables
                  
                MainForm.UpdateTreeView();          // refresh
                MainForm.RefreshWindows();          // refreshing all data and sorting
            } 

            // ODCZYT ZDARZEŃ Z CZYTNIKA =================================================================================================
            private void toolStripButton2_Click_2(object sender, EventArgs e)
            {
                OpenFileDialog fd = new OpenFileDialog();
                fd.InitialDirectory = Path.GetTempFileName();
                fd.Filter = "Pliki XML (*.xml)|*.xml";
                fd.Title = "Wskaż plik .XML ze zdarzeniami";
                                                                // inicjuj
                List<PatrolMasterProxy.EventRecord> readXMLData = new List<PatrolMasterProxy.EventRecord>();
                // If the dialog is cancelled, nothing is imported and nothing is refreshed.
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    System.Xml.XmlReader xmlr = System.Xml.XmlReader.Create(fd.FileName);

                    while (xmlr.Read())
                    {
                        // Only ReaderEvent elements produce records, and their data is taken from
                        // attributes alone. Other elements and child content are ignored.
                        if (xmlr.NodeType == System.Xml.XmlNodeType.Element && xmlr.Name == "ReaderEvent")
                        {
                            // A record starts with these constructor defaults, and each recognised
                            // attribute overwrites its own field. If an attribute is missing, its
                            // default remains, including the current time for the event date.
                            PatrolMasterProxy.EventRecord record = new PatrolMasterProxy.EventRecord(DateTime.Now, 1, false, "FFFFFFFFFF", false);
                            while (xmlr.MoveToNextAttribute())
                            {
                                switch (xmlr.Name)
                                {
                                    case "EventDate":
                                        string dateTimeStr = xmlr.Value;
                                        // The date must match this exact pattern, for example
                                        // "2024-01-31 23:05:09". Any other layout throws a
                                        // FormatException, which this method does not catch.
                                        record.EventDate = DateTime.ParseExact(dateTimeStr, "yyyy-MM-dd HH:mm:ss", null);
                                        break;

                                    case "EventTypeID":
                                        string evTypeId = xmlr.Value;
                                        // Unknown event type names map to evReserved rather than
                                        // failing the import.
                                        record.EventTypeID = ConvertStrSpecialEvent(evTypeId);
                                        break;

                                    case "CardCode":
                                        record.CardCode = xmlr.Value;
                                        break;

                                    case "IsCorrect":
                                        // bool.Parse accepts "true" or "false" in any letter case
                                        // and throws on any other text.
                                        record.IsCorrect = bool.Parse(xmlr.Value);
                                        break;

                                }
                            }
                            readXMLData.Add(record);
                         }
                    }
                    // This lets the form process pending window messages, such as repainting after
                    // the dialog closes, before the slower load begins.
                    Application.DoEvents();

                    // The grid is loaded from _evEventsFromReaderArray, which takes the file's
                    // events.
                    _evEventsFromReaderArray = readXMLData.ToArray();
                    if (_evEventsFromReaderArray != null)
                    {
                        // The last row of the history supplies the guard on duty that the imported
                        // events continue from. When there is no current row, a dashed placeholder
                        // is used instead.
                        eventsHistoryBindingSource.MoveLast();
                        DataRowView drv = (DataRowView)eventsHistoryBindingSource.Current;

                        // Change notifications are turned off while events are loaded, so bound
                        // controls are not updated row by row, and they are turned back on once
                        // loading has finished.
                        eventsHistoryBindingSource.RaiseListChangedEvents = false;
                        _prWnd = new PatrolMaster3TaskProgress(
                        Strings.Misc.s233,
                        Strings.Misc.s234, MainForm.PatrolReader, BackgroundTask.ANALYZING_EVENTS);
                        _prWnd.Show();

                        Application.DoEvents();
                        // The number of imported events is measured as the change in the database
                        // count before and after the load, not as the number of records in the
                        // file.
                        Int32 evNumberBefore = GetEventNumberFromDB();
                        if (drv != null)
                        {
                            
                            RGTDataSet.EventsHistoryRow row = (RGTDataSet.EventsHistoryRow)drv.Row;
                            if (row != null)
                            {
                                _eventsReadCount = LoadEventsToDataGrid(_evEventsFromReaderArray, row.GuardOnDuty);
                            }
                        }
                        else
                        {
                            _eventsReadCount = LoadEventsToDataGrid(_evEventsFromReaderArray, "----------");
                        }
                        
                        _prWnd.AnalyzingIsFinished = true;

                        eventsHistoryBindingSource.RaiseListChangedEvents = true;
                        Application.DoEvents();
                        _prWnd.Dispose();
                        // Clearing the filter and then setting an always-true expression makes the
                        // binding source reapply filtering while still showing every row.
                        eventsHistoryBindingSource.Filter = "";
                        eventsHistoryBindingSource.Filter = "1=1";
                        Application.DoEvents();
                        this.Refresh();
                        FillDataSets();        // refresh data
                        RefreshGuardsList();   // refresh guard list
                        RefreshTour();         // refresh tour list
                        Hourglass(false);
                        Int32 evNumberAfter = GetEventNumberFromDB();
                        // For example, if the count is 120 before the import and 135 after it, the
                        // message reports 15 new events.
                        Int32 evNumberDiff = evNumberAfter - evNumberBefore;
                        MessageBox.Show(string.Format(Strings.Misc.s235, evNumberDiff), Strings.Misc.s236, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // The main form's tables are rebuilt after the message is shown, so other
                        // windows also show the imported events.
                        MainForm.UnloadAllData();           // close all data
                        MainForm.FillDataSets();            // reload all tables
                          
                        MainForm.UpdateTreeView();          // refresh
                        MainForm.RefreshWindows();          // refreshing all data and sorting
        
                    }
                }
            }
            
            /// <summary>
            /// Konwertuj String zdarzenia na typ zdarzenia specjalnego
            /// </summary>
            /// <param name="evTypeId">Nazwa zdarzenia</param>
            /// <returns>Patrol2SpecialEvents</returns>
            private PatrolMasterProxy.Patrol2SpecialEvents ConvertStrSpecialEvent(string evTypeId)
            {
                // Matching is exact and case-sensitive. Any name not listed, including null, falls
                // through to evReserved.
                switch (evTypeId)
                {
                    case "evBEGIN_LOAD": return PatrolMasterProxy.Patrol2SpecialEvents.evBEGIN_LOAD;
                    case "evEND_LOAD": return PatrolMasterProxy.Patrol2SpecialEvents.evEND_LOAD;
                    case "evEE_CLEARED": return PatrolMasterProxy.Patrol2SpecialEvents.evEE_CLEARED;
                    case "evEVENT_CLEARED": return PatrolMasterProxy.Patrol2SpecialEvents.evEVENT_CLEARED;
                    case "evTIME_SET": return PatrolMasterProxy.Patrol2SpecialEvents.evTIME_SET;
                    case "evNOPOWER": return PatrolMasterProxy.Patrol2SpecialEvents.evNOPOWER;
                    case "evSTOP_LOAD": return PatrolMasterProxy.Patrol2SpecialEvents.evSTOP_LOAD;
                    case "evLOWBATT": return PatrolMasterProxy.Patrol2SpecialEvents.evLOWBATT;
                    case "evMEM_ALMOST": return PatrolMasterProxy.Patrol2SpecialEvents.evMEM_ALMOST;
                    case "evMEM_FULL": return PatrolMasterProxy.Patrol2SpecialEvents.evMEM_FULL;
                    case "evONLINE_OFF": return PatrolMasterProxy.Patrol2SpecialEvents.evONLINE_OFF;
                    case "evONLINE_ON": return PatrolMasterProxy.Patrol2SpecialEvents.evONLINE_ON;
                    case "evRESERVED1": return PatrolMasterProxy.Patrol2SpecialEvents.evRESERVED1;
                    case "evRESERVED2": return PatrolMasterProxy.Patrol2SpecialEvents.evRESERVED2;
                    case "evCFG_ERROR": return PatrolMasterProxy.Patrol2SpecialEvents.evCFG_ERROR;
                }
                return PatrolMasterProxy.Patrol2SpecialEvents.evReserved;
            }

            /// <summary>
            /// Ustawia datę i godzinę na czytniku
            /// </summary>
            private void SetClockBtn_Click(object sender, EventArgs e)
            {
                try
                {
                    // The time shown in the message is captured here, but the reader receives a
                    // second DateTime.Now, so the two can differ by the time between the calls.
                    DateTime systemTime = DateTime.Now;
                    MainForm.PatrolReader.SetRealTimeClock(DateTime.Now);
                    MessageBox.Show(string.Format("Ustawiono datę: {0:dd-MM-yyyy} godzina {1:HH:mm:ss}", systemTime, systemTime));
                }
                catch
                {
                    MessageBox.Show("Błąd ustawiania daty i godziny!");
                    // A failure is reported to the _readerIdentifiedHandlers handlers as an unidentified
                    // reader, and the control is marked offline.
                    _readerIdentifiedHandlers(this, new Patrol2ReaderIdentifiedEventArgs(false));
                    this._online = false;
                }
            }
            
       
        private void hLine2_Load(object sender, EventArgs e)
        {

        }

        }
    }
