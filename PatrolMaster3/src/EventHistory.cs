/*
 * Shows the EventsHistory rows of a typed dataset in a grid and narrows them by date, event kind,
 * guard, checkpoint, reader and tour. FillDataSets runs on Load and from the refresh button. It
 * reloads every table over the connection from MainForm and rebuilds the four check lists. Each
 * filter control's handler stores its state in a private flag field and calls UpdateFilter, which
 * joins the picker values and checked items and passes them to SetFilter. SetFilter builds one
 * DataView expression and assigns it to the binding source. CellFormatting turns raw card codes
 * and reader ids into names as cells are drawn, and the print and CSV paths reuse the same flags
 * and formatted cells.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

using System.Linq;

namespace PatrolMaster3
{
  /// <summary>
  /// Lists EventsHistory rows from the dataset. The check boxes and checked lists on the left panel
  /// filter them through the binding source.
  /// </summary>
  public class EventHistory: UserControl
  {
    /// <summary>
    /// Holds the binding source and navigator created with it in InitializeComponent, so Dispose
    /// can release them through this one container.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private SplitContainer splitContainer1;
    /// <summary>
    /// The only dataset this control uses. FillDataSets fills it, and the grid, the four check
    /// lists, SetFilter's tour lookup and the Cards checks during formatting all read from it.
    /// </summary>
    private RGTDataSet rGTDataSet1;
    /// <summary>
    /// Links the dataset's EventsHistory table to the grid and navigator. SetFilter writes its
    /// Filter property, so the grid and navigator both show only the filtered rows.
    /// </summary>
    private BindingSource eventsHistoryBindingSource;
    private PatrolMaster3.RGTDataSetTableAdapters.EventsHistoryTableAdapter eventsHistoryTableAdapter;
    /// <summary>
    /// Moves through the filtered rows. The print and refresh buttons are added to its items next
    /// to the standard move buttons.
    /// </summary>
    private BindingNavigator eventsHistoryBindingNavigator;
    private ToolStripLabel bindingNavigatorCountItem;
    private ToolStripButton bindingNavigatorMoveFirstItem;
    private ToolStripButton bindingNavigatorMovePreviousItem;
    private ToolStripSeparator bindingNavigatorSeparator;
    private ToolStripTextBox bindingNavigatorPositionItem;
    private ToolStripSeparator bindingNavigatorSeparator1;
    private ToolStripButton bindingNavigatorMoveNextItem;
    private ToolStripButton bindingNavigatorMoveLastItem;
    private ToolStripSeparator bindingNavigatorSeparator2;
    private DataGridView eventsHistoryDataGridView;
    private Label label2;
    private HeaderControl headerControl2;
    private HLine hLine1;
    private HLine hLine2;
    private CheckBox systEvCheckBox;
    private DateTimePicker filterEndDate;
    private CheckBox readsCheckBox;
    private DateTimePicker filterStartDate;
    private Label label4;
    private CheckBox timePeriodChkBox;
    private CheckBox checkBox1;
    private CheckBox checkBox4;
    private HLine hLine6;
    private CheckBox checkBox3;
    private HLine hLine4;
    private CheckBox checkBox2;
    private HLine hLine5;
    private CheckBox GuardsFltChkBox;
    private HLine hLine3;
    private ToolStripButton toolStripButton1;
    private PrintDialog printDialog1;
    private PageSetupDialog pageSetupDialog1;
    private CheckedListBox checkedListBox1;
    private HLine hLine8;
    private HLine hLine7;
    private CheckedListBox checkedListBox3;
    private CheckedListBox checkedListBox2;
    private CheckedListBox checkedListBox4;
    /// <summary>
    /// Prints from eventsHistoryDataGridView through ReportDataView. PrepareHeadersAndColumns
    /// rewrites its headers, widths and exclusions before each print.
    /// </summary>
    private DataGridViewPrint dataGridViewPrint1;
    private ToolStripButton refreshStripButton;
    private Label label3;
    private DateTimePicker filterEndTime2;
    private Label label1;
    private DateTimePicker filteStartTime1;
    private CheckBox unknownCardChkBox;
    /// <summary>
    /// CellFormatting picks its branch by these columns' Name strings, so renaming a column's Name
    /// drops its formatting. Print exclusions and widths refer to columns by position, 0 to 6, in
    /// this order: Date, Time, EventTypeId, Reader, GuardLogin, CheckPoint, GuardOnDuty.
    /// </summary>
    private DataGridViewTextBoxColumn Date;
    private DataGridViewTextBoxColumn Time;
    private DataGridViewTextBoxColumn EventTypeId;
    private DataGridViewTextBoxColumn Reader;
    private DataGridViewTextBoxColumn GuardLogin;
    private DataGridViewTextBoxColumn CheckPoint;
    private DataGridViewTextBoxColumn GuardOnDuty;

    #region condition flags 

    /// <summary>
    /// Only reads event chosen for displaying report
    /// </summary>
    private bool _readsOnly = false;

    /// <summary>
    /// Only System Events chosen for displaying report
    /// </summary>
    private bool _systemOnly = false;

    /// <summary>
    /// Specified time window chosen for displaying report
    /// </summary>
    private bool _dateRange = false;

    /// <summary>
    /// Set if any of events types has been selected
    /// </summary>
    private bool _eventTypes = false;

    /// <summary>
    /// Filter was applied
    /// </summary>
    private bool _filterSet;

    /// <summary>
    /// Date range filter applied
    /// </summary>
    private bool _dateRangeConditionSet;

    /// <summary>
    /// EventType filter applied
    /// </summary>
    private bool _eventTypesConditionSet;

    /// <summary>
    /// Guards filter applied
    /// </summary>
    private bool _guardsConditionSet;

    /// <summary>
    /// Checkpoints filter applied
    /// </summary>
    private bool _checkpointsConditionSet;

    /// <summary>
    /// Readers filter applied
    /// </summary>
    private bool _readersConditionSet;

    /// <summary>
    /// Tours filter applied
    /// </summary>
    private bool _toursConditionSet;

    /// <summary>
    /// Reader events included
    /// </summary>
    private bool _readsIncluded;

    /// <summary>
    /// SystemEvents included
    /// </summary>
    private bool _systemEventsIncluded;

    /// <summary>
    /// Unknown card events included
    /// </summary>
    private bool _unknownCardsEventsIncluded;
    #endregion

    /// <summary>
    /// Called with disposing true from Dispose() and false from the finalizer. Only in the first
    /// case are the container's components released, and the base call runs last in both cases.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// EventTypeId, GuardLogin and CheckPoint are all bound to CardCode. Each column shows the same
    /// code formatted differently in CellFormatting. Date and Time are both bound to Date, with
    /// formats "D" and "t".
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      var resources = new System.ComponentModel.ComponentResourceManager( typeof( EventHistory ) );
      var dateCellStyle = new DataGridViewCellStyle();
      var timeCellStyle = new DataGridViewCellStyle();
      splitContainer1 = new SplitContainer();
      unknownCardChkBox = new CheckBox();
      label3 = new Label();
      filterEndTime2 = new DateTimePicker();
      label1 = new Label();
      filteStartTime1 = new DateTimePicker();
      checkedListBox4 = new CheckedListBox();
      checkedListBox3 = new CheckedListBox();
      checkedListBox2 = new CheckedListBox();
      checkedListBox1 = new CheckedListBox();
      checkBox4 = new CheckBox();
      checkBox3 = new CheckBox();
      checkBox2 = new CheckBox();
      checkBox1 = new CheckBox();
      label2 = new Label();
      GuardsFltChkBox = new CheckBox();
      systEvCheckBox = new CheckBox();
      filterEndDate = new DateTimePicker();
      readsCheckBox = new CheckBox();
      filterStartDate = new DateTimePicker();
      label4 = new Label();
      timePeriodChkBox = new CheckBox();
      eventsHistoryDataGridView = new DataGridView();
      Date = new DataGridViewTextBoxColumn();
      Time = new DataGridViewTextBoxColumn();
      EventTypeId = new DataGridViewTextBoxColumn();
      Reader = new DataGridViewTextBoxColumn();
      GuardLogin = new DataGridViewTextBoxColumn();
      CheckPoint = new DataGridViewTextBoxColumn();
      GuardOnDuty = new DataGridViewTextBoxColumn();
      eventsHistoryBindingSource = new BindingSource( components );
      rGTDataSet1 = new RGTDataSet();
      eventsHistoryBindingNavigator = new BindingNavigator( components );
      bindingNavigatorCountItem = new ToolStripLabel();
      bindingNavigatorMoveFirstItem = new ToolStripButton();
      bindingNavigatorMovePreviousItem = new ToolStripButton();
      bindingNavigatorSeparator = new ToolStripSeparator();
      bindingNavigatorPositionItem = new ToolStripTextBox();
      bindingNavigatorSeparator1 = new ToolStripSeparator();
      bindingNavigatorMoveNextItem = new ToolStripButton();
      bindingNavigatorMoveLastItem = new ToolStripButton();
      bindingNavigatorSeparator2 = new ToolStripSeparator();
      toolStripButton1 = new ToolStripButton();
      refreshStripButton = new ToolStripButton();
      printDialog1 = new PrintDialog();
      pageSetupDialog1 = new PageSetupDialog();
      eventsHistoryTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.EventsHistoryTableAdapter();
      hLine8 = new HLine();
      hLine7 = new HLine();
      dataGridViewPrint1 = new DataGridViewPrint();
      splitContainer1.Panel1.SuspendLayout();
      splitContainer1.Panel2.SuspendLayout();
      splitContainer1.SuspendLayout();
      ( ( System.ComponentModel.ISupportInitialize )eventsHistoryDataGridView ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize )eventsHistoryBindingSource ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize )rGTDataSet1 ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize )eventsHistoryBindingNavigator ).BeginInit();
      eventsHistoryBindingNavigator.SuspendLayout();
      SuspendLayout();
      // 
      // splitContainer1
      // 
      splitContainer1.AccessibleDescription = null;
      splitContainer1.AccessibleName = null;
      resources.ApplyResources( splitContainer1, "splitContainer1" );
      splitContainer1.BackgroundImage = null;
      splitContainer1.FixedPanel = FixedPanel.Panel1;
      splitContainer1.Font = null;
      splitContainer1.Name = "splitContainer1";
      // 
      // splitContainer1.Panel1
      // 
      splitContainer1.Panel1.AccessibleDescription = null;
      splitContainer1.Panel1.AccessibleName = null;
      resources.ApplyResources( splitContainer1.Panel1, "splitContainer1.Panel1" );
      splitContainer1.Panel1.BackgroundImage = null;
      splitContainer1.Panel1.Controls.Add( unknownCardChkBox );
      splitContainer1.Panel1.Controls.Add( label3 );
      splitContainer1.Panel1.Controls.Add( filterEndTime2 );
      splitContainer1.Panel1.Controls.Add( label1 );
      splitContainer1.Panel1.Controls.Add( filteStartTime1 );
      splitContainer1.Panel1.Controls.Add( checkedListBox4 );
      splitContainer1.Panel1.Controls.Add( hLine8 );
      splitContainer1.Panel1.Controls.Add( hLine7 );
      splitContainer1.Panel1.Controls.Add( checkedListBox3 );
      splitContainer1.Panel1.Controls.Add( checkedListBox2 );
      splitContainer1.Panel1.Controls.Add( checkedListBox1 );
      splitContainer1.Panel1.Controls.Add( checkBox4 );
      splitContainer1.Panel1.Controls.Add( checkBox3 );
      splitContainer1.Panel1.Controls.Add( checkBox2 );
      splitContainer1.Panel1.Controls.Add( checkBox1 );
      splitContainer1.Panel1.Controls.Add( label2 );
      splitContainer1.Panel1.Controls.Add( GuardsFltChkBox );
      splitContainer1.Panel1.Controls.Add( systEvCheckBox );
      splitContainer1.Panel1.Controls.Add( filterEndDate );
      splitContainer1.Panel1.Controls.Add( readsCheckBox );
      splitContainer1.Panel1.Controls.Add( filterStartDate );
      splitContainer1.Panel1.Controls.Add( label4 );
      splitContainer1.Panel1.Controls.Add( timePeriodChkBox );
      splitContainer1.Panel1.Font = null;
      // 
      // splitContainer1.Panel2
      // 
      splitContainer1.Panel2.AccessibleDescription = null;
      splitContainer1.Panel2.AccessibleName = null;
      resources.ApplyResources( splitContainer1.Panel2, "splitContainer1.Panel2" );
      splitContainer1.Panel2.BackgroundImage = null;
      splitContainer1.Panel2.Controls.Add( eventsHistoryDataGridView );
      splitContainer1.Panel2.Font = null;
      // 
      // unknownCardChkBox
      // 
      unknownCardChkBox.AccessibleDescription = null;
      unknownCardChkBox.AccessibleName = null;
      resources.ApplyResources( unknownCardChkBox, "unknownCardChkBox" );
      unknownCardChkBox.BackgroundImage = null;
      unknownCardChkBox.Font = null;
      unknownCardChkBox.Name = "unknownCardChkBox";
      unknownCardChkBox.Tag = "unknownCard";
      unknownCardChkBox.UseVisualStyleBackColor = true;
      unknownCardChkBox.CheckedChanged += new EventHandler( checkBox5_CheckedChanged );
      // 
      // label3
      // 
      label3.AccessibleDescription = null;
      label3.AccessibleName = null;
      resources.ApplyResources( label3, "label3" );
      label3.Font = null;
      label3.Name = "label3";
      // 
      // filterEndTime2
      // 
      filterEndTime2.AccessibleDescription = null;
      filterEndTime2.AccessibleName = null;
      resources.ApplyResources( filterEndTime2, "filterEndTime2" );
      filterEndTime2.BackgroundImage = null;
      filterEndTime2.CalendarFont = null;
      filterEndTime2.CustomFormat = Strings.Misc.s160;
      filterEndTime2.Font = null;
      filterEndTime2.Format = DateTimePickerFormat.Time;
      filterEndTime2.Name = "filterEndTime2";
      filterEndTime2.ShowUpDown = true;
      filterEndTime2.ValueChanged += new EventHandler( dateTimePicker2_ValueChanged );
      // 
      // label1
      // 
      label1.AccessibleDescription = null;
      label1.AccessibleName = null;
      resources.ApplyResources( label1, "label1" );
      label1.Font = null;
      label1.Name = "label1";
      // 
      // filteStartTime1
      // 
      filteStartTime1.AccessibleDescription = null;
      filteStartTime1.AccessibleName = null;
      resources.ApplyResources( filteStartTime1, "filteStartTime1" );
      filteStartTime1.BackgroundImage = null;
      filteStartTime1.CalendarFont = null;
      filteStartTime1.CustomFormat = Strings.Misc.s160;
      filteStartTime1.Font = null;
      filteStartTime1.Format = DateTimePickerFormat.Time;
      filteStartTime1.Name = "filteStartTime1";
      filteStartTime1.ShowUpDown = true;
      filteStartTime1.ValueChanged += new EventHandler( filteStartTime1_ValueChanged );
      // 
      // checkedListBox4
      // 
      checkedListBox4.AccessibleDescription = null;
      checkedListBox4.AccessibleName = null;
      resources.ApplyResources( checkedListBox4, "checkedListBox4" );
      checkedListBox4.BackgroundImage = null;
      checkedListBox4.CheckOnClick = true;
      checkedListBox4.Font = null;
      checkedListBox4.FormattingEnabled = true;
      checkedListBox4.Name = "checkedListBox4";
      checkedListBox4.SelectedValueChanged += new EventHandler( checkedListBox4_SelectedValueChanged );
      // 
      // checkedListBox3
      // 
      checkedListBox3.AccessibleDescription = null;
      checkedListBox3.AccessibleName = null;
      resources.ApplyResources( checkedListBox3, "checkedListBox3" );
      checkedListBox3.BackgroundImage = null;
      checkedListBox3.CheckOnClick = true;
      checkedListBox3.Font = null;
      checkedListBox3.FormattingEnabled = true;
      checkedListBox3.Name = "checkedListBox3";
      checkedListBox3.SelectedValueChanged += new EventHandler( checkedListBox3_SelectedValueChanged );
      // 
      // checkedListBox2
      // 
      checkedListBox2.AccessibleDescription = null;
      checkedListBox2.AccessibleName = null;
      resources.ApplyResources( checkedListBox2, "checkedListBox2" );
      checkedListBox2.BackgroundImage = null;
      checkedListBox2.CheckOnClick = true;
      checkedListBox2.Font = null;
      checkedListBox2.FormattingEnabled = true;
      checkedListBox2.Name = "checkedListBox2";
      checkedListBox2.SelectedValueChanged += new EventHandler( checkedListBox2_SelectedValueChanged );
      // 
      // checkedListBox1
      // 
      checkedListBox1.AccessibleDescription = null;
      checkedListBox1.AccessibleName = null;
      resources.ApplyResources( checkedListBox1, "checkedListBox1" );
      checkedListBox1.BackgroundImage = null;
      checkedListBox1.CheckOnClick = true;
      checkedListBox1.Font = null;
      checkedListBox1.FormattingEnabled = true;
      checkedListBox1.Name = "checkedListBox1";
      checkedListBox1.SelectedIndexChanged += new EventHandler( checkedListBox1_SelectedIndexChanged );
      checkedListBox1.ItemCheck += new ItemCheckEventHandler( checkedListBox1_ItemCheck );
      checkedListBox1.SelectedValueChanged += new EventHandler( checkedListBox1_SelectedValueChanged );
      // 
      // checkBox4
      // 
      checkBox4.AccessibleDescription = null;
      checkBox4.AccessibleName = null;
      resources.ApplyResources( checkBox4, "checkBox4" );
      checkBox4.BackgroundImage = null;
      checkBox4.Font = null;
      checkBox4.Name = "checkBox4";
      checkBox4.UseVisualStyleBackColor = true;
      checkBox4.CheckedChanged += new EventHandler( checkBox4_CheckedChanged );
      // 
      // checkBox3
      // 
      checkBox3.AccessibleDescription = null;
      checkBox3.AccessibleName = null;
      resources.ApplyResources( checkBox3, "checkBox3" );
      checkBox3.BackgroundImage = null;
      checkBox3.Font = null;
      checkBox3.Name = "checkBox3";
      checkBox3.UseVisualStyleBackColor = true;
      checkBox3.CheckedChanged += new EventHandler( checkBox3_CheckedChanged );
      // 
      // checkBox2
      // 
      checkBox2.AccessibleDescription = null;
      checkBox2.AccessibleName = null;
      resources.ApplyResources( checkBox2, "checkBox2" );
      checkBox2.BackgroundImage = null;
      checkBox2.Font = null;
      checkBox2.Name = "checkBox2";
      checkBox2.UseVisualStyleBackColor = true;
      checkBox2.CheckedChanged += new EventHandler( checkBox2_CheckedChanged );
      // 
      // checkBox1
      // 
      checkBox1.AccessibleDescription = null;
      checkBox1.AccessibleName = null;
      resources.ApplyResources( checkBox1, "checkBox1" );
      checkBox1.BackgroundImage = null;
      checkBox1.Font = null;
      checkBox1.Name = "checkBox1";
      checkBox1.UseVisualStyleBackColor = true;
      checkBox1.CheckedChanged += new EventHandler( checkBox1_CheckedChanged );
      // 
      // label2
      // 
      label2.AccessibleDescription = null;
      label2.AccessibleName = null;
      resources.ApplyResources( label2, "label2" );
      label2.Font = null;
      label2.Name = "label2";
      // 
      // GuardsFltChkBox
      // 
      GuardsFltChkBox.AccessibleDescription = null;
      GuardsFltChkBox.AccessibleName = null;
      resources.ApplyResources( GuardsFltChkBox, "GuardsFltChkBox" );
      GuardsFltChkBox.BackgroundImage = null;
      GuardsFltChkBox.Font = null;
      GuardsFltChkBox.Name = "GuardsFltChkBox";
      GuardsFltChkBox.UseVisualStyleBackColor = true;
      GuardsFltChkBox.CheckedChanged += new EventHandler( GuardsFltChkBox_CheckedChanged );
      // 
      // systEvCheckBox
      // 
      systEvCheckBox.AccessibleDescription = null;
      systEvCheckBox.AccessibleName = null;
      resources.ApplyResources( systEvCheckBox, "systEvCheckBox" );
      systEvCheckBox.BackgroundImage = null;
      systEvCheckBox.Font = null;
      systEvCheckBox.Name = "systEvCheckBox";
      systEvCheckBox.Tag = "systemEvent";
      systEvCheckBox.UseVisualStyleBackColor = true;
      systEvCheckBox.CheckedChanged += new EventHandler( systEvCheckBox_CheckedChanged );
      // 
      // filterEndDate
      // 
      filterEndDate.AccessibleDescription = null;
      filterEndDate.AccessibleName = null;
      resources.ApplyResources( filterEndDate, "filterEndDate" );
      filterEndDate.BackgroundImage = null;
      filterEndDate.CalendarFont = null;
      filterEndDate.CustomFormat = null;
      filterEndDate.Font = null;
      filterEndDate.Name = "filterEndDate";
      filterEndDate.ValueChanged += new EventHandler( filterEndTime_ValueChanged );
      // 
      // readsCheckBox
      // 
      readsCheckBox.AccessibleDescription = null;
      readsCheckBox.AccessibleName = null;
      resources.ApplyResources( readsCheckBox, "readsCheckBox" );
      readsCheckBox.BackgroundImage = null;
      readsCheckBox.Font = null;
      readsCheckBox.Name = "readsCheckBox";
      readsCheckBox.Tag = "readEvent";
      readsCheckBox.UseVisualStyleBackColor = true;
      readsCheckBox.CheckedChanged += new EventHandler( readsCheckBox_CheckedChanged );
      // 
      // filterStartDate
      // 
      filterStartDate.AccessibleDescription = null;
      filterStartDate.AccessibleName = null;
      resources.ApplyResources( filterStartDate, "filterStartDate" );
      filterStartDate.BackgroundImage = null;
      filterStartDate.CalendarFont = null;
      filterStartDate.CustomFormat = Strings.Misc.s160;
      filterStartDate.Font = null;
      filterStartDate.Name = "filterStartDate";
      filterStartDate.ValueChanged += new EventHandler( filterStartTime_ValueChanged );
      // 
      // label4
      // 
      label4.AccessibleDescription = null;
      label4.AccessibleName = null;
      resources.ApplyResources( label4, "label4" );
      label4.Font = null;
      label4.Name = "label4";
      // 
      // timePeriodChkBox
      // 
      timePeriodChkBox.AccessibleDescription = null;
      timePeriodChkBox.AccessibleName = null;
      resources.ApplyResources( timePeriodChkBox, "timePeriodChkBox" );
      timePeriodChkBox.BackgroundImage = null;
      timePeriodChkBox.Font = null;
      timePeriodChkBox.Name = "timePeriodChkBox";
      timePeriodChkBox.UseVisualStyleBackColor = true;
      timePeriodChkBox.CheckedChanged += new EventHandler( timePeriodChkBox_CheckedChanged );
      // 
      // eventsHistoryDataGridView
      // 
      eventsHistoryDataGridView.AccessibleDescription = null;
      eventsHistoryDataGridView.AccessibleName = null;
      eventsHistoryDataGridView.AllowUserToAddRows = false;
      eventsHistoryDataGridView.AllowUserToDeleteRows = false;
      eventsHistoryDataGridView.AllowUserToResizeRows = false;
      resources.ApplyResources( eventsHistoryDataGridView, "eventsHistoryDataGridView" );
      eventsHistoryDataGridView.AutoGenerateColumns = false;
      eventsHistoryDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
      eventsHistoryDataGridView.BackgroundImage = null;
      eventsHistoryDataGridView.Columns.AddRange( new DataGridViewColumn[] { Date, Time, EventTypeId, Reader, GuardLogin, CheckPoint, GuardOnDuty } );
      eventsHistoryDataGridView.DataSource = eventsHistoryBindingSource;
      eventsHistoryDataGridView.Font = null;
      eventsHistoryDataGridView.Name = "eventsHistoryDataGridView";
      eventsHistoryDataGridView.CellFormatting += new DataGridViewCellFormattingEventHandler( eventsHistoryDataGridView_CellFormatting );
      // 
      // Date
      // 
      Date.DataPropertyName = "Date";
      dateCellStyle.Format = "D";
      dateCellStyle.NullValue = null;
      Date.DefaultCellStyle = dateCellStyle;
      Date.FillWeight = 104.8223F;
      resources.ApplyResources( Date, "Date" );
      Date.Name = "Date";
      // 
      // Time
      // 
      Time.DataPropertyName = "Date";
      timeCellStyle.Format = "t";
      timeCellStyle.NullValue = null;
      Time.DefaultCellStyle = timeCellStyle;
      Time.FillWeight = 71.06599F;
      resources.ApplyResources( Time, "Time" );
      Time.Name = "Time";
      Time.Resizable = DataGridViewTriState.False;
      // 
      // EventTypeId
      // 
      EventTypeId.DataPropertyName = "CardCode";
      EventTypeId.FillWeight = 104.8223F;
      resources.ApplyResources( EventTypeId, "EventTypeId" );
      EventTypeId.Name = "EventTypeId";
      // 
      // Reader
      // 
      Reader.DataPropertyName = "ReaderID";
      Reader.FillWeight = 104.8223F;
      resources.ApplyResources( Reader, "Reader" );
      Reader.Name = "Reader";
      // 
      // GuardLogin
      // 
      GuardLogin.DataPropertyName = "CardCode";
      GuardLogin.FillWeight = 104.8223F;
      resources.ApplyResources( GuardLogin, "GuardLogin" );
      GuardLogin.Name = "GuardLogin";
      // 
      // CheckPoint
      // 
      CheckPoint.DataPropertyName = "CardCode";
      CheckPoint.FillWeight = 104.8223F;
      resources.ApplyResources( CheckPoint, "CheckPoint" );
      CheckPoint.Name = "CheckPoint";
      // 
      // GuardOnDuty
      // 
      GuardOnDuty.DataPropertyName = "GuardOnDuty";
      GuardOnDuty.FillWeight = 104.8223F;
      resources.ApplyResources( GuardOnDuty, "GuardOnDuty" );
      GuardOnDuty.Name = "GuardOnDuty";
      // 
      // eventsHistoryBindingSource
      // 
      eventsHistoryBindingSource.DataMember = "EventsHistory";
      eventsHistoryBindingSource.DataSource = rGTDataSet1;
      // 
      // rGTDataSet1
      // 
      rGTDataSet1.DataSetName = "RGTDataSet";
      rGTDataSet1.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
      // 
      // eventsHistoryBindingNavigator
      // 
      eventsHistoryBindingNavigator.AccessibleDescription = null;
      eventsHistoryBindingNavigator.AccessibleName = null;
      eventsHistoryBindingNavigator.AddNewItem = null;
      resources.ApplyResources( eventsHistoryBindingNavigator, "eventsHistoryBindingNavigator" );
      eventsHistoryBindingNavigator.BackgroundImage = null;
      eventsHistoryBindingNavigator.BindingSource = eventsHistoryBindingSource;
      eventsHistoryBindingNavigator.CountItem = bindingNavigatorCountItem;
      eventsHistoryBindingNavigator.DeleteItem = null;
      eventsHistoryBindingNavigator.Font = null;
      eventsHistoryBindingNavigator.Items.AddRange( new ToolStripItem[] {
        bindingNavigatorMoveFirstItem,
        bindingNavigatorMovePreviousItem,
        bindingNavigatorSeparator,
        bindingNavigatorPositionItem,
        bindingNavigatorCountItem,
        bindingNavigatorSeparator1,
        bindingNavigatorMoveNextItem,
        bindingNavigatorMoveLastItem,
        bindingNavigatorSeparator2,
        toolStripButton1,
        refreshStripButton } );
      eventsHistoryBindingNavigator.MoveFirstItem = bindingNavigatorMoveFirstItem;
      eventsHistoryBindingNavigator.MoveLastItem = bindingNavigatorMoveLastItem;
      eventsHistoryBindingNavigator.MoveNextItem = bindingNavigatorMoveNextItem;
      eventsHistoryBindingNavigator.MovePreviousItem = bindingNavigatorMovePreviousItem;
      eventsHistoryBindingNavigator.Name = "eventsHistoryBindingNavigator";
      eventsHistoryBindingNavigator.PositionItem = bindingNavigatorPositionItem;
      eventsHistoryBindingNavigator.RefreshItems += new EventHandler( eventsHistoryBindingNavigator_RefreshItems );
      // 
      // bindingNavigatorCountItem
      // 
      bindingNavigatorCountItem.AccessibleDescription = null;
      bindingNavigatorCountItem.AccessibleName = null;
      resources.ApplyResources( bindingNavigatorCountItem, "bindingNavigatorCountItem" );
      bindingNavigatorCountItem.BackgroundImage = null;
      bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
      // 
      // bindingNavigatorMoveFirstItem
      // 
      bindingNavigatorMoveFirstItem.AccessibleDescription = null;
      bindingNavigatorMoveFirstItem.AccessibleName = null;
      resources.ApplyResources( bindingNavigatorMoveFirstItem, "bindingNavigatorMoveFirstItem" );
      bindingNavigatorMoveFirstItem.BackgroundImage = null;
      bindingNavigatorMoveFirstItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
      bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
      // 
      // bindingNavigatorMovePreviousItem
      // 
      bindingNavigatorMovePreviousItem.AccessibleDescription = null;
      bindingNavigatorMovePreviousItem.AccessibleName = null;
      resources.ApplyResources( bindingNavigatorMovePreviousItem, "bindingNavigatorMovePreviousItem" );
      bindingNavigatorMovePreviousItem.BackgroundImage = null;
      bindingNavigatorMovePreviousItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
      bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
      // 
      // bindingNavigatorSeparator
      // 
      bindingNavigatorSeparator.AccessibleDescription = null;
      bindingNavigatorSeparator.AccessibleName = null;
      resources.ApplyResources( bindingNavigatorSeparator, "bindingNavigatorSeparator" );
      bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
      // 
      // bindingNavigatorPositionItem
      // 
      bindingNavigatorPositionItem.AccessibleDescription = null;
      resources.ApplyResources( bindingNavigatorPositionItem, "bindingNavigatorPositionItem" );
      bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
      // 
      // bindingNavigatorSeparator1
      // 
      bindingNavigatorSeparator1.AccessibleDescription = null;
      bindingNavigatorSeparator1.AccessibleName = null;
      resources.ApplyResources( bindingNavigatorSeparator1, "bindingNavigatorSeparator1" );
      bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
      // 
      // bindingNavigatorMoveNextItem
      // 
      bindingNavigatorMoveNextItem.AccessibleDescription = null;
      bindingNavigatorMoveNextItem.AccessibleName = null;
      resources.ApplyResources( bindingNavigatorMoveNextItem, "bindingNavigatorMoveNextItem" );
      bindingNavigatorMoveNextItem.BackgroundImage = null;
      bindingNavigatorMoveNextItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
      bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
      // 
      // bindingNavigatorMoveLastItem
      // 
      bindingNavigatorMoveLastItem.AccessibleDescription = null;
      bindingNavigatorMoveLastItem.AccessibleName = null;
      resources.ApplyResources( bindingNavigatorMoveLastItem, "bindingNavigatorMoveLastItem" );
      bindingNavigatorMoveLastItem.BackgroundImage = null;
      bindingNavigatorMoveLastItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
      bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
      // 
      // bindingNavigatorSeparator2
      // 
      bindingNavigatorSeparator2.AccessibleDescription = null;
      bindingNavigatorSeparator2.AccessibleName = null;
      resources.ApplyResources( bindingNavigatorSeparator2, "bindingNavigatorSeparator2" );
      bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
      // 
      // toolStripButton1
      // 
      toolStripButton1.AccessibleDescription = null;
      toolStripButton1.AccessibleName = null;
      toolStripButton1.Alignment = ToolStripItemAlignment.Right;
      resources.ApplyResources( toolStripButton1, "toolStripButton1" );
      toolStripButton1.BackgroundImage = null;
      toolStripButton1.Image = PatrolMaster3.Properties.Resources.PrintHS;
      toolStripButton1.Name = "toolStripButton1";
      toolStripButton1.Click += new EventHandler( toolStripButton1_Click );
      // 
      // refreshStripButton
      // 
      refreshStripButton.AccessibleDescription = null;
      refreshStripButton.AccessibleName = null;
      resources.ApplyResources( refreshStripButton, "refreshStripButton" );
      refreshStripButton.BackgroundImage = null;
      refreshStripButton.Image = PatrolMaster3.Properties.Resources.RefreshDocViewHS;
      refreshStripButton.Name = "refreshStripButton";
      refreshStripButton.Click += new EventHandler( refreshStripButton_Click );
      // 
      // printDialog1
      // 
      printDialog1.AllowSelection = true;
      printDialog1.UseEXDialog = true;
      // 
      // eventsHistoryTableAdapter
      // 
      eventsHistoryTableAdapter.ClearBeforeFill = true;
      // 
      // hLine8
      // 
      hLine8.AccessibleDescription = null;
      hLine8.AccessibleName = null;
      resources.ApplyResources( hLine8, "hLine8" );
      hLine8.BackgroundImage = null;
      hLine8.Font = null;
      hLine8.Name = "hLine8";
      hLine8.TabStop = false;
      // 
      // hLine7
      // 
      hLine7.AccessibleDescription = null;
      hLine7.AccessibleName = null;
      resources.ApplyResources( hLine7, "hLine7" );
      hLine7.BackgroundImage = null;
      hLine7.Font = null;
      hLine7.Name = "hLine7";
      hLine7.TabStop = false;
      // 
      // dataGridViewPrint1
      // 
      dataGridViewPrint1.ColumnAccompaniedWithRealDBValues = ( List<int> )resources.GetObject( "dataGridViewPrint1.ColumnAccompaniedWithRealDBValues" );
      resources.ApplyResources( dataGridViewPrint1, "dataGridViewPrint1" );
      dataGridViewPrint1.ColumnsExcluded = ( List<int> )resources.GetObject( "dataGridViewPrint1.ColumnsExcluded" );
      dataGridViewPrint1.ColumnWidths = ( List<int> )resources.GetObject( "dataGridViewPrint1.ColumnWidths" );
      dataGridViewPrint1.NoRowPerPage = 20D;
      dataGridViewPrint1.ReportDataView = eventsHistoryDataGridView;
      dataGridViewPrint1.RowHeight = 30;
      // 
      // EventHistory
      // 
      AccessibleDescription = null;
      AccessibleName = null;
      resources.ApplyResources( this, "$this" );
      AutoScaleMode = AutoScaleMode.Font;
      BackgroundImage = null;
      Controls.Add( splitContainer1 );
      Controls.Add( eventsHistoryBindingNavigator );
      Font = null;
      Name = "EventHistory";
      Load += new EventHandler( EventHistory_Load );
      splitContainer1.Panel1.ResumeLayout( false );
      splitContainer1.Panel1.PerformLayout();
      splitContainer1.Panel2.ResumeLayout( false );
      splitContainer1.ResumeLayout( false );
      ( ( System.ComponentModel.ISupportInitialize )eventsHistoryDataGridView ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize )eventsHistoryBindingSource ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize )rGTDataSet1 ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize )eventsHistoryBindingNavigator ).EndInit();
      eventsHistoryBindingNavigator.ResumeLayout( false );
      eventsHistoryBindingNavigator.PerformLayout();
      ResumeLayout( false );
      PerformLayout();
    }

    /// <summary>
    /// Builds and wires every control but loads no data. Rows and list items appear only once Load
    /// triggers FillDataSets.
    /// </summary>
    public EventHistory
    ()
    {
      InitializeComponent();        
    }

    /// <summary>
    /// Commits a pending edit into the DataSet only. Nothing is written to the database here.
    /// </summary>
    private void eventsHistoryBindingNavigatorSaveItem_Click( object sender, EventArgs e )
    {
      // Validate runs first so a value still being typed is pushed to the binding source before
      // EndEdit commits the current row.
      Validate();
      eventsHistoryBindingSource.EndEdit();
    }

    /// <summary>
    /// Wired to filterStartDate.ValueChanged. Every date or time picker change rebuilds the whole
    /// filter.
    /// </summary>
    private void filterStartTime_ValueChanged( object sender, EventArgs e )
    {
      UpdateFilter();    
    }

    /// <summary>
    /// Called after any change to a condition, include flag, picker or checked list. It always
    /// rebuilds the full expression from scratch rather than patching the previous one.
    /// </summary>
    private void UpdateFilter()
    {      
      // All four lists are switched off while SetFilter runs. Afterwards each one's enabled state
      // depends only on its condition flag.
      checkedListBox1.Enabled = false;
      checkedListBox2.Enabled = false;
      checkedListBox3.Enabled = false;
      checkedListBox4.Enabled = false;
      // The date comes from the date picker and the time of day from the separate time picker.
      // Milliseconds are dropped. A date of 5 March with a time of 14:07:09 gives 5 March
      // 14:07:09.
      var startDate = new DateTime( filterStartDate.Value.Year, filterStartDate.Value.Month, filterStartDate.Value.Day, filteStartTime1.Value.Hour, filteStartTime1.Value.Minute, filteStartTime1.Value.Second );
      // Built the same way as startDate. If the end falls before the start, the inclusive date
      // clause matches no row.
      var endDate = new DateTime( filterEndDate.Value.Year, filterEndDate.Value.Month, filterEndDate.Value.Day, filterEndTime2.Value.Hour, filterEndTime2.Value.Minute, filterEndTime2.Value.Second );
      // The live CheckedItems collections are passed, so SetFilter sees the check marks as they
      // stand at this moment.
      SetFilter( startDate, endDate, checkedListBox1.CheckedItems, checkedListBox2.CheckedItems, checkedListBox3.CheckedItems, checkedListBox4.CheckedItems );
      // Each list is enabled again together with its condition.
      checkedListBox1.Enabled = _guardsConditionSet;
      checkedListBox2.Enabled = _checkpointsConditionSet;
      checkedListBox3.Enabled = _readersConditionSet;
      checkedListBox4.Enabled = _toursConditionSet;
    }

    private void EventHistory_Load( object sender, EventArgs e )
    {
      // Data is first loaded here, when the control loads, not in the constructor.
      FillDataSets();
    }

    /// <summary>
    /// Rebuilds checkedListBox3 from the Readers table. Each item keeps the reader id that
    /// SetFilter compares with the ReaderId column.
    /// </summary>
    private void RefreshReadersList()
    {
      // Clearing first stops repeated refreshes from adding duplicates. It also removes any check
      // marks the user had set.
      checkedListBox3.Items.Clear();
      // Rows is enumerated as untyped objects, so each access casts to ReadersRow.
      foreach( var readerRow in rGTDataSet1.Readers.Rows )
      {
        var reader = new ReaderListBoxItem( ( ( RGTDataSet.ReadersRow )readerRow ).ReaderId, ( ( RGTDataSet.ReadersRow )readerRow ).Description );
        // Readers whose id equals any of these three values are never offered in the list.
        if( ( reader.ReaderId != Strings.Misc.s008 ) && ( reader.ReaderId != "nieznany" ) && ( reader.ReaderId != "unknown" ) )
        {
          checkedListBox3.Items.Add( reader );
        }
      }
    }

    /// <summary>
    /// Rebuilds checkedListBox4 from Tours. SetFilter later turns each checked tour's TourId into
    /// checkpoint codes through ToursVisits.
    /// </summary>
    private void RefreshToursList()
    {
      // As with readers, clearing avoids duplicates and drops any existing checks.
      checkedListBox4.Items.Clear();
      foreach( var tourRow in rGTDataSet1.Tours.Rows )
      {
        var tour = new TourListBoxItem( ( ( RGTDataSet.ToursRow )tourRow ).TourID, ( ( RGTDataSet.ToursRow )tourRow ).Description );
        // The tour with id 1 is never offered in the list.
        if( tour.TourId != 1 )
        {
          checkedListBox4.Items.Add( tour );
        }
      }       
    }

    /// <summary>
    /// Fills checkedListBox1 from Guards and checkedListBox2 from CheckPoints. Each item keeps the
    /// raw hex CardCode, which SetFilter matches against the event data. The built text is only
    /// what the user sees.
    /// </summary>
    private void RefreshGuardsAndCPLists()
    {
      // Both lists are cleared together because both are refilled below on every call.
      checkedListBox1.Items.Clear();
      checkedListBox2.Items.Clear();
      // The same variable holds the display text for guards and then for checkpoints.
      string guardName;
      foreach( var guardRow in rGTDataSet1.Guards.Rows )
      {
        // Rows whose code contains dashes are skipped. Convert.ToInt64 with base 16 would throw on
        // them.
        if( !( ( RGTDataSet.GuardsRow )guardRow ).CardCode.Contains( "----------" ) )
        {
          // The list text is "line1 line2 (code)", with the code as 13-digit decimal. For example,
          // "Jan Kowalski (0000000000026)".
          guardName = ( ( RGTDataSet.GuardsRow )guardRow ).Description_Line_1.Trim() + " " + ( ( RGTDataSet.GuardsRow )guardRow ).Description_Line_2.Trim() + " (" + Convert.ToInt64( ( ( RGTDataSet.GuardsRow )guardRow ).CardCode, 16 ).ToString().PadLeft( 13, '0' ) + ")";
          // The item pairs the display text with the unchanged hex code, so filtering never
          // depends on the decimal rendering.
          var item = new GuardCPListBoxItem( guardName, ( ( RGTDataSet.GuardsRow )guardRow ).CardCode );
          checkedListBox1.Items.Add( item );
        }
      }
      // Checkpoint rows get the same dash skip and the same text format as guard rows.
      foreach( var cpRow in rGTDataSet1.CheckPoints.Rows )
      {
        if( !( ( RGTDataSet.CheckPointsRow )cpRow ).CardCode.Contains( "----------" ) )
        {
          guardName = ( ( RGTDataSet.CheckPointsRow )cpRow ).Description_Line_1.Trim() + " " + ( ( RGTDataSet.CheckPointsRow )cpRow ).Description_Line_2.Trim() + " (" + Convert.ToInt64( ( ( RGTDataSet.CheckPointsRow )cpRow ).CardCode, 16 ).ToString().PadLeft( 13, '0' ) + ")";
          var item = new GuardCPListBoxItem( guardName, ( ( RGTDataSet.CheckPointsRow )cpRow ).CardCode );
          checkedListBox2.Items.Add( item );
        }
      }
    }

    /// <summary>
    /// Reloads every table this control reads and then rebuilds the four selection lists. Only
    /// OleDbException is caught, and other exceptions reach the caller.
    /// </summary>
    public void FillDataSets()
    {
      // An OleDbException from opening the connection or from any Fill jumps straight to the
      // message box. Tables after the failing one stay empty from the Clear, and the lists are not
      // rebuilt.
      try
      {
        // Clearing first and disabling constraints lets the tables be filled one by one in any
        // order without key or relation checks failing partway. Constraints stay off after this
        // method.
        rGTDataSet1.Clear();
        rGTDataSet1.EnforceConstraints = false;
        // The connection object comes from MainForm and is not created or closed here.
        OleDbConnection conn = MainForm.GetDatabaseConnection();
        // The shared connection is opened only when needed and is left open here.
        if( conn.State != ConnectionState.Open )
        {
          conn.Open();
        }
        // Each adapter is created fresh and given the already open connection, so Fill uses it as
        // it is and leaves it open. Readers, Tours, Guards and CheckPoints feed the lists.
        new PatrolMaster3.RGTDataSetTableAdapters.ReadersTableAdapter() { Connection = conn, ClearBeforeFill = true }.Fill( rGTDataSet1.Readers );
        new PatrolMaster3.RGTDataSetTableAdapters.ReaderTypesTableAdapter() { Connection = conn, ClearBeforeFill = true }.Fill( rGTDataSet1.ReaderTypes );
        new PatrolMaster3.RGTDataSetTableAdapters.ToursTableAdapter() { Connection = conn, ClearBeforeFill = true }.Fill( rGTDataSet1.Tours );
        // ToursVisits is the table SetFilter reads to turn a tour into checkpoint codes.
        new PatrolMaster3.RGTDataSetTableAdapters.ToursVisitsTableAdapter() { Connection = conn, ClearBeforeFill = true }.Fill( rGTDataSet1.ToursVisits );
        new PatrolMaster3.RGTDataSetTableAdapters.BatteryTypesTableAdapter() { Connection = conn, ClearBeforeFill = true }.Fill( rGTDataSet1.BatteryTypes );
        new PatrolMaster3.RGTDataSetTableAdapters.BackLightValuesTableAdapter() { Connection = conn, ClearBeforeFill = true }.Fill( rGTDataSet1.BackLightValues );
        // Cards is looked up by CardCode in IsSystemEvent, IsUnKnownCodeRead and
        // IsArchiveGuardEventRead during formatting.
        new PatrolMaster3.RGTDataSetTableAdapters.CardsTableAdapter() { Connection = conn, ClearBeforeFill = true }.Fill( rGTDataSet1.Cards );
        new PatrolMaster3.RGTDataSetTableAdapters.GuardsTableAdapter() { Connection = conn, ClearBeforeFill = true }.Fill( rGTDataSet1.Guards );
        new PatrolMaster3.RGTDataSetTableAdapters.CheckPointsTableAdapter() { Connection = conn, ClearBeforeFill = true }.Fill( rGTDataSet1.CheckPoints );
       
      new PatrolMaster3.RGTDataSetTableAdapters.LabelsTableAdapter() { Connection = conn, ClearBeforeFill = true }.Fill( rGTDataSet1.Labels );
      new PatrolMaster3.RGTDataSetTableAdapters.EventTypesTableAdapter() { Connection = conn, ClearBeforeFill = true }.Fill( rGTDataSet1.EventTypes );
      // Filling EventsHistory updates the grid through the binding source.
      new PatrolMaster3.RGTDataSetTableAdapters.EventsHistoryTableAdapter() { Connection = conn, ClearBeforeFill = true }.Fill( rGTDataSet1.EventsHistory );
      // The lists are rebuilt only after Guards, CheckPoints, Tours and Readers are filled,
      // because they read those tables.
      RefreshGuardsAndCPLists();
      RefreshToursList();
      RefreshReadersList();
      }
      catch( OleDbException )
      {
        // MessageBox.Show takes the first argument as the text and the second as the caption, both
        // from Strings.Misc.
        MessageBox.Show( Strings.Misc.s160, Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
      }
    }

    /// <summary>
    /// Turns raw card codes into readable text per column. Only one branch applies to a cell,
    /// because each tests a different column name.
    /// </summary>
    private void eventsHistoryDataGridView_CellFormatting( object sender, DataGridViewCellFormattingEventArgs e )
    {
      // Any exception ends formatting for the cell, and the cell shows whatever e.Value holds at
      // that point. A code that is not hex fails in Convert.ToInt64 before e.Value changes, so the
      // raw code is shown.
      try
      {
        // Column names are compared exactly and with case. Date and Time cells fall through every
        // branch and keep their "D" and "t" styles.
        if( eventsHistoryDataGridView.Columns[ e.ColumnIndex ].Name.Equals( "CheckPoint" ) )
        {
          // The hex card code is shown as a 13-digit zero-padded decimal. "1A" becomes 26, shown
          // as "0000000000026".
          Int64 cpID = Convert.ToInt64( ( string )e.Value, 16 );
          // Computed before e.Value is overwritten below, because the lookup result replaces the
          // hex code that this text is built from.
          string cpIDstr = cpID.ToString().PadLeft( 13, '0' );
          // The grid is bound through the binding source over a DataTable, so each row's
          // DataBoundItem is a DataRowView whose Row is the typed event row.
          var eventRow = ( RGTDataSet.EventsHistoryRow )( ( DataRowView )eventsHistoryDataGridView.Rows[ e.RowIndex ].DataBoundItem ).Row;
          // The name is looked up as of the event's own date, not the current one.
          e.Value = MainForm.FindCardIdentifierName( eventRow.Date, ( string )e.Value, 2 );
          // Both sides are typed object, so this compares references. The code suffix is skipped
          // only when the lookup returns the string.Empty instance itself.
          if( e.Value != ( object )string.Empty )
          {
            e.Value = e.Value + " (" + cpIDstr + ")";
          }
        }
        // Same steps as the CheckPoint branch, but the lookup is passed 1 instead of 2.
        if( eventsHistoryDataGridView.Columns[ e.ColumnIndex ].Name.Equals( "GuardLogin" ) )
        {
          Int64 guardID = Convert.ToInt64( ( string )e.Value, 16 );
          string guardIDstr = guardID.ToString().PadLeft( 13, '0' );
          var eventRow = ( RGTDataSet.EventsHistoryRow )( ( DataRowView )eventsHistoryDataGridView.Rows[ e.RowIndex ].DataBoundItem ).Row;
          e.Value = MainForm.FindCardIdentifierName( eventRow.Date, ( string )e.Value, 1 );
          if( e.Value != ( object )string.Empty )
          {
            e.Value = e.Value + " (" + guardIDstr + ")";
          }
        }
        // The order of these checks decides the label. The system and unknown-code checks use only
        // the Cards table. The three date-based card-type checks come next. The archive-guard
        // check is last and gives the same label as a guard. A code that matches none shows empty.
        if( eventsHistoryDataGridView.Columns[ e.ColumnIndex ].Name.Equals( "EventTypeId" ) )
        {            
          // The event row is fetched once here because the three IsThisCardTypeRead checks below
          // all take the event's date.
          var eventRow = ( RGTDataSet.EventsHistoryRow )( ( DataRowView )eventsHistoryDataGridView.Rows[ e.RowIndex ].DataBoundItem ).Row;
          if( IsSystemEvent( ( string )e.Value ) )
          {
            // A non-hex system code throws inside GetSystemEventTypeValue. The outer catch then
            // leaves the raw code shown.
            e.Value = GetSystemEventTypeValue( ( string )e.Value );
          }
          else if( IsUnKnownCodeRead( ( string )e.Value ) )
          {
            e.Value = Strings.Misc.s344;
          }
          else if( MainForm.IsThisCardTypeRead( ( int )PatrolMaster3.MainForm.CardTypes.GUARD, eventRow.Date, ( string )e.Value ) )
          {
            e.Value = Strings.Misc.s342;
          }
          else if( MainForm.IsThisCardTypeRead( ( int )PatrolMaster3.MainForm.CardTypes.CHECKPOINT, eventRow.Date, ( string )e.Value ) )
          {
            e.Value = Strings.Misc.s341;
          }
          else if( MainForm.IsThisCardTypeRead( ( int )PatrolMaster3.MainForm.CardTypes.MASTER_GUARD, eventRow.Date, ( string )e.Value ) )
          {
            e.Value = Strings.Misc.s343;
          }
          else if( IsArchiveGuardEventRead( ( string )e.Value ) )
          {
            e.Value = Strings.Misc.s342;
          }
          else
          {
            e.Value = string.Empty;
          }
        }
        if( eventsHistoryDataGridView.Columns[ e.ColumnIndex ].Name.Equals( "Reader" ) )
        {
          // The raw ReaderID is replaced by whatever MainForm.FindReaderName returns. No code
          // suffix is added for readers.
          e.Value = MainForm.FindReaderName( ( string )e.Value );
        }
        if( eventsHistoryDataGridView.Columns[ e.ColumnIndex ].Name.Equals( "Guard" ) )
        {
          Int64 guardID = Convert.ToInt64( ( string )e.Value, 16 );
          string guardIDstr = guardID.ToString().PadLeft( 13, '0' );
          var eventRow = ( RGTDataSet.EventsHistoryRow )( ( DataRowView )eventsHistoryDataGridView.Rows[ e.RowIndex ].DataBoundItem ).Row;
          e.Value = MainForm.FindCardIdentifierName( eventRow.Date, ( string )e.Value, 1 );
          if( e.Value != ( object )string.Empty )
          {
            e.Value = e.Value + " (" + guardIDstr + ")";
          }
        }
        // Formatted like GuardLogin, passing 1 to the lookup, except that dashed codes are handled
        // first.
        if( eventsHistoryDataGridView.Columns[ e.ColumnIndex ].Name.Equals( "GuardOnDuty" ) )
        {
          // Codes containing dashes cannot be parsed as hex, so they get a fixed text instead of a
          // lookup.
          if( e.Value.ToString().Contains( "----------" ) )
          {
            e.Value = Strings.Misc.s142;
          }
          else
          {
            // As in the other branches, the decimal text is taken before the lookup replaces
            // e.Value.
            string supervisorIDstr = Convert.ToInt64( ( string )e.Value, 16 ).ToString().PadLeft( 13, '0' );
            var eventRow = ( RGTDataSet.EventsHistoryRow )( ( DataRowView )eventsHistoryDataGridView.Rows[ e.RowIndex ].DataBoundItem ).Row;
            e.Value = MainForm.FindCardIdentifierName( eventRow.Date, ( string )e.Value, 1 );
            if( e.Value != ( object )string.Empty )
            {
              e.Value = e.Value + " (" + supervisorIDstr + ")";
            }
          }
        }
      }
      catch { }
      return;
    }

    /// <summary>
    /// A code missing from Cards is not a system event.
    /// </summary>
    private bool IsSystemEvent( string cCode )
    {
      // FindByCardCode is the typed primary-key lookup on Cards and returns null for an absent
      // code.
      var cardRow = rGTDataSet1.Cards.FindByCardCode( cCode );
      if( cardRow == null )
        return false;
      // Only the stored CardType decides here. The event's date plays no part, unlike in
      // IsThisCardTypeRead.
      return cardRow.CardType == ( int )PatrolMaster3.MainForm.CardTypes.SYS_EVENT ? true : false;
    }

    private string GetSystemEventTypeValue( string cCode )
    {
      // The hex code plus one selects the label. "01" gives 2 (s345) and "0D" gives 14 (s357).
      // Anything outside 1..13 before the +1 returns empty. Non-hex input throws, which
      // CellFormatting catches.
      Int32 sec = Convert.ToInt32( cCode, 16 ) + 1;
      switch( sec )
      {
        case 2:
          return Strings.Misc.s345;
        case 3:
          return Strings.Misc.s346;
        case 4:
          return Strings.Misc.s347;
        case 5:
          return Strings.Misc.s348;
        case 6:
          return Strings.Misc.s349;
        case 7:
          return Strings.Misc.s350;
        case 8:
          return Strings.Misc.s351;
        case 9:
          return Strings.Misc.s352;
        case 10:
          return Strings.Misc.s353;
        case 11:
          return Strings.Misc.s354;
        case 12:
          return Strings.Misc.s355;
        case 13:
          return Strings.Misc.s356;
        case 14:
          return Strings.Misc.s357;
        // The code "00" gives sec 1 and lands here, as does any code of "0E" or higher.
        default:
          return string.Empty;
      }
    }

    /// <summary>
    /// Card type 99 marks an unknown code. A code missing from Cards returns false.
    /// </summary>
    private bool IsUnKnownCodeRead( string cCode )
    {
      var cardRow = rGTDataSet1.Cards.FindByCardCode( cCode );
      if( cardRow == null )
        return false;
      // The literal 99 is compared directly, not through the CardTypes enum used by the other
      // checks.
      return cardRow.CardType == 99 ? true : false;
    }

    /// <summary>
    /// A code missing from Cards returns false.
    /// </summary>
    private bool IsArchiveGuardEventRead( string cCode )
    {
      var cardRow = rGTDataSet1.Cards.FindByCardCode( cCode );
      if( cardRow == null )
        return false;
      // CellFormatting calls this last, after the three date-based card type checks.
      return cardRow.CardType == ( int )PatrolMaster3.MainForm.CardTypes.ARCHIVE_GUARD ? true : false;
    }

    /// <summary>
    /// Maps an event type id to its Description_PL text from the EventTypes table.
    /// </summary>
    private string FindEventName( int eventTypeId )
    {
      // The id must exist in EventTypes. For a missing row, eventRow is null and the next line
      // throws.
      var eventRow = rGTDataSet1.EventTypes.FindByEventTypeID( eventTypeId );
      string eventName = eventRow.Description_PL;
      return eventName;
    }

    /// <summary>
    /// The date condition flag also enables the four date and time pickers before the filter is
    /// recomputed.
    /// </summary>
    private void timePeriodChkBox_CheckedChanged( object sender, EventArgs e )
    {
      // The sender is cast to CheckBox, so this handler fits only check-box events. Here it is
      // wired to timePeriodChkBox.
      var cBox = ( CheckBox )sender;
      _dateRangeConditionSet = cBox.Checked;
      // The pickers stay disabled while the condition is off. UpdateFilter still reads their
      // values, and SetFilter ignores them.
      filterStartDate.Enabled = _dateRangeConditionSet;
      filterEndDate.Enabled = _dateRangeConditionSet;
      filteStartTime1.Enabled = _dateRangeConditionSet;
      filterEndTime2.Enabled = _dateRangeConditionSet;
      UpdateFilter();
    }

    /// <summary>
    /// Builds a DataView filter expression from the condition flags and the passed-in selections,
    /// then assigns it to the binding source. The grid re-filters as soon as Filter is set. Each
    /// condition adds a fragment only when its flag is set and a neutral "1=1" otherwise.
    /// </summary>
    private void SetFilter( DateTime startDate, DateTime endDate, CheckedListBox.CheckedItemCollection selectedGuards, CheckedListBox.CheckedItemCollection selectedCheckpoints, CheckedListBox.CheckedItemCollection selectedReaders,  CheckedListBox.CheckedItemCollection selectedTours )
    {
      // The three include flags give eight combinations. Exactly one of these locals is true at a
      // time.
      var onlyReadsIncluded = ( _readsIncluded && !_systemEventsIncluded && !_unknownCardsEventsIncluded );
      var onlySystemIncluded = ( !_readsIncluded && _systemEventsIncluded && !_unknownCardsEventsIncluded );
      var onlyUnknownCardIncluded = ( !_readsIncluded && !_systemEventsIncluded && _unknownCardsEventsIncluded );
      var readsAndSystemIncluded = ( _readsIncluded && _systemEventsIncluded && !_unknownCardsEventsIncluded );
      var readsAndUnknownCardIncluded = ( _readsIncluded && !_systemEventsIncluded && _unknownCardsEventsIncluded );
      var systemAndUnknownCardIncluded = ( !_readsIncluded && _systemEventsIncluded && _unknownCardsEventsIncluded );
      var all = ( _readsIncluded && _systemEventsIncluded && _unknownCardsEventsIncluded );
      var none = ( !_readsIncluded && !_systemEventsIncluded && !_unknownCardsEventsIncluded );



      // With no condition active, the empty filter shows every row, and the date and selections
      // passed in are ignored.
      if( ( _dateRangeConditionSet == false ) && ( _eventTypesConditionSet == false ) && ( _guardsConditionSet == false ) && ( _checkpointsConditionSet == false ) && ( _readersConditionSet == false ) && ( _toursConditionSet == false ) )
      {
        eventsHistoryBindingSource.Filter = "";
        // The include flags and the passed lists are not read on this path.
        return;
      }

      // The branches below each add one fragment, in a fixed order: event types, date, guards,
      // checkpoints, readers, tours.
      string filter = string.Empty;

      if( _eventTypesConditionSet == true )
      {
        if( onlyReadsIncluded )
        {
          // Reads are told apart from system events by the code prefix: system event codes begin
          // with nine zeros. In DataView LIKE, '*' matches any trailing characters.
          filter += "CardCode NOT LIKE '000000000*'";
          // With only reads included, a row passes when its code does not start with nine zeros
          // and its EventTypeId is 1.
          filter += " AND EventTypeId = 1";
        }
        else if( onlySystemIncluded )
        {          
          filter += "CardCode LIKE '000000000*'";
          // System events must have the nine-zero prefix and an EventTypeId other than 1 and 100.
          filter += " AND EventTypeId <> 1 AND EventTypeId <> 100";
        }
        else if( onlyUnknownCardIncluded )
        {
          // Unknown-card events are picked by EventTypeId 100 alone, with no code test.
          filter += "EventTypeId = 100";
        }
        else if( readsAndSystemIncluded )
        {
          // Reads plus system events means every type except 100, with no prefix test.
          filter += "EventTypeId <> 100";
        }
        else if( readsAndUnknownCardIncluded )
        {
          filter += "(EventTypeId = 100 OR EventTypeId = 1)";
        }
        else if( systemAndUnknownCardIncluded )
        {
          filter += "(EventTypeId = 100 OR EventTypeId <> 1)";
        }
        else if( all )
        {
          // With all three included, event types are not limited.
          filter += "1=1";
        }
        else if( none )
        {
          // With the condition on and no include box checked, "1=0" hides every row.
          filter += "1=0";
        }
      }
      else
      {
        // With the event-type condition off, the three include flags are ignored.
        filter += "1=1";
      }

      if( _dateRangeConditionSet == true )
      {
        // Both bounds are inclusive. DataView expressions read #...# literals month first, hence
        // the M/dd/yyyy pattern, with the invariant culture's separators.
        filter += string.Format( System.Globalization.CultureInfo.InvariantCulture, " AND Date >= #{0:M/dd/yyyy HH:mm:ss}# AND Date <= #{1:M/dd/yyyy HH:mm:ss}#", startDate, endDate );
      }
      else
      {
        // A condition that is off adds an always-true term, so the chain of AND clauses keeps the
        // same shape either way.
        filter += "AND 1=1";
      }

      // The guard filter matches the GuardOnDuty column. The checkpoint and tour filters below
      // match CardCode instead.
      if( _guardsConditionSet == true )
      {
        // Every selected code adds an "X OR" term, and the trailing "1=0" closes the chain. For
        // guards A and B the fragment is "AND (GuardOnDuty = 'A' OR GuardOnDuty = 'B' OR 1=0)".
        // With the condition checked and nothing ticked, no row matches.
        string guardIdsForFilter = "AND (";
        foreach( GuardCPListBoxItem guard in selectedGuards )
        {
          // Each code is compared as a quoted string literal against the GuardOnDuty column.
          guardIdsForFilter += "GuardOnDuty = '" + guard.CardCode + "' OR ";
        }
        guardIdsForFilter += "1=0)";
        filter += guardIdsForFilter;
      }
      else
      {
        filter += "AND 1=1";
      }

      if( _checkpointsConditionSet == true )
      {
        string checkpointIdsForFilter = "AND (";
        foreach( GuardCPListBoxItem cp in selectedCheckpoints )
        {
          // Checkpoints are compared with the event row's own CardCode.
          checkpointIdsForFilter += "CardCode = '" + cp.CardCode + "' OR ";
        }
        checkpointIdsForFilter += "1=0)";
        filter += checkpointIdsForFilter;
      }
      else
      {
        filter += "AND 1=1";
      }

      if( _readersConditionSet == true )
      {
        string readerIdsForFilter = "AND (";
        foreach( ReaderListBoxItem reader in selectedReaders )
        {
          // Readers compare the ReaderId column with the id kept in each list item.
          readerIdsForFilter += "ReaderId = '" + reader.ReaderId + "' OR ";
        }
        readerIdsForFilter += "1=0)";
        filter += readerIdsForFilter;
      }
      else
      {
        filter += "AND 1=1";
      }

      // A tour is expanded into the checkpoint codes listed for it in ToursVisits. A tour with no
      // visits adds no terms. A code shared by two tours appears twice, which the OR chain
      // tolerates.
      if( _toursConditionSet == true )
      {
        string tourIdsForFilter = "AND (";
        int tourId = 0;
        foreach( TourListBoxItem tour in selectedTours )
        {
          tourId = tour.TourId;
          // tourId is copied into a local before the lambda uses it, so each query reads the
          // current tour's id.
          var cPointsForTour = rGTDataSet1.ToursVisits.Where( x => x.TourID == tourId ).Select( x => x.CardCode ).Distinct();
          // The query is enumerated right here in the same pass, so its deferred evaluation sees
          // the tourId set for this tour.
          foreach( var cp in cPointsForTour )
          {
            // Tours match the same CardCode column as the checkpoint filter. With both conditions
            // on, a row's code must satisfy both chains.
            tourIdsForFilter += "CardCode = '" + cp + "' OR ";
          }
        }
        tourIdsForFilter += "1=0)";
        filter += tourIdsForFilter;
      }
      else
      {
        filter += "AND 1=1";
      }
      // The complete expression replaces any earlier filter in one assignment.
      eventsHistoryBindingSource.Filter = filter;
    }

    /// <summary>
    /// Enables the three include check boxes only while the event-type condition is on. Their flags
    /// keep their values while disabled.
    /// </summary>
    private void checkBox1_CheckedChanged( object sender, EventArgs e )
    {
      var cBox = ( CheckBox )sender;
      _eventTypesConditionSet = cBox.Checked;
      // The print takes the event types' layout while their condition is on.
      _filterSet = _eventTypesConditionSet;
      readsCheckBox.Enabled = _eventTypesConditionSet;
      systEvCheckBox.Enabled = _eventTypesConditionSet;
      unknownCardChkBox.Enabled = _eventTypesConditionSet;
      UpdateFilter();
    }

    private void GuardsFltChkBox_CheckedChanged( object sender, EventArgs e )
    {
      var cBox = ( CheckBox )sender;
      _guardsConditionSet = cBox.Checked;
      // Each list is enabled together with its condition check box.
      checkedListBox1.Enabled = _guardsConditionSet;
      UpdateFilter();
    }

    /// <summary>
    /// Checkpoint condition handler. It pairs with checkedListBox2 the same way the guard condition
    /// pairs with checkedListBox1.
    /// </summary>
    private void checkBox2_CheckedChanged( object sender, EventArgs e )
    {
      var cBox = ( CheckBox )sender;
      _checkpointsConditionSet = cBox.Checked;
      checkedListBox2.Enabled = _checkpointsConditionSet;
      UpdateFilter();
    }

    /// <summary>
    /// Reader condition handler, paired with checkedListBox3.
    /// </summary>
    private void checkBox3_CheckedChanged( object sender, EventArgs e )
    {
      var cBox = ( CheckBox )sender;
      _readersConditionSet = cBox.Checked;
      checkedListBox3.Enabled = _readersConditionSet;
      UpdateFilter();
    }

    /// <summary>
    /// Tour condition handler, paired with checkedListBox4.
    /// </summary>
    private void checkBox4_CheckedChanged( object sender, EventArgs e )
    {
      var cBox = ( CheckBox )sender;
      _toursConditionSet = cBox.Checked;
      checkedListBox4.Enabled = _toursConditionSet;
      UpdateFilter();
    }

    /// <summary>
    /// Wired to filterEndDate.ValueChanged, the end date picker.
    /// </summary>
    private void filterEndTime_ValueChanged( object sender, EventArgs e )
    {
      UpdateFilter();
    }

    /// <summary>
    /// Include flag for reads. It affects the filter only while the event-type condition is on.
    /// </summary>
    private void readsCheckBox_CheckedChanged( object sender, EventArgs e )
    {
      var cBox = ( CheckBox )sender;
      _readsIncluded = cBox.Checked;
      UpdateFilter();
    }

    /// <summary>
    /// Include flag for system events. SetFilter reads it, and so does PrepareHeadersAndColumns
    /// when it picks the print layout.
    /// </summary>
    private void systEvCheckBox_CheckedChanged( object sender, EventArgs e )
    {
      var cBox = ( CheckBox )sender;
      _systemEventsIncluded = cBox.Checked;
      UpdateFilter();
    }

    private void listBox1_SelectedValueChanged( object sender, EventArgs e )
    {
      UpdateFilter();
    }

    /// <summary>
    /// Wired to checkedListBox2's SelectedValueChanged, so selecting an item, not only checking it,
    /// rebuilds the filter.
    /// </summary>
    private void checkedListBox2_SelectedValueChanged( object sender, EventArgs e )
    {
      UpdateFilter();
    }

    /// <summary>
    /// Wired the same way for checkedListBox3.
    /// </summary>
    private void checkedListBox3_SelectedValueChanged( object sender, EventArgs e )
    {
      UpdateFilter();
    }

    private void listBox4_SelectedValueChanged( object sender, EventArgs e )
    {
      UpdateFilter();
    }

    private void ShowPageSettings()
    {
    }

    /// <summary>
    /// Prints the current grid view with headers built from the active conditions.
    /// </summary>
    private void toolStripButton1_Click( object sender, EventArgs e )
    {
      // Headers and layout are prepared first because they depend on the current flags and checked
      // items.
      PrepareHeadersAndColumns();          
      //perform printing
      dataGridViewPrint1.ReportDocument.PrinterSettings = MainForm.GetDefaultPrinterSettings();
      if( dataGridViewPrint1.CSVText == string.Empty ) //hack: pretty likely it's not enough time to create csv
      {
        // This is a single one-second wait. The code goes on afterwards whether or not CSVText has
        // been filled.
        System.Threading.Thread.Sleep( 1000 );
      }
      
      // The report document, the number 100, the CSV text and the print component are passed
      // together, with this control's Text, to MainForm.ShowDocument.
      object[] arguments = new object[] { dataGridViewPrint1.ReportDocument, 100, dataGridViewPrint1.CSVText, dataGridViewPrint1 };
      MainForm.ShowDocument( arguments, Text);
    }

    private void PrepareHeadersAndColumns()
    {
      // The header slots are indexed 0..6 below. The list is reset to seven empty entries when it
      // has fewer, so the index assignments cannot go out of range.
      if( dataGridViewPrint1.ColumnHeaders.Count() < 7 )
      {
        dataGridViewPrint1.ColumnHeaders.Clear();
        for( int i = 0; i < 7; i++ )
        {
          dataGridViewPrint1.ColumnHeaders.Add( string.Empty );
        }
      }

      // Header lines are rebuilt on every print so lines from an earlier print do not accumulate.
      dataGridViewPrint1.ReportHeaderLines.Clear();
      // Default headers for all seven grid columns, in grid order. They stay only when no layout
      // branch below replaces them.
      dataGridViewPrint1.ColumnHeaders[ 0 ] = Strings.Misc.s163;
      dataGridViewPrint1.ColumnHeaders[ 1 ] = Strings.Misc.s164;
      dataGridViewPrint1.ColumnHeaders[ 2 ] = Strings.Misc.s165;
      dataGridViewPrint1.ColumnHeaders[ 3 ] = Strings.Misc.s261;
      dataGridViewPrint1.ColumnHeaders[ 4 ] = Strings.Misc.s342;
      dataGridViewPrint1.ColumnHeaders[ 5 ] = Strings.Misc.s341;
      dataGridViewPrint1.ColumnHeaders[ 6 ] = Strings.Misc.s166;


      // _filterSet follows only the event-type condition. While it is off, ColumnsExcluded and
      // ColumnWidths keep their previous values, from the resources or from an earlier print.
      if( _filterSet == true )
      {
        string headerLine;
        if( _dateRangeConditionSet == true )
        {
          // This date line comes on top of the s173 line added further down, so a print with both
          // conditions on gets two date lines.
          headerLine = string.Format( Strings.Misc.s161, filterStartDate.Value.ToShortDateString(), filterEndDate.Value.ToShortDateString() );
          dataGridViewPrint1.ReportHeaderLines.Add( headerLine );
        }
        if( _systemEventsIncluded && !_readsIncluded )
        {
          dataGridViewPrint1.ReportHeader = Strings.Misc.s162;
          // Dropping columns 3, 4 and 5 (Reader, GuardLogin, CheckPoint) leaves Date, Time,
          // EventTypeId and GuardOnDuty, hence four widths and four headers.
          int[] columnsExluded = { 3, 4, 5 };
          int[] columnWidths = { 90, 45, 355, 170 };
          string[] headers = { Strings.Misc.s163, Strings.Misc.s164, Strings.Misc.s165, Strings.Misc.s166 };
          dataGridViewPrint1.ColumnsExcluded.Clear();
          dataGridViewPrint1.ColumnWidths.Clear();
          dataGridViewPrint1.ColumnHeaders.Clear();
          dataGridViewPrint1.ColumnsExcluded.AddRange( columnsExluded );
          dataGridViewPrint1.ColumnWidths.AddRange( columnWidths );
          dataGridViewPrint1.ColumnHeaders.AddRange( headers );
          headerLine = Strings.Misc.s167;
          dataGridViewPrint1.ReportHeaderLines.Add( headerLine );
        }
        else if( !_systemEventsIncluded && _readsIncluded )
        {
          // Dropping columns 2 and 5 (EventTypeId, CheckPoint) leaves five columns, matched by
          // five widths and five headers.
          int[] columnsExluded = { 2, 5 };
          int[] columnWidths = { 95, 45, 140, 190, 190 };
          string[] headers = { Strings.Misc.s163, Strings.Misc.s164, Strings.Misc.s168, Strings.Misc.s169, Strings.Misc.s166 };
          dataGridViewPrint1.ColumnsExcluded.Clear();
          dataGridViewPrint1.ColumnWidths.Clear();
          dataGridViewPrint1.ColumnHeaders.Clear();
          dataGridViewPrint1.ColumnsExcluded.AddRange( columnsExluded );
          dataGridViewPrint1.ColumnWidths.AddRange( columnWidths );
          dataGridViewPrint1.ColumnHeaders.AddRange( headers );
          headerLine = Strings.Misc.s170;
          dataGridViewPrint1.ReportHeaderLines.Add( headerLine );
        }
        else //all types of events
        {
          // Only CheckPoint is dropped, leaving six columns with six widths and headers. This
          // branch also covers the case where neither flag is set.
          int[] columnsExluded = { 5 };
          int[] columnWidths = { 90, 45, 165, 118, 118, 118 };
          string[] headers = { Strings.Misc.s163, Strings.Misc.s164, Strings.Misc.s171, Strings.Misc.s168, Strings.Misc.s169, Strings.Misc.s166 };
          dataGridViewPrint1.ColumnsExcluded.Clear();
          dataGridViewPrint1.ColumnWidths.Clear();
          dataGridViewPrint1.ColumnHeaders.Clear();
          dataGridViewPrint1.ColumnsExcluded.AddRange( columnsExluded );
          dataGridViewPrint1.ColumnWidths.AddRange( columnWidths );
          dataGridViewPrint1.ColumnHeaders.AddRange( headers );
          headerLine = Strings.Misc.s172;
          dataGridViewPrint1.ReportHeaderLines.Add( headerLine );
        }
      }

      // One header line is added per active condition. The names of selected items follow on lines
      // indented by twenty spaces.
      if( _dateRangeConditionSet == true )
      {
        var headerLine = string.Format( Strings.Misc.s173, filterStartDate.Value.ToShortDateString(), filterEndDate.Value.ToShortDateString() );
        dataGridViewPrint1.ReportHeaderLines.Add( headerLine );
      }
      if( _eventTypesConditionSet == true )
      {
        // Only three include combinations get an event-type header line. Other combinations add
        // none.
        if( _systemEventsIncluded && !_readsIncluded )
        {
          var headerLine = Strings.Misc.s174;
          dataGridViewPrint1.ReportHeaderLines.Add( headerLine );
        }
        else if( !_systemEventsIncluded && _readsIncluded )
        {
          var headerLine = Strings.Misc.s175;
          dataGridViewPrint1.ReportHeaderLines.Add( headerLine );
        }
        else if( _systemEventsIncluded && _readsIncluded )
        {
          var headerLine = Strings.Misc.s176;
          dataGridViewPrint1.ReportHeaderLines.Add( headerLine );
        }
      }
      if( _guardsConditionSet == true )
      {
        var headerLine = Strings.Misc.s177;
        dataGridViewPrint1.ReportHeaderLines.Add( headerLine );
        // Each checked guard's GuardName becomes its own header line.
        foreach( GuardCPListBoxItem guard in checkedListBox1.CheckedItems )
        {
          headerLine = "                    " + guard.GuardName;
          dataGridViewPrint1.ReportHeaderLines.Add( headerLine );
        }
      }
      if( _checkpointsConditionSet == true )
      {
        var headerLine = Strings.Misc.s178;
        dataGridViewPrint1.ReportHeaderLines.Add( headerLine );
        // Checkpoint items are the same item type as guard items, so their text is also read
        // through GuardName.
        foreach( GuardCPListBoxItem cp in checkedListBox2.CheckedItems )
        {
          headerLine = "                    " + cp.GuardName;
          dataGridViewPrint1.ReportHeaderLines.Add( headerLine );
        }
      }
      if( _readersConditionSet == true )
      {
        var headerLine = Strings.Misc.s179;
        dataGridViewPrint1.ReportHeaderLines.Add( headerLine );
        foreach( ReaderListBoxItem reader in checkedListBox3.CheckedItems )
        {
          headerLine = "                    " + reader.ReaderName;
          dataGridViewPrint1.ReportHeaderLines.Add( headerLine );
        }
      }
      if( _toursConditionSet == true )
      {
        var headerLine = Strings.Misc.s180;
        dataGridViewPrint1.ReportHeaderLines.Add( headerLine );
        foreach( TourListBoxItem tour in checkedListBox4.CheckedItems )
        {
          headerLine = "                    " + tour.TourName;
          dataGridViewPrint1.ReportHeaderLines.Add( headerLine );
        }
      }
      // The user line is rebuilt on every print from a fixed prefix and MainForm.UserName().
      dataGridViewPrint1.UserName = Strings.Misc.s181 + MainForm.UserName();
    }

    private void toolStripButton2_Click( object sender, EventArgs e )
    {
    }

    private void eventsHistoryBindingNavigator_RefreshItems( object sender, EventArgs e )
    {
    }

    /// <summary>
    /// checkedListBox1 has this handler, SelectedIndexChanged and ItemCheck all wired to
    /// UpdateFilter, so one click can rebuild the filter more than once.
    /// </summary>
    private void checkedListBox1_SelectedValueChanged( object sender, EventArgs e )
    {
      UpdateFilter();
    }

    private void checkedcheckedListBox2_SelectedValueChanged( object sender, EventArgs e )
    {
      UpdateFilter();
    }

    private void checkedcheckedListBox3_SelectedValueChanged( object sender, EventArgs e )
    {
      UpdateFilter();
    }

    /// <summary>
    /// Wired to checkedListBox4's SelectedValueChanged.
    /// </summary>
    private void checkedListBox4_SelectedValueChanged( object sender, EventArgs e )
    {
      UpdateFilter();
    }

    /// <summary>
    /// Reloading keeps the condition flags but clears every list's check marks, because the list
    /// refreshes clear their items.
    /// </summary>
    private void refreshStripButton_Click( object sender, EventArgs e )
    {
      FillDataSets();
    }

    /// <summary>
    /// Wired to filterEndTime2, the end time picker.
    /// </summary>
    private void dateTimePicker2_ValueChanged( object sender, EventArgs e )
    {
      UpdateFilter();
    }

    /// <summary>
    /// Wired to filteStartTime1, the start time picker.
    /// </summary>
    private void filteStartTime1_ValueChanged( object sender, EventArgs e )
    {
      UpdateFilter();
    }

    /// <summary>
    /// Wired to unknownCardChkBox. It sets the unknown-card include flag read by SetFilter.
    /// </summary>
    private void checkBox5_CheckedChanged( object sender, EventArgs e )
    {
      var cBox = ( CheckBox )sender;
      _unknownCardsEventsIncluded = cBox.Checked;
      UpdateFilter();
    }

    /// <summary>
    /// ItemCheck fires before the new check state is stored. CheckedItems read during this call
    /// still hold the previous state.
    /// </summary>
    private void checkedListBox1_ItemCheck( object sender, ItemCheckEventArgs e )
    {
      UpdateFilter();
    }

    private void checkedListBox1_SelectedIndexChanged( object sender, EventArgs e )
    {
      UpdateFilter();
    }

    /// <summary>
    /// Writes the rows now in the grid, filtered and formatted as shown, to a semicolon-separated
    /// file the user picks.
    /// </summary>
    private void toolStripButton2_Click_1( object sender, EventArgs e )
    {
      string text = string.Empty;

      var saveFileDialog = new System.Windows.Forms.SaveFileDialog();
      // The dialog opens in the user's Personal special folder.
      saveFileDialog.InitialDirectory = Environment.GetFolderPath( Environment.SpecialFolder.Personal );
      saveFileDialog.Filter = "Comma Separated Values Files|*.csv";
      saveFileDialog.Title = "Save events history as CSV";
      string fileName = "report.csv";
      // Cancelling the dialog returns without writing anything.
      if( saveFileDialog.ShowDialog() == DialogResult.OK )
      {
        fileName = saveFileDialog.FileName;
      }
      else
      {
        return;
      }
      // Columns are written in grid order, each with its header text.
      foreach( DataGridViewColumn dgvc in eventsHistoryDataGridView.Columns )
      {
        // The header row ends with a trailing ';', but data rows do not.
        text += dgvc.HeaderText + ";";
      }
      text += Environment.NewLine;

      // The wait cursor is set before the loop and restored only after the loop finishes.
      this.Cursor = Cursors.WaitCursor;
      // The divisor is at least 1, so zero or one row does not divide by zero. The last row
      // reaches 100. For example, with 201 rows the divisor is 200, and row 100 reports 50.
      int maxStep = Math.Max( eventsHistoryDataGridView.Rows.Count - 1, 1 );
      int step = 0;
      int prevStep = 0;
      // The progress window stays open for the whole loop and is closed before the file is
      // written.
      var progress = new PatrolMaster3TaskProgress( "Generating CSV report in progress", "Generating report", BackgroundTask.OTHER_LONG_TASK );
      progress.Show();
      progress.RefreshProgress( step );
      for( int i = 0; i < eventsHistoryDataGridView.Rows.Count; i++ )
      {
        for( int j = 0; j < eventsHistoryDataGridView.Rows[ i ].Cells.Count; j++ )
        {
          // Cells are joined with ';' and no quoting, so a row of seven cells gives six
          // separators.
          if( j > 0 )
          {
            //please notice: we use EditedFormattedValue instead of .Value because Value provides not translated strings (such as Single Card Learning event).
            text += ";" + eventsHistoryDataGridView[ j, i ].EditedFormattedValue.ToString();
          }
          else
          {
            // Formatted values carry the "D" and "t" date styles and the names from
            // CellFormatting, not the raw codes.
            text += eventsHistoryDataGridView[ j, i ].EditedFormattedValue.ToString();
          }
        }
        text += Environment.NewLine;
        step = ( 100 * i ) / maxStep;
        // Progress is redrawn only when the whole percentage rises, at most 101 times.
        if( step > prevStep )
        {
          progress.RefreshProgress( step );
          prevStep = step;
        }
      }
      progress.Close();
      progress.Dispose();
      this.Cursor = Cursors.Default;
      // File.WriteAllText writes UTF-8 without a byte order mark. The file is written only after
      // the whole text is built and the progress window is closed.
      File.WriteAllText( fileName, text );
      // The confirmation shows the full path that was written.
      MessageBox.Show( string.Format( "Report successfully saved to {0} file", fileName ), Strings.Misc.s066, MessageBoxButtons.OK );
    }
  }
}
