namespace PatrolMaster3 {
    public partial class MainForm : System.Windows.Forms.Form {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.headerControl1 = new PatrolMaster3.HeaderControl();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.documentsContainer1 = new TabbedDocs.DocumentsContainer();
            this.ConnectionAlive = new System.Windows.Forms.Timer(this.components);
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.importExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importujUstawieniaSystemuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eksportujUstawieniaSystemuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteOldestEventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportEventsHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.wyjścieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.checkpointsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.guardsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SpecialCardsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UnknownCardsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toursToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eventsHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.homePageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.navigationTreeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.prevDocToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nextDocToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.checkpointsReportStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.guardReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tourReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readerReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.eventHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.compareTourWithHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.programOperatorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.datafileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeDBPasswordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.codeDBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.compactRepairDBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oknoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zamknijWszystkieDokumentyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.helpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.indexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.historiaWersjiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.stronaDomowaFirmyDrataraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.sprawdźDostępnośćAktualizacjiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.importExportToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.checkpointsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.guardsToolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toursToolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.specialCardtoolStripButton = new System.Windows.Forms.ToolStripButton();
            this.unknownCardtoolStripButton = new System.Windows.Forms.ToolStripButton();
            this.readersToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.compareTourWithHistoryStripButton = new System.Windows.Forms.ToolStripButton();
            this.eventsHistoryStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.himePageToolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.navihationTreeToolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.prevDocToolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.nextDocToolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.one_tourMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteTourStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editTourStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.one_readerMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteReaderStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editReaderStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readersMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addNewReaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toursMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addNewTourStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.guardsMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addNewGuardStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkpointsMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addNewCheckpointMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.one_guardMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteGuardStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editGuardStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.one_checkpointMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteCheckpointStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editCheckpointStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToArchiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkpointsDocument = new PatrolMaster3.DataGridViewPrint();
            this.guardsDocument = new PatrolMaster3.DataGridViewPrint();
            this.toursDocument = new PatrolMaster3.DataGridViewPrint();
            this.readersDocument = new PatrolMaster3.DataGridViewPrint();
            this.specialCardsMenustrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addSpecialCardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.one_specialCardMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeSpecialCardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editSpecialCardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToArchiveToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.one_unknownCardMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeUnknownCardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.assignUnknownCardTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.one_tourMenuStrip.SuspendLayout();
            this.one_readerMenuStrip.SuspendLayout();
            this.readersMenuStrip.SuspendLayout();
            this.toursMenuStrip.SuspendLayout();
            this.guardsMenuStrip.SuspendLayout();
            this.checkpointsMenuStrip.SuspendLayout();
            this.one_guardMenuStrip.SuspendLayout();
            this.one_checkpointMenuStrip.SuspendLayout();
            this.specialCardsMenustrip.SuspendLayout();
            this.one_specialCardMenuStrip.SuspendLayout();
            this.one_unknownCardMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            resources.ApplyResources(this.splitContainer2.Panel1, "splitContainer2.Panel1");
            this.splitContainer2.Panel1.Controls.Add(this.headerControl1);
            this.splitContainer2.Panel1.Controls.Add(this.toolStrip1);
            // 
            // splitContainer2.Panel2
            // 
            resources.ApplyResources(this.splitContainer2.Panel2, "splitContainer2.Panel2");
            this.splitContainer2.Panel2.Controls.Add(this.treeView1);
            this.splitContainer2.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer2_SplitterMoved);
            // 
            // headerControl1
            // 
            resources.ApplyResources(this.headerControl1, "headerControl1");
            this.headerControl1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.headerControl1.ClosingButtonVisible = true;
            this.headerControl1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.headerControl1.HeaderImage = global::PatrolMaster3.Properties.Resources.TreeView;
            this.headerControl1.Name = "headerControl1";
            this.headerControl1.CloseButtonClick += new System.EventHandler(this.headerControl1_CloseButtonClick);
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.treeView1.HideSelection = false;
            this.treeView1.HotTracking = true;
            this.treeView1.ImageList = this.imageList2;
            this.treeView1.Name = "treeView1";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeView1.Nodes"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeView1.Nodes1"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeView1.Nodes2"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeView1.Nodes3"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeView1.Nodes4"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeView1.Nodes5"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeView1.Nodes6")))});
            this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "CalculatorHS.png");
            this.imageList2.Images.SetKeyName(1, "TaskHS.png");
            this.imageList2.Images.SetKeyName(2, "users.png");
            this.imageList2.Images.SetKeyName(3, "RelationshipsHS.png");
            this.imageList2.Images.SetKeyName(4, "karta.png");
            this.imageList2.Images.SetKeyName(5, "karta_unknown.png");
            this.imageList2.Images.SetKeyName(6, "ExpirationHS.png");
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.documentsContainer1);
            // 
            // documentsContainer1
            // 
            resources.ApplyResources(this.documentsContainer1, "documentsContainer1");
            this.documentsContainer1.Name = "documentsContainer1";
            this.documentsContainer1.SelectedDocument = null;
            this.documentsContainer1.ButtonStateChanged += new System.EventHandler<ButtonStateChangedEventArgs>(this.documentsContainer1_ButtonStateChanged);
            // 
            // ConnectionAlive
            // 
            this.ConnectionAlive.Enabled = true;
            this.ConnectionAlive.Interval = 2000;
            this.ConnectionAlive.Tick += new System.EventHandler(this.ConnectionAlive_Tick);
            // 
            // menuStrip
            // 
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu,
            this.viewMenu,
            this.toolsMenu,
            this.windowsMenu,
            this.oknoToolStripMenuItem,
            this.helpMenu});
            this.menuStrip.MdiWindowListItem = this.windowsMenu;
            this.menuStrip.Name = "menuStrip";
            // 
            // fileMenu
            // 
            resources.ApplyResources(this.fileMenu, "fileMenu");
            this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.toolStripSeparator3,
            this.saveAsToolStripMenuItem,
            this.logoutToolStripMenuItem,
            this.toolStripSeparator4,
            this.importExportToolStripMenuItem,
            this.importujUstawieniaSystemuToolStripMenuItem,
            this.eksportujUstawieniaSystemuToolStripMenuItem,
            this.toolStripSeparator12,
            this.deleteOldestEventsToolStripMenuItem,
            this.exportEventsHistoryToolStripMenuItem,
            this.toolStripSeparator5,
            this.wyjścieToolStripMenuItem});
            this.fileMenu.Name = "fileMenu";
            this.fileMenu.Click += new System.EventHandler(this.fileMenu_Click);
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            resources.ApplyResources(this.newToolStripMenuItem, "newToolStripMenuItem");
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            resources.ApplyResources(this.saveAsToolStripMenuItem, "saveAsToolStripMenuItem");
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // logoutToolStripMenuItem
            // 
            this.logoutToolStripMenuItem.Name = "logoutToolStripMenuItem";
            resources.ApplyResources(this.logoutToolStripMenuItem, "logoutToolStripMenuItem");
            this.logoutToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // importExportToolStripMenuItem
            // 
            this.importExportToolStripMenuItem.Name = "importExportToolStripMenuItem";
            resources.ApplyResources(this.importExportToolStripMenuItem, "importExportToolStripMenuItem");
            this.importExportToolStripMenuItem.Click += new System.EventHandler(this.importExportToolStripMenuItem_Click);
            // 
            // importujUstawieniaSystemuToolStripMenuItem
            // 
            this.importujUstawieniaSystemuToolStripMenuItem.Name = "importujUstawieniaSystemuToolStripMenuItem";
            resources.ApplyResources(this.importujUstawieniaSystemuToolStripMenuItem, "importujUstawieniaSystemuToolStripMenuItem");
            this.importujUstawieniaSystemuToolStripMenuItem.Click += new System.EventHandler(this.importujUstawieniaSystemu);
            // 
            // eksportujUstawieniaSystemuToolStripMenuItem
            // 
            this.eksportujUstawieniaSystemuToolStripMenuItem.Name = "eksportujUstawieniaSystemuToolStripMenuItem";
            resources.ApplyResources(this.eksportujUstawieniaSystemuToolStripMenuItem, "eksportujUstawieniaSystemuToolStripMenuItem");
            this.eksportujUstawieniaSystemuToolStripMenuItem.Click += new System.EventHandler(this.eksportujUstawieniaSystemuToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // deleteOldestEventsToolStripMenuItem
            // 
            this.deleteOldestEventsToolStripMenuItem.Name = "deleteOldestEventsToolStripMenuItem";
            resources.ApplyResources(this.deleteOldestEventsToolStripMenuItem, "deleteOldestEventsToolStripMenuItem");
            this.deleteOldestEventsToolStripMenuItem.Click += new System.EventHandler(this.deleteOldestEventsToolStripMenuItem_Click);
            // 
            // exportEventsHistoryToolStripMenuItem
            // 
            this.exportEventsHistoryToolStripMenuItem.Name = "exportEventsHistoryToolStripMenuItem";
            resources.ApplyResources(this.exportEventsHistoryToolStripMenuItem, "exportEventsHistoryToolStripMenuItem");
            this.exportEventsHistoryToolStripMenuItem.Click += new System.EventHandler(this.exportEventsHistoryToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // wyjścieToolStripMenuItem
            // 
            this.wyjścieToolStripMenuItem.Name = "wyjścieToolStripMenuItem";
            resources.ApplyResources(this.wyjścieToolStripMenuItem, "wyjścieToolStripMenuItem");
            this.wyjścieToolStripMenuItem.Click += new System.EventHandler(this.wyjścieToolStripMenuItem_Click);
            // 
            // viewMenu
            // 
            resources.ApplyResources(this.viewMenu, "viewMenu");
            this.viewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkpointsToolStripMenuItem,
            this.guardsToolStripMenuItem,
            this.SpecialCardsToolStripMenuItem,
            this.UnknownCardsToolStripMenuItem,
            this.toursToolStripMenuItem,
            this.readersToolStripMenuItem,
            this.eventsHistoryToolStripMenuItem,
            this.toolStripSeparator6,
            this.homePageToolStripMenuItem,
            this.navigationTreeToolStripMenuItem,
            this.toolStripSeparator9,
            this.prevDocToolStripMenuItem,
            this.nextDocToolStripMenuItem});
            this.viewMenu.Name = "viewMenu";
            // 
            // checkpointsToolStripMenuItem
            // 
            this.checkpointsToolStripMenuItem.CheckOnClick = true;
            this.checkpointsToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.PunktyKontrolne;
            this.checkpointsToolStripMenuItem.Name = "checkpointsToolStripMenuItem";
            resources.ApplyResources(this.checkpointsToolStripMenuItem, "checkpointsToolStripMenuItem");
            this.checkpointsToolStripMenuItem.Click += new System.EventHandler(this.toolBarToolStripMenuItem_Click);
            // 
            // guardsToolStripMenuItem
            // 
            this.guardsToolStripMenuItem.Name = "guardsToolStripMenuItem";
            resources.ApplyResources(this.guardsToolStripMenuItem, "guardsToolStripMenuItem");
            this.guardsToolStripMenuItem.Click += new System.EventHandler(this.strażnicyToolStripMenuItem_Click);
            // 
            // SpecialCardsToolStripMenuItem
            // 
            this.SpecialCardsToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.karta;
            this.SpecialCardsToolStripMenuItem.Name = "SpecialCardsToolStripMenuItem";
            resources.ApplyResources(this.SpecialCardsToolStripMenuItem, "SpecialCardsToolStripMenuItem");
            this.SpecialCardsToolStripMenuItem.Click += new System.EventHandler(this.kartySpecjalneToolStripMenuItem_Click);
            // 
            // UnknownCardsToolStripMenuItem
            // 
            this.UnknownCardsToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.karta_unknown;
            this.UnknownCardsToolStripMenuItem.Name = "UnknownCardsToolStripMenuItem";
            resources.ApplyResources(this.UnknownCardsToolStripMenuItem, "UnknownCardsToolStripMenuItem");
            this.UnknownCardsToolStripMenuItem.Click += new System.EventHandler(this.kartyNieznaneToolStripMenuItem_Click);
            // 
            // toursToolStripMenuItem
            // 
            this.toursToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.Trasy;
            this.toursToolStripMenuItem.Name = "toursToolStripMenuItem";
            resources.ApplyResources(this.toursToolStripMenuItem, "toursToolStripMenuItem");
            this.toursToolStripMenuItem.Click += new System.EventHandler(this.trasyToolStripMenuItem_Click);
            // 
            // readersToolStripMenuItem
            // 
            this.readersToolStripMenuItem.Name = "readersToolStripMenuItem";
            resources.ApplyResources(this.readersToolStripMenuItem, "readersToolStripMenuItem");
            this.readersToolStripMenuItem.Click += new System.EventHandler(this.czytnikiToolStripMenuItem_Click);
            // 
            // eventsHistoryToolStripMenuItem
            // 
            this.eventsHistoryToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.List_BulletsHS;
            this.eventsHistoryToolStripMenuItem.Name = "eventsHistoryToolStripMenuItem";
            resources.ApplyResources(this.eventsHistoryToolStripMenuItem, "eventsHistoryToolStripMenuItem");
            this.eventsHistoryToolStripMenuItem.Click += new System.EventHandler(this.eventsHistoryToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // homePageToolStripMenuItem
            // 
            this.homePageToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.Home;
            this.homePageToolStripMenuItem.Name = "homePageToolStripMenuItem";
            resources.ApplyResources(this.homePageToolStripMenuItem, "homePageToolStripMenuItem");
            this.homePageToolStripMenuItem.Click += new System.EventHandler(this.homePageToolStripMenuItem_Click);
            // 
            // navigationTreeToolStripMenuItem
            // 
            this.navigationTreeToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.TreeView;
            this.navigationTreeToolStripMenuItem.Name = "navigationTreeToolStripMenuItem";
            resources.ApplyResources(this.navigationTreeToolStripMenuItem, "navigationTreeToolStripMenuItem");
            this.navigationTreeToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.drzewoNawigacjiToolStripMenuItem_CheckStateChanged);
            this.navigationTreeToolStripMenuItem.Click += new System.EventHandler(this.drzewoNawigacjiToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // prevDocToolStripMenuItem
            // 
            this.prevDocToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.back;
            this.prevDocToolStripMenuItem.Name = "prevDocToolStripMenuItem";
            resources.ApplyResources(this.prevDocToolStripMenuItem, "prevDocToolStripMenuItem");
            this.prevDocToolStripMenuItem.Click += new System.EventHandler(this.prevDocToolStripMenuItem_Click);
            // 
            // nextDocToolStripMenuItem
            // 
            this.nextDocToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.next;
            this.nextDocToolStripMenuItem.Name = "nextDocToolStripMenuItem";
            resources.ApplyResources(this.nextDocToolStripMenuItem, "nextDocToolStripMenuItem");
            this.nextDocToolStripMenuItem.Click += new System.EventHandler(this.nextDocToolStripMenuItem_Click);
            // 
            // toolsMenu
            // 
            resources.ApplyResources(this.toolsMenu, "toolsMenu");
            this.toolsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkpointsReportStripMenuItem,
            this.guardReportToolStripMenuItem,
            this.tourReportToolStripMenuItem,
            this.readerReportToolStripMenuItem});
            this.toolsMenu.Name = "toolsMenu";
            // 
            // checkpointsReportStripMenuItem
            // 
            this.checkpointsReportStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.PunktyKontrolne;
            this.checkpointsReportStripMenuItem.Name = "checkpointsReportStripMenuItem";
            resources.ApplyResources(this.checkpointsReportStripMenuItem, "checkpointsReportStripMenuItem");
            this.checkpointsReportStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // guardReportToolStripMenuItem
            // 
            this.guardReportToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.Strażnicy;
            this.guardReportToolStripMenuItem.Name = "guardReportToolStripMenuItem";
            resources.ApplyResources(this.guardReportToolStripMenuItem, "guardReportToolStripMenuItem");
            this.guardReportToolStripMenuItem.Click += new System.EventHandler(this.raportStrażnicyToolStripMenuItem_Click);
            // 
            // tourReportToolStripMenuItem
            // 
            this.tourReportToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.Trasy;
            this.tourReportToolStripMenuItem.Name = "tourReportToolStripMenuItem";
            resources.ApplyResources(this.tourReportToolStripMenuItem, "tourReportToolStripMenuItem");
            this.tourReportToolStripMenuItem.Click += new System.EventHandler(this.raportTrasyToolStripMenuItem_Click);
            // 
            // readerReportToolStripMenuItem
            // 
            this.readerReportToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.Czytnik;
            this.readerReportToolStripMenuItem.Name = "readerReportToolStripMenuItem";
            resources.ApplyResources(this.readerReportToolStripMenuItem, "readerReportToolStripMenuItem");
            this.readerReportToolStripMenuItem.Click += new System.EventHandler(this.raportCzytnikiToolStripMenuItem_Click);
            // 
            // windowsMenu
            // 
            resources.ApplyResources(this.windowsMenu, "windowsMenu");
            this.windowsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.eventHistoryToolStripMenuItem,
            this.compareTourWithHistoryToolStripMenuItem,
            this.toolStripSeparator7,
            this.programOperatorsToolStripMenuItem,
            this.datafileToolStripMenuItem,
            this.closeAllToolStripMenuItem});
            this.windowsMenu.Name = "windowsMenu";
            // 
            // eventHistoryToolStripMenuItem
            // 
            this.eventHistoryToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.clock1;
            this.eventHistoryToolStripMenuItem.Name = "eventHistoryToolStripMenuItem";
            resources.ApplyResources(this.eventHistoryToolStripMenuItem, "eventHistoryToolStripMenuItem");
            this.eventHistoryToolStripMenuItem.Click += new System.EventHandler(this.historiaZdarzeńToolStripMenuItem_Click);
            // 
            // compareTourWithHistoryToolStripMenuItem
            // 
            this.compareTourWithHistoryToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.Control_ErrorProvider;
            this.compareTourWithHistoryToolStripMenuItem.Name = "compareTourWithHistoryToolStripMenuItem";
            resources.ApplyResources(this.compareTourWithHistoryToolStripMenuItem, "compareTourWithHistoryToolStripMenuItem");
            this.compareTourWithHistoryToolStripMenuItem.Click += new System.EventHandler(this.porównajTrasęObchoduZHistoriąZdarzeńToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // programOperatorsToolStripMenuItem
            // 
            this.programOperatorsToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.operatorzy;
            this.programOperatorsToolStripMenuItem.Name = "programOperatorsToolStripMenuItem";
            resources.ApplyResources(this.programOperatorsToolStripMenuItem, "programOperatorsToolStripMenuItem");
            this.programOperatorsToolStripMenuItem.Click += new System.EventHandler(this.newWindowToolStripMenuItem_Click);
            // 
            // datafileToolStripMenuItem
            // 
            this.datafileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeDBPasswordToolStripMenuItem,
            this.codeDBToolStripMenuItem,
            this.compactRepairDBToolStripMenuItem});
            this.datafileToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.database;
            this.datafileToolStripMenuItem.Name = "datafileToolStripMenuItem";
            resources.ApplyResources(this.datafileToolStripMenuItem, "datafileToolStripMenuItem");
            // 
            // changeDBPasswordToolStripMenuItem
            // 
            this.changeDBPasswordToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.PrimaryKeyHS;
            this.changeDBPasswordToolStripMenuItem.Name = "changeDBPasswordToolStripMenuItem";
            resources.ApplyResources(this.changeDBPasswordToolStripMenuItem, "changeDBPasswordToolStripMenuItem");
            this.changeDBPasswordToolStripMenuItem.Click += new System.EventHandler(this.zmieńHasłoPlikuToolStripMenuItem_Click);
            // 
            // codeDBToolStripMenuItem
            // 
            this.codeDBToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.ProtectFormHS;
            this.codeDBToolStripMenuItem.Name = "codeDBToolStripMenuItem";
            resources.ApplyResources(this.codeDBToolStripMenuItem, "codeDBToolStripMenuItem");
            this.codeDBToolStripMenuItem.Click += new System.EventHandler(this.codeFileToolStripMenuItem_Click);
            // 
            // compactRepairDBToolStripMenuItem
            // 
            this.compactRepairDBToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.CanvasScaleHS;
            this.compactRepairDBToolStripMenuItem.Name = "compactRepairDBToolStripMenuItem";
            resources.ApplyResources(this.compactRepairDBToolStripMenuItem, "compactRepairDBToolStripMenuItem");
            this.compactRepairDBToolStripMenuItem.Click += new System.EventHandler(this.kompaktujINaprawPlikToolStripMenuItem_Click);
            // 
            // closeAllToolStripMenuItem
            // 
            this.closeAllToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.Web;
            this.closeAllToolStripMenuItem.Name = "closeAllToolStripMenuItem";
            resources.ApplyResources(this.closeAllToolStripMenuItem, "closeAllToolStripMenuItem");
            this.closeAllToolStripMenuItem.Click += new System.EventHandler(this.closeAllToolStripMenuItem_Click);
            // 
            // oknoToolStripMenuItem
            // 
            resources.ApplyResources(this.oknoToolStripMenuItem, "oknoToolStripMenuItem");
            this.oknoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zamknijWszystkieDokumentyToolStripMenuItem,
            this.toolStripSeparator10});
            this.oknoToolStripMenuItem.Name = "oknoToolStripMenuItem";
            // 
            // zamknijWszystkieDokumentyToolStripMenuItem
            // 
            this.zamknijWszystkieDokumentyToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.DeleteFolderHS;
            this.zamknijWszystkieDokumentyToolStripMenuItem.Name = "zamknijWszystkieDokumentyToolStripMenuItem";
            resources.ApplyResources(this.zamknijWszystkieDokumentyToolStripMenuItem, "zamknijWszystkieDokumentyToolStripMenuItem");
            this.zamknijWszystkieDokumentyToolStripMenuItem.Click += new System.EventHandler(this.zamknijWszystkieDokumentyToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // helpMenu
            // 
            resources.ApplyResources(this.helpMenu, "helpMenu");
            this.helpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentsToolStripMenuItem,
            this.indexToolStripMenuItem,
            this.searchToolStripMenuItem,
            this.toolStripSeparator8,
            this.aboutToolStripMenuItem,
            this.historiaWersjiToolStripMenuItem,
            this.toolStripSeparator15,
            this.stronaDomowaFirmyDrataraToolStripMenuItem,
            this.toolStripSeparator11,
            this.sprawdźDostępnośćAktualizacjiToolStripMenuItem});
            this.helpMenu.Name = "helpMenu";
            // 
            // contentsToolStripMenuItem
            // 
            this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
            resources.ApplyResources(this.contentsToolStripMenuItem, "contentsToolStripMenuItem");
            this.contentsToolStripMenuItem.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
            // 
            // indexToolStripMenuItem
            // 
            this.indexToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.Info;
            this.indexToolStripMenuItem.Name = "indexToolStripMenuItem";
            resources.ApplyResources(this.indexToolStripMenuItem, "indexToolStripMenuItem");
            this.indexToolStripMenuItem.Click += new System.EventHandler(this.indexToolStripMenuItem_Click);
            // 
            // searchToolStripMenuItem
            // 
            this.searchToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.Help2;
            this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
            resources.ApplyResources(this.searchToolStripMenuItem, "searchToolStripMenuItem");
            this.searchToolStripMenuItem.Click += new System.EventHandler(this.searchToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.CheckBoxHS;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // historiaWersjiToolStripMenuItem
            // 
            this.historiaWersjiToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.List_NumberedHS;
            this.historiaWersjiToolStripMenuItem.Name = "historiaWersjiToolStripMenuItem";
            resources.ApplyResources(this.historiaWersjiToolStripMenuItem, "historiaWersjiToolStripMenuItem");
            this.historiaWersjiToolStripMenuItem.Click += new System.EventHandler(this.historiaWersjiToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // stronaDomowaFirmyDrataraToolStripMenuItem
            // 
            this.stronaDomowaFirmyDrataraToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.Web;
            this.stronaDomowaFirmyDrataraToolStripMenuItem.Name = "stronaDomowaFirmyDrataraToolStripMenuItem";
            resources.ApplyResources(this.stronaDomowaFirmyDrataraToolStripMenuItem, "stronaDomowaFirmyDrataraToolStripMenuItem");
            this.stronaDomowaFirmyDrataraToolStripMenuItem.Click += new System.EventHandler(this.stronaDomowaFirmyDrataraToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // sprawdźDostępnośćAktualizacjiToolStripMenuItem
            // 
            this.sprawdźDostępnośćAktualizacjiToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.ActualSizeHS;
            this.sprawdźDostępnośćAktualizacjiToolStripMenuItem.Name = "sprawdźDostępnośćAktualizacjiToolStripMenuItem";
            resources.ApplyResources(this.sprawdźDostępnośćAktualizacjiToolStripMenuItem, "sprawdźDostępnośćAktualizacjiToolStripMenuItem");
            this.sprawdźDostępnośćAktualizacjiToolStripMenuItem.Click += new System.EventHandler(this.sprawdźDostępnośćAktualizacjiToolStripMenuItem_Click);
            // 
            // toolStrip
            // 
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripButton,
            this.importExportToolStripButton,
            this.toolStripSeparator1,
            this.checkpointsToolStripButton,
            this.guardsToolStripButton1,
            this.toursToolStripButton7,
            this.specialCardtoolStripButton,
            this.unknownCardtoolStripButton,
            this.readersToolStripButton,
            this.compareTourWithHistoryStripButton,
            this.eventsHistoryStripButton2,
            this.toolStripSeparator2,
            this.himePageToolStripButton3,
            this.navihationTreeToolStripButton4,
            this.toolStripSeparator16,
            this.prevDocToolStripButton6,
            this.nextDocToolStripButton5});
            this.toolStrip.Name = "toolStrip";
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.openToolStripButton, "openToolStripButton");
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Click += new System.EventHandler(this.openToolStripButton_Click);
            // 
            // importExportToolStripButton
            // 
            this.importExportToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.importExportToolStripButton.Image = global::PatrolMaster3.Properties.Resources.SychronizeListHS;
            resources.ApplyResources(this.importExportToolStripButton, "importExportToolStripButton");
            this.importExportToolStripButton.Name = "importExportToolStripButton";
            this.importExportToolStripButton.Click += new System.EventHandler(this.importExportToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // checkpointsToolStripButton
            // 
            this.checkpointsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.checkpointsToolStripButton.Image = global::PatrolMaster3.Properties.Resources.PunktyKontrolne;
            resources.ApplyResources(this.checkpointsToolStripButton, "checkpointsToolStripButton");
            this.checkpointsToolStripButton.Name = "checkpointsToolStripButton";
            this.checkpointsToolStripButton.Click += new System.EventHandler(this.printPreviewToolStripButton_Click);
            // 
            // guardsToolStripButton1
            // 
            this.guardsToolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.guardsToolStripButton1.Image = global::PatrolMaster3.Properties.Resources.UsersSmall;
            resources.ApplyResources(this.guardsToolStripButton1, "guardsToolStripButton1");
            this.guardsToolStripButton1.Name = "guardsToolStripButton1";
            this.guardsToolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toursToolStripButton7
            // 
            this.toursToolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toursToolStripButton7.Image = global::PatrolMaster3.Properties.Resources.Trasy;
            resources.ApplyResources(this.toursToolStripButton7, "toursToolStripButton7");
            this.toursToolStripButton7.Name = "toursToolStripButton7";
            this.toursToolStripButton7.Click += new System.EventHandler(this.toolStripButton7_Click);
            // 
            // specialCardtoolStripButton
            // 
            this.specialCardtoolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.specialCardtoolStripButton.Image = global::PatrolMaster3.Properties.Resources.karta;
            resources.ApplyResources(this.specialCardtoolStripButton, "specialCardtoolStripButton");
            this.specialCardtoolStripButton.Name = "specialCardtoolStripButton";
            this.specialCardtoolStripButton.Click += new System.EventHandler(this.toolStripButton1_Click_2);
            // 
            // unknownCardtoolStripButton
            // 
            this.unknownCardtoolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.unknownCardtoolStripButton.Image = global::PatrolMaster3.Properties.Resources.karta_unknown;
            resources.ApplyResources(this.unknownCardtoolStripButton, "unknownCardtoolStripButton");
            this.unknownCardtoolStripButton.Name = "unknownCardtoolStripButton";
            this.unknownCardtoolStripButton.Click += new System.EventHandler(this.toolStripButton2_Click_1);
            // 
            // readersToolStripButton
            // 
            this.readersToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.readersToolStripButton.Image = global::PatrolMaster3.Properties.Resources.Czytnik;
            resources.ApplyResources(this.readersToolStripButton, "readersToolStripButton");
            this.readersToolStripButton.Name = "readersToolStripButton";
            this.readersToolStripButton.Click += new System.EventHandler(this.helpToolStripButton_Click);
            // 
            // compareTourWithHistoryStripButton
            // 
            this.compareTourWithHistoryStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.compareTourWithHistoryStripButton.Image = global::PatrolMaster3.Properties.Resources.Control_ErrorProvider;
            resources.ApplyResources(this.compareTourWithHistoryStripButton, "compareTourWithHistoryStripButton");
            this.compareTourWithHistoryStripButton.Name = "compareTourWithHistoryStripButton";
            this.compareTourWithHistoryStripButton.Click += new System.EventHandler(this.toolStripButton1_Click_1);
            // 
            // eventsHistoryStripButton2
            // 
            this.eventsHistoryStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.eventsHistoryStripButton2.Image = global::PatrolMaster3.Properties.Resources.clock1;
            resources.ApplyResources(this.eventsHistoryStripButton2, "eventsHistoryStripButton2");
            this.eventsHistoryStripButton2.Name = "eventsHistoryStripButton2";
            this.eventsHistoryStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // himePageToolStripButton3
            // 
            this.himePageToolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.himePageToolStripButton3.Image = global::PatrolMaster3.Properties.Resources.Home;
            resources.ApplyResources(this.himePageToolStripButton3, "himePageToolStripButton3");
            this.himePageToolStripButton3.Name = "himePageToolStripButton3";
            this.himePageToolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // navihationTreeToolStripButton4
            // 
            this.navihationTreeToolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.navihationTreeToolStripButton4.Image = global::PatrolMaster3.Properties.Resources.TreeView;
            resources.ApplyResources(this.navihationTreeToolStripButton4, "navihationTreeToolStripButton4");
            this.navihationTreeToolStripButton4.Name = "navihationTreeToolStripButton4";
            this.navihationTreeToolStripButton4.Click += new System.EventHandler(this.navihationTreeToolStripButton4_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            // 
            // prevDocToolStripButton6
            // 
            this.prevDocToolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.prevDocToolStripButton6.Image = global::PatrolMaster3.Properties.Resources.back;
            resources.ApplyResources(this.prevDocToolStripButton6, "prevDocToolStripButton6");
            this.prevDocToolStripButton6.Name = "prevDocToolStripButton6";
            this.prevDocToolStripButton6.Click += new System.EventHandler(this.toolStripButton6_Click);
            // 
            // nextDocToolStripButton5
            // 
            this.nextDocToolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.nextDocToolStripButton5.Image = global::PatrolMaster3.Properties.Resources.next;
            resources.ApplyResources(this.nextDocToolStripButton5, "nextDocToolStripButton5");
            this.nextDocToolStripButton5.Name = "nextDocToolStripButton5";
            this.nextDocToolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            resources.ApplyResources(this.toolStripStatusLabel3, "toolStripStatusLabel3");
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            resources.ApplyResources(this.toolStripProgressBar1, "toolStripProgressBar1");
            this.toolStripProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel3,
            this.toolStripProgressBar1,
            this.toolStripStatusLabel4,
            this.toolStripStatusLabel2});
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.statusStrip1_ItemClicked);
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            resources.ApplyResources(this.toolStripStatusLabel4, "toolStripStatusLabel4");
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            resources.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");
            // 
            // one_tourMenuStrip
            // 
            resources.ApplyResources(this.one_tourMenuStrip, "one_tourMenuStrip");
            this.one_tourMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteTourStripMenuItem,
            this.editTourStripMenuItem});
            this.one_tourMenuStrip.Name = "TourMenuStrip";
            this.one_tourMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.TourMenuStrip_Opening);
            // 
            // deleteTourStripMenuItem
            // 
            this.deleteTourStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.DeleteHS;
            this.deleteTourStripMenuItem.Name = "deleteTourStripMenuItem";
            resources.ApplyResources(this.deleteTourStripMenuItem, "deleteTourStripMenuItem");
            this.deleteTourStripMenuItem.Click += new System.EventHandler(this.usuńToolStripMenuItem_Click);
            // 
            // editTourStripMenuItem
            // 
            this.editTourStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.EditTableHS;
            this.editTourStripMenuItem.Name = "editTourStripMenuItem";
            resources.ApplyResources(this.editTourStripMenuItem, "editTourStripMenuItem");
            this.editTourStripMenuItem.Click += new System.EventHandler(this.edytujToolStripMenuItem_Click);
            // 
            // one_readerMenuStrip
            // 
            resources.ApplyResources(this.one_readerMenuStrip, "one_readerMenuStrip");
            this.one_readerMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteReaderStripMenuItem,
            this.editReaderStripMenuItem});
            this.one_readerMenuStrip.Name = "TourMenuStrip";
            // 
            // deleteReaderStripMenuItem
            // 
            this.deleteReaderStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.DeleteHS;
            this.deleteReaderStripMenuItem.Name = "deleteReaderStripMenuItem";
            resources.ApplyResources(this.deleteReaderStripMenuItem, "deleteReaderStripMenuItem");
            this.deleteReaderStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // editReaderStripMenuItem
            // 
            this.editReaderStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.EditTableHS;
            this.editReaderStripMenuItem.Name = "editReaderStripMenuItem";
            resources.ApplyResources(this.editReaderStripMenuItem, "editReaderStripMenuItem");
            this.editReaderStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // readersMenuStrip
            // 
            resources.ApplyResources(this.readersMenuStrip, "readersMenuStrip");
            this.readersMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewReaderToolStripMenuItem});
            this.readersMenuStrip.Name = "TourMenuStrip";
            // 
            // addNewReaderToolStripMenuItem
            // 
            this.addNewReaderToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.CalculatorHSPlus1;
            this.addNewReaderToolStripMenuItem.Name = "addNewReaderToolStripMenuItem";
            resources.ApplyResources(this.addNewReaderToolStripMenuItem, "addNewReaderToolStripMenuItem");
            this.addNewReaderToolStripMenuItem.Click += new System.EventHandler(this.konfigurujNowyCzytnikToolStripMenuItem_Click);
            // 
            // toursMenuStrip
            // 
            resources.ApplyResources(this.toursMenuStrip, "toursMenuStrip");
            this.toursMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewTourStripMenuItem});
            this.toursMenuStrip.Name = "TourMenuStrip";
            this.toursMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.toursMenuStrip_Opening);
            // 
            // addNewTourStripMenuItem
            // 
            this.addNewTourStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.Add;
            this.addNewTourStripMenuItem.Name = "addNewTourStripMenuItem";
            resources.ApplyResources(this.addNewTourStripMenuItem, "addNewTourStripMenuItem");
            this.addNewTourStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // guardsMenuStrip
            // 
            resources.ApplyResources(this.guardsMenuStrip, "guardsMenuStrip");
            this.guardsMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewGuardStripMenuItem});
            this.guardsMenuStrip.Name = "TourMenuStrip";
            this.guardsMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.guardsMenuStrip_Opening);
            // 
            // addNewGuardStripMenuItem
            // 
            this.addNewGuardStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.Add;
            this.addNewGuardStripMenuItem.Name = "addNewGuardStripMenuItem";
            resources.ApplyResources(this.addNewGuardStripMenuItem, "addNewGuardStripMenuItem");
            this.addNewGuardStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // checkpointsMenuStrip
            // 
            resources.ApplyResources(this.checkpointsMenuStrip, "checkpointsMenuStrip");
            this.checkpointsMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewCheckpointMenuItem});
            this.checkpointsMenuStrip.Name = "TourMenuStrip";
            // 
            // addNewCheckpointMenuItem
            // 
            this.addNewCheckpointMenuItem.Image = global::PatrolMaster3.Properties.Resources.Add;
            this.addNewCheckpointMenuItem.Name = "addNewCheckpointMenuItem";
            resources.ApplyResources(this.addNewCheckpointMenuItem, "addNewCheckpointMenuItem");
            this.addNewCheckpointMenuItem.Click += new System.EventHandler(this.toolStripMenuItem7_Click);
            // 
            // one_guardMenuStrip
            // 
            resources.ApplyResources(this.one_guardMenuStrip, "one_guardMenuStrip");
            this.one_guardMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteGuardStripMenuItem,
            this.editGuardStripMenuItem,
            this.moveToToolStripMenuItem});
            this.one_guardMenuStrip.Name = "TourMenuStrip";
            this.one_guardMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.one_guardMenuStrip_Opening);
            // 
            // deleteGuardStripMenuItem
            // 
            this.deleteGuardStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.DeleteHS;
            this.deleteGuardStripMenuItem.Name = "deleteGuardStripMenuItem";
            resources.ApplyResources(this.deleteGuardStripMenuItem, "deleteGuardStripMenuItem");
            this.deleteGuardStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem9_Click);
            // 
            // editGuardStripMenuItem
            // 
            this.editGuardStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.EditTableHS;
            this.editGuardStripMenuItem.Name = "editGuardStripMenuItem";
            resources.ApplyResources(this.editGuardStripMenuItem, "editGuardStripMenuItem");
            this.editGuardStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem10_Click);
            // 
            // moveToToolStripMenuItem
            // 
            this.moveToToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.ExpirationHS;
            this.moveToToolStripMenuItem.Name = "moveToToolStripMenuItem";
            resources.ApplyResources(this.moveToToolStripMenuItem, "moveToToolStripMenuItem");
            this.moveToToolStripMenuItem.Click += new System.EventHandler(this.moveToToolStripMenuItem_Click);
            // 
            // one_checkpointMenuStrip
            // 
            resources.ApplyResources(this.one_checkpointMenuStrip, "one_checkpointMenuStrip");
            this.one_checkpointMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteCheckpointStripMenuItem,
            this.editCheckpointStripMenuItem,
            this.moveToArchiveToolStripMenuItem});
            this.one_checkpointMenuStrip.Name = "TourMenuStrip";
            // 
            // deleteCheckpointStripMenuItem
            // 
            this.deleteCheckpointStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.DeleteHS;
            this.deleteCheckpointStripMenuItem.Name = "deleteCheckpointStripMenuItem";
            resources.ApplyResources(this.deleteCheckpointStripMenuItem, "deleteCheckpointStripMenuItem");
            this.deleteCheckpointStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem11_Click);
            // 
            // editCheckpointStripMenuItem
            // 
            this.editCheckpointStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.EditTableHS;
            this.editCheckpointStripMenuItem.Name = "editCheckpointStripMenuItem";
            resources.ApplyResources(this.editCheckpointStripMenuItem, "editCheckpointStripMenuItem");
            this.editCheckpointStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem12_Click);
            // 
            // moveToArchiveToolStripMenuItem
            // 
            this.moveToArchiveToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.ExpirationHS;
            this.moveToArchiveToolStripMenuItem.Name = "moveToArchiveToolStripMenuItem";
            resources.ApplyResources(this.moveToArchiveToolStripMenuItem, "moveToArchiveToolStripMenuItem");
            this.moveToArchiveToolStripMenuItem.Click += new System.EventHandler(this.moveToArchiveToolStripMenuItem_Click);
            // 
            // checkpointsDocument
            // 
            this.checkpointsDocument.ColumnAccompaniedWithRealDBValues = ((System.Collections.Generic.List<int>)(resources.GetObject("checkpointsDocument.ColumnAccompaniedWithRealDBValues")));
            resources.ApplyResources(this.checkpointsDocument, "checkpointsDocument");
            this.checkpointsDocument.ColumnsExcluded = ((System.Collections.Generic.List<int>)(resources.GetObject("checkpointsDocument.ColumnsExcluded")));
            this.checkpointsDocument.ColumnWidths = ((System.Collections.Generic.List<int>)(resources.GetObject("checkpointsDocument.ColumnWidths")));
            this.checkpointsDocument.NoRowPerPage = 49D;
            this.checkpointsDocument.ReportHeader = null;
            this.checkpointsDocument.RowHeight = 19;
            // 
            // guardsDocument
            // 
            this.guardsDocument.ColumnAccompaniedWithRealDBValues = ((System.Collections.Generic.List<int>)(resources.GetObject("guardsDocument.ColumnAccompaniedWithRealDBValues")));
            resources.ApplyResources(this.guardsDocument, "guardsDocument");
            this.guardsDocument.ColumnsExcluded = ((System.Collections.Generic.List<int>)(resources.GetObject("guardsDocument.ColumnsExcluded")));
            this.guardsDocument.ColumnWidths = ((System.Collections.Generic.List<int>)(resources.GetObject("guardsDocument.ColumnWidths")));
            this.guardsDocument.NoRowPerPage = 49D;
            this.guardsDocument.ReportHeader = null;
            this.guardsDocument.RowHeight = 19;
            // 
            // toursDocument
            // 
            this.toursDocument.ColumnAccompaniedWithRealDBValues = ((System.Collections.Generic.List<int>)(resources.GetObject("toursDocument.ColumnAccompaniedWithRealDBValues")));
            resources.ApplyResources(this.toursDocument, "toursDocument");
            this.toursDocument.ColumnsExcluded = ((System.Collections.Generic.List<int>)(resources.GetObject("toursDocument.ColumnsExcluded")));
            this.toursDocument.ColumnWidths = ((System.Collections.Generic.List<int>)(resources.GetObject("toursDocument.ColumnWidths")));
            this.toursDocument.NoRowPerPage = 49D;
            this.toursDocument.ReportHeader = null;
            this.toursDocument.RowHeight = 19;
            // 
            // readersDocument
            // 
            this.readersDocument.ColumnAccompaniedWithRealDBValues = ((System.Collections.Generic.List<int>)(resources.GetObject("readersDocument.ColumnAccompaniedWithRealDBValues")));
            resources.ApplyResources(this.readersDocument, "readersDocument");
            this.readersDocument.ColumnsExcluded = ((System.Collections.Generic.List<int>)(resources.GetObject("readersDocument.ColumnsExcluded")));
            this.readersDocument.ColumnWidths = ((System.Collections.Generic.List<int>)(resources.GetObject("readersDocument.ColumnWidths")));
            this.readersDocument.NoRowPerPage = 49D;
            this.readersDocument.ReportHeader = null;
            this.readersDocument.RowHeight = 19;
            // 
            // specialCardsMenustrip
            // 
            resources.ApplyResources(this.specialCardsMenustrip, "specialCardsMenustrip");
            this.specialCardsMenustrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addSpecialCardToolStripMenuItem});
            this.specialCardsMenustrip.Name = "specialCardsMenustrip";
            // 
            // addSpecialCardToolStripMenuItem
            // 
            this.addSpecialCardToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.Add;
            this.addSpecialCardToolStripMenuItem.Name = "addSpecialCardToolStripMenuItem";
            resources.ApplyResources(this.addSpecialCardToolStripMenuItem, "addSpecialCardToolStripMenuItem");
            this.addSpecialCardToolStripMenuItem.Click += new System.EventHandler(this.dodajKartęSpecjalnąToolStripMenuItem_Click);
            // 
            // one_specialCardMenuStrip
            // 
            resources.ApplyResources(this.one_specialCardMenuStrip, "one_specialCardMenuStrip");
            this.one_specialCardMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeSpecialCardToolStripMenuItem,
            this.editSpecialCardToolStripMenuItem,
            this.moveToArchiveToolStripMenuItem1});
            this.one_specialCardMenuStrip.Name = "one_specialCardMenuStrip";
            this.one_specialCardMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.one_specialCardMenuStrip_Opening);
            // 
            // removeSpecialCardToolStripMenuItem
            // 
            this.removeSpecialCardToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.DeleteHS;
            this.removeSpecialCardToolStripMenuItem.Name = "removeSpecialCardToolStripMenuItem";
            resources.ApplyResources(this.removeSpecialCardToolStripMenuItem, "removeSpecialCardToolStripMenuItem");
            this.removeSpecialCardToolStripMenuItem.Click += new System.EventHandler(this.usuńKartęSpecjalnąToolStripMenuItem1_Click);
            // 
            // editSpecialCardToolStripMenuItem
            // 
            this.editSpecialCardToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.EditTableHS;
            this.editSpecialCardToolStripMenuItem.Name = "editSpecialCardToolStripMenuItem";
            resources.ApplyResources(this.editSpecialCardToolStripMenuItem, "editSpecialCardToolStripMenuItem");
            this.editSpecialCardToolStripMenuItem.Click += new System.EventHandler(this.usuńKartęSpecjalnąToolStripMenuItem_Click);
            // 
            // moveToArchiveToolStripMenuItem1
            // 
            this.moveToArchiveToolStripMenuItem1.Image = global::PatrolMaster3.Properties.Resources.ExpirationHS;
            this.moveToArchiveToolStripMenuItem1.Name = "moveToArchiveToolStripMenuItem1";
            resources.ApplyResources(this.moveToArchiveToolStripMenuItem1, "moveToArchiveToolStripMenuItem1");
            this.moveToArchiveToolStripMenuItem1.Click += new System.EventHandler(this.moveToArchiveToolStripMenuItem1_Click);
            // 
            // one_unknownCardMenuStrip
            // 
            resources.ApplyResources(this.one_unknownCardMenuStrip, "one_unknownCardMenuStrip");
            this.one_unknownCardMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeUnknownCardToolStripMenuItem,
            this.assignUnknownCardTypeToolStripMenuItem});
            this.one_unknownCardMenuStrip.Name = "one_unknownCardMenuStrip";
            // 
            // removeUnknownCardToolStripMenuItem
            // 
            this.removeUnknownCardToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.DeleteHS;
            this.removeUnknownCardToolStripMenuItem.Name = "removeUnknownCardToolStripMenuItem";
            resources.ApplyResources(this.removeUnknownCardToolStripMenuItem, "removeUnknownCardToolStripMenuItem");
            this.removeUnknownCardToolStripMenuItem.Click += new System.EventHandler(this.usuńNieznanąKartęToolStripMenuItem_Click);
            // 
            // assignUnknownCardTypeToolStripMenuItem
            // 
            this.assignUnknownCardTypeToolStripMenuItem.Image = global::PatrolMaster3.Properties.Resources.EditTableHS;
            this.assignUnknownCardTypeToolStripMenuItem.Name = "assignUnknownCardTypeToolStripMenuItem";
            resources.ApplyResources(this.assignUnknownCardTypeToolStripMenuItem, "assignUnknownCardTypeToolStripMenuItem");
            this.assignUnknownCardTypeToolStripMenuItem.Click += new System.EventHandler(this.przypiszTypNieznanejKartyToolStripMenuItem_Click);
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.statusStrip1);
            this.Name = "MainForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.one_tourMenuStrip.ResumeLayout(false);
            this.one_readerMenuStrip.ResumeLayout(false);
            this.readersMenuStrip.ResumeLayout(false);
            this.toursMenuStrip.ResumeLayout(false);
            this.guardsMenuStrip.ResumeLayout(false);
            this.checkpointsMenuStrip.ResumeLayout(false);
            this.one_guardMenuStrip.ResumeLayout(false);
            this.one_checkpointMenuStrip.ResumeLayout(false);
            this.specialCardsMenustrip.ResumeLayout(false);
            this.one_specialCardMenuStrip.ResumeLayout(false);
            this.one_unknownCardMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
