namespace PatrolMaster3
{
    public partial class Readers : System.Windows.Forms.UserControl
    {
        private RGTDataSet rGTDataSet1;
        private System.Windows.Forms.BindingSource readersBindingSource;
        private PatrolMaster3.RGTDataSetTableAdapters.ReadersTableAdapter readersTableAdapter;
        private System.Windows.Forms.BindingNavigator readersBindingNavigator;
        private System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
        private System.Windows.Forms.BindingSource eventsHistoryBindingSource;
        private PatrolMaster3.RGTDataSetTableAdapters.EventsHistoryTableAdapter eventsHistoryTableAdapter;
        private System.Windows.Forms.BindingSource eventTypesBindingSource;
        private PatrolMaster3.RGTDataSetTableAdapters.EventTypesTableAdapter eventTypesTableAdapter;
        private System.Windows.Forms.BindingSource toursBindingSource;
        private PatrolMaster3.RGTDataSetTableAdapters.ToursTableAdapter toursTableAdapter;
        private System.Windows.Forms.BindingSource batteryTypesBindingSource;
        private PatrolMaster3.RGTDataSetTableAdapters.BatteryTypesTableAdapter batteryTypesTableAdapter;
        private System.Windows.Forms.BindingSource readerTypesBindingSource;
        private PatrolMaster3.RGTDataSetTableAdapters.ReaderTypesTableAdapter readerTypesTableAdapter;
        private System.Windows.Forms.ToolStripButton identifyReaderLabel1;
        private System.Windows.Forms.ToolStripButton readEventsStripButton;
        private System.Windows.Forms.BindingSource backLightValuesBindingSource;
        private PatrolMaster3.RGTDataSetTableAdapters.BackLightValuesTableAdapter backLightValuesTableAdapter;
        private System.Windows.Forms.Timer readersWindowTimer;
        private System.ComponentModel.BackgroundWorker progressbkgWorker;
        private System.ComponentModel.BackgroundWorker readerTaskBkgWorker;
        private System.Windows.Forms.BindingSource eventTypesBindingSource1;
        private System.Windows.Forms.BindingSource cardsByNamesBindingSource;
        private System.Windows.Forms.BindingSource typyZdarzenHistoriaZdarzeńBindingSource1;
        private System.Windows.Forms.BindingSource cardsBindingSource;
        private PatrolMaster3.RGTDataSetTableAdapters.CardsTableAdapter cardsTableAdapter;
        private PatrolMaster3.RGTDataSetTableAdapters.CardsByNamesTableAdapter cardsByNamesTableAdapter;
        private System.Windows.Forms.BindingSource evHistoryDescrBindingSource;
        private PatrolMaster3.RGTDataSetTableAdapters.EvHistoryDescrTableAdapter evHistoryDescrTableAdapter;
        private System.Windows.Forms.BindingSource evHistoryDescrBindingSource1;
        private System.Windows.Forms.ToolStripButton disconnectLabel;
        private System.Windows.Forms.ToolStripButton configureReaderStripButton;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.ToolStripButton eraseEventsFromReaderStripButton;
        private System.Windows.Forms.ToolStripButton restoreDeletedEventsStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton printReaderReportStripButton;
        private System.Windows.Forms.ToolStripButton setFilterStripButton;
        private DataGridViewPrint dataGridViewPrint1;
        private System.Windows.Forms.DataGridView eventsHistoryDataGridView;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TextBox readerIdTextBox;
        private System.Windows.Forms.ComboBox modelTypeComboBox;
        private System.Windows.Forms.TextBox descriptionTextBox;
        private System.Windows.Forms.Panel FilterPanel;
        private System.Windows.Forms.CheckBox GuardsFltChkBox;
        private HeaderControl headerControl2;
        private System.Windows.Forms.CheckBox systEvCheckBox;
        private System.Windows.Forms.DateTimePicker filterEndDate;
        private System.Windows.Forms.CheckBox readsCheckBox;
        private System.Windows.Forms.DateTimePicker filterStartDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox dateRangeChkBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckedListBox checkedListBox1;
        private System.Windows.Forms.CheckedListBox checkedListBox2;
        private System.Windows.Forms.TextBox backLightPctTextBox;
        private System.Windows.Forms.TextBox batteryTypeTextBox;
        private System.Windows.Forms.BindingSource batteryTypesBindingSource1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.BindingSource batteryTypesReadersBindingSource;
        private System.Windows.Forms.TextBox tourIDTextBox;
        private System.Windows.Forms.Label statusLabel5;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ListBox listBox2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ListBox listBox1;
        private HLine hLine6;
        private HLine hLine5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox timeRangeChkBox;
        private System.Windows.Forms.DateTimePicker filterEndTime;
        private System.Windows.Forms.DateTimePicker filterStartTime;
        private System.Windows.Forms.CheckBox eventTypesFltChkBox;
        private HLine hLine8;
        private HLine hLine3;
        private HLine hLine2;
        private HLine hLine1;
        private HLine hLine4;
        private System.Windows.Forms.CheckBox checkBox1;
        private HLine hLine7;
        private System.Windows.Forms.TextBox comment4TextBox;
        private System.Windows.Forms.TextBox comment3TextBox;
        private System.Windows.Forms.TextBox comment2TextBox;
        private System.Windows.Forms.TextBox comment1TextBox;
        private System.Windows.Forms.CheckBox unknCodeChkBx;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.DataGridViewImageColumn SystemEvent;
        private System.Windows.Forms.DataGridViewTextBoxColumn eventDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Hour;
        private System.Windows.Forms.DataGridViewTextBoxColumn EventTypeId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Guard;
        private System.Windows.Forms.DataGridViewTextBoxColumn CheckPoint;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpecialEvent;
        private System.Windows.Forms.DataGridViewTextBoxColumn UnknownCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn GuardOnDuty;
        private System.Windows.Forms.Button SetClockBtn;

        private System.Drawing.StringFormat m_stringFormat;
        private double m_totalWidth;
        private int m_rowPos;
        private bool m_newPage;
        private int m_pageNo;
        private int m_pageHeight;
        private int m_pageCount;
        private bool _online;
        private bool _readsOnly;
        private bool _systemOnly;
        private bool _dateRange;
        private bool _eventTypes;
        private bool _filterSet;
        private bool _dateRangeSet;
        private bool _timeRangeSet;
        private bool _eventTypesSet;
        private bool _guardsSet;
        private bool _checkpointsSet;
        private int _eventsReadCount;
        private bool _readsIncluded;
        private bool _systemEventsIncluded;
        private bool _unknownCodesIncluded;
        private bool _readerIdentified;
        private bool _identifyingReader;
        private bool _readingEvents;
        private bool _erasingEventsFromReader;
        private bool _restoringDeletedEvents;
        private string _readerId;
        private bool task1Running;
        private int _progress;
        private PatrolMasterProxy.EventRecord[] _evEventsFromReaderArray;
        private System.EventHandler<Patrol2ReaderIdentifiedEventArgs> _readerIdentifiedHandlers;
        private PatrolMaster3TaskProgress _prWnd;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
