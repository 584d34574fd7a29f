/*
 * Compares the planned checkpoint visits of one tour with the recorded read events over a chosen
 * period, stores the outcome in the TourComparisons table and shows it in a grid that can be
 * filtered and printed. compare_Click reads the pickers into fields, then calls
 * GenerateEmptyTourComparisonsSheet, which rebuilds TourComparisons with one row per planned visit
 * per day. It then calls DoCompareHistoryWithTour, which loads the events in range and has
 * CheckPlannedEventWithHistory write each row's result to the database. Finally it refills the
 * data set so the grid shows the new rows. Every database step uses the connection from
 * MainForm.GetDatabaseConnection and opens it first if it is not open. The captured fields and the
 * filter flags are shared with the printing and filtering handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using PatrolMaster3.UserControls;


namespace PatrolMaster3
{
    public partial class CompareHistoryWithTour : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Written only by compare_Click and read back by PrepareHeadersAndColumns, so print
        /// headers always describe the last comparison run, not the current picker values; until a
        /// comparison runs they keep their default values.
        /// </summary>
        private DateTime _startDate;
        private DateTime _startTime;
        private DateTime _endDate;
        private DateTime _endTime;
        private int _tolerance;
        private int _deviation;
        private int _tourId;
        /// <summary>
        /// Filter flags kept by the three checkbox handlers and passed to SetFilter;
        /// PrepareHeadersAndColumns also reads them to add the filter line to printouts.
        /// </summary>
        private bool _filterConditionSet;
        private bool _compliantEventsIncluded;
        private bool _discrepantEventsIncluded;

        /// <summary>
        /// Raised once at the end of DoCompareHistoryWithTour; the constructor subscribes before
        /// any comparison can run, so the event always has a handler when raised.
        /// </summary>
        private event EventHandler<TourComparedEvArgs> TourCompared;

        public CompareHistoryWithTour()
        {
            InitializeComponent();
            // Mono's BindingSource does not find "Tours" through the BindingSource over the data set.
            toursBindingSource1.DataSource = solleRioDataSet1;
            toursBindingSource1.DataMember = "Tours";
            // Mono's grid drops the bound rows behind its new-row line; results take no new rows.
            tourComparisonsDataGridView.AllowUserToAddRows = false;
            // This handler turns the wait cursor set in compare_Click back into an arrow after a
            // comparison.
            TourCompared += new EventHandler<TourComparedEvArgs>(CompareHistoryWithTour_TourComparedDone);
        }

        /// <summary>
        /// Restores the cursor only when the event reports the comparison as done;
        /// DoCompareHistoryWithTour always passes true.
        /// </summary>
        void CompareHistoryWithTour_TourComparedDone(object sender, TourComparedEvArgs e)
        {
            if (e.ComparisonDone)
                Cursor = Cursors.Arrow;
        }

        private void eventsHistoryBindingNavigatorSaveItem_Click(object sender, System.EventArgs e)
        {
            // Validate pushes pending control edits to their bindings before EndEdit commits the
            // current EventsHistory row in memory; nothing here writes to the database.
            Validate();
            eventsHistoryBindingSource.EndEdit();

        }
        #region FillDataSets(event when the page load)


        private void CompareHistoryWithTour_Load(object sender, System.EventArgs e)
        {
            // Loading the lookup tables on Load, not in the constructor, means the connection is
            // only opened once the control is actually shown.
            FillDataSets();
        }


        /// <summary>
        /// Fills every lookup table the grid and combos need from one shared connection, then
        /// builds the guard list for the guard filter. Only OleDbException is caught and reported;
        /// other exceptions propagate to the caller.
        /// </summary>
        private void FillDataSets()
        {
            try
            {
                //show the data in the datagridview on the data base

                OleDbConnection RGTDBconnection = MainForm.GetDatabaseConnection();
                if (RGTDBconnection.State != ConnectionState.Open)
                    RGTDBconnection.Open();

                // Constraints are off so tables can be filled one at a time in any order without
                // parent/child relation checks failing midway.
                solleRioDataSet1.EnforceConstraints = false;
                RGTDataSetTableAdapters.ReadersTableAdapter readersAdapter = new RGTDataSetTableAdapters.ReadersTableAdapter();
                readersAdapter.Connection = RGTDBconnection;
                readersAdapter.ClearBeforeFill = true;
                readersAdapter.Fill(solleRioDataSet1.Readers);
                RGTDataSetTableAdapters.ReaderTypesTableAdapter readerTypesAdapter = new RGTDataSetTableAdapters.ReaderTypesTableAdapter();
                readerTypesAdapter.Connection = RGTDBconnection;
                readerTypesAdapter.ClearBeforeFill = true;
                readerTypesAdapter.Fill(solleRioDataSet1.ReaderTypes);
                RGTDataSetTableAdapters.ToursTableAdapter tourTableAdapter = new RGTDataSetTableAdapters.ToursTableAdapter();
                tourTableAdapter.Connection = RGTDBconnection;
                tourTableAdapter.ClearBeforeFill = true;
                tourTableAdapter.Fill(this.solleRioDataSet1.Tours);
                // The filter hides the tour whose TourID is 1 from the tour combo, which is bound
                // to this binding source.
                toursBindingSource1.Filter = "TourID <>1";
                // Mono's bound combo shows its first tour without selecting it, as Windows does.
                if (tourIDComboBox.SelectedIndex < 0 && tourIDComboBox.Items.Count > 0)
                    tourIDComboBox.SelectedIndex = 0;
                RGTDataSetTableAdapters.BatteryTypesTableAdapter batteryTypesAdapter = new RGTDataSetTableAdapters.BatteryTypesTableAdapter();
                batteryTypesAdapter.Connection = RGTDBconnection;
                batteryTypesAdapter.ClearBeforeFill = true;
                batteryTypesAdapter.Fill(solleRioDataSet1.BatteryTypes);
                RGTDataSetTableAdapters.BackLightValuesTableAdapter backLightValuesAdapter = new RGTDataSetTableAdapters.BackLightValuesTableAdapter();
                backLightValuesAdapter.Connection = RGTDBconnection;
                backLightValuesAdapter.ClearBeforeFill = true;
                backLightValuesAdapter.Fill(solleRioDataSet1.BackLightValues);
                RGTDataSetTableAdapters.CardsTableAdapter cardsAdapter = new RGTDataSetTableAdapters.CardsTableAdapter();
                cardsAdapter.Connection = RGTDBconnection;
                cardsAdapter.ClearBeforeFill = true;
                cardsAdapter.Fill(this.solleRioDataSet1.Cards);

                RGTDataSetTableAdapters.GuardsTableAdapter guardsAdapter = new RGTDataSetTableAdapters.GuardsTableAdapter();
                guardsAdapter.Connection = RGTDBconnection;
                guardsAdapter.ClearBeforeFill = true;
                guardsAdapter.Fill(solleRioDataSet1.Guards);
                RGTDataSetTableAdapters.CheckPointsTableAdapter checkpointsAdapter = new RGTDataSetTableAdapters.CheckPointsTableAdapter();
                checkpointsAdapter.Connection = RGTDBconnection;
                checkpointsAdapter.ClearBeforeFill = true;
                checkpointsAdapter.Fill(solleRioDataSet1.CheckPoints);

                RGTDataSetTableAdapters.EventTypesTableAdapter eventTypesAdapter = new RGTDataSetTableAdapters.EventTypesTableAdapter();
                eventTypesAdapter.Connection = RGTDBconnection;
                eventTypesAdapter.ClearBeforeFill = true;
                eventTypesAdapter.Fill(this.solleRioDataSet1.EventTypes);

                RGTDataSetTableAdapters.EventsHistoryTableAdapter reviewHistoryAdptr = new RGTDataSetTableAdapters.EventsHistoryTableAdapter();
                reviewHistoryAdptr.Connection = RGTDBconnection;
                reviewHistoryAdptr.ClearBeforeFill = true;
                reviewHistoryAdptr.Fill(solleRioDataSet1.EventsHistory);

                // Items are appended to comboBox1 without clearing it first; each entry shows both
                // description lines of the guard, and button1_Click filters on its card code.
                foreach (RGTDataSet.GuardsRow gr in solleRioDataSet1.Guards.Rows)
                    comboBox1.Items.Add(new ComboGuardItem() { GuardName = string.Format("{0} {1}", gr.Description_Line_1, gr.Description_Line_2), GuardCard = gr.CardCode });
                comboBox1.ValueMember = "GuardCard";
                comboBox1.DisplayMember = "GuardName";

            }
            catch (OleDbException)
            {
                MessageBox.Show(Strings.Misc.s133, Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }



        }

        #endregion FillDataSets

        private void tourIDComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        #region DoCompareHistoryWithTour (Function)

        /// <summary>
        /// Runs after GenerateEmptyTourComparisonsSheet has filled TourComparisons: it reads all
        /// events of type 1 in the period into memory once, then walks every comparison row and
        /// lets CheckPlannedEventWithHistory update it. Progress is shown only for more than 100
        /// rows.
        /// </summary>
        private void DoCompareHistoryWithTour(int tourID, DateTime startDate, DateTime startTime, DateTime endDate, DateTime endTime, int tolerance, int deviation)
        {
            PatrolMaster3TaskProgress progressForm = null;

            OleDbConnection connection = MainForm.GetDatabaseConnection();

            OleDbCommand cmdVisits = new OleDbCommand(@"SELECT TourId, Date, TimePlanned, CardCode FROM TourComparisons", connection);
            OleDbCommand cmdCountResults = new OleDbCommand(@"SELECT Count(Date) FROM TourComparisons", connection);

            // The date comes from one picker and the time from the other; for example start date 5
            // Mar and start time 06:30:00 give 5 Mar 06:30:00.
            DateTime dateStart = new DateTime(startDate.Year, startDate.Month, startDate.Day,
                                                     startTime.Hour, startTime.Minute, startTime.Second);

            DateTime dateEnd = new DateTime(endDate.Year, endDate.Month, endDate.Day,
                                                     endTime.Hour, endTime.Minute, endTime.Second);

            // ORDER BY Date keeps the list chronological, so the first match that
            // CheckPlannedEventWithHistory finds is the earliest qualifying event.
            OleDbCommand cmdGetAccEvents = new OleDbCommand(@"SELECT Date, EventTypeId, ReaderId, CardCode, GuardOnDuty FROM EventsHistory WHERE " +
                                                           "EventTypeId=1 AND Date >=@DATESTART AND Date <=@DATEEND ORDER BY Date", connection);

            // OleDb binds parameters by position, not by name, so they must be added in the order
            // they appear in the SQL.
            cmdGetAccEvents.Parameters.Add("@DATESTART", OleDbType.Date).Value = dateStart;
            cmdGetAccEvents.Parameters.Add("@DATEEND", OleDbType.Date).Value = dateEnd;

            if (connection.State != ConnectionState.Open)
                connection.Open();

            int percentComplete = 0;
            int lastPercentComplete = 0;
            int tally = 0;

            // The row count is the progress denominator; when it is zero the visits reader yields
            // no rows, so the division inside the loop is never reached.
            int totalSteps = (int)cmdCountResults.ExecuteScalar();


            if (totalSteps > 100)
            {
                progressForm = new PatrolMaster3TaskProgress(Strings.Misc.s134, Strings.Misc.s135, BackgroundTask.GENERATING_EMPTY_COMPARISON_SHEET);
                progressForm.Show();
                progressForm.RefreshProgress(percentComplete);
            }

            // Reading all matching events into a list lets each planned visit be checked without
            // another query to the database.
            OleDbDataReader readerEvents = cmdGetAccEvents.ExecuteReader();

            List<EvHistoryRecord> lstEvHistory = new List<EvHistoryRecord>();

            //file all events reported for the selected date range into an array of objects for faster processing
            while (readerEvents.Read())
            {
                DateTime Date = readerEvents.GetDateTime(0);
                int evtypeID = readerEvents.GetInt32(1);
                string readerID = readerEvents.GetString(2);
                string cardCode = readerEvents.GetString(3);
                string guardCard = readerEvents.GetString(4);
                EvHistoryRecord tempEvent = new EvHistoryRecord(Date, evtypeID, readerID,   cardCode, guardCard);
                lstEvHistory.Add(tempEvent);
            }
            readerEvents.Close();

            OleDbDataReader readerVisits = cmdVisits.ExecuteReader();

            //## For each checkpoint card code # planned to visit during this tour #
            //check the events reported history looking for this checkpoint event reported in the time window
            //if found update the sheet with this checkpoin actual visit time.
            //goes on with the next planned visit
            while (readerVisits.Read())
            {

                //if event reported exists compare it with the planned visit for match between the earliest valid time 
                DateTime dtPlanned = readerVisits.GetDateTime(1);
                // Column 1 is Date and column 2 is TimePlanned; the visit is rebuilt from the day
                // of the first and the hour and minute of the second, dropping seconds.
                DateTime dtTime = readerVisits.GetDateTime(2);
                string cCode = readerVisits.GetString(3);
                CheckPlannedEventWithHistory(lstEvHistory, dtPlanned.Year, dtPlanned.Month, dtPlanned.Day,
                                                           dtTime.Hour, dtTime.Minute, cCode, tolerance, deviation);
                tally++;

                // Integer percent, for example tally 37 of 200 rows gives 18; the form is
                // refreshed and DoEvents runs only when that number rises, so there are at most
                // about 100 UI pumps.
                percentComplete = (tally * 100) / totalSteps;

                if (percentComplete > lastPercentComplete)
                {
                    if (progressForm != null && percentComplete <= 100)
                    {
                        progressForm.RefreshProgress(percentComplete);
                        lastPercentComplete = percentComplete;
                    }
                    Application.DoEvents();
                }
                // Every 50 rows the progress form is repainted even when the percentage has not
                // changed.
                if ((tally % 50) == 0)
                    if (progressForm != null)
                    {
                        progressForm.Refresh();
                    }
            }
            readerVisits.Close();

            // The cursor is restored through the event handler before the progress form closes.
            TourCompared(this, new TourComparedEvArgs(true));

            if (progressForm != null)
            {
                progressForm.Close();
                progressForm.Dispose();
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Finds the first event in the chronological list with the same card code whose
        /// minute-truncated time lies within tolerance + deviation minutes of the planned time. It
        /// records that event's time, guard and reader, then writes the result to the matching
        /// TourComparisons row. The scan is linear over all events for each planned visit.
        /// </summary>
        private void CheckPlannedEventWithHistory(List<EvHistoryRecord> listEvHistory, int yearPlanned, int monthPlanned, int dayPlanned, int hourPlanned, int minutePlanned,
                                                string cCode, int tolerance, int deviation)
        {
            DateTime datePlanned = new DateTime(yearPlanned, monthPlanned, dayPlanned, hourPlanned, minutePlanned, 0);

            OleDbConnection connection = MainForm.GetDatabaseConnection();

            OleDbCommand cmdUpdateVisitInfo;
            TimeSpan diff;
            // Year 1970 marks "no match found"; the branch below tests for it.
            DateTime resultTime = new DateTime(1970, 1, 1, 0, 0, 0);
            string resultGuard = string.Empty;
            string resultReader = string.Empty;
            // Starts as the not-found result and is replaced only when an event qualifies.
            string comparisonResult = Strings.Misc.s136;

            //Only the first matching reported event is recorded.
            for (int j = 0; j < listEvHistory.Count; j++)
            {

                if (listEvHistory[j].CardCode == cCode)
                {
                    DateTime dtTempHist;
                    DateTime dt = listEvHistory[j].Date;
                    // Seconds are dropped so both times compare in whole minutes, as the planned
                    // time was built.
                    dtTempHist = new DateTime(dt.Year, listEvHistory[j].Date.Month, listEvHistory[j].Date.Day, listEvHistory[j].Date.Hour, listEvHistory[j].Date.Minute, 0);
                    diff = datePlanned.Subtract(dtTempHist);

                    //if the visit time falls in the tollerance limit
                    if (Math.Abs(diff.TotalMinutes) <= tolerance)
                    {
                        resultTime = dtTempHist;
                        resultGuard = listEvHistory[j].GuardOnDuty;
                        resultReader = listEvHistory[j].ReaderId;
                        comparisonResult = Strings.Misc.s138;
                        break;
                    }
                    //if the visit time falls outside of tollerance but inside deviation range
                    if (Math.Abs(diff.TotalMinutes) <= (tolerance + deviation))
                    {
                        resultTime = dtTempHist;
                        resultGuard = listEvHistory[j].GuardOnDuty;
                        resultReader = listEvHistory[j].ReaderId;
                        comparisonResult = Strings.Misc.s137;
                        break;
                       
                    }

                }

            }


            if (connection.State != ConnectionState.Open)
                connection.Open();

            //if no match is found, table record is updated accordingly with blank data
            if (resultTime.Year == 1970)
            {
                // With no match, TimeActual is set to NULL and guard and reader become empty
                // strings. The row is found by date, planned time and card code only; TourId is
                // not part of the match because the table holds just one tour's sheet.
                cmdUpdateVisitInfo = new OleDbCommand(@"UPDATE TourComparisons SET TimeActual=NULL, GuardOnDuty=@GDONDT, Reader=@RDRID, ComparisonResult=@CMPRESLT WHERE Date=@DTTEMP AND TimePlanned = @TMPLN AND CardCode=@CCODE", connection);
                cmdUpdateVisitInfo.Parameters.Add("@GDONDT", OleDbType.Char).Value = resultGuard;
                cmdUpdateVisitInfo.Parameters.Add("@RDRID", OleDbType.Char).Value = resultReader;
                cmdUpdateVisitInfo.Parameters.Add("@CMPRESLT", OleDbType.Char).Value = comparisonResult;

                // The planned date and time go into separate parameters, matching how
                // GenerateEmptyTourComparisonsSheet stored them.
                cmdUpdateVisitInfo.Parameters.Add("@DTTEMP", OleDbType.Date).Value = datePlanned.Date;
                cmdUpdateVisitInfo.Parameters.Add("@TMPLN", OleDbType.DBTime).Value = datePlanned.TimeOfDay;
                cmdUpdateVisitInfo.Parameters.Add("@CCODE", OleDbType.Char).Value = cCode;
            }
            else
            {
                // Same parameter-order rule as above: OleDb matches these by position to the
                // placeholders in the SQL text.
                cmdUpdateVisitInfo = new OleDbCommand(@"UPDATE TourComparisons SET TimeActual=@TIMACTL, GuardOnDuty=@GDONDT, Reader=@RDRID, ComparisonResult=@CMPRESLT WHERE Date=@DTTEMP AND TimePlanned=@TMPLN AND CardCode=@CCODE", connection);
                cmdUpdateVisitInfo.Parameters.Add("@TIMACTL", OleDbType.Date).Value = resultTime;
                cmdUpdateVisitInfo.Parameters.Add("@GDONDT", OleDbType.Char).Value = resultGuard;
                cmdUpdateVisitInfo.Parameters.Add("@RDRID", OleDbType.Char).Value = resultReader;
                cmdUpdateVisitInfo.Parameters.Add("@CMPRESLT", OleDbType.Char).Value = comparisonResult;
                cmdUpdateVisitInfo.Parameters.Add("@DTTEMP", OleDbType.Date).Value = datePlanned.Date;
                cmdUpdateVisitInfo.Parameters.Add("@TMPLN", OleDbType.DBTime).Value = datePlanned.TimeOfDay;
                cmdUpdateVisitInfo.Parameters.Add("@CCODE", OleDbType.Char).Value = cCode;
            }

            cmdUpdateVisitInfo.ExecuteNonQuery();
        }
        #endregion


        #region GenerateEmptyTourComparisonsSheet --Function that generate the data in the tour comparison sheet
        /// <summary>
        /// Deletes every row in TourComparisons and writes a fresh unfilled sheet: for each
        /// calendar day from the start date to the end date it inserts one row per planned visit of
        /// the tour. It then deletes the rows planned before the start time on the first day or
        /// after the end time on the last day. It always shows and closes a progress form.
        /// </summary>
        public static void GenerateEmptyTourComparisonsSheet(int tourID, DateTime startDate, DateTime startTime, DateTime endDate, DateTime endTime)
        {
            PatrolMaster3TaskProgress progressForm = null;
            OleDbConnection connection = MainForm.GetDatabaseConnection();

            OleDbCommand cmdEmptyCheckListTable = new OleDbCommand(@"DELETE FROM TourComparisons", connection);

            OleDbCommand cmdVisits = new OleDbCommand(@"SELECT " +
                                                       "VisitDate, CardCode " +
                                                       "FROM ToursVisits " +
                                                       "WHERE TourId =@TOURID" +
                                                       " ORDER BY VisitDate", connection);
            // OleDb binds this by position; it is the only parameter in the query.
            cmdVisits.Parameters.Add("@TOURID", OleDbType.Integer).Value = tourID;

            if (connection.State != ConnectionState.Open)
                connection.Open();

            // Emptying the table first means the sheet and the later comparison only ever hold the
            // selected tour and period.
            cmdEmptyCheckListTable.ExecuteNonQuery();

            OleDbDataReader drVisits = cmdVisits.ExecuteReader();
            List<DateTime> visitTimes = new List<DateTime>();
            List<string> cardCodes = new List<string>();

            progressForm = new PatrolMaster3TaskProgress(Strings.Misc.s139, Strings.Misc.s140, BackgroundTask.GENERATING_EMPTY_COMPARISON_SHEET);
            progressForm.Show();
            progressForm.RefreshProgress(0);    

            while (drVisits.Read())
            {
                // Only the time of day of VisitDate is used below; its date part is ignored.
                visitTimes.Add(drVisits.GetDateTime(0)); // time we are supposed to visit the checkpoint
                cardCodes.Add(drVisits.GetString(1)); //association with target checkpoint
            }
            drVisits.Close();

            DateTime dStart = new DateTime(startDate.Year, startDate.Month, startDate.Day, startTime.Hour, startTime.Minute, startTime.Second);
            DateTime dEnd = new DateTime(endDate.Year, endDate.Month, endDate.Day, endTime.Hour, endTime.Minute, endTime.Second);
            

            string ccode;
            int totalSteps;


            int percentComplete = 0;
            int lastPercentComplete = 0;
            int tally = 0;

            TimeSpan diff = dStart.Subtract(dEnd);
            // Counts whole days only, while the loop also covers the end date. For 1 Mar 06:00 to
            // 3 Mar 18:00, 2.5 days becomes 2, yet three days are inserted, so the percentage goes
            // past 100; the <= 100 check below stops it at 100. A single-day period gives zero
            // steps, which the != 0 check guards against dividing by.
            totalSteps = (int)Math.Abs(diff.TotalDays) * cardCodes.Count;

            // Days are counted by date: an end time of day earlier than the start's still has its day.
            while (dStart.Date <= dEnd.Date)
            {
                int i = 0;
                foreach (DateTime visitTime in visitTimes)
                {

                    // visitTimes and cardCodes were filled together from the same reader, so index
                    // i pairs each time with its card code.
                    ccode = cardCodes[i];
                    //(TourId, Date, TimePlanned, CardCode, TimeActual, GuardOnDuty, Reader,ComparisonResult)
                    string tempSql = "INSERT INTO TourComparisons VALUES ( @TID , @DT , @TP , @CCODE, NULL,' ',' ',' ')";
                    OleDbCommand cmdInsertRecord = new OleDbCommand(tempSql, connection);
                    cmdInsertRecord.Parameters.Add("@TID", OleDbType.Integer).Value = tourID;
                    cmdInsertRecord.Parameters.Add("@DT", OleDbType.Date).Value = dStart.Date;
                    cmdInsertRecord.Parameters.Add("@TP", OleDbType.DBTime).Value = visitTime.TimeOfDay;
                    cmdInsertRecord.Parameters.Add("@CCODE", OleDbType.Char).Value = ccode;
                    cmdInsertRecord.ExecuteNonQuery();
                    i++;

                    tally++;

                    if (totalSteps != 0)
                    {
                        percentComplete = (tally * 100) / totalSteps;

                        if (percentComplete > lastPercentComplete)
                        {
                            if (progressForm != null && percentComplete <= 100)
                            {
                                progressForm.RefreshProgress(percentComplete);
                                lastPercentComplete = percentComplete;
                            }
                            Application.DoEvents();
                        }
                        if ((tally % 50) == 0)
                            if (progressForm != null)
                                progressForm.Refresh();
                    }
                }
                // A start date later than the end date makes the loop run zero times, leaving the
                // table empty.
                dStart = dStart.AddDays(1);
            }

            // On the start date, visits planned at or before the start time are removed; on the
            // end date, only visits after the end time are removed. With start 06:00 and end
            // 18:00, a 06:00 visit on the first day goes but an 18:00 visit on the last day stays.
            // When both dates are the same, both conditions apply to that one day.
            OleDbCommand cmdEmptyExcludedRecords = new OleDbCommand(@"DELETE FROM TourComparisons WHERE ((" + "TimePlanned<=@STARTTIME AND Date=@STARTDATE) OR (" + "TimePlanned>@ENDTIME AND Date=@ENDDATE))", connection);
            cmdEmptyExcludedRecords.Parameters.Add("@STARTTIME", OleDbType.DBTime).Value = startTime.TimeOfDay;
            cmdEmptyExcludedRecords.Parameters.Add("@STARTDATE", OleDbType.DBDate).Value = startDate.Date;
            cmdEmptyExcludedRecords.Parameters.Add("@ENDTIME", OleDbType.DBTime).Value = endTime.TimeOfDay;
            cmdEmptyExcludedRecords.Parameters.Add("@ENDDATE", OleDbType.DBDate).Value = endDate.Date;

            cmdEmptyExcludedRecords.ExecuteNonQuery();

            // progressForm is always created above, so it is closed without a null check here.
            progressForm.Close();
            progressForm.Dispose();
            Application.DoEvents();
        }
        #endregion GenerateEmptyTourComparisonsSheet


        /// <summary>
        /// The order matters: the sheet must be rebuilt before the comparison fills it, and the
        /// data set is refilled only after both have written to the database.
        /// </summary>
        private void compare_Click(object sender, EventArgs e)
        {
            try // try to take all the parameters from source / show error otherwise
            {
                Cursor = Cursors.WaitCursor;
                Application.DoEvents();
                this.Refresh();
                _startDate = this.comparisonPeriodStartDatePicker.Value;
                _startTime = this.comparisonPeriodStartTimePicker.Value;
                _endDate = this.comparisonPeriodEndDatePicker.Value;
                _endTime = this.comparisonPeriodEndTimePicker.Value;
                _tolerance = (int)this.toleranceNumUpDn.Value;
                _deviation = (int)this.deviationNumUpDown.Value;
                // With no tour selected, SelectedValue is null and unboxing it to int throws
                // NullReferenceException, which the catch below turns into a message box.
                _tourId = (int)this.tourIDComboBox.SelectedValue;
                GenerateEmptyTourComparisonsSheet(_tourId, _startDate, _startTime, _endDate, _endTime);
                DoCompareHistoryWithTour(_tourId, _startDate, _startTime, _endDate, _endTime, _tolerance, _deviation);

                OleDbConnection RGTDBconnection = MainForm.GetDatabaseConnection();

                RGTDataSetTableAdapters.TourComparisonsTableAdapter adap = new RGTDataSetTableAdapters.TourComparisonsTableAdapter();
                adap.Connection = RGTDBconnection;

                if (RGTDBconnection.State != ConnectionState.Open)
                    RGTDBconnection.Open();

                adap.ClearBeforeFill = true;
                // Refilling replaces the grid's rows; any filter set on the binding source stays
                // applied to the new rows.
                adap.Fill(this.solleRioDataSet1.TourComparisons);
            }

            catch (NullReferenceException)
            {
                Cursor = Cursors.Arrow;
                MessageBox.Show(Strings.Misc.s141, Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        
        }

        private void tourIDComboBox_SelectedIndexChanged_1(object sender, EventArgs e)
        {

        }

        #region cellPrint func
        /// <summary>
        /// Replaces hex card codes with names from MainForm.FindCardIdentifierName, followed by the
        /// code in decimal, and colours the result cell by outcome. Any exception is swallowed and
        /// the cell keeps its raw value, for example when a blank guard written for an unmatched
        /// visit fails to parse as hex.
        /// </summary>
        private void tourComparisonsDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            //Show checkpoint and guard names next to their card codes and highlight the comparison results
            try
            {
                if (tourComparisonsDataGridView.Columns[e.ColumnIndex].Name.Equals("Checkpoint"))
                {
                    // The stored code is hex; it is shown in decimal, padded to 13 digits, so "1A"
                    // becomes 0000000000026.
                    long ccodedec = Convert.ToInt64((string)e.Value, 16);
                    string cCode = ccodedec.ToString().PadLeft(13, '0');

                    RGTDataSet.TourComparisonsRow cv = (RGTDataSet.TourComparisonsRow)((DataRowView)tourComparisonsDataGridView.Rows[e.RowIndex].DataBoundItem).Row;
                    // The row's Date is passed along with the code; lookup kind 2 is used for
                    // checkpoints and 1 for guards below.
                    e.Value = MainForm.FindCardIdentifierName(cv.Date, (string)e.Value, 2); //to get checkpoint name from cardcode
                    if (e.Value != string.Empty)
                        e.Value = e.Value + " (" + cCode + ")";

                }
                if (tourComparisonsDataGridView.Columns[e.ColumnIndex].Name.Equals("DatePlanned"))
                {
                    e.Value = e.Value;
                }

                if (tourComparisonsDataGridView.Columns[e.ColumnIndex].Name.Equals("GuardOnDuty"))
                {
                    // The placeholder value "----------" is shown as the text s142 and is not
                    // looked up.
                    if ("----------".Equals(e.Value))
                        e.Value = Strings.Misc.s142;
                    else
                    {
                        string gCode = Convert.ToInt64((string)e.Value, 16).ToString().PadLeft(13, '0');

                        RGTDataSet.TourComparisonsRow ev1 = (RGTDataSet.TourComparisonsRow)((DataRowView)tourComparisonsDataGridView.Rows[e.RowIndex].DataBoundItem).Row;
                        e.Value = MainForm.FindCardIdentifierName(ev1.Date, (string)e.Value, 1);
                        if (e.Value != string.Empty)
                            e.Value = e.Value + " (" + gCode + ")";


                    }
                }

                // s136 (no matching event) turns red and s137 (within the deviation range only)
                // turns orange; s138 keeps the column's default green.
                if (tourComparisonsDataGridView.Columns[e.ColumnIndex].Name.Equals("ComparisonResult"))
                {
                    string cmprisonResult = (string)e.Value;
                    // Trimmed because stored text may carry trailing spaces, which would make the
                    // equality tests fail.
                    cmprisonResult = cmprisonResult.Trim();

                    if (cmprisonResult == Strings.Misc.s136)
                    {
                        e.CellStyle.BackColor = Color.Red;
                        e.CellStyle.ForeColor = Color.White;
                    }
                    if (cmprisonResult == Strings.Misc.s137)
                    {
                        e.CellStyle.BackColor = Color.Orange;
                        e.CellStyle.ForeColor = Color.White;
                    }
                }
            }
            catch (Exception)
            { }
        }
        private void tourComparisonsDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        #endregion

        private void label9_Click(object sender, EventArgs e)
        {
        }

        private void bindingNavigator1_RefreshItems(object sender, EventArgs e)
        {
        }

        private void dateTimePicker2_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds the header lines, applies the default printer settings, then hands the grid's
        /// report document and its CSV text to MainForm.ShowDocument for display.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            PrepareHeadersAndColumns();
            dataGridViewPrint1.ReportDocument.PrinterSettings = MainForm.GetDefaultPrinterSettings();
            object[] pars = { dataGridViewPrint1.ReportDocument, 100, dataGridViewPrint1.CSVText, dataGridViewPrint1 };
            MainForm.ShowDocument(pars, Text);
        }

        /// <summary>
        /// Headers come from the fields captured at the last comparison, not from the current state
        /// of the controls.
        /// </summary>
        private void PrepareHeadersAndColumns()
        {
            //Headers to be shown in the printout are added.
            dataGridViewPrint1.ReportHeaderLines.Clear();
            string cHeader = Strings.Misc.s143 + " " + MainForm.FindTourDescription(_tourId);                  
            dataGridViewPrint1.ReportHeaderLines.Add(cHeader);
            cHeader = string.Format(Strings.Misc.s144, _startDate.ToShortDateString(), _startTime.ToShortTimeString(), _endDate.ToShortDateString(), _endTime.ToShortTimeString());            
            dataGridViewPrint1.ReportHeaderLines.Add(cHeader);
            cHeader = string.Format(Strings.Misc.s145, _tolerance, _deviation);
            dataGridViewPrint1.ReportHeaderLines.Add(cHeader);

            // A filter line is added only when filtering is on and exactly one of the two kinds is
            // included; both or neither adds no line.
            if (_filterConditionSet && _compliantEventsIncluded && !_discrepantEventsIncluded)
            {
                cHeader = Strings.Misc.s146;
                dataGridViewPrint1.ReportHeaderLines.Add(cHeader);
            }

            else if (_filterConditionSet && !_compliantEventsIncluded && _discrepantEventsIncluded)
            {
                cHeader = Strings.Misc.s147;
                dataGridViewPrint1.ReportHeaderLines.Add(cHeader);
            }

            //User name is added
            dataGridViewPrint1.UserName = Strings.Misc.s148 + MainForm.UserName();
        }

        #region flags set

        /// <summary>
        /// The master checkbox enables the two kind checkboxes and re-applies the filter, clearing
        /// it when unchecked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkbox = (CheckBox)sender;
            _filterConditionSet = chkbox.Checked;
            compliantEventsChkBox.Enabled = _filterConditionSet;
            discrepantEventChkBox.Enabled = _filterConditionSet;
            SetFilter(_filterConditionSet, _compliantEventsIncluded, _discrepantEventsIncluded);

        }


        /// <summary>
        /// Builds a binding-source filter from the fragments s281 and s282, putting the
        /// always-false "(1=0)" in place of an excluded kind so the expression stays valid.
        /// Compliant only gives s281 + "OR (1=0)"; neither gives "(1=0)OR (1=0)", which hides every
        /// row.
        /// </summary>
        private void SetFilter(bool filterConditionSet, bool compliantEventsIncluded, bool discrepantEventsIncluded)
        {
            string filterString = string.Empty;
            if (!filterConditionSet)
            {
                tourComparisonsBindingSource.Filter = "";
                return;
            }

            if (compliantEventsIncluded)
            {
                filterString += Strings.Misc.s281;
            }
            else filterString += "(1=0)";

            if (discrepantEventsIncluded)
            {
                filterString += Strings.Misc.s282;
            }
            else filterString += "OR (1=0)";

            tourComparisonsBindingSource.Filter = filterString;
        }
        /// <summary>
        /// Each kind checkbox stores its flag and rebuilds the whole filter from all three flags.
        /// </summary>
        private void compliantEventsChkBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkbox = (CheckBox)sender;
            _compliantEventsIncluded = chkbox.Checked;
            SetFilter(_filterConditionSet, _compliantEventsIncluded, _discrepantEventsIncluded);
        }

        private void discrepantEventChkBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkbox = (CheckBox)sender;
            _discrepantEventsIncluded = chkbox.Checked;
            SetFilter(_filterConditionSet, _compliantEventsIncluded, _discrepantEventsIncluded);
        }

        #endregion

        private void label8_Click(object sender, EventArgs e)
        {
        }

        #region resize others
        private void CompareHistoryWithTour_SizeChanged(object sender, EventArgs e)
        {
            // Keeps these two labels 100 pixels narrower than the control as it resizes.
            label9.Width = Width - 100;
            label11.Width = Width - 100;

        }   
        #endregion

        /// <summary>
        /// Shows only rows whose GuardOnDuty starts with the selected guard's card code. This
        /// replaces any checkbox filter, while the checkbox flags stay as they were.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ComboGuardItem cgi = (ComboGuardItem)comboBox1.SelectedItem;
            if (cgi != null)
            {
                // The card code is put straight into the LIKE pattern; * is the wildcard in
                // DataView filter syntax.
                tourComparisonsBindingSource.Filter = string.Format("GuardOnDuty LIKE '{0}*'", cgi.GuardCard);
                tourComparisonsDataGridView.Refresh();
            }
            
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Clears every filter, including the one from the checkboxes, without changing the
            // checkbox states.
            tourComparisonsBindingSource.Filter = string.Empty;
        }
    }
}
