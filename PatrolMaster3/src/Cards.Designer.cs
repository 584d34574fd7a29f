namespace PatrolMaster3
{
	partial class Cards
	{
		/// <summary> 
		/// Требуется переменная конструктора.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private RGTDataSet rGTDataSet1;
		private System.Windows.Forms.BindingSource cardsBindingSource;
        private PatrolMaster3.RGTDataSetTableAdapters.CardsTableAdapter cardsTableAdapter;
		private System.Windows.Forms.BindingNavigator cardsBindingNavigator;
		private System.Windows.Forms.ToolStripButton bindingNavigatorAddNewItem;
		private System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
		private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
		private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
		private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
		private System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
		private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
		private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
		private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
		private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
		private System.Windows.Forms.DataGridView cardsDataGridView;
		private System.Windows.Forms.ToolStripButton cardsPrintReportBtn;
		private System.Windows.Forms.ToolStripButton toolStripButton2;
		private DataGridViewPrint dataGridViewPrint1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.TextBox comment4TextBox;
		private System.Windows.Forms.TextBox comment3TextBox;
		private System.Windows.Forms.TextBox comment2TextBox;
		private System.Windows.Forms.TextBox comment1TextBox;
		private System.Windows.Forms.PictureBox photoPictureBox;
		private System.Windows.Forms.TextBox description_Line_1TextBox;
		private System.Windows.Forms.TextBox cardCodeTextBox;
		private System.Windows.Forms.TextBox description_Line_2TextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label cardCodeLabel;
		private System.Windows.Forms.Label comment4Label;
		private System.Windows.Forms.Label comment3Label;
		private System.Windows.Forms.Label comment2Label;
        private System.Windows.Forms.Label comment1Label;
        private System.Windows.Forms.Label descriptionLine2Label;
        private System.Windows.Forms.Label descriptionLine1Label;
        private System.Windows.Forms.Button button1;
		private System.Windows.Forms.DataGridViewTextBoxColumn CardCode;
		private System.Windows.Forms.DataGridViewTextBoxColumn descriptionLine1DataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn descriptionLine2DataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn Comment1;
		private System.Windows.Forms.DataGridViewTextBoxColumn Comment2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label photoLabel;
		public string pkOrGuards;
        
        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Код, автоматически созданный конструктором компонентов

		/// <summary> 
		/// Требуемый метод для поддержки конструктора — не изменяйте 
		/// содержимое этого метода с помощью редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cards));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.photoLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.comment4Label = new System.Windows.Forms.Label();
            this.comment3Label = new System.Windows.Forms.Label();
            this.comment2Label = new System.Windows.Forms.Label();
            this.comment1Label = new System.Windows.Forms.Label();
            this.descriptionLine2Label = new System.Windows.Forms.Label();
            this.descriptionLine1Label = new System.Windows.Forms.Label();
            this.cardCodeLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.description_Line_2TextBox = new System.Windows.Forms.TextBox();
            this.cardsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.rGTDataSet1 = new PatrolMaster3.RGTDataSet();
            this.comment4TextBox = new System.Windows.Forms.TextBox();
            this.comment3TextBox = new System.Windows.Forms.TextBox();
            this.comment2TextBox = new System.Windows.Forms.TextBox();
            this.comment1TextBox = new System.Windows.Forms.TextBox();
            this.photoPictureBox = new System.Windows.Forms.PictureBox();
            this.description_Line_1TextBox = new System.Windows.Forms.TextBox();
            this.cardCodeTextBox = new System.Windows.Forms.TextBox();
            this.cardsDataGridView = new System.Windows.Forms.DataGridView();
            this.CardCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.descriptionLine1DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.descriptionLine2DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Comment1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Comment2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cardsBindingNavigator = new System.Windows.Forms.BindingNavigator(this.components);
            this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorAddNewItem = new System.Windows.Forms.ToolStripButton();
            this.cardsPrintReportBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.cardsTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.CardsTableAdapter();
            this.dataGridViewPrint1 = new PatrolMaster3.DataGridViewPrint();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cardsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rGTDataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.photoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardsDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardsBindingNavigator)).BeginInit();
            this.cardsBindingNavigator.SuspendLayout();
            this.SuspendLayout();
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
            this.splitContainer1.Panel1.Controls.Add(this.photoLabel);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.button1);
            this.splitContainer1.Panel1.Controls.Add(this.comment4Label);
            this.splitContainer1.Panel1.Controls.Add(this.comment3Label);
            this.splitContainer1.Panel1.Controls.Add(this.comment2Label);
            this.splitContainer1.Panel1.Controls.Add(this.comment1Label);
            this.splitContainer1.Panel1.Controls.Add(this.descriptionLine2Label);
            this.splitContainer1.Panel1.Controls.Add(this.descriptionLine1Label);
            this.splitContainer1.Panel1.Controls.Add(this.cardCodeLabel);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.description_Line_2TextBox);
            this.splitContainer1.Panel1.Controls.Add(this.comment4TextBox);
            this.splitContainer1.Panel1.Controls.Add(this.comment3TextBox);
            this.splitContainer1.Panel1.Controls.Add(this.comment2TextBox);
            this.splitContainer1.Panel1.Controls.Add(this.comment1TextBox);
            this.splitContainer1.Panel1.Controls.Add(this.photoPictureBox);
            this.splitContainer1.Panel1.Controls.Add(this.description_Line_1TextBox);
            this.splitContainer1.Panel1.Controls.Add(this.cardCodeTextBox);
            this.splitContainer1.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Panel1_Paint);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.cardsDataGridView);
            // 
            // photoLabel
            // 
            resources.ApplyResources(this.photoLabel, "photoLabel");
            this.photoLabel.Name = "photoLabel";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // comment4Label
            // 
            resources.ApplyResources(this.comment4Label, "comment4Label");
            this.comment4Label.Name = "comment4Label";
            // 
            // comment3Label
            // 
            resources.ApplyResources(this.comment3Label, "comment3Label");
            this.comment3Label.Name = "comment3Label";
            // 
            // comment2Label
            // 
            resources.ApplyResources(this.comment2Label, "comment2Label");
            this.comment2Label.Name = "comment2Label";
            // 
            // comment1Label
            // 
            resources.ApplyResources(this.comment1Label, "comment1Label");
            this.comment1Label.Name = "comment1Label";
            // 
            // descriptionLine2Label
            // 
            resources.ApplyResources(this.descriptionLine2Label, "descriptionLine2Label");
            this.descriptionLine2Label.Name = "descriptionLine2Label";
            // 
            // descriptionLine1Label
            // 
            resources.ApplyResources(this.descriptionLine1Label, "descriptionLine1Label");
            this.descriptionLine1Label.Name = "descriptionLine1Label";
            // 
            // cardCodeLabel
            // 
            resources.ApplyResources(this.cardCodeLabel, "cardCodeLabel");
            this.cardCodeLabel.Name = "cardCodeLabel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // description_Line_2TextBox
            // 
            resources.ApplyResources(this.description_Line_2TextBox, "description_Line_2TextBox");
            this.description_Line_2TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cardsBindingSource, "Description_Line_2", true));
            this.description_Line_2TextBox.Name = "description_Line_2TextBox";
            // 
            // cardsBindingSource
            // 
            this.cardsBindingSource.DataMember = "Cards";
            this.cardsBindingSource.DataSource = this.rGTDataSet1;
            // 
            // rGTDataSet1
            // 
            this.rGTDataSet1.DataSetName = "RTGDataSet1";
            this.rGTDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // comment4TextBox
            // 
            resources.ApplyResources(this.comment4TextBox, "comment4TextBox");
            this.comment4TextBox.BackColor = System.Drawing.Color.LemonChiffon;
            this.comment4TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cardsBindingSource, "Comment4", true));
            this.comment4TextBox.Name = "comment4TextBox";
            this.comment4TextBox.Validated += new System.EventHandler(this.comment4TextBox_Validated);
            // 
            // comment3TextBox
            // 
            resources.ApplyResources(this.comment3TextBox, "comment3TextBox");
            this.comment3TextBox.BackColor = System.Drawing.Color.LemonChiffon;
            this.comment3TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cardsBindingSource, "Comment3", true));
            this.comment3TextBox.Name = "comment3TextBox";
            this.comment3TextBox.Validated += new System.EventHandler(this.comment3TextBox_Validated);
            // 
            // comment2TextBox
            // 
            resources.ApplyResources(this.comment2TextBox, "comment2TextBox");
            this.comment2TextBox.BackColor = System.Drawing.Color.LemonChiffon;
            this.comment2TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cardsBindingSource, "Comment2", true));
            this.comment2TextBox.Name = "comment2TextBox";
            this.comment2TextBox.Validated += new System.EventHandler(this.comment2TextBox_Validated);
            // 
            // comment1TextBox
            // 
            resources.ApplyResources(this.comment1TextBox, "comment1TextBox");
            this.comment1TextBox.BackColor = System.Drawing.Color.LemonChiffon;
            this.comment1TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cardsBindingSource, "Comment1", true));
            this.comment1TextBox.Name = "comment1TextBox";
            this.comment1TextBox.Validated += new System.EventHandler(this.comment1TextBox_Validated);
            // 
            // photoPictureBox
            // 
            resources.ApplyResources(this.photoPictureBox, "photoPictureBox");
            this.photoPictureBox.BackColor = System.Drawing.Color.White;
            this.photoPictureBox.DataBindings.Add(new System.Windows.Forms.Binding("Image", this.cardsBindingSource, "Photo", true));
            this.photoPictureBox.Name = "photoPictureBox";
            this.photoPictureBox.TabStop = false;
            // 
            // description_Line_1TextBox
            // 
            resources.ApplyResources(this.description_Line_1TextBox, "description_Line_1TextBox");
            this.description_Line_1TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cardsBindingSource, "Description_Line_1", true));
            this.description_Line_1TextBox.Name = "description_Line_1TextBox";
            // 
            // cardCodeTextBox
            // 
            resources.ApplyResources(this.cardCodeTextBox, "cardCodeTextBox");
            this.cardCodeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cardsBindingSource, "CardCode", true));
            this.cardCodeTextBox.Name = "cardCodeTextBox";
            // 
            // cardsDataGridView
            // 
            resources.ApplyResources(this.cardsDataGridView, "cardsDataGridView");
            this.cardsDataGridView.AllowUserToAddRows = false;
            this.cardsDataGridView.AllowUserToDeleteRows = false;
            this.cardsDataGridView.AutoGenerateColumns = false;
            this.cardsDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.cardsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CardCode,
            this.descriptionLine1DataGridViewTextBoxColumn,
            this.descriptionLine2DataGridViewTextBoxColumn,
            this.Comment1,
            this.Comment2});
            this.cardsDataGridView.DataSource = this.cardsBindingSource;
            this.cardsDataGridView.Name = "cardsDataGridView";
            this.cardsDataGridView.ReadOnly = true;
            this.cardsDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.cardsDataGridView_CellContentClick);
            this.cardsDataGridView.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.cardsDataGridView_CellEnter);
            this.cardsDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.cardsDataGridView_CellFormatting);
            this.cardsDataGridView.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.cardsDataGridView_CellLeave);
            this.cardsDataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cardsDataGridView_KeyDown);
            this.cardsDataGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cardsDataGridView_MouseDown);
            this.cardsDataGridView.MouseLeave += new System.EventHandler(this.cardsDataGridView_MouseLeave);
            this.cardsDataGridView.MouseHover += new System.EventHandler(this.cardsDataGridView_MouseHover);
            this.cardsDataGridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.cardsDataGridView_MouseMove);
            // 
            // CardCode
            // 
            this.CardCode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.CardCode.DataPropertyName = "CardCode";
            this.CardCode.FillWeight = 10F;
            this.CardCode.Frozen = true;
            resources.ApplyResources(this.CardCode, "CardCode");
            this.CardCode.Name = "CardCode";
            this.CardCode.ReadOnly = true;
            this.CardCode.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // descriptionLine1DataGridViewTextBoxColumn
            // 
            this.descriptionLine1DataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.descriptionLine1DataGridViewTextBoxColumn.DataPropertyName = "Description_Line_1";
            this.descriptionLine1DataGridViewTextBoxColumn.FillWeight = 3F;
            resources.ApplyResources(this.descriptionLine1DataGridViewTextBoxColumn, "descriptionLine1DataGridViewTextBoxColumn");
            this.descriptionLine1DataGridViewTextBoxColumn.Name = "descriptionLine1DataGridViewTextBoxColumn";
            this.descriptionLine1DataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // descriptionLine2DataGridViewTextBoxColumn
            // 
            this.descriptionLine2DataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.descriptionLine2DataGridViewTextBoxColumn.DataPropertyName = "Description_Line_2";
            this.descriptionLine2DataGridViewTextBoxColumn.FillWeight = 3F;
            resources.ApplyResources(this.descriptionLine2DataGridViewTextBoxColumn, "descriptionLine2DataGridViewTextBoxColumn");
            this.descriptionLine2DataGridViewTextBoxColumn.Name = "descriptionLine2DataGridViewTextBoxColumn";
            this.descriptionLine2DataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // Comment1
            // 
            this.Comment1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Comment1.DataPropertyName = "Comment1";
            this.Comment1.FillWeight = 45F;
            resources.ApplyResources(this.Comment1, "Comment1");
            this.Comment1.Name = "Comment1";
            this.Comment1.ReadOnly = true;
            // 
            // Comment2
            // 
            this.Comment2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Comment2.DataPropertyName = "Comment2";
            this.Comment2.FillWeight = 45F;
            resources.ApplyResources(this.Comment2, "Comment2");
            this.Comment2.Name = "Comment2";
            this.Comment2.ReadOnly = true;
            // 
            // cardsBindingNavigator
            // 
            resources.ApplyResources(this.cardsBindingNavigator, "cardsBindingNavigator");
            this.cardsBindingNavigator.AddNewItem = null;
            this.cardsBindingNavigator.BindingSource = this.cardsBindingSource;
            this.cardsBindingNavigator.CountItem = this.bindingNavigatorCountItem;
            this.cardsBindingNavigator.CountItemFormat = "z {0}";
            this.cardsBindingNavigator.DeleteItem = null;
            this.cardsBindingNavigator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorMoveFirstItem,
            this.bindingNavigatorMovePreviousItem,
            this.bindingNavigatorSeparator,
            this.bindingNavigatorPositionItem,
            this.bindingNavigatorCountItem,
            this.bindingNavigatorSeparator1,
            this.bindingNavigatorMoveNextItem,
            this.bindingNavigatorMoveLastItem,
            this.bindingNavigatorSeparator2,
            this.bindingNavigatorAddNewItem,
            this.cardsPrintReportBtn,
            this.toolStripButton2});
            this.cardsBindingNavigator.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
            this.cardsBindingNavigator.MoveLastItem = this.bindingNavigatorMoveLastItem;
            this.cardsBindingNavigator.MoveNextItem = this.bindingNavigatorMoveNextItem;
            this.cardsBindingNavigator.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
            this.cardsBindingNavigator.Name = "cardsBindingNavigator";
            this.cardsBindingNavigator.PositionItem = this.bindingNavigatorPositionItem;
            // 
            // bindingNavigatorCountItem
            // 
            resources.ApplyResources(this.bindingNavigatorCountItem, "bindingNavigatorCountItem");
            this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            // 
            // bindingNavigatorMoveFirstItem
            // 
            resources.ApplyResources(this.bindingNavigatorMoveFirstItem, "bindingNavigatorMoveFirstItem");
            this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            this.bindingNavigatorMoveFirstItem.Click += new System.EventHandler(this.bindingNavigatorMoveFirstItem_Click);
            // 
            // bindingNavigatorMovePreviousItem
            // 
            resources.ApplyResources(this.bindingNavigatorMovePreviousItem, "bindingNavigatorMovePreviousItem");
            this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            this.bindingNavigatorMovePreviousItem.Click += new System.EventHandler(this.bindingNavigatorMovePreviousItem_Click);
            // 
            // bindingNavigatorSeparator
            // 
            resources.ApplyResources(this.bindingNavigatorSeparator, "bindingNavigatorSeparator");
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            // 
            // bindingNavigatorPositionItem
            // 
            resources.ApplyResources(this.bindingNavigatorPositionItem, "bindingNavigatorPositionItem");
            this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            // 
            // bindingNavigatorSeparator1
            // 
            resources.ApplyResources(this.bindingNavigatorSeparator1, "bindingNavigatorSeparator1");
            this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            // 
            // bindingNavigatorMoveNextItem
            // 
            resources.ApplyResources(this.bindingNavigatorMoveNextItem, "bindingNavigatorMoveNextItem");
            this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            this.bindingNavigatorMoveNextItem.Click += new System.EventHandler(this.bindingNavigatorMoveNextItem_Click);
            // 
            // bindingNavigatorMoveLastItem
            // 
            resources.ApplyResources(this.bindingNavigatorMoveLastItem, "bindingNavigatorMoveLastItem");
            this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            this.bindingNavigatorMoveLastItem.Click += new System.EventHandler(this.bindingNavigatorMoveLastItem_Click);
            // 
            // bindingNavigatorSeparator2
            // 
            resources.ApplyResources(this.bindingNavigatorSeparator2, "bindingNavigatorSeparator2");
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            // 
            // bindingNavigatorAddNewItem
            // 
            resources.ApplyResources(this.bindingNavigatorAddNewItem, "bindingNavigatorAddNewItem");
            this.bindingNavigatorAddNewItem.Name = "bindingNavigatorAddNewItem";
            this.bindingNavigatorAddNewItem.Click += new System.EventHandler(this.bindingNavigatorAddNewItem_Click);
            // 
            // cardsPrintReportBtn
            // 
            resources.ApplyResources(this.cardsPrintReportBtn, "cardsPrintReportBtn");
            this.cardsPrintReportBtn.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cardsPrintReportBtn.Image = global::PatrolMaster3.Properties.Resources.PrintHS;
            this.cardsPrintReportBtn.Name = "cardsPrintReportBtn";
            this.cardsPrintReportBtn.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.Image = global::PatrolMaster3.Properties.Resources.RefreshDocViewHS;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // cardsTableAdapter
            // 
            this.cardsTableAdapter.ClearBeforeFill = true;
            // 
            // dataGridViewPrint1
            // 
            this.dataGridViewPrint1.ColumnAccompaniedWithRealDBValues = ((System.Collections.Generic.List<int>)(resources.GetObject("dataGridViewPrint1.ColumnAccompaniedWithRealDBValues")));
            resources.ApplyResources(this.dataGridViewPrint1, "dataGridViewPrint1");
            this.dataGridViewPrint1.ColumnsExcluded = ((System.Collections.Generic.List<int>)(resources.GetObject("dataGridViewPrint1.ColumnsExcluded")));
            this.dataGridViewPrint1.ColumnWidths = ((System.Collections.Generic.List<int>)(resources.GetObject("dataGridViewPrint1.ColumnWidths")));
            this.dataGridViewPrint1.NoRowPerPage = 49.8;
            this.dataGridViewPrint1.ReportDataView = this.cardsDataGridView;
            this.dataGridViewPrint1.RowHeight = 19;
            this.dataGridViewPrint1.UserName = global::PatrolMaster3.Strings.Misc.s108;
            // 
            // Cards
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.cardsBindingNavigator);
            this.Name = "Cards";
            this.Load += new System.EventHandler(this.Cards_Load);
            this.SizeChanged += new System.EventHandler(this.Cards_SizeChanged);
            this.Leave += new System.EventHandler(this.Cards_Leave);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cardsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rGTDataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.photoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardsDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardsBindingNavigator)).EndInit();
            this.cardsBindingNavigator.ResumeLayout(false);
            this.cardsBindingNavigator.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
		private GuardPhoto _bigPhoto;
	}
}
