/*
 * A user control that lists tour visit rows in a grid, shows readable tour and card names in place
 * of their stored values, and prepares a grid printer for the report. rGTDataSet1 is the shared
 * state: its ToursVisits table feeds the binding source, which feeds both the grid and the
 * navigator. On Load, the control opens the connection MainForm provides, fills ToursVisits and
 * Cards, sets the print layout and hands the printer to MainForm. The navigator's save button
 * writes grid edits back through the toursVisitsTableAdapter field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace PatrolMaster3
{
    public class ToursReport : UserControl
    {
        private IContainer components;
        private RGTDataSet rGTDataSet1;
        private BindingSource toursVisitsBindingSource;
        /// <summary>
        /// Only the save handler uses this adapter, for Update; Load fills the table through a
        /// separate adapter it creates.
        /// </summary>
        private RGTDataSetTableAdapters.ToursVisitsTableAdapter toursVisitsTableAdapter;
        private BindingNavigator toursVisitsBindingNavigator;
        private ToolStripButton bindingNavigatorAddNewItem;
        private ToolStripLabel bindingNavigatorCountItem;
        private ToolStripButton bindingNavigatorDeleteItem;
        private ToolStripButton bindingNavigatorMoveFirstItem;
        private ToolStripButton bindingNavigatorMovePreviousItem;
        private ToolStripSeparator bindingNavigatorSeparator;
        private ToolStripTextBox bindingNavigatorPositionItem;
        private ToolStripSeparator bindingNavigatorSeparator1;
        private ToolStripButton bindingNavigatorMoveNextItem;
        private ToolStripButton bindingNavigatorMoveLastItem;
        private ToolStripSeparator bindingNavigatorSeparator2;
        private ToolStripButton toursVisitsBindingNavigatorSaveItem;
        private DataGridView toursVisitsDataGridView;
        private DataGridViewTextBoxColumn TourId;
        /// <summary>
        /// The headers, widths and user name set on it in InitializeComponent are replaced by
        /// PrepareHeadersAndColumns when the control loads.
        /// </summary>
        private DataGridViewPrint dataGridViewPrint1;
        private DataGridViewTextBoxColumn tourID1;
        private DataGridViewTextBoxColumn visitDateDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn cardCode;

        private string _tourDescription = string.Empty;

        public ToursReport()
        {
            InitializeComponent();
            // Mono's grid drops the bound rows behind its new-row line; a report takes no new rows.
            toursVisitsDataGridView.AllowUserToAddRows = false;
        }

        /// <summary>
        /// The binding source and navigator were built with components as their container, so
        /// disposing components releases them; base.Dispose handles the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit and SuspendLayout at the top pair with EndInit and ResumeLayout at the end, so
        /// the properties are applied as one batch. AutoGenerateColumns is off, so only the three
        /// declared columns appear, bound through DataPropertyName. The visit date uses format "t",
        /// which shows only the time.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ToursReport));
            DataGridViewCellStyle visitDateCellStyle = new DataGridViewCellStyle();
            rGTDataSet1 = new RGTDataSet();
            toursVisitsBindingSource = new BindingSource(components);
            toursVisitsTableAdapter = new RGTDataSetTableAdapters.ToursVisitsTableAdapter();
            toursVisitsBindingNavigator = new BindingNavigator(components);
            bindingNavigatorAddNewItem = new ToolStripButton();
            bindingNavigatorCountItem = new ToolStripLabel();
            bindingNavigatorDeleteItem = new ToolStripButton();
            bindingNavigatorMoveFirstItem = new ToolStripButton();
            bindingNavigatorMovePreviousItem = new ToolStripButton();
            bindingNavigatorSeparator = new ToolStripSeparator();
            bindingNavigatorPositionItem = new ToolStripTextBox();
            bindingNavigatorSeparator1 = new ToolStripSeparator();
            bindingNavigatorMoveNextItem = new ToolStripButton();
            bindingNavigatorMoveLastItem = new ToolStripButton();
            bindingNavigatorSeparator2 = new ToolStripSeparator();
            toursVisitsBindingNavigatorSaveItem = new ToolStripButton();
            toursVisitsDataGridView = new DataGridView();
            tourID1 = new DataGridViewTextBoxColumn();
            visitDateDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            cardCode = new DataGridViewTextBoxColumn();
            dataGridViewPrint1 = new DataGridViewPrint();
            ((ISupportInitialize)rGTDataSet1).BeginInit();
            ((ISupportInitialize)toursVisitsBindingSource).BeginInit();
            ((ISupportInitialize)toursVisitsBindingNavigator).BeginInit();
            toursVisitsBindingNavigator.SuspendLayout();
            ((ISupportInitialize)toursVisitsDataGridView).BeginInit();
            SuspendLayout();
            //
            // rGTDataSet1
            //
            rGTDataSet1.DataSetName = "RGTDataSet";
            rGTDataSet1.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            //
            // toursVisitsBindingSource
            //
            toursVisitsBindingSource.DataMember = "ToursVisits";
            toursVisitsBindingSource.DataSource = rGTDataSet1;
            //
            // toursVisitsTableAdapter
            //
            toursVisitsTableAdapter.ClearBeforeFill = true;
            //
            // toursVisitsBindingNavigator
            //
            toursVisitsBindingNavigator.AddNewItem = bindingNavigatorAddNewItem;
            toursVisitsBindingNavigator.BindingSource = toursVisitsBindingSource;
            toursVisitsBindingNavigator.CountItem = bindingNavigatorCountItem;
            toursVisitsBindingNavigator.DeleteItem = bindingNavigatorDeleteItem;
            toursVisitsBindingNavigator.Items.AddRange(new ToolStripItem[]
            {
                bindingNavigatorMoveFirstItem,
                bindingNavigatorMovePreviousItem,
                bindingNavigatorSeparator,
                bindingNavigatorPositionItem,
                bindingNavigatorCountItem,
                bindingNavigatorSeparator1,
                bindingNavigatorMoveNextItem,
                bindingNavigatorMoveLastItem,
                bindingNavigatorSeparator2,
                bindingNavigatorAddNewItem,
                bindingNavigatorDeleteItem,
                toursVisitsBindingNavigatorSaveItem
            });
            resources.ApplyResources(toursVisitsBindingNavigator, "toursVisitsBindingNavigator");
            toursVisitsBindingNavigator.MoveFirstItem = bindingNavigatorMoveFirstItem;
            toursVisitsBindingNavigator.MoveLastItem = bindingNavigatorMoveLastItem;
            toursVisitsBindingNavigator.MoveNextItem = bindingNavigatorMoveNextItem;
            toursVisitsBindingNavigator.MovePreviousItem = bindingNavigatorMovePreviousItem;
            toursVisitsBindingNavigator.Name = "toursVisitsBindingNavigator";
            toursVisitsBindingNavigator.PositionItem = bindingNavigatorPositionItem;
            //
            // bindingNavigatorAddNewItem
            //
            bindingNavigatorAddNewItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(bindingNavigatorAddNewItem, "bindingNavigatorAddNewItem");
            bindingNavigatorAddNewItem.Name = "bindingNavigatorAddNewItem";
            //
            // bindingNavigatorCountItem
            //
            bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            resources.ApplyResources(bindingNavigatorCountItem, "bindingNavigatorCountItem");
            //
            // bindingNavigatorDeleteItem
            //
            bindingNavigatorDeleteItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(bindingNavigatorDeleteItem, "bindingNavigatorDeleteItem");
            bindingNavigatorDeleteItem.Name = "bindingNavigatorDeleteItem";
            //
            // bindingNavigatorMoveFirstItem
            //
            bindingNavigatorMoveFirstItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(bindingNavigatorMoveFirstItem, "bindingNavigatorMoveFirstItem");
            bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            //
            // bindingNavigatorMovePreviousItem
            //
            bindingNavigatorMovePreviousItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(bindingNavigatorMovePreviousItem, "bindingNavigatorMovePreviousItem");
            bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            //
            // bindingNavigatorSeparator
            //
            bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            resources.ApplyResources(bindingNavigatorSeparator, "bindingNavigatorSeparator");
            //
            // bindingNavigatorPositionItem
            //
            resources.ApplyResources(bindingNavigatorPositionItem, "bindingNavigatorPositionItem");
            bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            //
            // bindingNavigatorSeparator1
            //
            bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            resources.ApplyResources(bindingNavigatorSeparator1, "bindingNavigatorSeparator1");
            //
            // bindingNavigatorMoveNextItem
            //
            bindingNavigatorMoveNextItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(bindingNavigatorMoveNextItem, "bindingNavigatorMoveNextItem");
            bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            //
            // bindingNavigatorMoveLastItem
            //
            bindingNavigatorMoveLastItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(bindingNavigatorMoveLastItem, "bindingNavigatorMoveLastItem");
            bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            //
            // bindingNavigatorSeparator2
            //
            bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            resources.ApplyResources(bindingNavigatorSeparator2, "bindingNavigatorSeparator2");
            //
            // toursVisitsBindingNavigatorSaveItem
            //
            toursVisitsBindingNavigatorSaveItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(toursVisitsBindingNavigatorSaveItem, "toursVisitsBindingNavigatorSaveItem");
            toursVisitsBindingNavigatorSaveItem.Name = "toursVisitsBindingNavigatorSaveItem";
            toursVisitsBindingNavigatorSaveItem.Click += new EventHandler(toursVisitsBindingNavigatorSaveItem_Click);
            //
            // toursVisitsDataGridView
            //
            toursVisitsDataGridView.AutoGenerateColumns = false;
            toursVisitsDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            toursVisitsDataGridView.Columns.AddRange(new DataGridViewColumn[]
            {
                tourID1,
                visitDateDataGridViewTextBoxColumn,
                cardCode
            });
            toursVisitsDataGridView.DataSource = toursVisitsBindingSource;
            resources.ApplyResources(toursVisitsDataGridView, "toursVisitsDataGridView");
            toursVisitsDataGridView.Name = "toursVisitsDataGridView";
            toursVisitsDataGridView.CellFormatting += new DataGridViewCellFormattingEventHandler(toursVisitsDataGridView_CellFormatting);
            //
            // tourID1
            //
            tourID1.DataPropertyName = "TourID";
            resources.ApplyResources(tourID1, "tourID1");
            tourID1.Name = "tourID1";
            //
            // visitDateDataGridViewTextBoxColumn
            //
            visitDateDataGridViewTextBoxColumn.DataPropertyName = "VisitDate";
            visitDateCellStyle.Format = "t";
            visitDateCellStyle.NullValue = null;
            visitDateDataGridViewTextBoxColumn.DefaultCellStyle = visitDateCellStyle;
            resources.ApplyResources(visitDateDataGridViewTextBoxColumn, "visitDateDataGridViewTextBoxColumn");
            visitDateDataGridViewTextBoxColumn.Name = "visitDateDataGridViewTextBoxColumn";
            //
            // cardCode
            //
            cardCode.DataPropertyName = "CardCode";
            resources.ApplyResources(cardCode, "cardCode");
            cardCode.Name = "cardCode";
            //
            // dataGridViewPrint1
            //
            dataGridViewPrint1.ColumnAccompaniedWithRealDBValues = (List<int>)resources.GetObject("dataGridViewPrint1.ColumnAccompaniedWithRealDBValues");
            resources.ApplyResources(dataGridViewPrint1, "dataGridViewPrint1");
            dataGridViewPrint1.ColumnsExcluded = (List<int>)resources.GetObject("dataGridViewPrint1.ColumnsExcluded");
            dataGridViewPrint1.ColumnWidths = (List<int>)resources.GetObject("dataGridViewPrint1.ColumnWidths");
            dataGridViewPrint1.NoRowPerPage = 49.8;
            dataGridViewPrint1.ReportDataView = toursVisitsDataGridView;
            dataGridViewPrint1.ReportHeader = null;
            dataGridViewPrint1.RowHeight = 19;
            dataGridViewPrint1.UserName = Strings.Misc.s278;
            //
            // ToursReport
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(toursVisitsDataGridView);
            Controls.Add(toursVisitsBindingNavigator);
            Name = "ToursReport";
            Load += new EventHandler(ToursReport_Load);
            ((ISupportInitialize)rGTDataSet1).EndInit();
            ((ISupportInitialize)toursVisitsBindingSource).EndInit();
            ((ISupportInitialize)toursVisitsBindingNavigator).EndInit();
            toursVisitsBindingNavigator.ResumeLayout(false);
            toursVisitsBindingNavigator.PerformLayout();
            ((ISupportInitialize)toursVisitsDataGridView).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private void toursVisitsBindingNavigatorSaveItem_Click(object sender, EventArgs e)
        {
            // Validate and EndEdit push a pending grid edit into its data row first; without them,
            // the row still being edited is left out of Update.
            Validate();
            toursVisitsBindingSource.EndEdit();
            // Update sends the table's added, changed and deleted rows to the database.
            toursVisitsTableAdapter.Update(rGTDataSet1.ToursVisits);
        }

        private void toursVisitsDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Any lookup or cast failure leaves the cell showing its raw value instead of breaking
            // grid painting; a new row with DBNull in TourID ends up here.
            try
            {
                // Columns are matched by Name, so renaming tourID1 or cardCode drops the readable
                // names without any error.
                string columnName = toursVisitsDataGridView.Columns[e.ColumnIndex].Name;
                if (columnName.Equals("tourID1"))
                {
                    // Changing e.Value alters only the displayed text; the row keeps the numeric
                    // TourID.
                    e.Value = MainForm.FindTourDescription((int)e.Value);
                }
                if (columnName.Equals("cardCode"))
                {
                    // The row keeps the stored CardCode; only the shown text is replaced.
                    e.Value = MainForm.FindCardIdentifierName((string)e.Value, 2);
                }
            }
            catch
            {
            }
        }

        private void PrepareHeadersAndColumns()
        {
            // There is one width per grid column, in the same order as the headers. 280 + 100 +
            // 280 gives a printed row 660 wide.
            int[] columnWidths = new int[] { 280, 100, 280 };
            // The headers are listed in the grid's column order: tour, visit date, card.
            string[] columnHeaders = new string[] { Strings.Misc.s278, Strings.Misc.s279, Strings.Misc.s169 };
            dataGridViewPrint1.ReportHeader = Strings.Misc.s280;
            dataGridViewPrint1.ColumnHeaders = new List<string>(columnHeaders);
            // An empty list means every column is printed.
            dataGridViewPrint1.ColumnsExcluded = new List<int>();
            dataGridViewPrint1.ColumnWidths = new List<int>(columnWidths);
            // This replaces the designer's value with a prefix followed by the current MainForm
            // user.
            dataGridViewPrint1.UserName = Strings.Misc.s148 + MainForm.UserName();
        }

        private void ToursReport_Load(object sender, EventArgs e)
        {
            // The shared connection is opened only when it is not already open, and it is not
            // closed here.
            OleDbConnection connection = MainForm.GetDatabaseConnection();
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            // This local adapter uses the shared connection.
            RGTDataSetTableAdapters.ToursVisitsTableAdapter visitsAdapter = new RGTDataSetTableAdapters.ToursVisitsTableAdapter();
            visitsAdapter.Connection = connection;
            // ClearBeforeFill makes a reload replace the rows instead of adding duplicates.
            visitsAdapter.ClearBeforeFill = true;
            visitsAdapter.Fill(rGTDataSet1.ToursVisits);

            RGTDataSetTableAdapters.CardsTableAdapter cardsAdapter = new RGTDataSetTableAdapters.CardsTableAdapter();
            cardsAdapter.Connection = connection;
            cardsAdapter.ClearBeforeFill = true;
            // Cards goes into the same dataset but is not bound to the grid.
            cardsAdapter.Fill(rGTDataSet1.Cards);

            // Headers and widths are set before the printer is handed to MainForm, so it receives
            // the final layout.
            PrepareHeadersAndColumns();
            MainForm.SetToursReport(dataGridViewPrint1);
        }
    }
}
