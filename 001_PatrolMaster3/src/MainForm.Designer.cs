namespace PatrolMaster3
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        private System.Windows.Forms.Timer ConnectionAlive;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileMenu;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem importExportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem viewMenu;
        private System.Windows.Forms.ToolStripMenuItem checkpointsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsMenu;
        private System.Windows.Forms.ToolStripMenuItem checkpointsReportStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem windowsMenu;
        private System.Windows.Forms.ToolStripMenuItem programOperatorsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem datafileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenu;
        private System.Windows.Forms.ToolStripMenuItem contentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem indexToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton openToolStripButton;
        private System.Windows.Forms.ToolStripButton importExportToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton checkpointsToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton readersToolStripButton;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripMenuItem navigationTreeToolStripMenuItem;
        private DocumentsContainer documentsContainer1;
        private HeaderControl headerControl1;
        private System.Windows.Forms.ToolStripMenuItem wyjścieToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oknoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zamknijWszystkieDokumentyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem guardsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toursToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readersToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem prevDocToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nextDocToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem homePageToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem guardReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tourReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readerReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eventsHistoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem historiaWersjiToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem stronaDomowaFirmyDrataraToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton guardsToolStripButton1;
        private System.Windows.Forms.ToolStripButton eventsHistoryStripButton2;
        private System.Windows.Forms.ToolStripButton himePageToolStripButton3;
        private System.Windows.Forms.ToolStripButton navihationTreeToolStripButton4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripButton prevDocToolStripButton6;
        private System.Windows.Forms.ToolStripButton nextDocToolStripButton5;
        public System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ContextMenuStrip one_tourMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem deleteTourStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editTourStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip one_readerMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem deleteReaderStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editReaderStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip readersMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addNewReaderToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip toursMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addNewTourStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip guardsMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addNewGuardStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip checkpointsMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addNewCheckpointMenuItem;
        private System.Windows.Forms.ContextMenuStrip one_guardMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem deleteGuardStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editGuardStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip one_checkpointMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem deleteCheckpointStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editCheckpointStripMenuItem;
        private System.Windows.Forms.ToolStripButton toursToolStripButton7;
        private DataGridViewPrint checkpointsDocument;
        private DataGridViewPrint guardsDocument;
        private DataGridViewPrint specialCardsDocument;
        private DataGridViewPrint toursDocument;
        private DataGridViewPrint readersDocument;
        private System.Windows.Forms.ToolStripMenuItem compareTourWithHistoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem eventHistoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton compareTourWithHistoryStripButton;
        private System.Windows.Forms.ToolStripMenuItem changeDBPasswordToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem codeDBToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem compactRepairDBToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem sprawdźDostępnośćAktualizacjiToolStripMenuItem;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ToolStripButton specialCardtoolStripButton;
        private System.Windows.Forms.ToolStripButton unknownCardtoolStripButton;
        private System.Windows.Forms.ContextMenuStrip specialCardsMenustrip;
        private System.Windows.Forms.ToolStripMenuItem addSpecialCardToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip one_specialCardMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem editSpecialCardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeSpecialCardToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip one_unknownCardMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem assignUnknownCardTypeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeUnknownCardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SpecialCardsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem UnknownCardsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importujUstawieniaSystemuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eksportujUstawieniaSystemuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveToToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveToArchiveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveToArchiveToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem deleteOldestEventsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportEventsHistoryToolStripMenuItem;
        public System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;

        private static MainForm _mainFormRef;
        private string _databasePassword;
        private string _dataFileName;
        private string _portName;
        private string _mainFormText;
        private string _operatorLogin;
        private bool needAnalyzeLogins;
        private string[] _operatorPermissions;
        private PatrolMasterProxy.Patrol2Lcd _patrolReader;
        private int maxTourIdBeforeImport;
        private bool _selectingPortInProgress;
        private bool _wrongPortSelected;
        private bool _fileEncrypted;
        private System.Data.OleDb.OleDbConnection mainDBCon;
        private int guardsDocumentNumberOfPages;
        private int toursDocumentNumberOfPages;
        private int specialCardsDocumentNumberOfPages;
        private int checkpointsDocumentNumberOfPages;
        private readonly int RECENT_PROJ_COUNT;
        private static System.Collections.Generic.List<string> recentFiles;
        private static int _useWaitCursorCounter;
        private int SelectedReaderId;
        private PatrolMasterProxy.ConfigurationRecord _p2Conf;
        internal static System.EventHandler RefreshRecentFilesMenusEvent;
        internal static System.EventHandler DatabaseFileNameChangedEvent;
        public static RGTDataSet rTGDataSet;
    }
}
