/*
 * Reads, erases and restores patrol events on a reader through MainForm.PatrolReader, then stores
 * the results in the OLE DB database and in the shared RGTDataSet. Reader work runs on
 * readerTaskBkgWorker. DoWork runs one task picked from the _identifyingReader, _readingEvents,
 * _erasingEventsFromReader and _restoringDeletedEvents flags, and RunWorkerCompleted tests the
 * same flags in the same order on the UI thread to load the results and clear the flag, so a flag
 * must be set before the worker starts. Downloaded events go through LoadEventsToDataGrid, which
 * sorts them and passes each to AddEventToDataGrid. That method carries the guard-on-duty code
 * from one event to the next, registers unknown cards and inserts only events whose date, reader
 * and card are not yet in EventsHistory. A second worker only advances the status-bar progress
 * until it is cancelled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Threading;
using System.Windows.Forms;
using PatrolMaster3.Strings;
using PatrolMasterProxy;
using System.Data.Common;

namespace PatrolMaster3
{
    public partial class Readers : UserControl
    {
        /// <summary>
        /// Inserts a Cards row for the code with the placeholder description strings s227 and s228,
        /// card type 99 and both dates set to now. It opens the shared connection when needed and
        /// leaves it open afterwards. Type 99 matches what LookupCardCode gives to codes above 15
        /// in the in-memory datasets.
        /// </summary>
        private void AddNewUnknownCardCodeToDB(string cCode)
        {
            string ins = "INSERT INTO Cards(CardCode, Description_Line_1, Description_Line_2, CardType, DateAdded, DateModified) " +
                "VALUES(@CCODE, @DSCR1, @DSCR2, @CRDTYPE, @DATEADD, @DATEMODIF)";
            {
                OleDbConnection cnn = MainForm.GetDatabaseConnection();
                if (cnn.State != ConnectionState.Open)
                {
                    cnn.Open();
                }
                OleDbCommand com = new OleDbCommand(ins, cnn);

                // OLE DB passes parameters by position, not by name, so the order of these Add
                // calls must follow the order of the placeholders in VALUES.
                com.Parameters.Add("@CCODE", OleDbType.Char).Value = cCode;
                com.Parameters.Add("@DSCR1", OleDbType.Char).Value = Misc.s227;
                com.Parameters.Add("@DSCR2", OleDbType.Char).Value = Misc.s228;
                com.Parameters.Add("@CRDTYPE", OleDbType.Integer).Value = 99;
                com.Parameters.Add("@DATEADD", OleDbType.Date).Value = DateTime.Now;
                com.Parameters.Add("@DATEMODIF", OleDbType.Date).Value = DateTime.Now;

                com.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Inserts one Readers row, mapping each argument to the column of the same position in the
        /// VALUES list. As in the card insert, the Add order below must match the placeholder
        /// order.
        /// </summary>
        private void AddNewReaderRecordToDB(int modelT, string readerID, string descr, int batType, int backLightPCT,
            int tourID, string commt1, string commt2, string commt3, string commt4)
        {
            string ins = "INSERT INTO Readers(ModelType, ReaderID, Description,  BatteryType, "+
            "BackLightPct, TourID, Comment1, Comment2, Comment3, Comment4) " +
            "VALUES(@MODELT, @RDRID, @DESCR, @BATTYPE, @BCKLGHTPCT, @TRID, @CMT1, @CMT2, @CMT3, @CMT4)";
            {
                OleDbConnection cnn = MainForm.GetDatabaseConnection();
                if (cnn.State != ConnectionState.Open)
                {
                    cnn.Open();
                }

                OleDbCommand com = new OleDbCommand(ins, cnn);

                com.Parameters.Add("@MODELT", OleDbType.Integer).Value = modelT;
                com.Parameters.Add("@RDRID", OleDbType.Char).Value = readerID;
                com.Parameters.Add("@DESCR", OleDbType.Char).Value = descr;
                com.Parameters.Add("@BATTYPE", OleDbType.Integer).Value = batType;
                com.Parameters.Add("@BCKLGHTPCT", OleDbType.Integer).Value = backLightPCT;
                com.Parameters.Add("@TRID", OleDbType.Integer).Value = tourID;
                com.Parameters.Add("@CMT1", OleDbType.Char).Value = commt1;
                com.Parameters.Add("@CMT2", OleDbType.Char).Value = commt2;
                com.Parameters.Add("@CMT3", OleDbType.Char).Value = commt3;
                com.Parameters.Add("@CMT4", OleDbType.Char).Value = commt4;

                com.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Picks the next tour number as Max(TourID) + 1, so a highest TourID of 7 gives 8. It adds
        /// a tour with that number and the route name to MainForm's dataset and to this control's
        /// rGTDataSet1, then returns the number.
        /// </summary>
        private int IdentifyTourId(string RouteName, RouteRecord[] routeArray)
        {
            int nextTourVisitId;
            DataRow newRow;
            int nextTourId;
            RGTDataSet.ToursRow newToursRow;
            RGTDataSet.ToursRow tRow;

            OleDbConnection cnn = MainForm.GetDatabaseConnection();
            OleDbCommand com = new OleDbCommand("SELECT Max(TourID) FROM Tours", cnn);
            if (cnn.State != ConnectionState.Open)
            {
                cnn.Open();
            }
            try
            {
                // On an empty Tours table Max returns NULL, which ExecuteScalar gives back as
                // DBNull. The cast to int then throws, the catch sets 0, and the first tour gets
                // number 1.
                nextTourId = (int)com.ExecuteScalar();
            }
            catch
            {
                nextTourId = 0;
            }

            RGTDataSet.ToursRow toursRow = (RGTDataSet.ToursRow)
                MainForm.rGTDataSet.Tours.NewRow();
            toursRow.TourID = nextTourId + 1;
            toursRow.Description = RouteName;
            MainForm.rGTDataSet.Tours.Rows.Add(toursRow);
            MainForm.UnloadAllData();
            MainForm.UpdateTreeView();
            nextTourId = nextTourId + 1;

            // The same tour also goes into this control's own dataset. FindByTourID stops a second
            // row with the same key from being added, which the keyed table would reject.
            newRow = rGTDataSet1.Tours.NewRow();
            newToursRow = (RGTDataSet.ToursRow)newRow;

            newToursRow.TourID = nextTourId;
            newToursRow.Description = RouteName;
            tRow = rGTDataSet1.Tours.FindByTourID(newToursRow.TourID);
            if (tRow == null)
            {
                rGTDataSet1.Tours.Rows.Add(newToursRow);
            }
            
            OleDbCommand com1 = new OleDbCommand("SELECT Max(TourVisitId) FROM ToursVisits", cnn);
            try
            {
                nextTourVisitId = (int)com1.ExecuteScalar();
            }
            catch
            {
            }

            foreach (RouteRecord rr in routeArray)
            {
            }

            return nextTourId;
        }

        /// <summary>
        /// On every tick while MainForm reports no identified reader, listeners are told the reader
        /// is not identified and the control marks itself offline. The notice repeats on each tick
        /// until that state changes.
        /// </summary>
        private void readersWindowTimer_Tick(object sender, EventArgs e)
        {
            if (MainForm.ReaderNotIdentified)
            {
                _readerIdentifiedHandlers(this,
                new Patrol2ReaderIdentifiedEventArgs(false));
                _online = false;
            }
        }

        /// <summary>
        /// Sleeps taskInfo.SleepTime milliseconds and reports one step, over and over, until
        /// CancelAsync is called (readerTaskBkgWorker_RunWorkerCompleted calls it). Cancellation is
        /// checked only between sleeps, so the loop can run up to one more SleepTime after being
        /// cancelled.
        /// </summary>
        private void progressBkgWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            TaskInfo taskInfo = e.Argument as TaskInfo;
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

        /// <summary>
        /// Each report adds one to _progress. The status bar follows only while the count is at
        /// most 100; after that the count keeps rising with nothing shown. With a SleepTime of 100
        /// ms, the bar fills in about 10 seconds.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender,
        ProgressChangedEventArgs e)
        {
            TaskStatus currentTaskStatus = e.UserState as TaskStatus;
            this._progress++;
            if (_progress <= 100)
            {
                MainForm.RefreshStatus(_progress); 
            }
        }

        private void progressBar1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs off the UI thread and carries out only the first flag that is set. The flag is not
        /// cleared here because the completion handler tests it to decide how to use the result.
        /// </summary>
        private void readerTaskBkgWorker_DoWork(object sender,
        DoWorkEventArgs e)
        {
            if (_identifyingReader)
            {
                IdentifyReader();
            }
            else if (_readingEvents)
            {
                ReadEvents();
            }
            else if (_erasingEventsFromReader)
            {
                EraseEventsFromReader();
            }
            else if (_restoringDeletedEvents)
            {
                RestoreDeletedEvents();
            }
        }

        /// <summary>
        /// Reads the reader's memory in blocks by calling ReadEvents(0, start) with start = 0, 255,
        /// 510 and so on while start is below 32767. That makes 129 calls, the last starting at
        /// 32640, which still fits the short cast. The records are joined in read order. No
        /// exception is caught in this method.
        /// </summary>
        private void RestoreDeletedEvents()
        {
            OpenPatrolPort();

            int bIndex = 0;
            EventRecord[] evRecArray;
            List<EventRecord> evtRecList = new List<EventRecord>();
            bIndex = 0;
            while (bIndex < 32767)
            {
                evRecArray = MainForm.PatrolReader.ReadEvents(0, (short)bIndex);
                evtRecList.AddRange(evRecArray);
                bIndex = bIndex + 255;
            }
            this._evEventsFromReaderArray = evtRecList.ToArray();            
        }

        /// <summary>
        /// On success the flag stays set, so the completion handler reports the erase.
        /// </summary>
        private void EraseEventsFromReader()
        {
            try
            {
                OpenPatrolPort();
                MainForm.PatrolReader.EraseEvents();
            }
            catch
            {
                // Nothing was erased: the completion handler must not say it was.
                _erasingEventsFromReader = false;
                MessageBox.Show(Misc.s223, Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// On success the reader's whole event log replaces the array that the completion handler
        /// loads.
        /// </summary>
        private void ReadEvents()
        {
            try
            {
                OpenPatrolPort();
                _evEventsFromReaderArray = MainForm.PatrolReader.ReadEvents();
            }
            catch
            {
                // An earlier read's events are not loaded again.
                _evEventsFromReaderArray = null;
                MessageBox.Show(Misc.s223, Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Filters the records in three steps. First it drops a record that repeats the card, date
        /// and event type of the previous record that was not dropped. Next it drops records dated
        /// outside dateFrom..dateTo, both ends included. Last, when CheckKnownCards is set, it
        /// drops records whose card MainForm does not know. Only neighbours count as repeats: A, A,
        /// B, A keeps A, B, A. The parameter hides the field of the same name.
        /// </summary>
        private EventRecord[] VerifyAndCorrectEvents(EventRecord[] _evEventsFromReaderArray, DateTime dateFrom, DateTime dateTo, bool CheckKnownCards)
        {
            int i;
            List<EventRecord> evList = new List<EventRecord>();

            // An empty input gives an empty result.
            if (_evEventsFromReaderArray.Length == 0)
                return evList.ToArray();

            string strPrevCardCode = _evEventsFromReaderArray[0].CardCode;
            DateTime dtPrevDateTime = _evEventsFromReaderArray[0].EventDate;
            Patrol2SpecialEvents evPrevEvType = _evEventsFromReaderArray[0].EventTypeID;
            double progress;

            int ri = _evEventsFromReaderArray.Length - 1;
            if (_prWnd != null)
                _prWnd.RefreshProgress(0);

            // The loop visits every record. Record 0 also seeds the duplicate comparison, so it is
            // never taken for a repeat of itself.
            for (i = 0; i <= ri; i++)
            {
                if (_prWnd != null)
                {
                    _prWnd.RefreshMessage(string.Format("{0} z {1}", 
                        i, _evEventsFromReaderArray.Length  - 1));

                    // The division is integer division before the value is stored as a double, so
                    // i = 5 of ri = 9 gives 55.
                    progress = (100 * i) / ri;
                    _prWnd.RefreshProgress((int)progress);
                    // The loop runs on the UI thread. DoEvents lets the progress window repaint
                    // between records.
                    System.Windows.Forms.Application.DoEvents();
                }
                if ((i > 0 && _evEventsFromReaderArray[i].CardCode == strPrevCardCode &&
                     _evEventsFromReaderArray[i].EventDate == dtPrevDateTime &&
                     _evEventsFromReaderArray[i].EventTypeID == evPrevEvType))
                {
                    continue;
                }
                // The comparison values move forward here, before the date and card checks, so a
                // record that is out of range still counts as the previous one for the next repeat
                // test.
                strPrevCardCode = _evEventsFromReaderArray[i].CardCode;
                dtPrevDateTime = _evEventsFromReaderArray[i].EventDate;
                evPrevEvType = _evEventsFromReaderArray[i].EventTypeID;

                if (dtPrevDateTime < dateFrom || dtPrevDateTime > dateTo)
                {
                    continue;
                }
                bool exists = false;
                if (CheckKnownCards)
                {
                    exists = MainForm.CheckIfCardIsKnown(strPrevCardCode);
                }
                else
                {
                    exists = true;
                }

                if (exists)
                    evList.Add(_evEventsFromReaderArray[i]);
            }

            return evList.ToArray();
        }

        /// <summary>
        /// Runs on the UI thread once DoWork returns. It stops the progress ticker, resets the
        /// status bar, then uses the result of whichever task flag is set, in the same order DoWork
        /// checked them.
        /// </summary>
        private void readerTaskBkgWorker_RunWorkerCompleted(object sender,
        RunWorkerCompletedEventArgs e)
        {
            progressbkgWorker.CancelAsync();
            MainForm.RefreshStatus(0);
            MainForm.TurnProgressBar(false);
            MainForm.RefreshStatus(Misc.s224);
            if (_identifyingReader)
            {
                if (MainForm.PatrolReaderConfiguration != null)
                {
                    LocateReader(MainForm.PatrolReaderConfiguration);
                    MainForm.FindReaderOnNavigationTree(
                        MainForm.PatrolReaderConfiguration.ReaderID);
                }

                _identifyingReader = false;
            }
            else if (_readingEvents)
            {
                // MoveLast makes Current the newest history row. Its GuardOnDuty seeds the guard
                // carried into the new events; when there is no history, "----------" is used.
                this.eventsHistoryBindingSource.MoveLast();
                DataRowView dtv = (DataRowView)this.eventsHistoryBindingSource.Current;
                if (dtv != null)
                {
                    RGTDataSet.EventsHistoryRow dr = (RGTDataSet.EventsHistoryRow)dtv.Row;
                    if (dr != null)
                    {
                        LoadEventsToDataGrid(_evEventsFromReaderArray, dr.GuardOnDuty);
                    }
                }
                else
                {
                    LoadEventsToDataGrid(_evEventsFromReaderArray, "----------");
                }

                _readingEvents = false;

                MainForm.UnloadAllData();
                MainForm.FillDataSets();
                MainForm.UpdateTreeView();
            }
            else if (_erasingEventsFromReader)
            {
                // Reached only when EraseEventsFromReader did not fail, because its catch clears
                // this flag.
                _erasingEventsFromReader = false;
                MessageBox.Show(Misc.s313, Misc.s066, 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (_restoringDeletedEvents)
            {
                this.eventsHistoryBindingSource.MoveLast();
                DataRowView dtv = (DataRowView)this.eventsHistoryBindingSource.Current;
                if (dtv != null)
                {
                    RGTDataSet.EventsHistoryRow dr = (RGTDataSet.EventsHistoryRow)dtv.Row;
                    LoadEventsToDataGrid(_evEventsFromReaderArray, dr.GuardOnDuty);
                }
                else
                {
                    LoadEventsToDataGrid(_evEventsFromReaderArray, "----------");
                }
                _restoringDeletedEvents = false;
                MainForm.UnloadAllData();
                MainForm.FillDataSets();
            }

            // Cleared again whatever branch ran, so a later run does not start a new
            // identification.
            _identifyingReader = false;
        }

        /// <summary>
        /// Returns 0 for a null array; otherwise it returns the array length, which also counts the
        /// events skipped for lying in the future. The array is sorted in place by CompareDates. A
        /// failed sort is ignored, and the events are then handled in the order they arrived. Each
        /// AddEventToDataGrid call returns the guard code that the next call receives, so after a
        /// guard's card appears, that guard is recorded on the events that follow.
        /// </summary>
        private int LoadEventsToDataGrid(EventRecord[] _events, string guardOnDuty)
        {
            string strGuardOnDuty = guardOnDuty;
            if (_events == null)
            {
                return 0;
            }
            int progress = 0, oldProgress = 0;
            try
            {
                Array.Sort<EventRecord>(_events, new CompareDates());
            }
            catch
            {
            }
            

            for (int evc = 0; evc < _events.Length; evc++)
            {
                if (_events[evc].EventDate > DateTime.Now)
                {
                    continue;
                }
                strGuardOnDuty = AddEventToDataGrid(_events[evc], strGuardOnDuty);
                // The window is updated only when the whole percent rises. With 400 events it
                // changes every fourth event: evc = 4 gives 1.
                progress = (100 * evc) / _events.Length;
                if (progress > oldProgress)
                {
                    if (_prWnd != null)
                    {
                        _prWnd.RefreshProgress(progress);
                        oldProgress = progress;
                    }
                    Application.DoEvents();
                }
                // The progress window is also redrawn on every 50th event, counted from the first.
                if (evc % 50 == 0)
                {
                    if (_prWnd != null)
                        _prWnd.Refresh();
                }
            }
            return _events.Length;
        }

        /// <summary>
        /// Writes one reader event to EventsHistory and returns the guard on duty after this event.
        /// The typed row holds the mapped event type and the time; the database row is built from
        /// the parameters of the INSERT command.
        /// </summary>
        private string AddEventToDataGrid(EventRecord eventRec, string guardOnDuty)
        {
            bool IsOffline = false;
            string strGuardOnDuty = guardOnDuty;
            OleDbConnection cnn = MainForm.GetDatabaseConnection();
            RGTDataSet.EventsHistoryRow newRow =
                (RGTDataSet.EventsHistoryRow)
                MainForm.rGTDataSet.EventsHistory.NewRow();
            newRow.Date = eventRec.EventDate;
            double evTime = eventRec.EventDate.ToOADate();
            // An OLE Automation date counts days, so its fraction is the time of day: 06:00 gives
            // 0.25 and 18:00 gives 0.75.
            double timeArg = evTime - (int)evTime;
            newRow.Time = timeArg;
            newRow.EventTypeID = EvTypeId(eventRec.EventTypeID);
            try
            {
                newRow.ReaderID = MainForm.PatrolReaderConfiguration.ReaderID;
            }
            catch
            {
                // If reading the configured reader ID throws, the control's own _readerId is
                // written into the configuration, which the commands below then read.
                MainForm.PatrolReaderConfiguration.ReaderID = _readerId;
            }

            newRow.CardCode = eventRec.CardCode;
            // Przejrzyj dane użytkownika czytnika i sprawdź czy istnieje w bazie,
            // a jeżeli nie - uzupełnij program o informacje.
            LookupCardCode(eventRec.CardCode);

            // Ustaw strażnika dyżurnego, jeżeli odczyt pochodzi z układu wbudowanego w czytnik
            if (MainForm.IsGuard(eventRec.CardCode))
            {
                strGuardOnDuty = eventRec.CardCode;
            }
            if (MainForm.IsUnknown(eventRec.CardCode))
            {
                // This unknown-card type reaches the database only for raw event types above 15;
                // see the choice below.
                newRow.EventTypeID = 100;
            }

            newRow.GuardOnDuty = strGuardOnDuty;

            // Przejrzyj zdarzenia i sprawdź, czy takie zdarzenie już istnieje w bazie danych.
            // Jak czytnik był odłączony, to dane z poprzedniego czytnika mogły zostać ponownie
            // ściągnięte i zapisane.
            OleDbCommand com1 = new OleDbCommand
            ("SELECT Count(Date) From EventsHistory WHERE " +
                "Date=DRDATE and ReaderId=DRREADERID and CardCode=DRCARDCODE", cnn);
            // The Add order must follow the order of DRDATE, DRREADERID and DRCARDCODE in the SQL,
            // because OLE DB passes parameters by position.
            com1.Parameters.Add("@DRDATE", OleDbType.DBTimeStamp).Value = eventRec.EventDate;
            com1.Parameters.Add("@DRREADERID", OleDbType.Char).Value = MainForm.PatrolReaderConfiguration.ReaderID;
            com1.Parameters.Add("@DRCARDCODE", OleDbType.Char).Value = eventRec.CardCode;
            com1.Connection = cnn;

            // The INSERT has no column list, so the six values must follow the table's column
            // order: date, time, type, reader, card, guard.
            OleDbCommand com2 = new OleDbCommand
            ("INSERT INTO EventsHistory VALUES(DRDATE,DRTIME,DREVTYPEID,DRREADERID,DRCARDCODE,DRGUARDONDUTY)",
            cnn);
            com2.Parameters.Add("@DRDATE", OleDbType.DBTimeStamp).Value = eventRec.EventDate;
            com2.Parameters.Add("@DRTIME", OleDbType.Double).Value = timeArg;
            // Events with a type of zero or below are neither stored nor used to add a card, but
            // the guard code is still returned.
            if (eventRec.EventTypeID <= 0)
                IsOffline = true;

            // Above 15 the stored type is the mapped one: EvTypeId gives 1 for raw 20, or 100 if
            // the card is unknown. At 15 or below the raw value is stored, so raw 5 stays 5 and is
            // not mapped to 6.
            if ((int)eventRec.EventTypeID > 15)
                com2.Parameters.Add("@DREVTYPEID", OleDbType.BigInt).Value = newRow.EventTypeID;
            else
                com2.Parameters.Add("@DREVTYPEID", OleDbType.BigInt).Value = eventRec.EventTypeID;

            com2.Parameters.Add("@DRREADERID", OleDbType.Char).Value = MainForm.PatrolReaderConfiguration.ReaderID;
            com2.Parameters.Add("@DRCARDCODE", OleDbType.Char).Value = eventRec.CardCode;
            com2.Parameters.Add("@DRGUARDONDUTY", OleDbType.Char).Value = strGuardOnDuty;
            com2.Connection = cnn;

            if (cnn.State != ConnectionState.Open)
            {
                cnn.Open();
            }

            int numberOfDuplicates;
            try
            {
                // If the count query fails, the event is treated as new and the insert is still
                // tried.
                numberOfDuplicates = (int)com1.ExecuteScalar();
            }
            catch
            {
                numberOfDuplicates = 0;
            }

            if (numberOfDuplicates == 0)
            {
                if (IsOffline != true)
                {
                    if (EvCardDoesNotExistInDB(eventRec.CardCode) == true)
                    {
                        AddNewUnknownCardCodeToDB(eventRec.CardCode);
                    }
                }
                // A failed insert is ignored, and the event is simply missing from the history.
                try
                {
                    if (IsOffline != true)
                    {
                        com2.ExecuteNonQuery();
                    }
                }
                catch
                {
                }
            }

            return strGuardOnDuty;
        }

        /// <summary>
        /// Joins both description lines of the card with a space, or returns s225 when the card is
        /// not in the shared dataset.
        /// </summary>
        private string LookForGuardName(string cardCode)
        {
            RGTDataSet.CardsRow r = MainForm.rGTDataSet.Cards.FindByCardCode(cardCode);
            if (r != null)
            {
                return r.Description_Line_1 + " " + r.Description_Line_2;
            }
            return Misc.s225;
        }

        /// <summary>
        /// Returns the Description_PL text of the event type, or s226 when the type is not in the
        /// shared dataset.
        /// </summary>
        private string LookForEventName(int eventTypeId)
        {
            RGTDataSet.EventTypesRow r = MainForm.rGTDataSet.EventTypes.FindByEventTypeID(eventTypeId);
            if (r != null)
            {
                return r.Description_PL;
            }
            return Misc.s226;
        }

        /// <summary>
        /// Makes sure the card exists in both MainForm's dataset and this control's rGTDataSet1,
        /// adding a placeholder row where it is missing. The code is parsed as hexadecimal: "0F"
        /// (15) becomes SYS_EVENT, and "10" (16) becomes type 99. A code that is not hexadecimal
        /// makes Convert throw.
        /// </summary>
        private void LookupCardCode(string cardCode)
        {
            RGTDataSet.CardsRow r = MainForm.rGTDataSet.Cards.FindByCardCode(cardCode);
            if (r == null)
            {
                r = (RGTDataSet.CardsRow)MainForm.rGTDataSet.Cards.NewRow();
                r.CardCode = cardCode;
                if (Convert.ToInt64(cardCode, 16) <= 15)
                {
                    r.CardType = (short)MainForm.CardTypes.SYS_EVENT;
                }
                else
                {
                    r.CardType = 99;
                }
                r.Description_Line_1 = Misc.s227;
                r.Description_Line_2 = Misc.s228;
                r.DateAdded = DateTime.Now;
                r.DateModified = DateTime.Now;

                MainForm.rGTDataSet.Cards.Rows.Add(r);

                MainForm.UnloadAllData();
                MainForm.FillDataSets();
            }

            DataRow newRow = rGTDataSet1.Cards.FindByCardCode(cardCode);
            RGTDataSet.CardsRow newCardsRow;
            if (newRow == null)
            {
                newRow = rGTDataSet1.Cards.NewRow();
                newCardsRow = (RGTDataSet.CardsRow)newRow;

                newCardsRow.CardCode = cardCode;
                if (Convert.ToInt64(cardCode, 16) <= 15)
                {
                    newCardsRow.CardType = (short)MainForm.CardTypes.SYS_EVENT;
                }
                else
                {
                    newCardsRow.CardType = 99;
                }
                newCardsRow.Description_Line_1 = Misc.s227;
                newCardsRow.Description_Line_2 = Misc.s228;
                newCardsRow.DateAdded = DateTime.Now;
                newCardsRow.DateModified = DateTime.Now;

                rGTDataSet1.Cards.Rows.Add(newCardsRow);
            }
        }

        /// <summary>
        /// Maps the reader's event number to a database type: 1 through 13 become one higher (1
        /// gives 2, 13 gives 14). Any other value, including 0, negatives and 14 or more, gives 1.
        /// </summary>
        private int EvTypeId(Patrol2SpecialEvents patrol2SpecialEvent)
        {
            int evT = (int)patrol2SpecialEvent;
            if (evT >= 1 && evT < 14)
            {
                return (evT + 1);
            }
            else
            { 
                return 1; 
            }
        }

        /// <summary>
        /// Runs the full download on the UI thread. DoNotDisturb stays set during the work, and
        /// each return path clears it again. Identifying the reader is required; when
        /// IdentifyReader returns false, nothing else runs.
        /// </summary>
        private void toolStripLabel2_Click(object sender, EventArgs e)
        {
            MainForm.DoNotDisturb = true;
            _readerIdentifiedHandlers(this,
            new Patrol2ReaderIdentifiedEventArgs(false));

            FillDataSets();

            if (!IdentifyReader())
            { 
                MainForm.DoNotDisturb = false;
                return; 
            }

            Hourglass(true);
            try
            {
                // Identification is repeated only if the control still reports no reader. An
                // exception here shows a message and resets the toolbar buttons so the user can
                // try again.
                if (!this._readerIdentified)
                {
                    IdentifyReader();
                    Application.DoEvents();
                }
            }
            catch
            {
                MessageBox.Show(Misc.s223, Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                identifyReaderLabel1.Enabled = true;
                readEventsStripButton.Enabled = false;
                disconnectLabel.Enabled = false;
                configureReaderStripButton.Enabled = true;
                MainForm.DoNotDisturb = false;
                return;
            }
            int oldEvCount;
            int checkPointCount = MainForm.GetCheckPointsNumber();
            // With no checkpoints defined the user is asked whether to go on. Only Yes continues;
            // No and Cancel end the download.
            if (checkPointCount == 0)
            {
                DialogResult dr = MessageBox.Show(string.Format(Misc.s229, Environment.NewLine), Misc.s230,
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                }
                else
                {
                    Hourglass(false);
                    MainForm.DoNotDisturb = false;
                    return;
                }
            }
            // The modal progress dialog does the reading. Only an OK result makes records
            // available through GetEventRecords. They are written to an XML file before any
            // processing.
            PatrolMaster3TaskProgress tpWnd = new PatrolMaster3TaskProgress(Misc.s231, Misc.s232, 
                MainForm.PatrolReader, BackgroundTask.READING_EVENTS);

            tpWnd.ShowDialog();
            if (tpWnd.DialogResult == DialogResult.OK)
            {
                MainForm.DoNotDisturb = false;
                EventRecord[] _evEventsFromReaderArrayTemp;
                _evEventsFromReaderArrayTemp = tpWnd.GetEventRecords;
                SaveEventsToXMLFile(_evEventsFromReaderArrayTemp);
                _evEventsFromReaderArray = _evEventsFromReaderArrayTemp;


                tpWnd.Dispose();
                Application.DoEvents();
                if (_evEventsFromReaderArray != null)
                {
                    string guardOnDuty;
                    DataRowView dtv;
                    RGTDataSet.EventsHistoryRow dr;
                    this.eventsHistoryBindingSource.MoveLast();
                    dtv = (DataRowView)this.eventsHistoryBindingSource.Current;
                    // List-change notices are switched off while many rows are added and switched
                    // back on once loading ends.
                    this.eventsHistoryBindingSource.RaiseListChangedEvents = false;
                    _prWnd = new PatrolMaster3TaskProgress(Misc.s233, Misc.s234, 
                        MainForm.PatrolReader, BackgroundTask.ANALYZING_EVENTS);
                    _prWnd.Show();
                    Application.DoEvents();
                    // The history row count is taken before and after loading; the difference is
                    // the number of new rows shown to the user. For example, 1200 before and 1250
                    // after gives 50.
                    oldEvCount = GetEventNumberFromDB();
                    if (dtv != null)
                    {
                        dr = (RGTDataSet.EventsHistoryRow)dtv.Row;
                        if (dr != null)
                        {
                            guardOnDuty = dr.GuardOnDuty;
                            _eventsReadCount =
                            LoadEventsToDataGrid(_evEventsFromReaderArray, guardOnDuty);
                        }
                    }
                    else
                    {
                        _eventsReadCount =
                        LoadEventsToDataGrid(_evEventsFromReaderArray, "----------");
                    }
                    _prWnd.AnalyzingIsFinished = true;
                    this.eventsHistoryBindingSource.RaiseListChangedEvents = true;
                    Application.DoEvents();
                    _prWnd.Dispose();
                    // Setting the filter twice, ending with a condition true for every row, makes
                    // the binding source rebuild its view without hiding any rows.
                    this.eventsHistoryBindingSource.Filter = "";
                    this.eventsHistoryBindingSource.Filter = "1=1";
                    Application.DoEvents();
                    Refresh();

                    FillDataSets();
                    RefreshGuardsList();
                    RefreshTour();
                    LocateReader(MainForm.PatrolReaderConfiguration);
                    Hourglass(false);
                    oldEvCount = GetEventNumberFromDB() - oldEvCount;
                    MessageBox.Show(string.Format(Misc.s235, oldEvCount), Misc.s236, 
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    MainForm.UnloadAllData();
                    MainForm.FillDataSets();
                    MainForm.UpdateTreeView();

                    MainForm.RefreshWindows();
                    
                }
            }
            else
            {
                MainForm.DoNotDisturb = false;
                tpWnd.Dispose();
            }
        }

        /// <summary>
        /// Fixes years on records read in date order. It steps back from the last record to the
        /// last one dated in the current year, then walks towards the first. Each time a January
        /// record is followed, going backwards, by a December one, the running year drops by one,
        /// and a record whose year is later than the running year is rewritten with it. Example: in
        /// year Y, a December record stamped Y that sits before a January record becomes Y-1. With
        /// fewer than two records it returns at once. If no record has the current year, the index
        /// goes below zero and the exception message is shown.
        /// </summary>
        private void CorrectDatesIfMoreThanYear(ref EventRecord[] readEvents)
        {
            int yr = DateTime.Now.Year;
            int mo = DateTime.Now.Month;

            int finalYr = yr;
            int finalMo = mo;
            int i = readEvents.Length - 1;
            int re_mo = 0;
            try
            {
                if (i <= 0)
                {
                    return;
                }
                while (readEvents[i].EventDate.Year != yr)
                {
                    i--;
                }
                for (int j = i; j >= 0; j--)
                {
                    finalYr = readEvents[j].EventDate.Year;
                    finalMo = readEvents[j].EventDate.Month;

                    if (re_mo == 1 && finalMo == 12)
                    {
                        yr = yr - 1;
                    }

                    // The running year only ever goes down, following any record that is already
                    // older.
                    if (finalYr < yr)
                        yr = finalYr;

                    finalMo = readEvents[j].EventDate.Month;

                    if (finalYr > yr)
                    {
                        readEvents[j].EventDate = new DateTime(yr, finalMo,
                            readEvents[j].EventDate.Day, readEvents[j].EventDate.Hour,
                            readEvents[j].EventDate.Minute, readEvents[j].EventDate.Second);
                    }
                    re_mo = finalMo;
                }
            }
            catch (Exception ex1)
            {
                MessageBox.Show(ex1.Message);
            }
        }

        private void Hourglass(bool Show)
        {
            if (Show)
            {
                Cursor.Current = Cursors.WaitCursor;
            }
            else
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void eventsHistoryDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Validate raises validation for the control losing focus, and ValidateChildren does so
        /// for all its child controls, so pending edits go through their Validating handlers before
        /// focus leaves.
        /// </summary>
        private void Readers_Leave(object sender, EventArgs e)
        {
            Validate();
            ValidateChildren();
        }

        private void evHistoryDescrDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
    }
}
