using PatrolMaster3.UserControls;

namespace PatrolMaster3
{
    partial class CompareHistoryWithTour
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label tourIDLabel;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompareHistoryWithTour));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.button1 = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.hLine4 = new HLine();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.deviationNumUpDown = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.comparisonPeriodStartTimePicker = new System.Windows.Forms.DateTimePicker();
            this.comparisonPeriodEndTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.bindingNavigator1 = new System.Windows.Forms.BindingNavigator(this.components);
            this.tourComparisonsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.solleRioDataSet1 = new RGTDataSet();
            this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.discrepantEventChkBox = new System.Windows.Forms.CheckBox();
            this.compliantEventsChkBox = new System.Windows.Forms.CheckBox();
            this.hLine3 = new HLine();
            this.toleranceNumUpDn = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.hLine1 = new HLine();
            this.hLine2 = new HLine();
            this.comparisonPeriodEndDatePicker = new System.Windows.Forms.DateTimePicker();
            this.comparisonPeriodStartDatePicker = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.tourIDComboBox = new System.Windows.Forms.ComboBox();
            this.toursBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.solleRioDataSet1BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tourComparisonsDataGridView = new System.Windows.Forms.DataGridView();
            this.DatePlanned = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TimePlanned = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Checkpoint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActualVisitDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GuardOnDuty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Reader = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ComparisonResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eventsHistoryBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.eventsHistoryTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.EventsHistoryTableAdapter();
            this.toursBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.toursVisitsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.toursVisitsTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.ToursVisitsTableAdapter();
            this.tourComparisonsTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.TourComparisonsTableAdapter();
            this.toursTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.ToursTableAdapter();
            this.dataGridViewPrint1 = new DataGridViewPrint();
            this.button2 = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            tourIDLabel = new System.Windows.Forms.Label();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviationNumUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
            this.bindingNavigator1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tourComparisonsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.solleRioDataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toleranceNumUpDn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toursBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.solleRioDataSet1BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tourComparisonsDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventsHistoryBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toursBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toursVisitsBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // tourIDLabel
            // 
            resources.ApplyResources(tourIDLabel, "tourIDLabel");
            tourIDLabel.Name = "tourIDLabel";
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.comboBox1);
            this.splitContainer1.Panel1.Controls.Add(this.button2);
            this.splitContainer1.Panel1.Controls.Add(this.button1);
            this.splitContainer1.Panel1.Controls.Add(this.label12);
            this.splitContainer1.Panel1.Controls.Add(this.hLine4);
            this.splitContainer1.Panel1.Controls.Add(this.label11);
            this.splitContainer1.Panel1.Controls.Add(this.label10);
            this.splitContainer1.Panel1.Controls.Add(this.label9);
            this.splitContainer1.Panel1.Controls.Add(this.deviationNumUpDown);
            this.splitContainer1.Panel1.Controls.Add(this.label6);
            this.splitContainer1.Panel1.Controls.Add(this.checkBox1);
            this.splitContainer1.Panel1.Controls.Add(this.comparisonPeriodStartTimePicker);
            this.splitContainer1.Panel1.Controls.Add(this.comparisonPeriodEndTimePicker);
            this.splitContainer1.Panel1.Controls.Add(this.label8);
            this.splitContainer1.Panel1.Controls.Add(this.label7);
            this.splitContainer1.Panel1.Controls.Add(this.bindingNavigator1);
            this.splitContainer1.Panel1.Controls.Add(this.discrepantEventChkBox);
            this.splitContainer1.Panel1.Controls.Add(this.compliantEventsChkBox);
            this.splitContainer1.Panel1.Controls.Add(this.hLine3);
            this.splitContainer1.Panel1.Controls.Add(this.toleranceNumUpDn);
            this.splitContainer1.Panel1.Controls.Add(this.label5);
            this.splitContainer1.Panel1.Controls.Add(this.label3);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.hLine1);
            this.splitContainer1.Panel1.Controls.Add(this.hLine2);
            this.splitContainer1.Panel1.Controls.Add(this.comparisonPeriodEndDatePicker);
            this.splitContainer1.Panel1.Controls.Add(this.comparisonPeriodStartDatePicker);
            this.splitContainer1.Panel1.Controls.Add(this.label4);
            this.splitContainer1.Panel1.Controls.Add(tourIDLabel);
            this.splitContainer1.Panel1.Controls.Add(this.tourIDComboBox);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.tourComparisonsDataGridView);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // hLine4
            // 
            resources.ApplyResources(this.hLine4, "hLine4");
            this.hLine4.Name = "hLine4";
            this.hLine4.TabStop = false;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.MediumBlue;
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // deviationNumUpDown
            // 
            resources.ApplyResources(this.deviationNumUpDown, "deviationNumUpDown");
            this.deviationNumUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.deviationNumUpDown.Name = "deviationNumUpDown";
            this.deviationNumUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.ForeColor = System.Drawing.Color.Blue;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // comparisonPeriodStartTimePicker
            // 
            this.comparisonPeriodStartTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            resources.ApplyResources(this.comparisonPeriodStartTimePicker, "comparisonPeriodStartTimePicker");
            this.comparisonPeriodStartTimePicker.Name = "comparisonPeriodStartTimePicker";
            this.comparisonPeriodStartTimePicker.ShowUpDown = true;
            this.comparisonPeriodStartTimePicker.Value = new System.DateTime(2010, 3, 1, 0, 0, 0, 0);
            this.comparisonPeriodStartTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker2_ValueChanged);
            // 
            // comparisonPeriodEndTimePicker
            // 
            this.comparisonPeriodEndTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            resources.ApplyResources(this.comparisonPeriodEndTimePicker, "comparisonPeriodEndTimePicker");
            this.comparisonPeriodEndTimePicker.Name = "comparisonPeriodEndTimePicker";
            this.comparisonPeriodEndTimePicker.ShowUpDown = true;
            this.comparisonPeriodEndTimePicker.Value = new System.DateTime(2010, 3, 1, 23, 59, 0, 0);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.label8.Click += new System.EventHandler(this.label8_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // bindingNavigator1
            // 
            this.bindingNavigator1.AddNewItem = null;
            this.bindingNavigator1.BindingSource = this.tourComparisonsBindingSource;
            this.bindingNavigator1.CountItem = this.bindingNavigatorCountItem;
            this.bindingNavigator1.DeleteItem = null;
            this.bindingNavigator1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorMoveFirstItem,
            this.bindingNavigatorMovePreviousItem,
            this.bindingNavigatorSeparator,
            this.bindingNavigatorPositionItem,
            this.bindingNavigatorCountItem,
            this.bindingNavigatorSeparator1,
            this.bindingNavigatorMoveNextItem,
            this.bindingNavigatorMoveLastItem,
            this.bindingNavigatorSeparator2,
            this.toolStripButton1,
            this.toolStripButton2});
            resources.ApplyResources(this.bindingNavigator1, "bindingNavigator1");
            this.bindingNavigator1.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
            this.bindingNavigator1.MoveLastItem = this.bindingNavigatorMoveLastItem;
            this.bindingNavigator1.MoveNextItem = this.bindingNavigatorMoveNextItem;
            this.bindingNavigator1.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
            this.bindingNavigator1.Name = "bindingNavigator1";
            this.bindingNavigator1.PositionItem = this.bindingNavigatorPositionItem;
            // 
            // tourComparisonsBindingSource
            // 
            this.tourComparisonsBindingSource.DataMember = "TourComparisons";
            this.tourComparisonsBindingSource.DataSource = this.solleRioDataSet1;
            // 
            // solleRioDataSet1
            // 
            this.solleRioDataSet1.DataSetName = "SOLLERIODataSet";
            this.solleRioDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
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
            // 
            // bindingNavigatorMovePreviousItem
            // 
            this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.bindingNavigatorMovePreviousItem, "bindingNavigatorMovePreviousItem");
            this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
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
            // 
            // bindingNavigatorMoveLastItem
            // 
            this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.bindingNavigatorMoveLastItem, "bindingNavigatorMoveLastItem");
            this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            // 
            // bindingNavigatorSeparator2
            // 
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            resources.ApplyResources(this.bindingNavigatorSeparator2, "bindingNavigatorSeparator2");
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton1.Image = global::PatrolMaster3.Properties.Resources.compareversionsHS;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.compare_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton2.Image = global::PatrolMaster3.Properties.Resources.PrintHS;
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // discrepantEventChkBox
            // 
            resources.ApplyResources(this.discrepantEventChkBox, "discrepantEventChkBox");
            this.discrepantEventChkBox.Name = "discrepantEventChkBox";
            this.discrepantEventChkBox.Tag = "systemEvent";
            this.discrepantEventChkBox.UseVisualStyleBackColor = true;
            this.discrepantEventChkBox.CheckedChanged += new System.EventHandler(this.discrepantEventChkBox_CheckedChanged);
            // 
            // compliantEventsChkBox
            // 
            resources.ApplyResources(this.compliantEventsChkBox, "compliantEventsChkBox");
            this.compliantEventsChkBox.Name = "compliantEventsChkBox";
            this.compliantEventsChkBox.Tag = "readEvent";
            this.compliantEventsChkBox.UseVisualStyleBackColor = true;
            this.compliantEventsChkBox.CheckedChanged += new System.EventHandler(this.compliantEventsChkBox_CheckedChanged);
            // 
            // hLine3
            // 
            resources.ApplyResources(this.hLine3, "hLine3");
            this.hLine3.Name = "hLine3";
            this.hLine3.TabStop = false;
            // 
            // toleranceNumUpDn
            // 
            resources.ApplyResources(this.toleranceNumUpDn, "toleranceNumUpDn");
            this.toleranceNumUpDn.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.toleranceNumUpDn.Name = "toleranceNumUpDn";
            this.toleranceNumUpDn.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Name = "label3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // hLine1
            // 
            resources.ApplyResources(this.hLine1, "hLine1");
            this.hLine1.Name = "hLine1";
            this.hLine1.TabStop = false;
            // 
            // hLine2
            // 
            resources.ApplyResources(this.hLine2, "hLine2");
            this.hLine2.Name = "hLine2";
            this.hLine2.TabStop = false;
            // 
            // comparisonPeriodEndDatePicker
            // 
            resources.ApplyResources(this.comparisonPeriodEndDatePicker, "comparisonPeriodEndDatePicker");
            this.comparisonPeriodEndDatePicker.Name = "comparisonPeriodEndDatePicker";
            // 
            // comparisonPeriodStartDatePicker
            // 
            this.comparisonPeriodStartDatePicker.CustomFormat = Strings.Misc.s108;
            resources.ApplyResources(this.comparisonPeriodStartDatePicker, "comparisonPeriodStartDatePicker");
            this.comparisonPeriodStartDatePicker.Name = "comparisonPeriodStartDatePicker";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tourIDComboBox
            // 
            this.tourIDComboBox.DataSource = this.toursBindingSource1;
            this.tourIDComboBox.DisplayMember = "Description";
            this.tourIDComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.tourIDComboBox, "tourIDComboBox");
            this.tourIDComboBox.Name = "tourIDComboBox";
            this.tourIDComboBox.ValueMember = "TourID";
            this.tourIDComboBox.SelectedIndexChanged += new System.EventHandler(this.tourIDComboBox_SelectedIndexChanged_1);
            // 
            // toursBindingSource1
            // 
            this.toursBindingSource1.DataMember = "Tours";
            this.toursBindingSource1.DataSource = this.solleRioDataSet1BindingSource;
            // 
            // solleRioDataSet1BindingSource
            // 
            this.solleRioDataSet1BindingSource.DataSource = this.solleRioDataSet1;
            this.solleRioDataSet1BindingSource.Position = 0;
            // 
            // tourComparisonsDataGridView
            // 
            this.tourComparisonsDataGridView.AutoGenerateColumns = false;
            this.tourComparisonsDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            resources.ApplyResources(this.tourComparisonsDataGridView, "tourComparisonsDataGridView");
            this.tourComparisonsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DatePlanned,
            this.TimePlanned,
            this.Checkpoint,
            this.ActualVisitDate,
            this.GuardOnDuty,
            this.Reader,
            this.ComparisonResult});
            this.tourComparisonsDataGridView.DataSource = this.tourComparisonsBindingSource;
            this.tourComparisonsDataGridView.Name = "tourComparisonsDataGridView";
            this.tourComparisonsDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tourComparisonsDataGridView_CellContentClick);
            this.tourComparisonsDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.tourComparisonsDataGridView_CellFormatting);
            // 
            // DatePlanned
            // 
            this.DatePlanned.DataPropertyName = "Date";
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.PaleTurquoise;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.Format = "d";
            dataGridViewCellStyle1.NullValue = null;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.DarkRed;
            this.DatePlanned.DefaultCellStyle = dataGridViewCellStyle1;
            this.DatePlanned.FillWeight = 15F;
            resources.ApplyResources(this.DatePlanned, "DatePlanned");
            this.DatePlanned.Name = "DatePlanned";
            // 
            // TimePlanned
            // 
            this.TimePlanned.DataPropertyName = "TimePlanned";
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.PaleTurquoise;
            dataGridViewCellStyle2.Format = "t";
            dataGridViewCellStyle2.NullValue = null;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.DarkRed;
            this.TimePlanned.DefaultCellStyle = dataGridViewCellStyle2;
            this.TimePlanned.FillWeight = 10F;
            resources.ApplyResources(this.TimePlanned, "TimePlanned");
            this.TimePlanned.Name = "TimePlanned";
            // 
            // Checkpoint
            // 
            this.Checkpoint.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Checkpoint.DataPropertyName = "CardCode";
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.PaleTurquoise;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.DarkRed;
            this.Checkpoint.DefaultCellStyle = dataGridViewCellStyle3;
            this.Checkpoint.FillWeight = 35F;
            resources.ApplyResources(this.Checkpoint, "Checkpoint");
            this.Checkpoint.Name = "Checkpoint";
            // 
            // ActualVisitDate
            // 
            this.ActualVisitDate.DataPropertyName = "TimeActual";
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.LemonChiffon;
            dataGridViewCellStyle4.Format = "t";
            dataGridViewCellStyle4.NullValue = null;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.DarkRed;
            this.ActualVisitDate.DefaultCellStyle = dataGridViewCellStyle4;
            this.ActualVisitDate.FillWeight = 5F;
            resources.ApplyResources(this.ActualVisitDate, "ActualVisitDate");
            this.ActualVisitDate.Name = "ActualVisitDate";
            // 
            // GuardOnDuty
            // 
            this.GuardOnDuty.DataPropertyName = "GuardOnDuty";
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.LemonChiffon;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.DarkRed;
            this.GuardOnDuty.DefaultCellStyle = dataGridViewCellStyle5;
            this.GuardOnDuty.FillWeight = 15F;
            resources.ApplyResources(this.GuardOnDuty, "GuardOnDuty");
            this.GuardOnDuty.Name = "GuardOnDuty";
            // 
            // Reader
            // 
            this.Reader.DataPropertyName = "Reader";
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.LemonChiffon;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.DarkRed;
            this.Reader.DefaultCellStyle = dataGridViewCellStyle6;
            this.Reader.FillWeight = 15F;
            resources.ApplyResources(this.Reader, "Reader");
            this.Reader.Name = "Reader";
            // 
            // ComparisonResult
            // 
            this.ComparisonResult.DataPropertyName = "ComparisonResult";
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.PaleGreen;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.DarkRed;
            this.ComparisonResult.DefaultCellStyle = dataGridViewCellStyle7;
            this.ComparisonResult.FillWeight = 20F;
            resources.ApplyResources(this.ComparisonResult, "ComparisonResult");
            this.ComparisonResult.Name = "ComparisonResult";
            // 
            // eventsHistoryBindingSource
            // 
            this.eventsHistoryBindingSource.DataMember = "EventsHistory";
            this.eventsHistoryBindingSource.DataSource = this.solleRioDataSet1;
            // 
            // eventsHistoryTableAdapter
            // 
            this.eventsHistoryTableAdapter.ClearBeforeFill = true;
            // 
            // toursBindingSource
            // 
            this.toursBindingSource.DataMember = "Tours";
            this.toursBindingSource.DataSource = this.solleRioDataSet1;
            // 
            // toursVisitsBindingSource
            // 
            this.toursVisitsBindingSource.DataMember = "ToursVisits";
            this.toursVisitsBindingSource.DataSource = this.solleRioDataSet1;
            // 
            // toursVisitsTableAdapter
            // 
            this.toursVisitsTableAdapter.ClearBeforeFill = true;
            // 
            // tourComparisonsTableAdapter
            // 
            this.tourComparisonsTableAdapter.ClearBeforeFill = true;
            // 
            // toursTableAdapter
            // 
            this.toursTableAdapter.ClearBeforeFill = true;
            // 
            // dataGridViewPrint1
            // 
            this.dataGridViewPrint1.ColumnAccompaniedWithRealDBValues = ((System.Collections.Generic.List<int>)(resources.GetObject("dataGridViewPrint1.ColumnAccompaniedWithRealDBValues")));
            resources.ApplyResources(this.dataGridViewPrint1, "dataGridViewPrint1");
            this.dataGridViewPrint1.ColumnsExcluded = ((System.Collections.Generic.List<int>)(resources.GetObject("dataGridViewPrint1.ColumnsExcluded")));
            this.dataGridViewPrint1.ColumnWidths = ((System.Collections.Generic.List<int>)(resources.GetObject("dataGridViewPrint1.ColumnWidths")));
            this.dataGridViewPrint1.NoRowPerPage = 30D;
            this.dataGridViewPrint1.ReportDataView = this.tourComparisonsDataGridView;
            this.dataGridViewPrint1.RowHeight = 26;
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            // 
            // CompareHistoryWithTour
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "CompareHistoryWithTour";
            this.Load += new System.EventHandler(this.CompareHistoryWithTour_Load);
            this.SizeChanged += new System.EventHandler(this.CompareHistoryWithTour_SizeChanged);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.deviationNumUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
            this.bindingNavigator1.ResumeLayout(false);
            this.bindingNavigator1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tourComparisonsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.solleRioDataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toleranceNumUpDn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toursBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.solleRioDataSet1BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tourComparisonsDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventsHistoryBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toursBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toursVisitsBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private RGTDataSet solleRioDataSet1;
        private System.Windows.Forms.BindingSource eventsHistoryBindingSource;
        private PatrolMaster3.RGTDataSetTableAdapters.EventsHistoryTableAdapter eventsHistoryTableAdapter;
        private System.Windows.Forms.BindingSource toursVisitsBindingSource;
        private PatrolMaster3.RGTDataSetTableAdapters.ToursVisitsTableAdapter toursVisitsTableAdapter;
        private System.Windows.Forms.BindingSource tourComparisonsBindingSource;
        private PatrolMaster3.RGTDataSetTableAdapters.TourComparisonsTableAdapter tourComparisonsTableAdapter;
        private System.Windows.Forms.BindingSource toursBindingSource;
        private PatrolMaster3.RGTDataSetTableAdapters.ToursTableAdapter toursTableAdapter;
        private System.Windows.Forms.BindingSource toursBindingSource1;
        private System.Windows.Forms.BindingSource solleRioDataSet1BindingSource;
        private System.Windows.Forms.DataGridView tourComparisonsDataGridView;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.NumericUpDown deviationNumUpDown;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.DateTimePicker comparisonPeriodStartTimePicker;
        private System.Windows.Forms.DateTimePicker comparisonPeriodEndTimePicker;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.BindingNavigator bindingNavigator1;
        private System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.CheckBox discrepantEventChkBox;
        private System.Windows.Forms.CheckBox compliantEventsChkBox;
        private HLine hLine3;
        private System.Windows.Forms.NumericUpDown toleranceNumUpDn;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private HLine hLine1;
        private HLine hLine2;
        private System.Windows.Forms.DateTimePicker comparisonPeriodEndDatePicker;
        private System.Windows.Forms.DateTimePicker comparisonPeriodStartDatePicker;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox tourIDComboBox;
        private DataGridViewPrint dataGridViewPrint1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private HLine hLine4;
        private System.Windows.Forms.DataGridViewTextBoxColumn DatePlanned;
        private System.Windows.Forms.DataGridViewTextBoxColumn TimePlanned;
        private System.Windows.Forms.DataGridViewTextBoxColumn Checkpoint;
        private System.Windows.Forms.DataGridViewTextBoxColumn ActualVisitDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn GuardOnDuty;
        private System.Windows.Forms.DataGridViewTextBoxColumn Reader;
        private System.Windows.Forms.DataGridViewTextBoxColumn ComparisonResult;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox comboBox1;
    }
}
