namespace PatrolMaster3
{
    partial class Readers
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label batteryTypeLabel;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Readers));
            System.Windows.Forms.Label comment4Label;
            System.Windows.Forms.Label comment3Label;
            System.Windows.Forms.Label comment2Label;
            System.Windows.Forms.Label comment1Label;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label modelTypeLabel;
            System.Windows.Forms.Label tourIDLabel;
            System.Windows.Forms.Label descriptionLabel;
            System.Windows.Forms.Label backLightPctLabel;
            System.Windows.Forms.Label readerIdLabel;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.SetClockBtn = new System.Windows.Forms.Button();
            this.comment4TextBox = new System.Windows.Forms.TextBox();
            this.readersBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.rGTDataSet1 = new PatrolMaster3.RGTDataSet();
            this.comment3TextBox = new System.Windows.Forms.TextBox();
            this.comment2TextBox = new System.Windows.Forms.TextBox();
            this.comment1TextBox = new System.Windows.Forms.TextBox();
            this.FilterPanel = new System.Windows.Forms.Panel();
            this.unknCodeChkBx = new System.Windows.Forms.CheckBox();
            this.hLine7 = new PatrolMaster3.HLine();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.hLine4 = new PatrolMaster3.HLine();
            this.hLine3 = new PatrolMaster3.HLine();
            this.hLine2 = new PatrolMaster3.HLine();
            this.hLine1 = new PatrolMaster3.HLine();
            this.eventTypesFltChkBox = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.filterEndTime = new System.Windows.Forms.DateTimePicker();
            this.filterStartTime = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.timeRangeChkBox = new System.Windows.Forms.CheckBox();
            this.checkedListBox2 = new System.Windows.Forms.CheckedListBox();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.headerControl2 = new PatrolMaster3.HeaderControl();
            this.GuardsFltChkBox = new System.Windows.Forms.CheckBox();
            this.systEvCheckBox = new System.Windows.Forms.CheckBox();
            this.filterEndDate = new System.Windows.Forms.DateTimePicker();
            this.readsCheckBox = new System.Windows.Forms.CheckBox();
            this.filterStartDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.dateRangeChkBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.readerIdTextBox = new System.Windows.Forms.TextBox();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.modelTypeComboBox = new System.Windows.Forms.ComboBox();
            this.readerTypesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tourIDTextBox = new System.Windows.Forms.TextBox();
            this.backLightPctTextBox = new System.Windows.Forms.TextBox();
            this.batteryTypeTextBox = new System.Windows.Forms.TextBox();
            this.listBox2 = new System.Windows.Forms.ListBox();
            this.label6 = new System.Windows.Forms.Label();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.statusLabel5 = new System.Windows.Forms.Label();
            this.hLine5 = new PatrolMaster3.HLine();
            this.label5 = new System.Windows.Forms.Label();
            this.hLine6 = new PatrolMaster3.HLine();
            this.hLine8 = new PatrolMaster3.HLine();
            this.eventsHistoryDataGridView = new System.Windows.Forms.DataGridView();
            this.SystemEvent = new System.Windows.Forms.DataGridViewImageColumn();
            this.eventDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Hour = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EventTypeId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Guard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CheckPoint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpecialEvent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UnknownCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GuardOnDuty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eventsHistoryBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.eventTypesBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.readersBindingNavigator = new System.Windows.Forms.BindingNavigator(this.components);
            this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.identifyReaderLabel1 = new System.Windows.Forms.ToolStripButton();
            this.configureReaderStripButton = new System.Windows.Forms.ToolStripButton();
            this.readEventsStripButton = new System.Windows.Forms.ToolStripButton();
            this.eraseEventsFromReaderStripButton = new System.Windows.Forms.ToolStripButton();
            this.restoreDeletedEventsStripButton = new System.Windows.Forms.ToolStripButton();
            this.disconnectLabel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.printReaderReportStripButton = new System.Windows.Forms.ToolStripButton();
            this.setFilterStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.evHistoryDescrBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.backLightValuesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.batteryTypesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.toursBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cardsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cardsByNamesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.readersWindowTimer = new System.Windows.Forms.Timer(this.components);
            this.progressbkgWorker = new System.ComponentModel.BackgroundWorker();
            this.readersTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.ReadersTableAdapter();
            this.eventTypesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.eventsHistoryTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.EventsHistoryTableAdapter();
            this.eventTypesTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.EventTypesTableAdapter();
            this.toursTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.ToursTableAdapter();
            this.batteryTypesTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.BatteryTypesTableAdapter();
            this.readerTypesTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.ReaderTypesTableAdapter();
            this.backLightValuesTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.BackLightValuesTableAdapter();
            this.readerTaskBkgWorker = new System.ComponentModel.BackgroundWorker();
            this.typyZdarzenHistoriaZdarzeńBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.cardsTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.CardsTableAdapter();
            this.cardsByNamesTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.CardsByNamesTableAdapter();
            this.evHistoryDescrTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.EvHistoryDescrTableAdapter();
            this.evHistoryDescrBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.dataGridViewPrint1 = new PatrolMaster3.DataGridViewPrint();
            this.batteryTypesBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.batteryTypesReadersBindingSource = new System.Windows.Forms.BindingSource(this.components);
            batteryTypeLabel = new System.Windows.Forms.Label();
            comment4Label = new System.Windows.Forms.Label();
            comment3Label = new System.Windows.Forms.Label();
            comment2Label = new System.Windows.Forms.Label();
            comment1Label = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            modelTypeLabel = new System.Windows.Forms.Label();
            tourIDLabel = new System.Windows.Forms.Label();
            descriptionLabel = new System.Windows.Forms.Label();
            backLightPctLabel = new System.Windows.Forms.Label();
            readerIdLabel = new System.Windows.Forms.Label();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.readersBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rGTDataSet1)).BeginInit();
            this.FilterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.readerTypesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventsHistoryDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventsHistoryBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventTypesBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.readersBindingNavigator)).BeginInit();
            this.readersBindingNavigator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evHistoryDescrBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backLightValuesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.batteryTypesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toursBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardsByNamesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventTypesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typyZdarzenHistoriaZdarzeńBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.evHistoryDescrBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.batteryTypesBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.batteryTypesReadersBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // batteryTypeLabel
            // 
            resources.ApplyResources(batteryTypeLabel, "batteryTypeLabel");
            batteryTypeLabel.Name = "batteryTypeLabel";
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.eventsHistoryDataGridView);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.SetClockBtn);
            this.panel1.Controls.Add(comment4Label);
            this.panel1.Controls.Add(this.comment4TextBox);
            this.panel1.Controls.Add(comment3Label);
            this.panel1.Controls.Add(this.comment3TextBox);
            this.panel1.Controls.Add(comment2Label);
            this.panel1.Controls.Add(this.comment2TextBox);
            this.panel1.Controls.Add(comment1Label);
            this.panel1.Controls.Add(this.comment1TextBox);
            this.panel1.Controls.Add(label3);
            this.panel1.Controls.Add(this.FilterPanel);
            this.panel1.Controls.Add(modelTypeLabel);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.readerIdTextBox);
            this.panel1.Controls.Add(batteryTypeLabel);
            this.panel1.Controls.Add(tourIDLabel);
            this.panel1.Controls.Add(descriptionLabel);
            this.panel1.Controls.Add(this.descriptionTextBox);
            this.panel1.Controls.Add(backLightPctLabel);
            this.panel1.Controls.Add(readerIdLabel);
            this.panel1.Controls.Add(this.modelTypeComboBox);
            this.panel1.Controls.Add(this.tourIDTextBox);
            this.panel1.Controls.Add(this.backLightPctTextBox);
            this.panel1.Controls.Add(this.batteryTypeTextBox);
            this.panel1.Controls.Add(this.listBox2);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.listBox1);
            this.panel1.Controls.Add(this.statusLabel5);
            this.panel1.Controls.Add(this.hLine5);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.hLine6);
            this.panel1.Controls.Add(this.hLine8);
            this.panel1.Name = "panel1";
            // 
            // SetClockBtn
            // 
            resources.ApplyResources(this.SetClockBtn, "SetClockBtn");
            this.SetClockBtn.Name = "SetClockBtn";
            this.SetClockBtn.UseVisualStyleBackColor = true;
            this.SetClockBtn.Click += new System.EventHandler(this.SetClockBtn_Click);
            // 
            // comment4Label
            // 
            resources.ApplyResources(comment4Label, "comment4Label");
            comment4Label.Name = "comment4Label";
            // 
            // comment4TextBox
            // 
            this.comment4TextBox.BackColor = System.Drawing.Color.LemonChiffon;
            this.comment4TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.readersBindingSource, "Comment4", true));
            resources.ApplyResources(this.comment4TextBox, "comment4TextBox");
            this.comment4TextBox.Name = "comment4TextBox";
            this.comment4TextBox.Validated += new System.EventHandler(this.comment4TextBox_Validated);
            // 
            // readersBindingSource
            // 
            this.readersBindingSource.DataMember = "Readers";
            this.readersBindingSource.DataSource = this.rGTDataSet1;
            // 
            // rGTDataSet1
            // 
            this.rGTDataSet1.DataSetName = "SOLLERIODataSet";
            this.rGTDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // comment3Label
            // 
            resources.ApplyResources(comment3Label, "comment3Label");
            comment3Label.Name = "comment3Label";
            // 
            // comment3TextBox
            // 
            this.comment3TextBox.BackColor = System.Drawing.Color.LemonChiffon;
            this.comment3TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.readersBindingSource, "Comment3", true));
            resources.ApplyResources(this.comment3TextBox, "comment3TextBox");
            this.comment3TextBox.Name = "comment3TextBox";
            this.comment3TextBox.Validated += new System.EventHandler(this.comment3TextBox_Validated);
            // 
            // comment2Label
            // 
            resources.ApplyResources(comment2Label, "comment2Label");
            comment2Label.Name = "comment2Label";
            // 
            // comment2TextBox
            // 
            this.comment2TextBox.BackColor = System.Drawing.Color.LemonChiffon;
            this.comment2TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.readersBindingSource, "Comment2", true));
            resources.ApplyResources(this.comment2TextBox, "comment2TextBox");
            this.comment2TextBox.Name = "comment2TextBox";
            this.comment2TextBox.Validated += new System.EventHandler(this.comment2TextBox_Validated);
            // 
            // comment1Label
            // 
            resources.ApplyResources(comment1Label, "comment1Label");
            comment1Label.Name = "comment1Label";
            // 
            // comment1TextBox
            // 
            this.comment1TextBox.BackColor = System.Drawing.Color.LemonChiffon;
            this.comment1TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.readersBindingSource, "Comment1", true));
            resources.ApplyResources(this.comment1TextBox, "comment1TextBox");
            this.comment1TextBox.Name = "comment1TextBox";
            this.comment1TextBox.TextChanged += new System.EventHandler(this.comment1TextBox_TextChanged);
            this.comment1TextBox.Validated += new System.EventHandler(this.comment1TextBox_Validated);
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // FilterPanel
            // 
            resources.ApplyResources(this.FilterPanel, "FilterPanel");
            this.FilterPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FilterPanel.Controls.Add(this.unknCodeChkBx);
            this.FilterPanel.Controls.Add(this.hLine7);
            this.FilterPanel.Controls.Add(this.checkBox1);
            this.FilterPanel.Controls.Add(this.hLine4);
            this.FilterPanel.Controls.Add(this.hLine3);
            this.FilterPanel.Controls.Add(this.hLine2);
            this.FilterPanel.Controls.Add(this.hLine1);
            this.FilterPanel.Controls.Add(this.eventTypesFltChkBox);
            this.FilterPanel.Controls.Add(this.label7);
            this.FilterPanel.Controls.Add(this.filterEndTime);
            this.FilterPanel.Controls.Add(this.filterStartTime);
            this.FilterPanel.Controls.Add(this.label8);
            this.FilterPanel.Controls.Add(this.timeRangeChkBox);
            this.FilterPanel.Controls.Add(this.checkedListBox2);
            this.FilterPanel.Controls.Add(this.checkedListBox1);
            this.FilterPanel.Controls.Add(this.label2);
            this.FilterPanel.Controls.Add(this.headerControl2);
            this.FilterPanel.Controls.Add(this.GuardsFltChkBox);
            this.FilterPanel.Controls.Add(this.systEvCheckBox);
            this.FilterPanel.Controls.Add(this.filterEndDate);
            this.FilterPanel.Controls.Add(this.readsCheckBox);
            this.FilterPanel.Controls.Add(this.filterStartDate);
            this.FilterPanel.Controls.Add(this.label4);
            this.FilterPanel.Controls.Add(this.dateRangeChkBox);
            this.FilterPanel.Name = "FilterPanel";
            // 
            // unknCodeChkBx
            // 
            resources.ApplyResources(this.unknCodeChkBx, "unknCodeChkBx");
            this.unknCodeChkBx.Name = "unknCodeChkBx";
            this.unknCodeChkBx.Tag = "unknownCode";
            this.unknCodeChkBx.UseVisualStyleBackColor = true;
            this.unknCodeChkBx.CheckedChanged += new System.EventHandler(this.filterCriteriaChanged);
            // 
            // hLine7
            // 
            resources.ApplyResources(this.hLine7, "hLine7");
            this.hLine7.Name = "hLine7";
            this.hLine7.TabStop = false;
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // hLine4
            // 
            resources.ApplyResources(this.hLine4, "hLine4");
            this.hLine4.Name = "hLine4";
            this.hLine4.TabStop = false;
            // 
            // hLine3
            // 
            resources.ApplyResources(this.hLine3, "hLine3");
            this.hLine3.Name = "hLine3";
            this.hLine3.TabStop = false;
            this.hLine3.Load += new System.EventHandler(this.hLine3_Load);
            // 
            // hLine2
            // 
            resources.ApplyResources(this.hLine2, "hLine2");
            this.hLine2.Name = "hLine2";
            this.hLine2.TabStop = false;
            this.hLine2.Load += new System.EventHandler(this.hLine2_Load);
            // 
            // hLine1
            // 
            resources.ApplyResources(this.hLine1, "hLine1");
            this.hLine1.Name = "hLine1";
            this.hLine1.TabStop = false;
            this.hLine1.Load += new System.EventHandler(this.hLine1_Load);
            // 
            // eventTypesFltChkBox
            // 
            resources.ApplyResources(this.eventTypesFltChkBox, "eventTypesFltChkBox");
            this.eventTypesFltChkBox.Name = "eventTypesFltChkBox";
            this.eventTypesFltChkBox.UseVisualStyleBackColor = true;
            this.eventTypesFltChkBox.CheckedChanged += new System.EventHandler(this.eventTypesFltChkBox_CheckedChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // filterEndTime
            // 
            resources.ApplyResources(this.filterEndTime, "filterEndTime");
            this.filterEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.filterEndTime.Name = "filterEndTime";
            this.filterEndTime.ShowUpDown = true;
            this.filterEndTime.Value = new System.DateTime(2099, 3, 1, 0, 0, 0, 0);
            this.filterEndTime.ValueChanged += new System.EventHandler(this.filterEndTime_ValueChanged);
            // 
            // filterStartTime
            // 
            resources.ApplyResources(this.filterStartTime, "filterStartTime");
            this.filterStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.filterStartTime.Name = "filterStartTime";
            this.filterStartTime.ShowUpDown = true;
            this.filterStartTime.Value = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.filterStartTime.ValueChanged += new System.EventHandler(this.filterStartTime_ValueChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // timeRangeChkBox
            // 
            resources.ApplyResources(this.timeRangeChkBox, "timeRangeChkBox");
            this.timeRangeChkBox.Name = "timeRangeChkBox";
            this.timeRangeChkBox.UseVisualStyleBackColor = true;
            this.timeRangeChkBox.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkedListBox2
            // 
            this.checkedListBox2.CheckOnClick = true;
            resources.ApplyResources(this.checkedListBox2, "checkedListBox2");
            this.checkedListBox2.FormattingEnabled = true;
            this.checkedListBox2.Name = "checkedListBox2";
            this.checkedListBox2.SelectedIndexChanged += new System.EventHandler(this.checkedListBox2_SelectedIndexChanged);
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.CheckOnClick = true;
            resources.ApplyResources(this.checkedListBox1, "checkedListBox1");
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.SelectedIndexChanged += new System.EventHandler(this.checkedListBox1_SelectedIndexChanged_1);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // headerControl2
            // 
            this.headerControl2.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.headerControl2.ClosingButtonVisible = false;
            resources.ApplyResources(this.headerControl2, "headerControl2");
            this.headerControl2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.headerControl2.HeaderImage = null;
            this.headerControl2.Name = "headerControl2";
            // 
            // GuardsFltChkBox
            // 
            resources.ApplyResources(this.GuardsFltChkBox, "GuardsFltChkBox");
            this.GuardsFltChkBox.Name = "GuardsFltChkBox";
            this.GuardsFltChkBox.UseVisualStyleBackColor = true;
            this.GuardsFltChkBox.CheckedChanged += new System.EventHandler(this.GuardsFltChkBox_CheckedChanged);
            // 
            // systEvCheckBox
            // 
            resources.ApplyResources(this.systEvCheckBox, "systEvCheckBox");
            this.systEvCheckBox.Name = "systEvCheckBox";
            this.systEvCheckBox.Tag = "systemEvent";
            this.systEvCheckBox.UseVisualStyleBackColor = true;
            this.systEvCheckBox.CheckedChanged += new System.EventHandler(this.filterCriteriaChanged);
            // 
            // filterEndDate
            // 
            resources.ApplyResources(this.filterEndDate, "filterEndDate");
            this.filterEndDate.Name = "filterEndDate";
            this.filterEndDate.ValueChanged += new System.EventHandler(this.DateFilterCriteriaChanged);
            // 
            // readsCheckBox
            // 
            resources.ApplyResources(this.readsCheckBox, "readsCheckBox");
            this.readsCheckBox.Name = "readsCheckBox";
            this.readsCheckBox.Tag = "readEvent";
            this.readsCheckBox.UseVisualStyleBackColor = true;
            this.readsCheckBox.CheckedChanged += new System.EventHandler(this.filterCriteriaChanged);
            // 
            // filterStartDate
            // 
            this.filterStartDate.CustomFormat = Strings.Misc.s212;
            resources.ApplyResources(this.filterStartDate, "filterStartDate");
            this.filterStartDate.MaxDate = new System.DateTime(2999, 12, 31, 0, 0, 0, 0);
            this.filterStartDate.MinDate = new System.DateTime(1758, 1, 1, 0, 0, 0, 0);
            this.filterStartDate.Name = "filterStartDate";
            this.filterStartDate.Value = new System.DateTime(2010, 1, 31, 0, 0, 0, 0);
            this.filterStartDate.ValueChanged += new System.EventHandler(this.DateFilterCriteriaChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // dateRangeChkBox
            // 
            resources.ApplyResources(this.dateRangeChkBox, "dateRangeChkBox");
            this.dateRangeChkBox.Name = "dateRangeChkBox";
            this.dateRangeChkBox.UseVisualStyleBackColor = true;
            this.dateRangeChkBox.CheckedChanged += new System.EventHandler(this.timePeriodChkBox_CheckedChanged);
            // 
            // modelTypeLabel
            // 
            resources.ApplyResources(modelTypeLabel, "modelTypeLabel");
            modelTypeLabel.Name = "modelTypeLabel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // readerIdTextBox
            // 
            resources.ApplyResources(this.readerIdTextBox, "readerIdTextBox");
            this.readerIdTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.readersBindingSource, "ReaderId", true));
            this.readerIdTextBox.Name = "readerIdTextBox";
            // 
            // tourIDLabel
            // 
            resources.ApplyResources(tourIDLabel, "tourIDLabel");
            tourIDLabel.Name = "tourIDLabel";
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(descriptionLabel, "descriptionLabel");
            descriptionLabel.Name = "descriptionLabel";
            // 
            // descriptionTextBox
            // 
            resources.ApplyResources(this.descriptionTextBox, "descriptionTextBox");
            this.descriptionTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.readersBindingSource, "Description", true));
            this.descriptionTextBox.Name = "descriptionTextBox";
            // 
            // backLightPctLabel
            // 
            resources.ApplyResources(backLightPctLabel, "backLightPctLabel");
            backLightPctLabel.Name = "backLightPctLabel";
            // 
            // readerIdLabel
            // 
            resources.ApplyResources(readerIdLabel, "readerIdLabel");
            readerIdLabel.Name = "readerIdLabel";
            readerIdLabel.Click += new System.EventHandler(this.readerIdLabel_Click);
            // 
            // modelTypeComboBox
            // 
            resources.ApplyResources(this.modelTypeComboBox, "modelTypeComboBox");
            this.modelTypeComboBox.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.readersBindingSource, "ModelType", true));
            this.modelTypeComboBox.DataSource = this.readerTypesBindingSource;
            this.modelTypeComboBox.DisplayMember = "Description";
            this.modelTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.modelTypeComboBox.FormattingEnabled = true;
            this.modelTypeComboBox.Name = "modelTypeComboBox";
            this.modelTypeComboBox.ValueMember = "ModelType";
            this.modelTypeComboBox.EnabledChanged += new System.EventHandler(this.ComboBox_EnabledChanged);
            this.modelTypeComboBox.Enter += new System.EventHandler(this.ComboBox_Enter);
            // 
            // readerTypesBindingSource
            // 
            this.readerTypesBindingSource.DataMember = "ReaderTypes";
            this.readerTypesBindingSource.DataSource = this.rGTDataSet1;
            // 
            // tourIDTextBox
            // 
            resources.ApplyResources(this.tourIDTextBox, "tourIDTextBox");
            this.tourIDTextBox.Name = "tourIDTextBox";
            // 
            // backLightPctTextBox
            // 
            resources.ApplyResources(this.backLightPctTextBox, "backLightPctTextBox");
            this.backLightPctTextBox.Name = "backLightPctTextBox";
            // 
            // batteryTypeTextBox
            // 
            resources.ApplyResources(this.batteryTypeTextBox, "batteryTypeTextBox");
            this.batteryTypeTextBox.Name = "batteryTypeTextBox";
            // 
            // listBox2
            // 
            this.listBox2.FormattingEnabled = true;
            resources.ApplyResources(this.listBox2, "listBox2");
            this.listBox2.Name = "listBox2";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            resources.ApplyResources(this.listBox1, "listBox1");
            this.listBox1.Name = "listBox1";
            // 
            // statusLabel5
            // 
            resources.ApplyResources(this.statusLabel5, "statusLabel5");
            this.statusLabel5.ForeColor = System.Drawing.Color.LimeGreen;
            this.statusLabel5.Name = "statusLabel5";
            // 
            // hLine5
            // 
            resources.ApplyResources(this.hLine5, "hLine5");
            this.hLine5.Name = "hLine5";
            this.hLine5.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // hLine6
            // 
            resources.ApplyResources(this.hLine6, "hLine6");
            this.hLine6.Name = "hLine6";
            this.hLine6.TabStop = false;
            // 
            // hLine8
            // 
            resources.ApplyResources(this.hLine8, "hLine8");
            this.hLine8.Name = "hLine8";
            this.hLine8.TabStop = false;
            // 
            // eventsHistoryDataGridView
            // 
            this.eventsHistoryDataGridView.AllowUserToAddRows = false;
            this.eventsHistoryDataGridView.AllowUserToDeleteRows = false;
            this.eventsHistoryDataGridView.AllowUserToResizeRows = false;
            this.eventsHistoryDataGridView.AutoGenerateColumns = false;
            this.eventsHistoryDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.eventsHistoryDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SystemEvent,
            this.eventDate,
            this.Hour,
            this.EventTypeId,
            this.Guard,
            this.CheckPoint,
            this.SpecialEvent,
            this.UnknownCode,
            this.GuardOnDuty});
            this.eventsHistoryDataGridView.DataSource = this.eventsHistoryBindingSource;
            resources.ApplyResources(this.eventsHistoryDataGridView, "eventsHistoryDataGridView");
            this.eventsHistoryDataGridView.Name = "eventsHistoryDataGridView";
            this.eventsHistoryDataGridView.ReadOnly = true;
            this.eventsHistoryDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.eventsHistoryDataGridView_CellFormatting);
            // 
            // SystemEvent
            // 
            this.SystemEvent.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SystemEvent.DataPropertyName = "CardCode";
            this.SystemEvent.FillWeight = 8F;
            resources.ApplyResources(this.SystemEvent, "SystemEvent");
            this.SystemEvent.Name = "SystemEvent";
            this.SystemEvent.ReadOnly = true;
            this.SystemEvent.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SystemEvent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // eventDate
            // 
            this.eventDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.eventDate.DataPropertyName = "Date";
            dataGridViewCellStyle8.Format = "d";
            dataGridViewCellStyle8.NullValue = null;
            this.eventDate.DefaultCellStyle = dataGridViewCellStyle8;
            this.eventDate.FillWeight = 20F;
            resources.ApplyResources(this.eventDate, "eventDate");
            this.eventDate.Name = "eventDate";
            this.eventDate.ReadOnly = true;
            this.eventDate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Hour
            // 
            this.Hour.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Hour.DataPropertyName = "Date";
            dataGridViewCellStyle9.Format = "t";
            dataGridViewCellStyle9.NullValue = null;
            this.Hour.DefaultCellStyle = dataGridViewCellStyle9;
            this.Hour.FillWeight = 14.1103F;
            resources.ApplyResources(this.Hour, "Hour");
            this.Hour.Name = "Hour";
            this.Hour.ReadOnly = true;
            // 
            // EventTypeId
            // 
            this.EventTypeId.DataPropertyName = "CardCode";
            resources.ApplyResources(this.EventTypeId, "EventTypeId");
            this.EventTypeId.Name = "EventTypeId";
            this.EventTypeId.ReadOnly = true;
            // 
            // Guard
            // 
            this.Guard.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Guard.DataPropertyName = "CardCode";
            this.Guard.FillWeight = 56.44121F;
            resources.ApplyResources(this.Guard, "Guard");
            this.Guard.Name = "Guard";
            this.Guard.ReadOnly = true;
            this.Guard.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // CheckPoint
            // 
            this.CheckPoint.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CheckPoint.DataPropertyName = "CardCode";
            this.CheckPoint.FillWeight = 56.44121F;
            resources.ApplyResources(this.CheckPoint, "CheckPoint");
            this.CheckPoint.Name = "CheckPoint";
            this.CheckPoint.ReadOnly = true;
            // 
            // SpecialEvent
            // 
            this.SpecialEvent.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.SpecialEvent.DataPropertyName = "CardCode";
            resources.ApplyResources(this.SpecialEvent, "SpecialEvent");
            this.SpecialEvent.Name = "SpecialEvent";
            this.SpecialEvent.ReadOnly = true;
            // 
            // UnknownCode
            // 
            this.UnknownCode.DataPropertyName = "CardCode";
            resources.ApplyResources(this.UnknownCode, "UnknownCode");
            this.UnknownCode.Name = "UnknownCode";
            this.UnknownCode.ReadOnly = true;
            // 
            // GuardOnDuty
            // 
            this.GuardOnDuty.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.GuardOnDuty.DataPropertyName = "GuardOnDuty";
            this.GuardOnDuty.FillWeight = 56.44121F;
            resources.ApplyResources(this.GuardOnDuty, "GuardOnDuty");
            this.GuardOnDuty.Name = "GuardOnDuty";
            this.GuardOnDuty.ReadOnly = true;
            // 
            // eventsHistoryBindingSource
            // 
            this.eventsHistoryBindingSource.DataMember = "Readers_EventsHistory";
            this.eventsHistoryBindingSource.DataSource = this.readersBindingSource;
            // 
            // eventTypesBindingSource1
            // 
            this.eventTypesBindingSource1.DataMember = "EventTypes";
            this.eventTypesBindingSource1.DataSource = this.rGTDataSet1;
            // 
            // readersBindingNavigator
            // 
            this.readersBindingNavigator.AddNewItem = null;
            this.readersBindingNavigator.BindingSource = this.readersBindingSource;
            this.readersBindingNavigator.CountItem = this.bindingNavigatorCountItem;
            this.readersBindingNavigator.CountItemFormat = "z {0}";
            this.readersBindingNavigator.DeleteItem = null;
            this.readersBindingNavigator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorMoveFirstItem,
            this.bindingNavigatorMovePreviousItem,
            this.bindingNavigatorSeparator,
            this.bindingNavigatorPositionItem,
            this.bindingNavigatorCountItem,
            this.bindingNavigatorSeparator1,
            this.bindingNavigatorMoveNextItem,
            this.bindingNavigatorMoveLastItem,
            this.bindingNavigatorSeparator2,
            this.identifyReaderLabel1,
            this.configureReaderStripButton,
            this.readEventsStripButton,
            this.eraseEventsFromReaderStripButton,
            this.restoreDeletedEventsStripButton,
            this.disconnectLabel,
            this.toolStripSeparator1,
            this.printReaderReportStripButton,
            this.setFilterStripButton,
            this.toolStripButton1,
            this.toolStripButton2});
            resources.ApplyResources(this.readersBindingNavigator, "readersBindingNavigator");
            this.readersBindingNavigator.MoveFirstItem = null;
            this.readersBindingNavigator.MoveLastItem = null;
            this.readersBindingNavigator.MoveNextItem = null;
            this.readersBindingNavigator.MovePreviousItem = null;
            this.readersBindingNavigator.Name = "readersBindingNavigator";
            this.readersBindingNavigator.PositionItem = this.bindingNavigatorPositionItem;
            // 
            // bindingNavigatorCountItem
            // 
            this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            resources.ApplyResources(this.bindingNavigatorCountItem, "bindingNavigatorCountItem");
            // 
            // bindingNavigatorMoveFirstItem
            // 
            this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.bindingNavigatorMoveFirstItem, "bindingNavigatorMoveFirstItem");
            this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            this.bindingNavigatorMoveFirstItem.Click += new System.EventHandler(this.bindingNavigatorMoveFirstItem_Click);
            // 
            // bindingNavigatorMovePreviousItem
            // 
            this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.bindingNavigatorMovePreviousItem, "bindingNavigatorMovePreviousItem");
            this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            this.bindingNavigatorMovePreviousItem.Click += new System.EventHandler(this.bindingNavigatorMovePreviousItem_Click);
            // 
            // bindingNavigatorSeparator
            // 
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            resources.ApplyResources(this.bindingNavigatorSeparator, "bindingNavigatorSeparator");
            // 
            // bindingNavigatorPositionItem
            // 
            resources.ApplyResources(this.bindingNavigatorPositionItem, "bindingNavigatorPositionItem");
            this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            // 
            // bindingNavigatorSeparator1
            // 
            this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            resources.ApplyResources(this.bindingNavigatorSeparator1, "bindingNavigatorSeparator1");
            // 
            // bindingNavigatorMoveNextItem
            // 
            this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.bindingNavigatorMoveNextItem, "bindingNavigatorMoveNextItem");
            this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            this.bindingNavigatorMoveNextItem.Click += new System.EventHandler(this.bindingNavigatorMoveNextItem_Click);
            // 
            // bindingNavigatorMoveLastItem
            // 
            this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.bindingNavigatorMoveLastItem, "bindingNavigatorMoveLastItem");
            this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            this.bindingNavigatorMoveLastItem.Click += new System.EventHandler(this.bindingNavigatorMoveLastItem_Click);
            // 
            // bindingNavigatorSeparator2
            // 
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            resources.ApplyResources(this.bindingNavigatorSeparator2, "bindingNavigatorSeparator2");
            // 
            // identifyReaderLabel1
            // 
            resources.ApplyResources(this.identifyReaderLabel1, "identifyReaderLabel1");
            this.identifyReaderLabel1.Name = "identifyReaderLabel1";
            this.identifyReaderLabel1.Click += new System.EventHandler(this.toolStripLabel1_Click);
            // 
            // configureReaderStripButton
            // 
            resources.ApplyResources(this.configureReaderStripButton, "configureReaderStripButton");
            this.configureReaderStripButton.Name = "configureReaderStripButton";
            this.configureReaderStripButton.Click += new System.EventHandler(this.toolStripLabel4_Click);
            // 
            // readEventsStripButton
            // 
            resources.ApplyResources(this.readEventsStripButton, "readEventsStripButton");
            this.readEventsStripButton.Name = "readEventsStripButton";
            this.readEventsStripButton.Click += new System.EventHandler(this.toolStripLabel2_Click);
            // 
            // eraseEventsFromReaderStripButton
            // 
            resources.ApplyResources(this.eraseEventsFromReaderStripButton, "eraseEventsFromReaderStripButton");
            this.eraseEventsFromReaderStripButton.Name = "eraseEventsFromReaderStripButton";
            this.eraseEventsFromReaderStripButton.Click += new System.EventHandler(this.eraseEventsFromReaderLabel_Click);
            // 
            // restoreDeletedEventsStripButton
            // 
            resources.ApplyResources(this.restoreDeletedEventsStripButton, "restoreDeletedEventsStripButton");
            this.restoreDeletedEventsStripButton.Name = "restoreDeletedEventsStripButton";
            this.restoreDeletedEventsStripButton.Click += new System.EventHandler(this.toolStripButton1_Click_1);
            // 
            // disconnectLabel
            // 
            resources.ApplyResources(this.disconnectLabel, "disconnectLabel");
            this.disconnectLabel.Name = "disconnectLabel";
            this.disconnectLabel.Click += new System.EventHandler(this.toolStripLabel3_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // printReaderReportStripButton
            // 
            this.printReaderReportStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.printReaderReportStripButton, "printReaderReportStripButton");
            this.printReaderReportStripButton.Name = "printReaderReportStripButton";
            this.printReaderReportStripButton.Click += new System.EventHandler(this.toolStripButton1_Click_2);
            // 
            // setFilterStripButton
            // 
            this.setFilterStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.setFilterStripButton, "setFilterStripButton");
            this.setFilterStripButton.Name = "setFilterStripButton";
            this.setFilterStripButton.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton1
            // 
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click_3);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = global::PatrolMaster3.Properties.Resources._03;
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click_2);
            // 
            // evHistoryDescrBindingSource
            // 
            this.evHistoryDescrBindingSource.DataMember = "EvHistoryDescr";
            this.evHistoryDescrBindingSource.DataSource = this.rGTDataSet1;
            // 
            // backLightValuesBindingSource
            // 
            this.backLightValuesBindingSource.DataMember = "BackLightValues";
            this.backLightValuesBindingSource.DataSource = this.rGTDataSet1;
            // 
            // batteryTypesBindingSource
            // 
            this.batteryTypesBindingSource.DataMember = "BatteryTypes";
            this.batteryTypesBindingSource.DataSource = this.rGTDataSet1;
            // 
            // toursBindingSource
            // 
            this.toursBindingSource.DataMember = "Tours";
            this.toursBindingSource.DataSource = this.rGTDataSet1;
            // 
            // cardsBindingSource
            // 
            this.cardsBindingSource.DataMember = "Cards";
            this.cardsBindingSource.DataSource = this.rGTDataSet1;
            // 
            // cardsByNamesBindingSource
            // 
            this.cardsByNamesBindingSource.DataMember = "CardsByNames";
            this.cardsByNamesBindingSource.DataSource = this.rGTDataSet1;
            // 
            // readersWindowTimer
            // 
            this.readersWindowTimer.Interval = 2000;
            this.readersWindowTimer.Tick += new System.EventHandler(this.readersWindowTimer_Tick);
            // 
            // progressbkgWorker
            // 
            this.progressbkgWorker.WorkerReportsProgress = true;
            this.progressbkgWorker.WorkerSupportsCancellation = true;
            this.progressbkgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.progressBkgWorker1_DoWork);
            this.progressbkgWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            // 
            // readersTableAdapter
            // 
            this.readersTableAdapter.ClearBeforeFill = true;
            // 
            // eventTypesBindingSource
            // 
            this.eventTypesBindingSource.DataMember = "EventTypes";
            this.eventTypesBindingSource.DataSource = this.rGTDataSet1;
            // 
            // eventsHistoryTableAdapter
            // 
            this.eventsHistoryTableAdapter.ClearBeforeFill = true;
            // 
            // eventTypesTableAdapter
            // 
            this.eventTypesTableAdapter.ClearBeforeFill = true;
            // 
            // toursTableAdapter
            // 
            this.toursTableAdapter.ClearBeforeFill = true;
            // 
            // batteryTypesTableAdapter
            // 
            this.batteryTypesTableAdapter.ClearBeforeFill = true;
            // 
            // readerTypesTableAdapter
            // 
            this.readerTypesTableAdapter.ClearBeforeFill = true;
            // 
            // backLightValuesTableAdapter
            // 
            this.backLightValuesTableAdapter.ClearBeforeFill = true;
            // 
            // readerTaskBkgWorker
            // 
            this.readerTaskBkgWorker.WorkerSupportsCancellation = true;
            this.readerTaskBkgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.readerTaskBkgWorker_DoWork);
            this.readerTaskBkgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.readerTaskBkgWorker_RunWorkerCompleted);
            // 
            // typyZdarzenHistoriaZdarzeńBindingSource1
            // 
            this.typyZdarzenHistoriaZdarzeńBindingSource1.DataMember = "TypyZdarzenHistoriaZdarzeń";
            this.typyZdarzenHistoriaZdarzeńBindingSource1.DataSource = this.eventTypesBindingSource;
            // 
            // cardsTableAdapter
            // 
            this.cardsTableAdapter.ClearBeforeFill = true;
            // 
            // cardsByNamesTableAdapter
            // 
            this.cardsByNamesTableAdapter.ClearBeforeFill = true;
            // 
            // evHistoryDescrTableAdapter
            // 
            this.evHistoryDescrTableAdapter.ClearBeforeFill = true;
            // 
            // evHistoryDescrBindingSource1
            // 
            this.evHistoryDescrBindingSource1.DataMember = "Readers_EvHistoryDescr";
            this.evHistoryDescrBindingSource1.DataSource = this.readersBindingSource;
            // 
            // printDocument1
            // 
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // dataGridViewPrint1
            // 
            this.dataGridViewPrint1.ColumnAccompaniedWithRealDBValues = ((System.Collections.Generic.List<int>)(resources.GetObject("dataGridViewPrint1.ColumnAccompaniedWithRealDBValues")));
            resources.ApplyResources(this.dataGridViewPrint1, "dataGridViewPrint1");
            this.dataGridViewPrint1.ColumnsExcluded = ((System.Collections.Generic.List<int>)(resources.GetObject("dataGridViewPrint1.ColumnsExcluded")));
            this.dataGridViewPrint1.ColumnWidths = ((System.Collections.Generic.List<int>)(resources.GetObject("dataGridViewPrint1.ColumnWidths")));
            this.dataGridViewPrint1.NoRowPerPage = 20;
            this.dataGridViewPrint1.ReportDataView = this.eventsHistoryDataGridView;
            this.dataGridViewPrint1.RowHeight = 30;
            // 
            // batteryTypesBindingSource1
            // 
            this.batteryTypesBindingSource1.DataMember = "BatteryTypes";
            this.batteryTypesBindingSource1.DataSource = this.rGTDataSet1;
            // 
            // batteryTypesReadersBindingSource
            // 
            this.batteryTypesReadersBindingSource.DataMember = "BatteryTypesReaders";
            this.batteryTypesReadersBindingSource.DataSource = this.batteryTypesBindingSource;
            // 
            // Readers
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.readersBindingNavigator);
            this.Name = "Readers";
            this.Load += new System.EventHandler(this.Readers_Load);
            this.Leave += new System.EventHandler(this.Readers_Leave);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.readersBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rGTDataSet1)).EndInit();
            this.FilterPanel.ResumeLayout(false);
            this.FilterPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.readerTypesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventsHistoryDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventsHistoryBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventTypesBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.readersBindingNavigator)).EndInit();
            this.readersBindingNavigator.ResumeLayout(false);
            this.readersBindingNavigator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evHistoryDescrBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backLightValuesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.batteryTypesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toursBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardsByNamesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventTypesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typyZdarzenHistoriaZdarzeńBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.evHistoryDescrBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.batteryTypesBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.batteryTypesReadersBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
