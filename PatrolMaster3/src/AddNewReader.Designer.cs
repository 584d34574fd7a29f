namespace PatrolMaster3
{
    partial class AddNewReader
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label modelTypeLabel;
            System.Windows.Forms.Label readerIdLabel;
            System.Windows.Forms.Label tourIDLabel;
            System.Windows.Forms.Label descriptionLabel;
            System.Windows.Forms.Label backLightPctLabel;
            System.Windows.Forms.Label batteryTypeLabel;
            this.modelTypeComboBox = new System.Windows.Forms.ComboBox();
            this.batteryTypeComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.TourIdComboBox = new System.Windows.Forms.ComboBox();
            this.readerIdTextBox = new System.Windows.Forms.TextBox();
            this.backLightPctTextBox = new System.Windows.Forms.TextBox();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.rGTDataSet1 = new PatrolMaster3.RGTDataSet();
            this.readersBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.readersTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.ReadersTableAdapter();
            modelTypeLabel = new System.Windows.Forms.Label();
            readerIdLabel = new System.Windows.Forms.Label();
            tourIDLabel = new System.Windows.Forms.Label();
            descriptionLabel = new System.Windows.Forms.Label();
            backLightPctLabel = new System.Windows.Forms.Label();
            batteryTypeLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.rGTDataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.readersBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // modelTypeLabel
            // 
            modelTypeLabel.AutoSize = true;
            modelTypeLabel.Location = new System.Drawing.Point(23, 19);
            modelTypeLabel.Name = "modelTypeLabel";
            modelTypeLabel.Size = new System.Drawing.Size(39, 13);
            modelTypeLabel.TabIndex = 17;
            modelTypeLabel.Text = "Model:";
            // 
            // readerIdLabel
            // 
            readerIdLabel.AutoSize = true;
            readerIdLabel.Location = new System.Drawing.Point(23, 45);
            readerIdLabel.Name = "readerIdLabel";
            readerIdLabel.Size = new System.Drawing.Size(64, 13);
            readerIdLabel.TabIndex = 18;
            readerIdLabel.Text = "Id czytnika::";
            // 
            // tourIDLabel
            // 
            tourIDLabel.AutoSize = true;
            tourIDLabel.Location = new System.Drawing.Point(23, 149);
            tourIDLabel.Name = "tourIDLabel";
            tourIDLabel.Size = new System.Drawing.Size(37, 13);
            tourIDLabel.TabIndex = 25;
            tourIDLabel.Text = "Trasa:";
            // 
            // descriptionLabel
            // 
            descriptionLabel.AutoSize = true;
            descriptionLabel.Location = new System.Drawing.Point(23, 71);
            descriptionLabel.Name = "descriptionLabel";
            descriptionLabel.Size = new System.Drawing.Size(31, 13);
            descriptionLabel.TabIndex = 20;
            descriptionLabel.Text = "Opis:";
            // 
            // backLightPctLabel
            // 
            backLightPctLabel.AutoSize = true;
            backLightPctLabel.Location = new System.Drawing.Point(23, 127);
            backLightPctLabel.Name = "backLightPctLabel";
            backLightPctLabel.Size = new System.Drawing.Size(99, 13);
            backLightPctLabel.TabIndex = 23;
            backLightPctLabel.Text = "Podświetlenie LCD:";
            // 
            // batteryTypeLabel
            // 
            batteryTypeLabel.AutoSize = true;
            batteryTypeLabel.Location = new System.Drawing.Point(23, 97);
            batteryTypeLabel.Name = "batteryTypeLabel";
            batteryTypeLabel.Size = new System.Drawing.Size(59, 13);
            batteryTypeLabel.TabIndex = 22;
            batteryTypeLabel.Text = "Typ baterii:";
            // 
            // modelTypeComboBox
            // 
            this.modelTypeComboBox.DisplayMember = "Description";
            this.modelTypeComboBox.FormattingEnabled = true;
            this.modelTypeComboBox.Location = new System.Drawing.Point(204, 16);
            this.modelTypeComboBox.Name = "modelTypeComboBox";
            this.modelTypeComboBox.Size = new System.Drawing.Size(133, 21);
            this.modelTypeComboBox.TabIndex = 29;
            this.modelTypeComboBox.ValueMember = "ModelType";
            // 
            // batteryTypeComboBox
            // 
            this.batteryTypeComboBox.DisplayMember = "Description";
            this.batteryTypeComboBox.FormattingEnabled = true;
            this.batteryTypeComboBox.Location = new System.Drawing.Point(204, 97);
            this.batteryTypeComboBox.Name = "batteryTypeComboBox";
            this.batteryTypeComboBox.Size = new System.Drawing.Size(195, 21);
            this.batteryTypeComboBox.TabIndex = 28;
            this.batteryTypeComboBox.ValueMember = "BatteryType";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(247, 127);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(15, 13);
            this.label1.TabIndex = 27;
            this.label1.Text = "%";
            // 
            // TourIdComboBox
            // 
            this.TourIdComboBox.DisplayMember = "Description";
            this.TourIdComboBox.FormattingEnabled = true;
            this.TourIdComboBox.Location = new System.Drawing.Point(204, 149);
            this.TourIdComboBox.Name = "TourIdComboBox";
            this.TourIdComboBox.Size = new System.Drawing.Size(133, 21);
            this.TourIdComboBox.TabIndex = 26;
            this.TourIdComboBox.ValueMember = "TourID";
            // 
            // readerIdTextBox
            // 
            this.readerIdTextBox.Location = new System.Drawing.Point(204, 42);
            this.readerIdTextBox.Name = "readerIdTextBox";
            this.readerIdTextBox.Size = new System.Drawing.Size(195, 20);
            this.readerIdTextBox.TabIndex = 19;
            // 
            // backLightPctTextBox
            // 
            this.backLightPctTextBox.Location = new System.Drawing.Point(204, 124);
            this.backLightPctTextBox.Name = "backLightPctTextBox";
            this.backLightPctTextBox.Size = new System.Drawing.Size(37, 20);
            this.backLightPctTextBox.TabIndex = 24;
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Location = new System.Drawing.Point(204, 68);
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Size = new System.Drawing.Size(195, 20);
            this.descriptionTextBox.TabIndex = 21;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(287, 190);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(84, 25);
            this.button3.TabIndex = 31;
            this.button3.Text = "Anuluj";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(202, 190);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(79, 25);
            this.button2.TabIndex = 30;
            this.button2.Text = "OK";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // rGTDataSet1
            // 
            this.rGTDataSet1.DataSetName = "RGTDataSet";
            this.rGTDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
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
            // AddNewReader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(419, 239);
            this.ControlBox = false;
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.modelTypeComboBox);
            this.Controls.Add(this.batteryTypeComboBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TourIdComboBox);
            this.Controls.Add(modelTypeLabel);
            this.Controls.Add(readerIdLabel);
            this.Controls.Add(tourIDLabel);
            this.Controls.Add(this.readerIdTextBox);
            this.Controls.Add(this.backLightPctTextBox);
            this.Controls.Add(descriptionLabel);
            this.Controls.Add(backLightPctLabel);
            this.Controls.Add(this.descriptionTextBox);
            this.Controls.Add(batteryTypeLabel);
            this.Name = "AddNewReader";
            this.Text = "AddNewReader";
            this.Load += new System.EventHandler(this.AddNewReader_Load);
            ((System.ComponentModel.ISupportInitialize)(this.rGTDataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.readersBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

         

        #endregion
        private System.Windows.Forms.ComboBox modelTypeComboBox;
        private System.Windows.Forms.ComboBox batteryTypeComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox TourIdComboBox;
        private System.Windows.Forms.TextBox readerIdTextBox;
        private System.Windows.Forms.TextBox backLightPctTextBox;
        private System.Windows.Forms.TextBox descriptionTextBox;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private RGTDataSet rGTDataSet1;
        private System.Windows.Forms.BindingSource readersBindingSource;
        private RGTDataSetTableAdapters.ReadersTableAdapter readersTableAdapter;
    }
}
