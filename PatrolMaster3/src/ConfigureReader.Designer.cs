namespace PatrolMaster3
{
    partial class ConfigureReader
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureReader));
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.backLightComboBox = new System.Windows.Forms.ComboBox();
            this.backLightValuesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.rGTDataSet1 = new PatrolMaster3.RGTDataSet();
            this.TourIdComboBox = new System.Windows.Forms.ComboBox();
            this.toursBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.modelTypeLabel = new System.Windows.Forms.Label();
            this.readerIdLabel = new System.Windows.Forms.Label();
            this.readerIdTextBox = new System.Windows.Forms.TextBox();
            this.batteryTypeLabel = new System.Windows.Forms.Label();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.modelTypeComboBox = new System.Windows.Forms.ComboBox();
            this.readerTypesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.backLightPctLabel = new System.Windows.Forms.Label();
            this.batteryTypeComboBox = new System.Windows.Forms.ComboBox();
            this.batteryTypesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.guardsInDatabaseListBox = new System.Windows.Forms.ListBox();
            this.guardsToCopyToReaderListBox = new System.Windows.Forms.ListBox();
            this.tourListBox = new System.Windows.Forms.ListBox();
            this.removeAllGuardsBtn = new System.Windows.Forms.Button();
            this.removeSelectedGuardsBtn = new System.Windows.Forms.Button();
            this.copyAllGuardsBtn = new System.Windows.Forms.Button();
            this.copySelectedGuardsBtn = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.OKbutton = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.cardsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cardsTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.CardsTableAdapter();
            this.checkPointsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.checkpointsTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.CheckPointsTableAdapter();
            this.readersBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.readersTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.ReadersTableAdapter();
            this.guardsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.guardsTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.GuardsTableAdapter();
            this.toursTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.ToursTableAdapter();
            this.backLightValuesTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.BackLightValuesTableAdapter();
            this.batteryTypesTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.BatteryTypesTableAdapter();
            this.readerTypesTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.ReaderTypesTableAdapter();
            this.progressbkgWorker = new System.ComponentModel.BackgroundWorker();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.removeAllCPButton = new System.Windows.Forms.Button();
            this.removeSelectedCPButton = new System.Windows.Forms.Button();
            this.copyAllCPButton = new System.Windows.Forms.Button();
            this.cpCopySelectedButton = new System.Windows.Forms.Button();
            this.checkpointsToCopyToReaderListBox = new System.Windows.Forms.ListBox();
            this.checkpointsInDatabaseListBox = new System.Windows.Forms.ListBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.removeAllSpecialCardsBtn = new System.Windows.Forms.Button();
            this.removeSelectedSpecialCardsBtn = new System.Windows.Forms.Button();
            this.copyAllSpecialCardsBtn = new System.Windows.Forms.Button();
            this.copySelectedSpecialCardsBtn = new System.Windows.Forms.Button();
            this.specialCardsToCopyToReaderListBox = new System.Windows.Forms.ListBox();
            this.specialCardsInDatabaseListBox = new System.Windows.Forms.ListBox();
            this.specialCardsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.specialCardsTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.SpecialCardsTableAdapter();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Descr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lcd1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lcd2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.translationStringsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.translationStringDataSet1 = new PatrolMaster3.Datasets.TranslationStringDataSet();
            this.label12 = new System.Windows.Forms.Label();
            this.translationStringsTableAdapter = new PatrolMaster3.Datasets.TranslationStringDataSetTableAdapters.TranslationStringsTableAdapter();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.button2 = new System.Windows.Forms.Button();
            this.hLine6 = new PatrolMaster3.HLine();
            this.hLine3 = new PatrolMaster3.HLine();
            this.hLine2 = new PatrolMaster3.HLine();
            this.hLine8 = new PatrolMaster3.HLine();
            this.hLine1 = new PatrolMaster3.HLine();
            this.hLine7 = new PatrolMaster3.HLine();
            this.hLine9 = new PatrolMaster3.HLine();
            this.hLine4 = new PatrolMaster3.HLine();
            this.hLine5 = new PatrolMaster3.HLine();
            ((System.ComponentModel.ISupportInitialize)(this.backLightValuesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rGTDataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toursBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.readerTypesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.batteryTypesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkPointsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.readersBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.guardsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.specialCardsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.translationStringsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.translationStringDataSet1)).BeginInit();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.AccessibleDescription = null;
            this.dateTimePicker2.AccessibleName = null;
            resources.ApplyResources(this.dateTimePicker2, "dateTimePicker2");
            this.dateTimePicker2.BackgroundImage = null;
            this.dateTimePicker2.CalendarFont = null;
            this.dateTimePicker2.CustomFormat = null;
            this.dateTimePicker2.Font = null;
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.ShowUpDown = true;
            this.dateTimePicker2.ValueChanged += new System.EventHandler(this.dateTimePicker2_ValueChanged_1);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.AccessibleDescription = null;
            this.dateTimePicker1.AccessibleName = null;
            resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
            this.dateTimePicker1.BackgroundImage = null;
            this.dateTimePicker1.CalendarFont = null;
            this.dateTimePicker1.CustomFormat = null;
            this.dateTimePicker1.Font = null;
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // backLightComboBox
            // 
            this.backLightComboBox.AccessibleDescription = null;
            this.backLightComboBox.AccessibleName = null;
            resources.ApplyResources(this.backLightComboBox, "backLightComboBox");
            this.backLightComboBox.BackgroundImage = null;
            this.backLightComboBox.DataSource = this.backLightValuesBindingSource;
            this.backLightComboBox.DisplayMember = "BackLightPct";
            this.backLightComboBox.Font = null;
            this.backLightComboBox.FormattingEnabled = true;
            this.backLightComboBox.Name = "backLightComboBox";
            this.backLightComboBox.ValueMember = "BackLightId";
            // 
            // backLightValuesBindingSource
            // 
            this.backLightValuesBindingSource.DataMember = "BackLightValues";
            this.backLightValuesBindingSource.DataSource = this.rGTDataSet1;
            // 
            // rGTDataSet1
            // 
            this.rGTDataSet1.DataSetName = "RGTDataSet";
            this.rGTDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // TourIdComboBox
            // 
            this.TourIdComboBox.AccessibleDescription = null;
            this.TourIdComboBox.AccessibleName = null;
            resources.ApplyResources(this.TourIdComboBox, "TourIdComboBox");
            this.TourIdComboBox.BackgroundImage = null;
            this.TourIdComboBox.DataSource = this.toursBindingSource;
            this.TourIdComboBox.DisplayMember = "Description";
            this.TourIdComboBox.Font = null;
            this.TourIdComboBox.FormattingEnabled = true;
            this.TourIdComboBox.Name = "TourIdComboBox";
            this.TourIdComboBox.ValueMember = "TourID";
            this.TourIdComboBox.SelectedIndexChanged += new System.EventHandler(this.TourIdComboBox_SelectedIndexChanged);
            this.TourIdComboBox.TextUpdate += new System.EventHandler(this.TourIdComboBox_TextUpdate);
            this.TourIdComboBox.TextChanged += new System.EventHandler(this.TourIdComboBox_TextChanged);
            // 
            // toursBindingSource
            // 
            this.toursBindingSource.DataMember = "Tours";
            this.toursBindingSource.DataSource = this.rGTDataSet1;
            // 
            // modelTypeLabel
            // 
            this.modelTypeLabel.AccessibleDescription = null;
            this.modelTypeLabel.AccessibleName = null;
            resources.ApplyResources(this.modelTypeLabel, "modelTypeLabel");
            this.modelTypeLabel.Font = null;
            this.modelTypeLabel.Name = "modelTypeLabel";
            // 
            // readerIdLabel
            // 
            this.readerIdLabel.AccessibleDescription = null;
            this.readerIdLabel.AccessibleName = null;
            resources.ApplyResources(this.readerIdLabel, "readerIdLabel");
            this.readerIdLabel.Font = null;
            this.readerIdLabel.Name = "readerIdLabel";
            // 
            // readerIdTextBox
            // 
            this.readerIdTextBox.AccessibleDescription = null;
            this.readerIdTextBox.AccessibleName = null;
            resources.ApplyResources(this.readerIdTextBox, "readerIdTextBox");
            this.readerIdTextBox.BackgroundImage = null;
            this.readerIdTextBox.Font = null;
            this.readerIdTextBox.Name = "readerIdTextBox";
            this.readerIdTextBox.TextChanged += new System.EventHandler(this.readerIdTextBox_TextChanged);
            // 
            // batteryTypeLabel
            // 
            this.batteryTypeLabel.AccessibleDescription = null;
            this.batteryTypeLabel.AccessibleName = null;
            resources.ApplyResources(this.batteryTypeLabel, "batteryTypeLabel");
            this.batteryTypeLabel.Font = null;
            this.batteryTypeLabel.Name = "batteryTypeLabel";
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AccessibleDescription = null;
            this.descriptionLabel.AccessibleName = null;
            resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
            this.descriptionLabel.Font = null;
            this.descriptionLabel.Name = "descriptionLabel";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // modelTypeComboBox
            // 
            this.modelTypeComboBox.AccessibleDescription = null;
            this.modelTypeComboBox.AccessibleName = null;
            resources.ApplyResources(this.modelTypeComboBox, "modelTypeComboBox");
            this.modelTypeComboBox.BackgroundImage = null;
            this.modelTypeComboBox.DataSource = this.readerTypesBindingSource;
            this.modelTypeComboBox.DisplayMember = "Description";
            this.modelTypeComboBox.Font = null;
            this.modelTypeComboBox.FormattingEnabled = true;
            this.modelTypeComboBox.Name = "modelTypeComboBox";
            this.modelTypeComboBox.ValueMember = "ModelType";
            // 
            // readerTypesBindingSource
            // 
            this.readerTypesBindingSource.DataMember = "ReaderTypes";
            this.readerTypesBindingSource.DataSource = this.rGTDataSet1;
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.AccessibleDescription = null;
            this.descriptionTextBox.AccessibleName = null;
            resources.ApplyResources(this.descriptionTextBox, "descriptionTextBox");
            this.descriptionTextBox.BackgroundImage = null;
            this.descriptionTextBox.Font = null;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.TextChanged += new System.EventHandler(this.descriptionTextBox_TextChanged);
            // 
            // backLightPctLabel
            // 
            this.backLightPctLabel.AccessibleDescription = null;
            this.backLightPctLabel.AccessibleName = null;
            resources.ApplyResources(this.backLightPctLabel, "backLightPctLabel");
            this.backLightPctLabel.Font = null;
            this.backLightPctLabel.Name = "backLightPctLabel";
            // 
            // batteryTypeComboBox
            // 
            this.batteryTypeComboBox.AccessibleDescription = null;
            this.batteryTypeComboBox.AccessibleName = null;
            resources.ApplyResources(this.batteryTypeComboBox, "batteryTypeComboBox");
            this.batteryTypeComboBox.BackgroundImage = null;
            this.batteryTypeComboBox.DataSource = this.batteryTypesBindingSource;
            this.batteryTypeComboBox.DisplayMember = "Description";
            this.batteryTypeComboBox.Font = null;
            this.batteryTypeComboBox.FormattingEnabled = true;
            this.batteryTypeComboBox.Name = "batteryTypeComboBox";
            this.batteryTypeComboBox.ValueMember = "BatteryType";
            // 
            // batteryTypesBindingSource
            // 
            this.batteryTypesBindingSource.DataMember = "BatteryTypes";
            this.batteryTypesBindingSource.DataSource = this.rGTDataSet1;
            // 
            // guardsInDatabaseListBox
            // 
            this.guardsInDatabaseListBox.AccessibleDescription = null;
            this.guardsInDatabaseListBox.AccessibleName = null;
            resources.ApplyResources(this.guardsInDatabaseListBox, "guardsInDatabaseListBox");
            this.guardsInDatabaseListBox.BackgroundImage = null;
            this.guardsInDatabaseListBox.Font = null;
            this.guardsInDatabaseListBox.FormattingEnabled = true;
            this.guardsInDatabaseListBox.Name = "guardsInDatabaseListBox";
            this.guardsInDatabaseListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.guardsInDatabaseListBox.SelectedIndexChanged += new System.EventHandler(this.guardsInDatabaseListBox_SelectedIndexChanged);
            // 
            // guardsToCopyToReaderListBox
            // 
            this.guardsToCopyToReaderListBox.AccessibleDescription = null;
            this.guardsToCopyToReaderListBox.AccessibleName = null;
            resources.ApplyResources(this.guardsToCopyToReaderListBox, "guardsToCopyToReaderListBox");
            this.guardsToCopyToReaderListBox.BackgroundImage = null;
            this.guardsToCopyToReaderListBox.Font = null;
            this.guardsToCopyToReaderListBox.FormattingEnabled = true;
            this.guardsToCopyToReaderListBox.Name = "guardsToCopyToReaderListBox";
            this.guardsToCopyToReaderListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.guardsToCopyToReaderListBox.SelectedIndexChanged += new System.EventHandler(this.guardsToCopyToReaderListBox_SelectedIndexChanged);
            // 
            // tourListBox
            // 
            this.tourListBox.AccessibleDescription = null;
            this.tourListBox.AccessibleName = null;
            resources.ApplyResources(this.tourListBox, "tourListBox");
            this.tourListBox.BackgroundImage = null;
            this.tourListBox.Font = null;
            this.tourListBox.FormattingEnabled = true;
            this.tourListBox.Name = "tourListBox";
            this.tourListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            // 
            // removeAllGuardsBtn
            // 
            this.removeAllGuardsBtn.AccessibleDescription = null;
            this.removeAllGuardsBtn.AccessibleName = null;
            resources.ApplyResources(this.removeAllGuardsBtn, "removeAllGuardsBtn");
            this.removeAllGuardsBtn.BackgroundImage = null;
            this.removeAllGuardsBtn.Name = "removeAllGuardsBtn";
            this.removeAllGuardsBtn.UseVisualStyleBackColor = true;
            this.removeAllGuardsBtn.Click += new System.EventHandler(this.removeAllGuardsButton_Click);
            // 
            // removeSelectedGuardsBtn
            // 
            this.removeSelectedGuardsBtn.AccessibleDescription = null;
            this.removeSelectedGuardsBtn.AccessibleName = null;
            resources.ApplyResources(this.removeSelectedGuardsBtn, "removeSelectedGuardsBtn");
            this.removeSelectedGuardsBtn.BackgroundImage = null;
            this.removeSelectedGuardsBtn.Name = "removeSelectedGuardsBtn";
            this.removeSelectedGuardsBtn.UseVisualStyleBackColor = true;
            this.removeSelectedGuardsBtn.Click += new System.EventHandler(this.removeSelectedGuardsButton_Click);
            // 
            // copyAllGuardsBtn
            // 
            this.copyAllGuardsBtn.AccessibleDescription = null;
            this.copyAllGuardsBtn.AccessibleName = null;
            resources.ApplyResources(this.copyAllGuardsBtn, "copyAllGuardsBtn");
            this.copyAllGuardsBtn.BackgroundImage = null;
            this.copyAllGuardsBtn.Name = "copyAllGuardsBtn";
            this.copyAllGuardsBtn.UseVisualStyleBackColor = true;
            this.copyAllGuardsBtn.Click += new System.EventHandler(this.copyAllGuardsButton_Click);
            // 
            // copySelectedGuardsBtn
            // 
            this.copySelectedGuardsBtn.AccessibleDescription = null;
            this.copySelectedGuardsBtn.AccessibleName = null;
            resources.ApplyResources(this.copySelectedGuardsBtn, "copySelectedGuardsBtn");
            this.copySelectedGuardsBtn.BackgroundImage = null;
            this.copySelectedGuardsBtn.Name = "copySelectedGuardsBtn";
            this.copySelectedGuardsBtn.UseVisualStyleBackColor = true;
            this.copySelectedGuardsBtn.Click += new System.EventHandler(this.guardsCopySelectedButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleDescription = null;
            this.cancelButton.AccessibleName = null;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.BackgroundImage = null;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Font = null;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // OKbutton
            // 
            this.OKbutton.AccessibleDescription = null;
            this.OKbutton.AccessibleName = null;
            resources.ApplyResources(this.OKbutton, "OKbutton");
            this.OKbutton.BackgroundImage = null;
            this.OKbutton.Font = null;
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.UseVisualStyleBackColor = true;
            this.OKbutton.Click += new System.EventHandler(this.OKbutton_Click);
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            this.label5.Click += new System.EventHandler(this.label5_Click);
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Font = null;
            this.label7.Name = "label7";
            // 
            // button1
            // 
            this.button1.AccessibleDescription = null;
            this.button1.AccessibleName = null;
            resources.ApplyResources(this.button1, "button1");
            this.button1.BackgroundImage = null;
            this.button1.Font = null;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // cardsBindingSource
            // 
            this.cardsBindingSource.DataMember = "Cards";
            this.cardsBindingSource.DataSource = this.rGTDataSet1;
            // 
            // cardsTableAdapter
            // 
            this.cardsTableAdapter.ClearBeforeFill = true;
            // 
            // checkPointsBindingSource
            // 
            this.checkPointsBindingSource.DataMember = "CheckPoints";
            this.checkPointsBindingSource.DataSource = this.rGTDataSet1;
            // 
            // checkpointsTableAdapter
            // 
            this.checkpointsTableAdapter.ClearBeforeFill = true;
            // 
            // readersBindingSource
            // 
            this.readersBindingSource.DataMember = "Readers";
            this.readersBindingSource.DataSource = this.rGTDataSet1;
            // 
            // readersTableAdapter
            // 
            this.readersTableAdapter.ClearBeforeFill = true;
            // 
            // guardsBindingSource
            // 
            this.guardsBindingSource.DataMember = "Guards";
            this.guardsBindingSource.DataSource = this.rGTDataSet1;
            // 
            // guardsTableAdapter
            // 
            this.guardsTableAdapter.ClearBeforeFill = true;
            // 
            // toursTableAdapter
            // 
            this.toursTableAdapter.ClearBeforeFill = true;
            // 
            // backLightValuesTableAdapter
            // 
            this.backLightValuesTableAdapter.ClearBeforeFill = true;
            // 
            // batteryTypesTableAdapter
            // 
            this.batteryTypesTableAdapter.ClearBeforeFill = true;
            // 
            // readerTypesTableAdapter
            // 
            this.readerTypesTableAdapter.ClearBeforeFill = true;
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Font = null;
            this.label8.Name = "label8";
            // 
            // label9
            // 
            this.label9.AccessibleDescription = null;
            this.label9.AccessibleName = null;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Font = null;
            this.label9.Name = "label9";
            // 
            // removeAllCPButton
            // 
            this.removeAllCPButton.AccessibleDescription = null;
            this.removeAllCPButton.AccessibleName = null;
            resources.ApplyResources(this.removeAllCPButton, "removeAllCPButton");
            this.removeAllCPButton.BackgroundImage = null;
            this.removeAllCPButton.Name = "removeAllCPButton";
            this.removeAllCPButton.UseVisualStyleBackColor = true;
            this.removeAllCPButton.Click += new System.EventHandler(this.removeAllCPButton_Click);
            // 
            // removeSelectedCPButton
            // 
            this.removeSelectedCPButton.AccessibleDescription = null;
            this.removeSelectedCPButton.AccessibleName = null;
            resources.ApplyResources(this.removeSelectedCPButton, "removeSelectedCPButton");
            this.removeSelectedCPButton.BackgroundImage = null;
            this.removeSelectedCPButton.Name = "removeSelectedCPButton";
            this.removeSelectedCPButton.UseVisualStyleBackColor = true;
            this.removeSelectedCPButton.Click += new System.EventHandler(this.removeSelectedCPButton_Click);
            // 
            // copyAllCPButton
            // 
            this.copyAllCPButton.AccessibleDescription = null;
            this.copyAllCPButton.AccessibleName = null;
            resources.ApplyResources(this.copyAllCPButton, "copyAllCPButton");
            this.copyAllCPButton.BackgroundImage = null;
            this.copyAllCPButton.Name = "copyAllCPButton";
            this.copyAllCPButton.UseVisualStyleBackColor = true;
            this.copyAllCPButton.Click += new System.EventHandler(this.copyAllCPButton_Click);
            // 
            // cpCopySelectedButton
            // 
            this.cpCopySelectedButton.AccessibleDescription = null;
            this.cpCopySelectedButton.AccessibleName = null;
            resources.ApplyResources(this.cpCopySelectedButton, "cpCopySelectedButton");
            this.cpCopySelectedButton.BackgroundImage = null;
            this.cpCopySelectedButton.Name = "cpCopySelectedButton";
            this.cpCopySelectedButton.UseVisualStyleBackColor = true;
            this.cpCopySelectedButton.Click += new System.EventHandler(this.CPCopySelectedButton_Click);
            // 
            // checkpointsToCopyToReaderListBox
            // 
            this.checkpointsToCopyToReaderListBox.AccessibleDescription = null;
            this.checkpointsToCopyToReaderListBox.AccessibleName = null;
            resources.ApplyResources(this.checkpointsToCopyToReaderListBox, "checkpointsToCopyToReaderListBox");
            this.checkpointsToCopyToReaderListBox.BackgroundImage = null;
            this.checkpointsToCopyToReaderListBox.Font = null;
            this.checkpointsToCopyToReaderListBox.FormattingEnabled = true;
            this.checkpointsToCopyToReaderListBox.Name = "checkpointsToCopyToReaderListBox";
            this.checkpointsToCopyToReaderListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            // 
            // checkpointsInDatabaseListBox
            // 
            this.checkpointsInDatabaseListBox.AccessibleDescription = null;
            this.checkpointsInDatabaseListBox.AccessibleName = null;
            resources.ApplyResources(this.checkpointsInDatabaseListBox, "checkpointsInDatabaseListBox");
            this.checkpointsInDatabaseListBox.BackgroundImage = null;
            this.checkpointsInDatabaseListBox.Font = null;
            this.checkpointsInDatabaseListBox.FormattingEnabled = true;
            this.checkpointsInDatabaseListBox.Name = "checkpointsInDatabaseListBox";
            this.checkpointsInDatabaseListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            // 
            // label10
            // 
            this.label10.AccessibleDescription = null;
            this.label10.AccessibleName = null;
            resources.ApplyResources(this.label10, "label10");
            this.label10.Font = null;
            this.label10.Name = "label10";
            this.label10.Click += new System.EventHandler(this.label10_Click);
            // 
            // label11
            // 
            this.label11.AccessibleDescription = null;
            this.label11.AccessibleName = null;
            resources.ApplyResources(this.label11, "label11");
            this.label11.Font = null;
            this.label11.Name = "label11";
            // 
            // removeAllSpecialCardsBtn
            // 
            this.removeAllSpecialCardsBtn.AccessibleDescription = null;
            this.removeAllSpecialCardsBtn.AccessibleName = null;
            resources.ApplyResources(this.removeAllSpecialCardsBtn, "removeAllSpecialCardsBtn");
            this.removeAllSpecialCardsBtn.BackgroundImage = null;
            this.removeAllSpecialCardsBtn.Name = "removeAllSpecialCardsBtn";
            this.removeAllSpecialCardsBtn.UseVisualStyleBackColor = true;
            this.removeAllSpecialCardsBtn.Click += new System.EventHandler(this.button2_Click);
            // 
            // removeSelectedSpecialCardsBtn
            // 
            this.removeSelectedSpecialCardsBtn.AccessibleDescription = null;
            this.removeSelectedSpecialCardsBtn.AccessibleName = null;
            resources.ApplyResources(this.removeSelectedSpecialCardsBtn, "removeSelectedSpecialCardsBtn");
            this.removeSelectedSpecialCardsBtn.BackgroundImage = null;
            this.removeSelectedSpecialCardsBtn.Name = "removeSelectedSpecialCardsBtn";
            this.removeSelectedSpecialCardsBtn.UseVisualStyleBackColor = true;
            this.removeSelectedSpecialCardsBtn.Click += new System.EventHandler(this.button3_Click);
            // 
            // copyAllSpecialCardsBtn
            // 
            this.copyAllSpecialCardsBtn.AccessibleDescription = null;
            this.copyAllSpecialCardsBtn.AccessibleName = null;
            resources.ApplyResources(this.copyAllSpecialCardsBtn, "copyAllSpecialCardsBtn");
            this.copyAllSpecialCardsBtn.BackgroundImage = null;
            this.copyAllSpecialCardsBtn.Name = "copyAllSpecialCardsBtn";
            this.copyAllSpecialCardsBtn.UseVisualStyleBackColor = true;
            this.copyAllSpecialCardsBtn.Click += new System.EventHandler(this.button4_Click);
            // 
            // copySelectedSpecialCardsBtn
            // 
            this.copySelectedSpecialCardsBtn.AccessibleDescription = null;
            this.copySelectedSpecialCardsBtn.AccessibleName = null;
            resources.ApplyResources(this.copySelectedSpecialCardsBtn, "copySelectedSpecialCardsBtn");
            this.copySelectedSpecialCardsBtn.BackgroundImage = null;
            this.copySelectedSpecialCardsBtn.Name = "copySelectedSpecialCardsBtn";
            this.copySelectedSpecialCardsBtn.UseVisualStyleBackColor = true;
            this.copySelectedSpecialCardsBtn.Click += new System.EventHandler(this.button5_Click);
            // 
            // specialCardsToCopyToReaderListBox
            // 
            this.specialCardsToCopyToReaderListBox.AccessibleDescription = null;
            this.specialCardsToCopyToReaderListBox.AccessibleName = null;
            resources.ApplyResources(this.specialCardsToCopyToReaderListBox, "specialCardsToCopyToReaderListBox");
            this.specialCardsToCopyToReaderListBox.BackgroundImage = null;
            this.specialCardsToCopyToReaderListBox.Font = null;
            this.specialCardsToCopyToReaderListBox.FormattingEnabled = true;
            this.specialCardsToCopyToReaderListBox.Name = "specialCardsToCopyToReaderListBox";
            this.specialCardsToCopyToReaderListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            // 
            // specialCardsInDatabaseListBox
            // 
            this.specialCardsInDatabaseListBox.AccessibleDescription = null;
            this.specialCardsInDatabaseListBox.AccessibleName = null;
            resources.ApplyResources(this.specialCardsInDatabaseListBox, "specialCardsInDatabaseListBox");
            this.specialCardsInDatabaseListBox.BackgroundImage = null;
            this.specialCardsInDatabaseListBox.Font = null;
            this.specialCardsInDatabaseListBox.FormattingEnabled = true;
            this.specialCardsInDatabaseListBox.Name = "specialCardsInDatabaseListBox";
            this.specialCardsInDatabaseListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.specialCardsInDatabaseListBox.SelectedIndexChanged += new System.EventHandler(this.specialCardsInDatabaseListBox_SelectedIndexChanged);
            // 
            // specialCardsBindingSource
            // 
            this.specialCardsBindingSource.DataMember = "SpecialCards";
            this.specialCardsBindingSource.DataSource = this.rGTDataSet1;
            // 
            // specialCardsTableAdapter
            // 
            this.specialCardsTableAdapter.ClearBeforeFill = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AccessibleDescription = null;
            this.dataGridView1.AccessibleName = null;
            this.dataGridView1.AllowUserToAddRows = false;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.BackgroundImage = null;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Descr,
            this.lcd1,
            this.lcd2});
            this.dataGridView1.DataSource = this.translationStringsBindingSource;
            this.dataGridView1.Font = null;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting_1);
            // 
            // Descr
            // 
            this.Descr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Descr.DataPropertyName = "TranslId";
            this.Descr.FillWeight = 20F;
            resources.ApplyResources(this.Descr, "Descr");
            this.Descr.Name = "Descr";
            this.Descr.ReadOnly = true;
            // 
            // lcd1
            // 
            this.lcd1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.lcd1.DataPropertyName = "TranslationLine1";
            this.lcd1.FillWeight = 3.402061F;
            resources.ApplyResources(this.lcd1, "lcd1");
            this.lcd1.Name = "lcd1";
            // 
            // lcd2
            // 
            this.lcd2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.lcd2.DataPropertyName = "TranslationLine2";
            this.lcd2.FillWeight = 62.59794F;
            resources.ApplyResources(this.lcd2, "lcd2");
            this.lcd2.Name = "lcd2";
            // 
            // translationStringsBindingSource
            // 
            this.translationStringsBindingSource.AllowNew = false;
            this.translationStringsBindingSource.DataMember = "TranslationStrings";
            this.translationStringsBindingSource.DataSource = this.translationStringDataSet1;
            // 
            // translationStringDataSet1
            // 
            this.translationStringDataSet1.DataSetName = "TranslationStringDataSet";
            this.translationStringDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // label12
            // 
            this.label12.AccessibleDescription = null;
            this.label12.AccessibleName = null;
            resources.ApplyResources(this.label12, "label12");
            this.label12.Font = null;
            this.label12.Name = "label12";
            // 
            // translationStringsTableAdapter
            // 
            this.translationStringsTableAdapter.ClearBeforeFill = true;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // button2
            // 
            this.button2.AccessibleDescription = null;
            this.button2.AccessibleName = null;
            resources.ApplyResources(this.button2, "button2");
            this.button2.BackgroundImage = null;
            this.button2.Font = null;
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click_2);
            // 
            // hLine6
            // 
            this.hLine6.AccessibleDescription = null;
            this.hLine6.AccessibleName = null;
            resources.ApplyResources(this.hLine6, "hLine6");
            this.hLine6.BackgroundImage = null;
            this.hLine6.Font = null;
            this.hLine6.Name = "hLine6";
            this.hLine6.TabStop = false;
            // 
            // hLine3
            // 
            this.hLine3.AccessibleDescription = null;
            this.hLine3.AccessibleName = null;
            resources.ApplyResources(this.hLine3, "hLine3");
            this.hLine3.BackgroundImage = null;
            this.hLine3.Font = null;
            this.hLine3.Name = "hLine3";
            this.hLine3.TabStop = false;
            this.hLine3.Load += new System.EventHandler(this.hLine3_Load);
            // 
            // hLine2
            // 
            this.hLine2.AccessibleDescription = null;
            this.hLine2.AccessibleName = null;
            resources.ApplyResources(this.hLine2, "hLine2");
            this.hLine2.BackgroundImage = null;
            this.hLine2.Font = null;
            this.hLine2.Name = "hLine2";
            this.hLine2.TabStop = false;
            // 
            // hLine8
            // 
            this.hLine8.AccessibleDescription = null;
            this.hLine8.AccessibleName = null;
            resources.ApplyResources(this.hLine8, "hLine8");
            this.hLine8.BackgroundImage = null;
            this.hLine8.Font = null;
            this.hLine8.Name = "hLine8";
            this.hLine8.TabStop = false;
            this.hLine8.Load += new System.EventHandler(this.hLine8_Load);
            // 
            // hLine1
            // 
            this.hLine1.AccessibleDescription = null;
            this.hLine1.AccessibleName = null;
            resources.ApplyResources(this.hLine1, "hLine1");
            this.hLine1.BackgroundImage = null;
            this.hLine1.Font = null;
            this.hLine1.Name = "hLine1";
            this.hLine1.TabStop = false;
            // 
            // hLine7
            // 
            this.hLine7.AccessibleDescription = null;
            this.hLine7.AccessibleName = null;
            resources.ApplyResources(this.hLine7, "hLine7");
            this.hLine7.BackgroundImage = null;
            this.hLine7.Font = null;
            this.hLine7.Name = "hLine7";
            this.hLine7.TabStop = false;
            this.hLine7.Load += new System.EventHandler(this.hLine7_Load);
            // 
            // hLine9
            // 
            this.hLine9.AccessibleDescription = null;
            this.hLine9.AccessibleName = null;
            resources.ApplyResources(this.hLine9, "hLine9");
            this.hLine9.BackgroundImage = null;
            this.hLine9.Font = null;
            this.hLine9.Name = "hLine9";
            this.hLine9.TabStop = false;
            // 
            // hLine4
            // 
            this.hLine4.AccessibleDescription = null;
            this.hLine4.AccessibleName = null;
            resources.ApplyResources(this.hLine4, "hLine4");
            this.hLine4.BackgroundImage = null;
            this.hLine4.Font = null;
            this.hLine4.Name = "hLine4";
            this.hLine4.TabStop = false;
            // 
            // hLine5
            // 
            this.hLine5.AccessibleDescription = null;
            this.hLine5.AccessibleName = null;
            resources.ApplyResources(this.hLine5, "hLine5");
            this.hLine5.BackgroundImage = null;
            this.hLine5.Font = null;
            this.hLine5.Name = "hLine5";
            this.hLine5.TabStop = false;
            // 
            // ConfigureReader
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.hLine6);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.removeAllSpecialCardsBtn);
            this.Controls.Add(this.removeSelectedSpecialCardsBtn);
            this.Controls.Add(this.copyAllSpecialCardsBtn);
            this.Controls.Add(this.copySelectedSpecialCardsBtn);
            this.Controls.Add(this.specialCardsToCopyToReaderListBox);
            this.Controls.Add(this.specialCardsInDatabaseListBox);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.removeAllCPButton);
            this.Controls.Add(this.removeSelectedCPButton);
            this.Controls.Add(this.copyAllCPButton);
            this.Controls.Add(this.cpCopySelectedButton);
            this.Controls.Add(this.checkpointsToCopyToReaderListBox);
            this.Controls.Add(this.checkpointsInDatabaseListBox);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.hLine3);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.hLine2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.hLine8);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.hLine1);
            this.Controls.Add(this.removeAllGuardsBtn);
            this.Controls.Add(this.removeSelectedGuardsBtn);
            this.Controls.Add(this.copyAllGuardsBtn);
            this.Controls.Add(this.copySelectedGuardsBtn);
            this.Controls.Add(this.tourListBox);
            this.Controls.Add(this.guardsToCopyToReaderListBox);
            this.Controls.Add(this.guardsInDatabaseListBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dateTimePicker2);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.backLightComboBox);
            this.Controls.Add(this.TourIdComboBox);
            this.Controls.Add(this.modelTypeLabel);
            this.Controls.Add(this.readerIdLabel);
            this.Controls.Add(this.readerIdTextBox);
            this.Controls.Add(this.batteryTypeLabel);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.modelTypeComboBox);
            this.Controls.Add(this.descriptionTextBox);
            this.Controls.Add(this.backLightPctLabel);
            this.Controls.Add(this.batteryTypeComboBox);
            this.Controls.Add(this.hLine7);
            this.Controls.Add(this.hLine9);
            this.Controls.Add(this.hLine4);
            this.Controls.Add(this.hLine5);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigureReader";
            this.Load += new System.EventHandler(this.ConfigureReader_Load);
            ((System.ComponentModel.ISupportInitialize)(this.backLightValuesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rGTDataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toursBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.readerTypesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.batteryTypesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkPointsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.readersBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.guardsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.specialCardsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.translationStringsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.translationStringDataSet1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox backLightComboBox;
        private System.Windows.Forms.ComboBox TourIdComboBox;
        private System.Windows.Forms.Label modelTypeLabel;
        private System.Windows.Forms.Label readerIdLabel;
        private System.Windows.Forms.TextBox readerIdTextBox;
        private System.Windows.Forms.Label batteryTypeLabel;
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox modelTypeComboBox;
        private System.Windows.Forms.TextBox descriptionTextBox;
        private System.Windows.Forms.Label backLightPctLabel;
        private System.Windows.Forms.ComboBox batteryTypeComboBox;
        private System.Windows.Forms.ListBox guardsInDatabaseListBox;
        private System.Windows.Forms.ListBox guardsToCopyToReaderListBox;
        private System.Windows.Forms.ListBox tourListBox;
        private System.Windows.Forms.Button removeAllGuardsBtn;
        private System.Windows.Forms.Button removeSelectedGuardsBtn;
        private System.Windows.Forms.Button copyAllGuardsBtn;
        private System.Windows.Forms.Button copySelectedGuardsBtn;
        private HLine hLine1;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button OKbutton;
        private HLine hLine8;
        private System.Windows.Forms.Label label5;
        private HLine hLine2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private HLine hLine3;
        private System.Windows.Forms.Button button1;
        private RGTDataSet rGTDataSet1;
        private System.Windows.Forms.BindingSource cardsBindingSource;
        private PatrolMaster3.RGTDataSetTableAdapters.CardsTableAdapter cardsTableAdapter;
        private System.Windows.Forms.BindingSource checkPointsBindingSource;
        private PatrolMaster3.RGTDataSetTableAdapters.CheckPointsTableAdapter checkpointsTableAdapter;
        private System.Windows.Forms.BindingSource readersBindingSource;
        private PatrolMaster3.RGTDataSetTableAdapters.ReadersTableAdapter readersTableAdapter;
        private System.Windows.Forms.BindingSource guardsBindingSource;
        private PatrolMaster3.RGTDataSetTableAdapters.GuardsTableAdapter guardsTableAdapter;
        private System.Windows.Forms.BindingSource toursBindingSource;
        private PatrolMaster3.RGTDataSetTableAdapters.ToursTableAdapter toursTableAdapter;
        private System.Windows.Forms.BindingSource backLightValuesBindingSource;
        private PatrolMaster3.RGTDataSetTableAdapters.BackLightValuesTableAdapter backLightValuesTableAdapter;
        private System.Windows.Forms.BindingSource batteryTypesBindingSource;
        private PatrolMaster3.RGTDataSetTableAdapters.BatteryTypesTableAdapter batteryTypesTableAdapter;
        private System.Windows.Forms.BindingSource readerTypesBindingSource;
        private PatrolMaster3.RGTDataSetTableAdapters.ReaderTypesTableAdapter readerTypesTableAdapter;
        private System.ComponentModel.BackgroundWorker progressbkgWorker;
        private System.Windows.Forms.Label label8;
        private HLine hLine4;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button removeAllCPButton;
        private System.Windows.Forms.Button removeSelectedCPButton;
        private System.Windows.Forms.Button copyAllCPButton;
        private System.Windows.Forms.Button cpCopySelectedButton;
        private System.Windows.Forms.ListBox checkpointsToCopyToReaderListBox;
        private System.Windows.Forms.ListBox checkpointsInDatabaseListBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button removeAllSpecialCardsBtn;
        private System.Windows.Forms.Button removeSelectedSpecialCardsBtn;
        private System.Windows.Forms.Button copyAllSpecialCardsBtn;
        private System.Windows.Forms.Button copySelectedSpecialCardsBtn;
        private System.Windows.Forms.ListBox specialCardsToCopyToReaderListBox;
        private System.Windows.Forms.ListBox specialCardsInDatabaseListBox;
        private HLine hLine7;
        private HLine hLine9;
        private System.Windows.Forms.BindingSource specialCardsBindingSource;
        private PatrolMaster3.RGTDataSetTableAdapters.SpecialCardsTableAdapter specialCardsTableAdapter;
        private HLine hLine5;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label12;
        private HLine hLine6;
        private System.Windows.Forms.BindingSource translationStringsBindingSource;
        private PatrolMaster3.Datasets.TranslationStringDataSet translationStringDataSet1;
        private PatrolMaster3.Datasets.TranslationStringDataSetTableAdapters.TranslationStringsTableAdapter translationStringsTableAdapter;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Descr;
        private System.Windows.Forms.DataGridViewTextBoxColumn lcd1;
        private System.Windows.Forms.DataGridViewTextBoxColumn lcd2;
    }
}
