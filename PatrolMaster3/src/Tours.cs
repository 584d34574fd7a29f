/*
 * Edits tours and their timed checkpoint visits in two grids, bound through BindingSources to one
 * RGTDataSet. Each change of current tour refilters the visits to that tour's id. Edits stay in
 * the data set until Save checks every row, writes through the table adapters, refills and has
 * MainForm reload. Grid handlers keep checkpoint codes and visit times in their stored form.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using PatrolMaster3.RGTDataSetTableAdapters;

namespace PatrolMaster3
{
    /// <summary>
    /// The tours (but the hidden default tour 1) and the planned visits of the current one: the
    /// time of day and the checkpoint. Changes are kept with Save.
    /// </summary>
    public class Tours : UserControl
    {
        private readonly RGTDataSet _data = new RGTDataSet();
        private readonly ToursTableAdapter _toursAdapter = new ToursTableAdapter();
        private readonly ToursVisitsTableAdapter _visitsAdapter = new ToursVisitsTableAdapter();
        private readonly CheckPointsTableAdapter _checkPointsAdapter = new CheckPointsTableAdapter();
        private readonly BindingSource _tours = new BindingSource();
        private readonly BindingSource _visits = new BindingSource();
        private readonly DataGridView _toursGrid = new DataGridView();
        private readonly DataGridView _visitsGrid = new DataGridView();
        /// <summary>
        /// Every visit time is stored on this day, the OLE Automation zero date, so only the time
        /// of day matters. AddVisit uses its midnight.
        /// </summary>
        private static readonly DateTime VisitDay = new DateTime(1899, 12, 30);

        public Tours()
        {
            // Permissions are read once here, so each toolbar item keeps the Enabled state it had
            // when the control was built.
            string[] permissions = MainForm.GetOperatorPermissions();
            ToolStrip tools = new ToolStrip();
            tools.Items.Add("Add Tour", null, delegate { AddTour(); }).Enabled = Permissions.ContainsCommand(permissions, PermisionsConsts.View_Tours_Add_Tours);
            tools.Items.Add("Add Visit", null, delegate { AddVisit(); }).Enabled = Permissions.ContainsCommand(permissions, PermisionsConsts.View_Tours_Add_ToursVisits);
            tools.Items.Add("Copy Visits", null, delegate { CopyVisits(); }).Enabled = Permissions.ContainsCommand(permissions, PermisionsConsts.View_Tours_Add_CopyPatterns);
            tools.Items.Add("Save", null, delegate { Save(); }).Enabled = Permissions.ContainsCommand(permissions, PermisionsConsts.View_Tours_Edit);
            tools.Items.Add("Delete", null, delegate { Delete(); }).Enabled = Permissions.ContainsCommand(permissions, PermisionsConsts.View_Tours_Delete);
            tools.Items.Add("Print Report", null, delegate { MainForm.ShowToursReport(); }).Enabled = Permissions.ContainsCommand(permissions, PermisionsConsts.View_Tours_PrintReport);
            _tours.DataSource = _data;
            _tours.DataMember = "Tours";
            _tours.Filter = "TourID <> 1";
            _tours.CurrentChanged += delegate { FilterVisits(); };
            _visits.DataSource = _data;
            _visits.DataMember = "ToursVisits";
            SetUpGrid(_toursGrid, _tours, DockStyle.Fill);
            SetUpGrid(_visitsGrid, _visits, DockStyle.Bottom);
            _visitsGrid.Height = 200;
            AddColumn(_toursGrid, new DataGridViewTextBoxColumn(), "TourID").ReadOnly = true;
            foreach (string property in new[] { "Description", "Comment1", "Comment2", "Comment3", "Comment4" })
            {
                AddColumn(_toursGrid, new DataGridViewTextBoxColumn(), property);
            }
            AddColumn(_visitsGrid, new DataGridViewTextBoxColumn(), "VisitDate").DefaultCellStyle.Format = "HH:mm";
            // The combo stores CardCode and lists checkpoints by Description_Line_1, taken from
            // the CheckPoints table that FillDataSets fills.
            DataGridViewComboBoxColumn checkpoint = (DataGridViewComboBoxColumn)AddColumn(_visitsGrid, new DataGridViewComboBoxColumn(), "CardCode");
            checkpoint.DataSource = _data.CheckPoints;
            checkpoint.DisplayMember = "Description_Line_1";
            checkpoint.ValueMember = "CardCode";
            // A value the grid cannot show or parse, such as a code missing from CheckPoints, is
            // ignored instead of thrown.
            _visitsGrid.DataError += delegate(object sender, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; };
            // Mono's combo cell stores the shown description; the chosen checkpoint's code is kept.
            _visitsGrid.CellValueChanged += delegate(object sender, DataGridViewCellEventArgs e)
            {
                ComboBox box = _visitsGrid.EditingControl as ComboBox;
                // Writing the cell raises CellValueChanged again. The Equals test makes that
                // second pass do nothing once the code is stored.
                if (box != null && box.SelectedValue != null && !box.SelectedValue.Equals(_visitsGrid[e.ColumnIndex, e.RowIndex].Value))
                {
                    _visitsGrid[e.ColumnIndex, e.RowIndex].Value = box.SelectedValue;
                }
            };
            // Mono's combo cell shows the stored code, and its edit the first checkpoint; Windows
            // shows the visit's checkpoint by its description.
            _visitsGrid.EditingControlShowing += delegate(object sender, DataGridViewEditingControlShowingEventArgs e)
            {
                if (e.Control is ComboBox)
                {
                    ((ComboBox)e.Control).SelectedValue = _visitsGrid.CurrentCell.Value;
                }
            };
            _visitsGrid.CellFormatting += delegate(object sender, DataGridViewCellFormattingEventArgs e)
            {
                // Only string values in the checkpoint column are looked up, by CheckPoints'
                // primary key. A matching row shows its Description_Line_1; an unknown code finds
                // null and shows as stored.
                DataRow point = e.ColumnIndex == checkpoint.Index && e.Value is string ? _data.CheckPoints.Rows.Find(e.Value) : null;
                if (point != null)
                {
                    e.Value = point["Description_Line_1"];
                    e.FormattingApplied = true;
                }
            };
            // Mono parses an emptied time into the minimum date; Windows stores no time. A typed
            // time keeps the day that every visit is stored on.
            _visitsGrid.CellValueChanged += delegate(object sender, DataGridViewCellEventArgs e)
            {
                object value = _visitsGrid[e.ColumnIndex, e.RowIndex].Value;
                // Turning the minimum date into DBNull lets Save's VisitDate IS NULL check catch
                // the empty time.
                if (DateTime.MinValue.Equals(value))
                {
                    _visitsGrid[e.ColumnIndex, e.RowIndex].Value = DBNull.Value;
                }
                else if (value is DateTime && ((DateTime)value).Date != VisitDay)
                {
                    // Example: 07:30 parsed onto another day becomes 07:30 on VisitDay. This write
                    // raises CellValueChanged again, and the second pass sees VisitDay and stops.
                    _visitsGrid[e.ColumnIndex, e.RowIndex].Value = VisitDay + ((DateTime)value).TimeOfDay;
                }
            };
            // Docking runs from the last added control: the toolbar takes the top, the visits grid
            // the bottom, and the tours grid fills the rest.
            Controls.Add(_toursGrid);
            Controls.Add(_visitsGrid);
            Controls.Add(tools);
            FillDataSets();
        }

        private static void SetUpGrid(DataGridView grid, BindingSource source, DockStyle dock)
        {
            grid.Dock = dock;
            // Only the columns added below are shown, and rows come only from AddTour, AddVisit
            // and CopyVisits.
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;
            grid.DataSource = source;
        }

        private static DataGridViewColumn AddColumn(DataGridView grid, DataGridViewColumn column, string property)
        {
            column.Name = property;
            column.HeaderText = property;
            column.DataPropertyName = property;
            grid.Columns.Add(column);
            return column;
        }

        public void FillDataSets()
        {
            OleDbConnection connection = MainForm.GetDatabaseConnection();
            _toursAdapter.Connection = connection;
            _visitsAdapter.Connection = connection;
            _checkPointsAdapter.Connection = connection;
            // With constraint checks off, the tables fill one at a time, and visits may refer to
            // rows that are absent.
            _data.EnforceConstraints = false;
            _checkPointsAdapter.Fill(_data.CheckPoints);
            _toursAdapter.Fill(_data.Tours);
            _visitsAdapter.Fill(_data.ToursVisits);
            FilterVisits();
        }

        public void LocateRecord(int tourId)
        {
            _tours.Position = _tours.Find("TourID", tourId);
            // Mono raises no CurrentChanged when a first tour comes into the empty list.
            FilterVisits();
        }

        private RGTDataSet.ToursRow CurrentTour
        {
            get { return _tours.Current == null ? null : (RGTDataSet.ToursRow)((DataRowView)_tours.Current).Row; }
        }

        /// <summary>
        /// The visits come from the file in time order: a sort of the bound list would move the
        /// row that Mono's grid still edits.
        /// </summary>
        private void FilterVisits()
        {
            // Example: current tour 5 gives "TourID = 5". With no tour the filter is "TourID = 0",
            // which matches no tour numbered by NextId, since it starts at 1.
            _visits.Filter = "TourID = " + (CurrentTour == null ? 0 : CurrentTour.TourID);
        }

        private static int NextId(DataTable table, string column)
        {
            // MAX runs over the whole table, hidden rows included. An empty table gives DBNull and
            // so 1; a maximum of 7 gives 8.
            object max = table.Compute("MAX(" + column + ")", string.Empty);
            return max is DBNull ? 1 : Convert.ToInt32(max) + 1;
        }

        private RGTDataSet.ToursRow AddTour()
        {
            RGTDataSet.ToursRow tour = (RGTDataSet.ToursRow)_data.Tours.NewRow();
            tour.TourID = NextId(_data.Tours, "TourID");
            tour.Description = string.Empty;
            _data.Tours.Rows.Add(tour);
            LocateRecord(tour.TourID);
            return tour;
        }

        private void AddVisit()
        {
            // A visit needs a tour and starts at the first checkpoint, so with no checkpoints
            // nothing is added.
            if (CurrentTour == null || _data.CheckPoints.Rows.Count == 0)
            {
                return;
            }
            // The values go in by column position: id, TourID, VisitDate at midnight of VisitDay,
            // and CardCode.
            _data.ToursVisits.Rows.Add(NextId(_data.ToursVisits, "ToursVisitId"), CurrentTour.TourID, VisitDay, _data.CheckPoints[0].CardCode);
        }

        /// <summary>
        /// A new tour with the visits of the current one.
        /// </summary>
        private void CopyVisits()
        {
            RGTDataSet.ToursRow source = CurrentTour;
            if (source == null)
            {
                return;
            }
            DataRow[] visits = _data.ToursVisits.Select("TourID = " + source.TourID);
            RGTDataSet.ToursRow copy = AddTour();
            // The copy takes the source's description so it passes Save's check. Nothing reaches
            // the file until Save.
            copy.Description = source.Description;
            foreach (RGTDataSet.ToursVisitsRow visit in visits)
            {
                _data.ToursVisits.Rows.Add(NextId(_data.ToursVisits, "ToursVisitId"), copy.TourID, visit.VisitDate, visit.CardCode);
            }
        }

        private void Save()
        {
            // Mono does not implement Validate: the grids end their edits, and a time that does
            // not parse is dropped.
            _toursGrid.EndEdit();
            // EndEdit returns false when the edited value cannot be committed. CancelEdit then
            // puts back the cell's earlier value.
            if (!_visitsGrid.EndEdit())
            {
                _visitsGrid.CancelEdit();
            }
            // The current tour id is taken before the refill so LocateRecord can return to it.
            int tourId = CurrentTour == null ? 0 : CurrentTour.TourID;
            _tours.EndEdit();
            _visits.EndEdit();
            try
            {
                // The checks read every non-deleted row, not just the shown ones, and the first
                // failure stops before anything is written.
                if (_data.Tours.Select("Description IS NULL OR Description = ''").Length > 0)
                {
                    throw new TourDescriptionIsNullException();
                }
                if (_data.ToursVisits.Select("CardCode IS NULL").Length > 0)
                {
                    throw new Patrol2CheckPointIsEmptyException();
                }
                if (_data.ToursVisits.Select("VisitDate IS NULL").Length > 0)
                {
                    throw new Patrol2TimeOfVisitIsEmptyException();
                }
                // Tours go first, so a new tour's row is written before the visits that carry its
                // TourID.
                _toursAdapter.Update(_data.Tours);
                _visitsAdapter.Update(_data.ToursVisits);
            }
            catch (OleDbException ex)
            {
                // After a database error the message is shown and the code still goes on to refill
                // and reload.
                MessageBox.Show(ex.Message);
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message);
                // An ApplicationException returns before the refill, leaving the edits in the data
                // set to be corrected.
                return;
            }
            // The local tables are refilled and the earlier tour made current again. Then MainForm
            // drops and reloads its data and tree view.
            FillDataSets();
            LocateRecord(tourId);
            MainForm.UnloadAllData();
            MainForm.FillDataSets();
            MainForm.UpdateTreeView();
        }

        /// <summary>
        /// Deletes the selected visit, or else the current tour with its visits.
        /// </summary>
        private void Delete()
        {
            // Focus decides: only while the visits grid holds it is a single visit removed.
            if (_visitsGrid.ContainsFocus && _visits.Current != null)
            {
                // An edit that is not a time would stay on screen: it is dropped.
                _visitsGrid.CancelEdit();
                _visitsGrid.EndEdit();
                _visits.RemoveCurrent();
            }
            else if (CurrentTour != null)
            {
                // The tour's visits are marked deleted along with it, so Save removes them from
                // the file too.
                foreach (DataRow visit in _data.ToursVisits.Select("TourID = " + CurrentTour.TourID))
                {
                    visit.Delete();
                }
                CurrentTour.Delete();
            }
            // A delete is written at once through Save. If Save's checks fail, the rows stay
            // marked deleted in the data set.
            Save();
        }
    }
}
