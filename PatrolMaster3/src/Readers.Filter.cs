using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Xml.Serialization;
using System.Linq;
using PatrolMaster3.Strings;
using System.Globalization;
using PatrolMasterProxy;
using PatrolMaster3.Forms;
using PatrolMaster3.GlobalEnums;

namespace PatrolMaster3
{
    public partial class Readers : UserControl
    {
        #region private methods
       
        private void SetFilter(bool dateRangeSet, bool timeRangeSet, bool eventTypesSet, bool guardsSet,
            bool checkpointsSet, bool _reads, bool _system, bool _unknown, DateTime startDate, DateTime endDate,
            DateTime startTime, DateTime endTime, CheckedListBox.CheckedItemCollection guardsSelected, CheckedListBox.CheckedItemCollection checkpointsSelected)
        {
            // Exactly one of these eight flags is true for any set of three booleans, so the
            // branch chain below always adds exactly one event-type term.
            bool onlyReads = ((_reads == true) && (_system == false) && (_unknown == false) ? true : false);
            bool onlySystem = ((_reads == false) && (_system == true) && (_unknown == false) ? true : false);
            bool onlyUnknown = ((_reads == false) && (_system == false) && (_unknown == true) ? true : false);
            bool readsSystem = ((_reads == true) && (_system == true) && (_unknown == false) ? true : false);
            bool readsUnknown = ((_reads == true) && (_system == false) && (_unknown == true) ? true : false);
            bool systemUnknown = ((_reads == false) && (_system == true) && (_unknown == true) ? true : false);
            bool allCriteria = ((_reads == true) && (_system == true) && (_unknown == true) ? true : false);
            bool noCriteria = ((_reads == false) && (_system == false) && (_unknown == false) ? true : false);

            // When no filter group is enabled, the filter is cleared and the method returns early,
            // so none of the expression below is built.
            if (dateRangeSet == false && timeRangeSet == false && eventTypesSet == false && guardsSet == false && checkpointsSet == false)
            {
                // Reset filter:
                eventsHistoryBindingSource.Filter = "";
                // Remove "reset" option from "setFilterStripButton":
                setFilterStripButton.Text = Strings.Misc.s252;
                // Return from sub
                return;
            }

            // Add "filter" option to "setFilterStripButton":
            setFilterStripButton.Text = Strings.Misc.s253;

            #region creating text for filtering
            string eventsHistoryFilterExpression = string.Empty;

            if (eventTypesSet == true)
            {
                if (onlyReads == true)
                {
                    // Reads are taken to be events of type 1 on cards whose code does not start
                    // with nine zeros. Codes that start with nine zeros are treated as system
                    // cards throughout this method.
                    eventsHistoryFilterExpression += "CardCode NOT LIKE '000000000*'";
                    eventsHistoryFilterExpression += " AND EventTypeId = 1";
                }
                else if (onlySystem == true)
                {
                    eventsHistoryFilterExpression += "CardCode LIKE '000000000*'";
                    eventsHistoryFilterExpression += " AND EventTypeId <> 100";
                }
                else if (onlyUnknown == true)
                {
                    eventsHistoryFilterExpression += "EventTypeId = 100";
                }
                else if (readsSystem == true)
                {
                    eventsHistoryFilterExpression += "EventTypeId <> 100";
                }
                else if (readsUnknown == true)
                {
                    // AND binds tighter than OR, so this reads as "EventTypeId = 100 OR
                    // (EventTypeId = 1 AND CardCode NOT LIKE ...)". Unknown events are kept
                    // whatever their card code. The brackets keep the later AND terms for both.
                    eventsHistoryFilterExpression += "(EventTypeId = 100 OR EventTypeId = 1";
                    eventsHistoryFilterExpression += " AND CardCode NOT LIKE '000000000*')";
                }
                else if (systemUnknown == true)
                {
                    // This is a bracketed OR of three terms. Any event whose type is not 1 matches, so
                    // the result is broader than system events plus unknown codes.
                    eventsHistoryFilterExpression += "(EventTypeId = 100 OR EventTypeId <> 1" +
                        " OR CardCode LIKE '000000000*')";
                }
                else if (allCriteria == true)
                {
                    eventsHistoryFilterExpression += "1=1";
                }
                else if (noCriteria == true)
                {
                    // When the event-type filter is on but no type is ticked, every row is hidden.
                    eventsHistoryFilterExpression += "1=0";
                }

            }
            else //(_eventTypesSet == false)
            {
                // "1=1" is a neutral first term, so every later clause can start with AND without
                // checking whether anything came before it.
                eventsHistoryFilterExpression += "1=1";
            }

            if (dateRangeSet == true)
            {
                // The start date is pinned to 00:00:00 and the end date to 23:59:59, so both whole
                // days are included. The #...# literal is written month first, as the filter
                // expression syntax expects, with the invariant culture's separators.
                eventsHistoryFilterExpression += string.Format(CultureInfo.InvariantCulture, " AND Date >= #{0:M/dd/yyyy 00:00:00}#" +
         " AND Date <= #{1:M/dd/yyyy 23:59:59}#", startDate, endDate);
            }
            else
            {
                // There is no leading space here, unlike the date branch. The result still parses
                // ("1=1AND 1=1"), but a term that ends in a name or a quote would run into the
                // AND.
                eventsHistoryFilterExpression += "AND 1=1";
            }

            if (timeRangeSet == true)
            {
                CultureInfo culture = CultureInfo.GetCultureInfo("en-US");
                // Keep only the fractional part of the OLE Automation date, which is the time of
                // day as a fraction of a day. Example: 14:30 gives 14.5 / 24 = 0.6041666..., and
                // 00:00 gives 0.
                double startAsDecimal = startTime.ToOADate() - (int)startTime.ToOADate();
                double endAsDecimal = endTime.ToOADate() - (int)endTime.ToOADate();

                // The number is formatted with en-US rules so the decimal separator is always a
                // period, which the filter expression parser requires; a culture that writes a
                // comma would produce an invalid expression.
                string startInEnUS = startAsDecimal.ToString(culture.NumberFormat);
                string endInEnUS = endAsDecimal.ToString(culture.NumberFormat);

                // Time is compared against day fractions, the fraction-of-day values it holds. An end time earlier than the start time matches
                // nothing, because the two bounds are joined with AND and there is no wrap past
                // midnight.
                eventsHistoryFilterExpression += string.Format(" AND Time >= {0} AND Time <= {1} ",
                    startInEnUS, endInEnUS);
            }
            else
            {
                eventsHistoryFilterExpression += "AND 1=1";
            }

            if (guardsSet == true)
            {
                // Each selected card code is added as an OR term, and the list is closed with
                // "1=0" so the trailing OR stays valid. A set guard filter with nothing checked
                // therefore reduces to 1=0 and hides every row.
                string gdscliststr = "AND (";
                foreach (var item in guardsSelected)
                {
                    // The card code is placed between single quotes as it stands, so a quote
                    // inside a code would end the literal early.
                    gdscliststr += "GuardOnDuty ='" + ((GuardCPListBoxItem)item).CardCode + "' OR ";
                }
                gdscliststr += "1=0)";

                eventsHistoryFilterExpression += gdscliststr;
            }
            else
            {
                eventsHistoryFilterExpression += "AND 1=1";
            }

            

            if (checkpointsSet == true)
            {
                // This works the same way as the guard list, but matches against CardCode, the
                // scanned card, rather than GuardOnDuty. If the checkpoint filter is not set, no
                // neutral term is added because this clause is the last one.
                string cpscliststr = "AND (";
                foreach (var item in checkpointsSelected)
                {
                    cpscliststr += "CardCode ='" + ((GuardCPListBoxItem)item).CardCode + "' OR ";
                }
                cpscliststr += "1=0)";

                eventsHistoryFilterExpression += cpscliststr;
            }
            #endregion
            
            // Setting Filter makes the binding source re-evaluate the expression right away. A
            // malformed expression throws here, not while it is being built.
            eventsHistoryBindingSource.Filter = eventsHistoryFilterExpression;
        }
        
        private void toolStripButton1_Click_2(object sender, EventArgs e)
        {
            PrepareHeadersAndColumns();

            dataGridViewPrint1.ReportDocument.PrinterSettings = MainForm.GetDefaultPrinterSettings();
            // The report's columns are up to 10.6 inches wide: they fit a landscape page only.
            dataGridViewPrint1.ReportDocument.DefaultPageSettings.Landscape = true;
            // The array order (document, document type, CSV text, print control) is what
            // ShowDocument is given. Keep this order.
            object[] prms = new object[] { dataGridViewPrint1.ReportDocument, (int)PrintOutDoctTypes.ReportDoc, dataGridViewPrint1.CSVText ,dataGridViewPrint1};
            MainForm.ShowDocument(prms, this.Text);
        }

#if OTHER_VERSION // another version's report: nothing calls it, and ReaderEventsReport is not here
        private void PreviewReport(DataGridView eventsHistoryDataGridView)
        {
            object[] prms = new object[] { eventsHistoryDataGridView, _readerId };


            // The report receives the grid and the reader id. The tab title names the reader.
            MainForm.ShowOtherTypeDocument(typeof(ReaderEventsReport), prms, string.Format("Events History of {0}", this._readerId));
        }
#endif

        private void PrepareHeadersAndColumns()
        {
            dataGridViewPrint1.ReportHeaderLines.Clear();
            string strng;

            // The printed columns and header lines depend on which event types are included. Any
            // combination other than "system only" or "reads only" leaves the column setup from
            // the previous print unchanged.
            if (_filterSet == true)
            {
                if(_dateRangeSet == true)
                {
                    strng = string.Format(Strings.Misc.s254, filterStartDate.Value.ToShortDateString(),
                        filterEndDate.Value.ToShortDateString());
                    dataGridViewPrint1.ReportHeaderLines.Add(strng);
                }
                if(_timeRangeSet == true)
                {
                    strng = string.Format(Strings.Misc.s286, filterStartTime.Value.ToShortTimeString(),
                        filterEndTime.Value.ToShortTimeString());
                    dataGridViewPrint1.ReportHeaderLines.Add(strng);
                }
                if (_systemEventsIncluded == true && _readsIncluded == false)
                {
                    dataGridViewPrint1.ReportHeader = Strings.Misc.s287;

                    // The excluded column indexes, the widths and the headers must stay in step:
                    // the widths and headers list only the columns that remain after exclusion, in
                    // grid order.
                    int[] exclPart = new int[] { 0, 4, 5, 6, 7 };
                    int[] widthsPart = new int[] { 90, 45, 700, 225 };
                    string[] text = new string[] { Strings.Misc.s256, Strings.Misc.s257, Strings.Misc.s258, Strings.Misc.s259};
                    
                    dataGridViewPrint1.ColumnsExcluded.Clear();
                    dataGridViewPrint1.ColumnWidths.Clear();
                    dataGridViewPrint1.ColumnHeaders.Clear();
                    dataGridViewPrint1.ColumnsExcluded.AddRange(exclPart);
                    dataGridViewPrint1.ColumnWidths.AddRange(widthsPart);
                    dataGridViewPrint1.ColumnHeaders.AddRange(text);

                    if (_unknownCodesIncluded == false)
                    {
                        strng = Strings.Misc.s260;
                    }
                    else
                    {
                        strng = Strings.Misc.s338;
                    }
                    dataGridViewPrint1.ReportHeaderLines.Add(strng);
                }
                else if(_systemEventsIncluded == false && _readsIncluded == true)
                {
                    int[] exclPart = new int[] { 0, 3 };
                    int[] widthsPart = new int[] { 95, 45, 184, 184, 184, 184, 184 };
                    string[] text = new string[] { Strings.Misc.s256, Strings.Misc.s257, Strings.Misc.s168, 
                        Strings.Misc.s169, Strings.Misc.s335, Strings.Misc.s336, Strings.Misc.s166};

                    dataGridViewPrint1.ColumnsExcluded.Clear();
                    dataGridViewPrint1.ColumnWidths.Clear();
                    dataGridViewPrint1.ColumnHeaders.Clear();
                    dataGridViewPrint1.ColumnsExcluded.AddRange(exclPart);
                    dataGridViewPrint1.ColumnWidths.AddRange(widthsPart);
                    dataGridViewPrint1.ColumnHeaders.AddRange(text);

                    if (_unknownCodesIncluded == false)
                    {
                        strng = Strings.Misc.s170;
                    }
                    else
                    {
                        strng = Strings.Misc.s337;
                    }
                    dataGridViewPrint1.ReportHeaderLines.Add(strng);
                }
                // since any other combination is no filter
            }
            else
            {
                int[] exclPart = new int[] { 0 };
                int[] widthsPart = new int[] { 90, 45, 155, 154, 154, 154, 154, 154 };
                string[] text = new string[] { Strings.Misc.s256, Strings.Misc.s257, Strings.Misc.s165,
                        Strings.Misc.s168, Strings.Misc.s169, Strings.Misc.s335, Strings.Misc.s336, Strings.Misc.s166};

                dataGridViewPrint1.ColumnsExcluded.Clear();
                dataGridViewPrint1.ColumnWidths.Clear();
                dataGridViewPrint1.ColumnHeaders.Clear();
                dataGridViewPrint1.ColumnsExcluded.AddRange(exclPart);
                dataGridViewPrint1.ColumnWidths.AddRange(widthsPart);
                dataGridViewPrint1.ColumnHeaders.AddRange(text);
                
                strng = Strings.Misc.s172;
                dataGridViewPrint1.ReportHeaderLines.Add(strng);
            }

            if(_guardsSet == true)
            {
                strng = Strings.Misc.s177;
                dataGridViewPrint1.ReportHeaderLines.Add(strng);
                // Guard names come from the checked items at print time, so the report shows the
                // current ticks even if the filter has not been refreshed since.
                foreach (GuardCPListBoxItem txt in checkedListBox1.CheckedItems)
                {
                    strng = "                    " + txt.GuardName;
                    dataGridViewPrint1.ReportHeaderLines.Add(strng);
                }
            }

            if(_checkpointsSet == true)
            {
                strng = Strings.Misc.s178;
                dataGridViewPrint1.ReportHeaderLines.Add(strng);
                foreach (GuardCPListBoxItem txt in checkedListBox2.CheckedItems)
                {
                    strng = "                    " + txt.GuardName;
                    dataGridViewPrint1.ReportHeaderLines.Add(strng);
                }
            }

            strng = Strings.Misc.s261 + _readerId;
            dataGridViewPrint1.ReportHeaderLines.Add(strng);
            dataGridViewPrint1.UserName =  Strings.Misc.s148 + MainForm.UserName();
        }

        private void label4_Click(object sender, EventArgs e)
        {

        }

        private void bindingNavigatorMoveNextItem_Click(object sender, EventArgs e)
        {
            // The navigator moves first, and then Current is read. At the last record MoveNext
            // does nothing, so the same reader is shown again.
            readersBindingNavigator.BindingSource.MoveNext();
            DataRowView reader = (DataRowView)(readersBindingNavigator.BindingSource.Current);
            RGTDataSet.ReadersRow readerRow = null;
            if (reader != null)
            {
                readerRow = (RGTDataSet.ReadersRow)(reader.Row);
                if (readerRow != null)
                {
                    string readerId = readerRow.ReaderId;
                    batteryTypeTextBox.Text = MainForm.FindBatteryType(readerRow.BatteryType);
                    batteryTypeTextBox.Tag = readerRow.BatteryType;
                    tourIDTextBox.Text = MainForm.FindTourDescription(readerRow.TourID);
                    tourIDTextBox.Tag = readerRow.TourID;
                    // A missing backlight value is skipped here only. The other move handlers read
                    // BackLightPct without this guard.
                    try
                    {
                        backLightPctTextBox.Text = MainForm.FindBacklightPCT(
                            readerRow.BackLightPct).ToString();
                    }
                    catch (NullReferenceException)
                    {
                    }
                }
                // DoEvents lets pending paint and input messages run before the lists are rebuilt.
                // Because of this, other handlers can run in the middle of this one.
                Application.DoEvents();
                Refresh();
            }
            this.UpdateReaderIdentificationStatus();

            RefreshGuardsList();
            RefreshLabelsList();

            // readerRow stays null when the binding source has no current row, and this line then
            // throws.
            MainForm.FindReaderOnNavigationTree(readerRow.ReaderId);
        }

        private void RefreshLabelsList()
        {
            BindingSource guardsAsLabels = new BindingSource(this.rGTDataSet1, "Labels");
            // This filters Labels down to the current reader. It depends on _readerId, which
            // RefreshGuardsList sets, so RefreshGuardsList must run first.
            guardsAsLabels.Filter = "ReaderID='" + _readerId + "'";
            this.listBox1.Items.Clear();
            this.listBox2.Items.Clear();

            foreach (RGTDataSet.GuardsRow item in this.rGTDataSet1.Guards.Rows)
            {
                int foundRow = guardsAsLabels.Find("CardCode", item.CardCode);
                // Codes that contain a run of dashes cannot be parsed as hex, so they are left out
                // of this list. They would make Convert.ToInt64 throw.
                if (item.CardCode.Contains("----------") == false)
                {
                    string txt = item.Description_Line_1.Trim() + " " + item.Description_Line_2.Trim() +
                        " (" + Convert.ToInt64(item.CardCode,16).ToString().PadLeft(13,'0') + ")";
                    GuardCPListBoxItem lbItem = new GuardCPListBoxItem(txt, item.CardCode);
                    if (foundRow != -1)
                    {
                        listBox1.Items.Add(lbItem);
                    }
                }
            }

            foreach (RGTDataSet.CheckPointsRow item in this.rGTDataSet1.CheckPoints.Rows)
            {
                int foundRow = guardsAsLabels.Find("CardCode", item.CardCode);
                if (item.CardCode.Contains("----------") == false)
                {
                    string txt = item.Description_Line_1.Trim() + " " + item.Description_Line_2.Trim() +
                        " (" + Convert.ToInt64(item.CardCode, 16).ToString().PadLeft(13, '0') + ")";
                    GuardCPListBoxItem lbItem = new GuardCPListBoxItem(txt, item.CardCode);
                    if (foundRow != -1)
                    {
                        listBox2.Items.Add(lbItem);
                    }
                }
            }
        }

        private void RefreshGuardsList()
        {
            DataRowView reader = (DataRowView)(this.readersBindingNavigator.BindingSource.Current);
            if(reader != null)
            {
                // This is the only place in this class that updates _readerId. The filter, the
                // labels list and the report title all read it afterwards.
                this._readerId = ((RGTDataSet.ReadersRow)reader.Row).ReaderId;
            }
            else
            {
                this._readerId = "";
            }

            BindingSource guardsAsLabels = new BindingSource(this.rGTDataSet1, "Labels");
            guardsAsLabels.Filter = "ReaderID='" + _readerId + "'";
            this.checkedListBox1.Items.Clear();
            this.checkedListBox2.Items.Clear();

            foreach (RGTDataSet.GuardsRow item in this.rGTDataSet1.Guards.Rows)
            {
                GuardCPListBoxItem lbItem = null;
                if (item.CardCode.Contains("----------") == false)
                {
                    lbItem = new GuardCPListBoxItem(item.Description_Line_1 + " " + item.Description_Line_2
                        + " (" + Convert.ToInt64(item.CardCode,16).ToString().PadLeft(13,'0') + ")", item.CardCode);
                }
                else
                {
                    // Dashed codes are still listed as guards, but without the numeric code,
                    // because they cannot be converted.
                    lbItem = new GuardCPListBoxItem(item.Description_Line_1 + " " + item.Description_Line_2, 
                        item.CardCode);
                }
                checkedListBox1.Items.Add(lbItem);
            }

            foreach (RGTDataSet.CheckPointsRow item in this.rGTDataSet1.CheckPoints.Rows)
            {
                // As with guards, a dashed checkpoint code is listed without the numeric code.
                GuardCPListBoxItem lbItem = new GuardCPListBoxItem(item.Description_Line_1 + " " + 
                    item.Description_Line_2 + (item.CardCode.Contains("----------") ? "" : " (" + Convert.ToInt64(item.CardCode,16).ToString().PadLeft(13,'0') + ")"), 
                    item.CardCode);
                checkedListBox2.Items.Add(lbItem);
            }
        }




        private void bindingNavigatorMovePreviousItem_Click(object sender, EventArgs e)
        {
            readersBindingNavigator.BindingSource.MovePrevious();
            DataRowView reader = (DataRowView)(readersBindingNavigator.BindingSource.Current);
            RGTDataSet.ReadersRow readerRow = null;
            if (reader != null)
            {   readerRow = (RGTDataSet.ReadersRow)(reader.Row);
                batteryTypeTextBox.Text = MainForm.FindBatteryType(readerRow.BatteryType);
                batteryTypeTextBox.Tag = readerRow.BatteryType;
                tourIDTextBox.Text = MainForm.FindTourDescription(readerRow.TourID);
                tourIDTextBox.Tag = readerRow.TourID;
                backLightPctTextBox.Text = MainForm.FindBacklightPCT(
                    readerRow.BackLightPct).ToString();
                backLightPctTextBox.Tag = readerRow.BackLightPct;
                Application.DoEvents();
                Refresh();
            }
            this.UpdateReaderIdentificationStatus();
            
            RefreshGuardsList();
            RefreshLabelsList();

            MainForm.FindReaderOnNavigationTree(readerRow.ReaderId);
        }

       

        #endregion

        #region event handling
        
        public void UpdateReaderIdentificationStatus()
        {
            DataRowView reader = (DataRowView)(this.readersBindingNavigator.BindingSource.Current);
            if (reader != null)
            {
                RGTDataSet.ReadersRow readerRow = (RGTDataSet.ReadersRow)reader.Row;
                string readerId = readerRow.ReaderId;
                // If a connected reader's configuration exists, the event is raised: offline when
                // it is a different reader, and identified with its port when it is the reader
                // shown. With no configuration, the port is closed.
                if (MainForm.PatrolReaderConfiguration != null && MainForm.PatrolReaderConfiguration.ReaderID != readerId)
                {
                    this._readerIdentifiedHandlers(this, new Patrol2ReaderIdentifiedEventArgs(false));
                    this._online = false;
                }
                else if (MainForm.PatrolReaderConfiguration != null && MainForm.PatrolReaderConfiguration.ReaderID == readerId)
                {
                    this._readerIdentifiedHandlers(this, new Patrol2ReaderIdentifiedEventArgs(MainForm.PatrolPortName, readerId));
                }
                else
                {
                    MainForm.PatrolReader.ClosePort();
                }
            }
        }

        private void bindingNavigatorMoveFirstItem_Click(object sender, EventArgs e)
        {
            readersBindingNavigator.BindingSource.MoveFirst();
            DataRowView reader = (DataRowView)(readersBindingNavigator.BindingSource.Current);
            RGTDataSet.ReadersRow readerRow = null;
            if (reader != null)
            {
                readerRow = (RGTDataSet.ReadersRow)(reader.Row);
                batteryTypeTextBox.Text = MainForm.FindBatteryType(readerRow.BatteryType);
                batteryTypeTextBox.Tag = readerRow.BatteryType;
                tourIDTextBox.Text = MainForm.FindTourDescription(readerRow.TourID);
                tourIDTextBox.Tag = readerRow.TourID;
                backLightPctTextBox.Text = MainForm.FindBacklightPCT(
                    readerRow.BackLightPct).ToString();
                backLightPctTextBox.Tag = readerRow.BackLightPct;
                Application.DoEvents();
                Refresh();
            }
            this.UpdateReaderIdentificationStatus();
            
            RefreshGuardsList();
            RefreshLabelsList();

            MainForm.FindReaderOnNavigationTree(readerRow.ReaderId);
        }

        private void bindingNavigatorMoveLastItem_Click(object sender, EventArgs e)
        {
            readersBindingNavigator.BindingSource.MoveLast();
            DataRowView reader = (DataRowView)(readersBindingNavigator.BindingSource.Current);
            RGTDataSet.ReadersRow readerRow = null;
            if (reader != null)
            {
                readerRow = (RGTDataSet.ReadersRow)(reader.Row);
                batteryTypeTextBox.Text = MainForm.FindBatteryType(readerRow.BatteryType);
                batteryTypeTextBox.Tag = readerRow.BatteryType;
                tourIDTextBox.Text = MainForm.FindTourDescription(readerRow.TourID);
                tourIDTextBox.Tag = readerRow.TourID;
                backLightPctTextBox.Text = MainForm.FindBacklightPCT(
                    readerRow.BackLightPct).ToString();
                backLightPctTextBox.Tag = readerRow.BackLightPct;
                Application.DoEvents();
                Refresh();
            }
            this.UpdateReaderIdentificationStatus();
            
            RefreshGuardsList();
            RefreshLabelsList();

            MainForm.FindReaderOnNavigationTree(readerRow.ReaderId);
        }

        private void TourIdComboBox_TextChanged(object sender, EventArgs e)
        {
            RefreshTour();
        }

        private void RefreshTour()
        {
        }

        private string[] GetRoutesDescriptionsFromName(int tourId)
        {
            List<String> backstore = new List<string>();

            OleDbConnection dbConnection = MainForm.GetDatabaseConnection();
            if (dbConnection.State != ConnectionState.Open)
            {
                dbConnection.Open();
            }
           
            // Rows are sorted by hour and then minute of the visit only, so visits on different
            // days are mixed together in time-of-day order.
            string queryString = "SELECT ToursVisits.VisitDate, Cards.CardCode, Cards.Description_Line_1, Cards.Description_Line_2 FROM Cards INNER JOIN (Tours INNER JOIN ToursVisits ON Tours.TourID = ToursVisits.TourID) ON Cards.CardCode = ToursVisits.CardCode WHERE Tours.TourId=@TOURID ORDER BY DatePart('h',ToursVisits.VisitDate), DatePart('n',ToursVisits.VisitDate) ";
            OleDbCommand cmd = new OleDbCommand(queryString, dbConnection);
            cmd.Parameters.Add("@TOURID", OleDbType.Integer).Value = tourId;
            // CloseConnection closes the shared connection when the reader is closed. The reader
            // is never closed here.
            OleDbDataReader dataReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);

            while (dataReader.Read())
            {
                DateTime visitDate = dataReader.GetDateTime(0);
                string cardCode = dataReader.GetString(1);
                string desc1 = dataReader.GetString(2);
                string desc2 = dataReader.GetString(3);

                // Each line has the form "HH:mm", seven spaces, then the description. Example:
                // 7:05 becomes "07:05".
                string itemText = visitDate.Hour.ToString().PadLeft(2, '0') + ":" + visitDate.Minute.ToString().PadLeft(2, '0') + "       " + desc1 + " " + desc2;

                backstore.Add(itemText);
            }

            return backstore.ToArray();
        }

        private void DateFilterCriteriaChanged(object sender, EventArgs e)
        {
            _dateRangeSet = this.dateRangeChkBox.Checked;
            _eventTypesSet = this.eventTypesFltChkBox.Checked;
            // Both the date and the event-type flags are re-read from their checkboxes before the
            // filter is rebuilt.
            SetFilter(_dateRangeSet, _timeRangeSet, _eventTypesSet, _guardsSet, _checkpointsSet, _readsIncluded, 
                _systemEventsIncluded, _unknownCodesIncluded,
                this.filterStartDate.Value, this.filterEndDate.Value, this.filterStartTime.Value, 
                this.filterEndTime.Value, this.checkedListBox1.CheckedItems, this.checkedListBox2.CheckedItems);
        }

        private void filterCriteriaChanged(object sender, EventArgs e)
        {
            CheckBox comboBox = (CheckBox)sender;
            // Tag is of type object, so == compares references. The match depends on the tag
            // strings being the same interned string instances.
            if(comboBox.Tag == "readEvent")
            {
                _readsIncluded = comboBox.Checked;
            }
            else if(comboBox.Tag == "systemEvent")
            {
                _systemEventsIncluded = comboBox.Checked;
            }
            else if (comboBox.Tag == "unknownCode")
            {
                _unknownCodesIncluded = comboBox.Checked;
            }

            SetFilter(_dateRangeSet, _timeRangeSet, _eventTypesSet, _guardsSet, _checkpointsSet, _readsIncluded, 
                _systemEventsIncluded, _unknownCodesIncluded,
                this.filterStartDate.Value, this.filterEndDate.Value, this.filterStartTime.Value, 
                this.filterEndTime.Value, this.checkedListBox1.CheckedItems, this.checkedListBox2.CheckedItems);
        }

        private void button1_Click_2(object sender, EventArgs e)
        {
            // This previews printDocument1, which is separate from the dataGridViewPrint1 report
            // used by the toolbar print button.
            PrintPreviewDlgSelectPrinter prv = new PrintPreviewDlgSelectPrinter();
            prv.Document = printDocument1;
            prv.ClientSize = new System.Drawing.Size(800, 600);
            prv.WindowState = FormWindowState.Maximized;
            prv.Location = new System.Drawing.Point(29, 29);
            prv.ShowDialog();
        }

        private void splitContainer2_Panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void splitContainer4_Panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void timePeriodChkBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkBox = (CheckBox)sender;

            _dateRangeSet = chkBox.Checked;

            filterStartDate.Enabled = _dateRangeSet;
            filterEndDate.Enabled = _dateRangeSet;
            SetFilter(_dateRangeSet, _timeRangeSet, _eventTypesSet, _guardsSet, _checkpointsSet, _readsIncluded,
                _systemEventsIncluded, _unknownCodesIncluded,
                this.filterStartDate.Value, this.filterEndDate.Value, this.filterStartTime.Value, 
                this.filterEndTime.Value, this.checkedListBox1.CheckedItems, this.checkedListBox2.CheckedItems);
        }

        private void eventTypesFltChkBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkBox = (CheckBox)sender;
            _eventTypesSet = chkBox.Checked;
            readsCheckBox.Enabled = _eventTypesSet;
            systEvCheckBox.Enabled = _eventTypesSet;
            unknCodeChkBx.Enabled = _eventTypesSet;
            SetFilter(_dateRangeSet, _timeRangeSet, _eventTypesSet, _guardsSet, _checkpointsSet, _readsIncluded,
                _systemEventsIncluded, _unknownCodesIncluded,
                this.filterStartDate.Value, this.filterEndDate.Value, this.filterStartTime.Value, 
                this.filterEndTime.Value, this.checkedListBox1.CheckedItems, this.checkedListBox2.CheckedItems);
        }

        private void GuardsFltChkBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkBox = (CheckBox)sender;
            _guardsSet = chkBox.Checked;
            checkedListBox1.Enabled = _guardsSet;
            SetFilter(_dateRangeSet, _timeRangeSet, _eventTypesSet, _guardsSet, _checkpointsSet, _readsIncluded,
                _systemEventsIncluded, _unknownCodesIncluded,
                this.filterStartDate.Value, this.filterEndDate.Value, this.filterStartTime.Value, 
                this.filterEndTime.Value, this.checkedListBox1.CheckedItems, this.checkedListBox2.CheckedItems);
        }

        private void checkedListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetFilter(_dateRangeSet, _timeRangeSet, _eventTypesSet, _guardsSet, _checkpointsSet, _readsIncluded,
                _systemEventsIncluded, _unknownCodesIncluded,
                this.filterStartDate.Value, this.filterEndDate.Value, this.filterStartTime.Value, 
                this.filterEndTime.Value, this.checkedListBox1.CheckedItems, this.checkedListBox2.CheckedItems);
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkBox = (CheckBox)sender;
            _checkpointsSet = chkBox.Checked;
            checkedListBox2.Enabled = _checkpointsSet;
            SetFilter(_dateRangeSet, _timeRangeSet, _eventTypesSet, _guardsSet, _checkpointsSet, _readsIncluded,
                _systemEventsIncluded, _unknownCodesIncluded,
                this.filterStartDate.Value, this.filterEndDate.Value, this.filterStartTime.Value, 
                this.filterEndTime.Value, this.checkedListBox1.CheckedItems, this.checkedListBox2.CheckedItems);
        }

        private void listBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetFilter(_dateRangeSet, _timeRangeSet, _eventTypesSet, _guardsSet, _checkpointsSet, _readsIncluded,
                _systemEventsIncluded, _unknownCodesIncluded,
                this.filterStartDate.Value, this.filterEndDate.Value, this.filterStartTime.Value, 
                this.filterEndTime.Value, this.checkedListBox1.CheckedItems, this.checkedListBox2.CheckedItems);
        }

        private void listBox2_MouseMove(object sender, MouseEventArgs e)
        {
            if (sender is ListBox)
            {
                ListBox lbx = (ListBox)sender;
                Point p = new Point(e.X, e.Y);
                int index = lbx.IndexFromPoint(p);
                int app = lbx.Items.Count;
                if (index >= 0)
                {
                    int h = index;
                    bool b = index == app - 1;
                }
            }
        }

        private void checkedListBox1_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            SetFilter(_dateRangeSet, _timeRangeSet, _eventTypesSet, _guardsSet, _checkpointsSet, _readsIncluded,
                _systemEventsIncluded, _unknownCodesIncluded,
                this.filterStartDate.Value, this.filterEndDate.Value, this.filterStartTime.Value, 
                this.filterEndTime.Value, this.checkedListBox1.CheckedItems, this.checkedListBox2.CheckedItems);
        }

        private void checkedListBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetFilter(_dateRangeSet, _timeRangeSet, _eventTypesSet, _guardsSet, _checkpointsSet, _readsIncluded, 
                _systemEventsIncluded, _unknownCodesIncluded,
                this.filterStartDate.Value, this.filterEndDate.Value, this.filterStartTime.Value, 
                this.filterEndTime.Value, this.checkedListBox1.CheckedItems, this.checkedListBox2.CheckedItems);
        }

        private void toolStripButton2_Click_1(object sender, EventArgs e)
        {
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkBox = (CheckBox)sender;

            _timeRangeSet = chkBox.Checked;

            filterStartTime.Enabled = _timeRangeSet;
            filterEndTime.Enabled = _timeRangeSet;
            SetFilter(_dateRangeSet, _timeRangeSet, _eventTypesSet, _guardsSet, _checkpointsSet, _readsIncluded,
                _systemEventsIncluded, _unknownCodesIncluded,
                this.filterStartDate.Value, this.filterEndDate.Value, this.filterStartTime.Value, 
                this.filterEndTime.Value, this.checkedListBox1.CheckedItems, this.checkedListBox2.CheckedItems);
        }

        private void filterStartTime_ValueChanged(object sender, EventArgs e)
        {
            _timeRangeSet = this.timeRangeChkBox.Checked;
            SetFilter(_dateRangeSet, _timeRangeSet, _eventTypesSet, _guardsSet, _checkpointsSet, _readsIncluded,
                _systemEventsIncluded, _unknownCodesIncluded,
                this.filterStartDate.Value, this.filterEndDate.Value, this.filterStartTime.Value, 
                this.filterEndTime.Value, this.checkedListBox1.CheckedItems, this.checkedListBox2.CheckedItems);
        }

        private void filterEndTime_ValueChanged(object sender, EventArgs e)
        {
            _timeRangeSet = this.timeRangeChkBox.Checked;
            SetFilter(_dateRangeSet, _timeRangeSet, _eventTypesSet, _guardsSet, _checkpointsSet, _readsIncluded,
                _systemEventsIncluded, _unknownCodesIncluded,
                this.filterStartDate.Value, this.filterEndDate.Value, this.filterStartTime.Value, 
                this.filterEndTime.Value, this.checkedListBox1.CheckedItems, this.checkedListBox2.CheckedItems);
        }

        private void addLoginRecords()
        {
            OleDbConnection dbConnection = MainForm.GetDatabaseConnection(); 
            OleDbCommand cmdSql = new OleDbCommand(
                "SELECT Date, Time, EventTypeId, ReaderId, CardCode, GuardOnDuty " + 
                "From EventsHistory ORDER By Date", dbConnection);
            OleDbCommand cmdSql2 = null;
            
            if (dbConnection.State != ConnectionState.Open)
            {
                dbConnection.Open();
            }
            OleDbDataReader rd = cmdSql.ExecuteReader();

            // The first row only seeds lastGuard. An empty table has nothing to add.
            if (!rd.Read())
            {
                rd.Close();
                return;
            }
            string lastGuard = rd.GetString(5);
            string currGuard = string.Empty;

            while (rd.Read())
            {
                currGuard = rd.GetString(5);
                if(currGuard != lastGuard)
                {
                   // The inserted record is dated five minutes before the first event of the new
                   // guard, so it sorts ahead of that event.
                   DateTime shift = rd.GetDateTime(0).AddMinutes(-5);
                   string reader = rd.GetString(3);

                   // The inserts run while the reader from the same connection is still open. The
                   // VALUES list follows the table's column order: the new guard's card read on the
                   // reader, with that guard on duty.
                   cmdSql2 = new OleDbCommand("INSERT INTO EventsHistory VALUES(@EVTDATE, @EVTTIME, 1, @RDRID, @CURGDONDTY, @GDONDTY)", 
                        dbConnection);

                   cmdSql2.Parameters.Add("@EVTDATE", OleDbType.Date).Value = shift;
                   // The time is stored as a fraction of a day, as the filter above compares it.
                   cmdSql2.Parameters.Add("@EVTTIME", OleDbType.Double).Value = shift.TimeOfDay.TotalDays;
                   cmdSql2.Parameters.Add("@RDRID", OleDbType.Char).Value = reader;
                   cmdSql2.Parameters.Add("@CURGDONDTY", OleDbType.Char).Value = currGuard;
                   cmdSql2.Parameters.Add("@GDONDTY", OleDbType.Char).Value = currGuard;

                   cmdSql2.ExecuteNonQuery();
                }
                // lastGuard always takes the current guard, so a record is inserted only where the
                // guard on duty changes between two consecutive rows in date order.
                lastGuard = currGuard;
            }
            rd.Close();
        }
              
        #endregion
    }
}
