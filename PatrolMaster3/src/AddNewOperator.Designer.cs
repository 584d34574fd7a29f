namespace PatrolMaster3
{
    partial class AddNewOperator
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddNewOperator));
            this.readerIdLabel = new System.Windows.Forms.Label();
            this.oldPasswordLabel = new System.Windows.Forms.Label();
            this.oldPasswordTextBox = new System.Windows.Forms.TextBox();
            this.backLightPctLabel = new System.Windows.Forms.Label();
            this.modelTypeLabel = new System.Windows.Forms.Label();
            this.newPasswordTextBox = new System.Windows.Forms.TextBox();
            this.retypeNewPasswordTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.usernameTextBox = new System.Windows.Forms.TextBox();
            this.operatorsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.rGTDataSet1 = new PatrolMaster3.RGTDataSet();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.permissionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.operatorsTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.OperatorsTableAdapter();
            this.permissionsTableAdapter = new PatrolMaster3.RGTDataSetTableAdapters.PermissionsTableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.operatorsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rGTDataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionsBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // readerIdLabel
            // 
            this.readerIdLabel.AccessibleDescription = null;
            this.readerIdLabel.AccessibleName = null;
            resources.ApplyResources(this.readerIdLabel, "readerIdLabel");
            this.readerIdLabel.Font = null;
            this.readerIdLabel.Name = "readerIdLabel";
            // 
            // oldPasswordLabel
            // 
            this.oldPasswordLabel.AccessibleDescription = null;
            this.oldPasswordLabel.AccessibleName = null;
            resources.ApplyResources(this.oldPasswordLabel, "oldPasswordLabel");
            this.oldPasswordLabel.Font = null;
            this.oldPasswordLabel.Name = "oldPasswordLabel";
            // 
            // oldPasswordTextBox
            // 
            this.oldPasswordTextBox.AccessibleDescription = null;
            this.oldPasswordTextBox.AccessibleName = null;
            resources.ApplyResources(this.oldPasswordTextBox, "oldPasswordTextBox");
            this.oldPasswordTextBox.BackgroundImage = null;
            this.oldPasswordTextBox.Font = null;
            this.oldPasswordTextBox.Name = "oldPasswordTextBox";
            this.oldPasswordTextBox.UseSystemPasswordChar = true;
            // 
            // backLightPctLabel
            // 
            this.backLightPctLabel.AccessibleDescription = null;
            this.backLightPctLabel.AccessibleName = null;
            resources.ApplyResources(this.backLightPctLabel, "backLightPctLabel");
            this.backLightPctLabel.Font = null;
            this.backLightPctLabel.Name = "backLightPctLabel";
            // 
            // modelTypeLabel
            // 
            this.modelTypeLabel.AccessibleDescription = null;
            this.modelTypeLabel.AccessibleName = null;
            resources.ApplyResources(this.modelTypeLabel, "modelTypeLabel");
            this.modelTypeLabel.Font = null;
            this.modelTypeLabel.Name = "modelTypeLabel";
            this.modelTypeLabel.Click += new System.EventHandler(this.modelTypeLabel_Click);
            // 
            // newPasswordTextBox
            // 
            this.newPasswordTextBox.AccessibleDescription = null;
            this.newPasswordTextBox.AccessibleName = null;
            resources.ApplyResources(this.newPasswordTextBox, "newPasswordTextBox");
            this.newPasswordTextBox.BackgroundImage = null;
            this.newPasswordTextBox.Font = null;
            this.newPasswordTextBox.Name = "newPasswordTextBox";
            this.newPasswordTextBox.UseSystemPasswordChar = true;
            // 
            // retypeNewPasswordTextBox
            // 
            this.retypeNewPasswordTextBox.AccessibleDescription = null;
            this.retypeNewPasswordTextBox.AccessibleName = null;
            resources.ApplyResources(this.retypeNewPasswordTextBox, "retypeNewPasswordTextBox");
            this.retypeNewPasswordTextBox.BackgroundImage = null;
            this.retypeNewPasswordTextBox.Font = null;
            this.retypeNewPasswordTextBox.Name = "retypeNewPasswordTextBox";
            this.retypeNewPasswordTextBox.UseSystemPasswordChar = true;
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // button2
            // 
            this.button2.AccessibleDescription = null;
            this.button2.AccessibleName = null;
            resources.ApplyResources(this.button2, "button2");
            this.button2.BackgroundImage = null;
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Font = null;
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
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
            // usernameTextBox
            // 
            this.usernameTextBox.AccessibleDescription = null;
            this.usernameTextBox.AccessibleName = null;
            resources.ApplyResources(this.usernameTextBox, "usernameTextBox");
            this.usernameTextBox.BackgroundImage = null;
            this.usernameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.operatorsBindingSource, "Username", true));
            this.usernameTextBox.Font = null;
            this.usernameTextBox.Name = "usernameTextBox";
            // 
            // operatorsBindingSource
            // 
            this.operatorsBindingSource.DataMember = "Operators";
            this.operatorsBindingSource.DataSource = this.rGTDataSet1;
            // 
            // rGTDataSet1
            // 
            this.rGTDataSet1.DataSetName = "RGTDataSet";
            this.rGTDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // treeView1
            // 
            this.treeView1.AccessibleDescription = null;
            this.treeView1.AccessibleName = null;
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.BackgroundImage = null;
            this.treeView1.CheckBoxes = true;
            this.treeView1.Font = null;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Name = "treeView1";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeView1.Nodes"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeView1.Nodes1"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeView1.Nodes2"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treeView1.Nodes3")))});
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "users.png");
            this.imageList1.Images.SetKeyName(1, "TaskHS.png");
            this.imageList1.Images.SetKeyName(2, "RelationshipsHS.png");
            this.imageList1.Images.SetKeyName(3, "CalculatorHS.png");
            this.imageList1.Images.SetKeyName(4, "01.png");
            this.imageList1.Images.SetKeyName(5, "02.png");
            this.imageList1.Images.SetKeyName(6, "03.png");
            this.imageList1.Images.SetKeyName(7, "04.png");
            this.imageList1.Images.SetKeyName(8, "05.png");
            this.imageList1.Images.SetKeyName(9, "06.png");
            this.imageList1.Images.SetKeyName(10, "07.png");
            this.imageList1.Images.SetKeyName(11, "08.png");
            this.imageList1.Images.SetKeyName(12, "09.png");
            this.imageList1.Images.SetKeyName(13, "10.png");
            this.imageList1.Images.SetKeyName(14, "11.png");
            this.imageList1.Images.SetKeyName(15, "12.png");
            this.imageList1.Images.SetKeyName(16, "13.png");
            this.imageList1.Images.SetKeyName(17, "14.png");
            this.imageList1.Images.SetKeyName(18, "15.png");
            this.imageList1.Images.SetKeyName(19, "16.png");
            this.imageList1.Images.SetKeyName(20, "17.png");
            this.imageList1.Images.SetKeyName(21, "18.png");
            this.imageList1.Images.SetKeyName(22, "19.png");
            this.imageList1.Images.SetKeyName(23, "20.png");
            this.imageList1.Images.SetKeyName(24, "21.png");
            this.imageList1.Images.SetKeyName(25, "22.png");
            this.imageList1.Images.SetKeyName(26, "23.png");
            this.imageList1.Images.SetKeyName(27, "24.png");
            this.imageList1.Images.SetKeyName(28, "25.png");
            this.imageList1.Images.SetKeyName(29, "26.png");
            this.imageList1.Images.SetKeyName(30, "27.png");
            this.imageList1.Images.SetKeyName(31, "28.png");
            this.imageList1.Images.SetKeyName(32, "29.png");
            this.imageList1.Images.SetKeyName(33, "30.png");
            this.imageList1.Images.SetKeyName(34, "31.png");
            this.imageList1.Images.SetKeyName(35, "32.png");
            this.imageList1.Images.SetKeyName(36, "33.png");
            this.imageList1.Images.SetKeyName(37, "34.png");
            this.imageList1.Images.SetKeyName(38, "35.png");
            this.imageList1.Images.SetKeyName(39, "36.png");
            this.imageList1.Images.SetKeyName(40, "37.png");
            this.imageList1.Images.SetKeyName(41, "38.png");
            this.imageList1.Images.SetKeyName(42, "39.png");
            this.imageList1.Images.SetKeyName(43, "40.png");
            this.imageList1.Images.SetKeyName(44, "41.png");
            this.imageList1.Images.SetKeyName(45, "42.png");
            this.imageList1.Images.SetKeyName(46, "43.png");
            this.imageList1.Images.SetKeyName(47, "44.png");
            this.imageList1.Images.SetKeyName(48, "45.png");
            this.imageList1.Images.SetKeyName(49, "46.png");
            this.imageList1.Images.SetKeyName(50, "47.png");
            this.imageList1.Images.SetKeyName(51, "48.png");
            this.imageList1.Images.SetKeyName(52, "49.png");
            this.imageList1.Images.SetKeyName(53, "50.png");
            this.imageList1.Images.SetKeyName(54, "ActualSizeHS.png");
            this.imageList1.Images.SetKeyName(55, "Add.png");
            this.imageList1.Images.SetKeyName(56, "back.png");
            this.imageList1.Images.SetKeyName(57, "BreakpointHS.png");
            this.imageList1.Images.SetKeyName(58, "BreakpointHSPass.png");
            this.imageList1.Images.SetKeyName(59, "CalculatorHS.png");
            this.imageList1.Images.SetKeyName(60, "CalculatorHSPlus.png");
            this.imageList1.Images.SetKeyName(61, "Calendar_scheduleHS.png");
            this.imageList1.Images.SetKeyName(62, "CalendarEdit.png");
            this.imageList1.Images.SetKeyName(63, "CalendarEdit1.png");
            this.imageList1.Images.SetKeyName(64, "CalendarEmployee.png");
            this.imageList1.Images.SetKeyName(65, "CalendarEmployeeEdit.png");
            this.imageList1.Images.SetKeyName(66, "CalendarEmployeeEdit1.png");
            this.imageList1.Images.SetKeyName(67, "CalendarMulti.png");
            this.imageList1.Images.SetKeyName(68, "CanvasScaleHS.png");
            this.imageList1.Images.SetKeyName(69, "CheckBoxHS.png");
            this.imageList1.Images.SetKeyName(70, "checkpoint.png");
            this.imageList1.Images.SetKeyName(71, "clock.bmp");
            this.imageList1.Images.SetKeyName(72, "clock.png");
            this.imageList1.Images.SetKeyName(73, "clock2.png");
            this.imageList1.Images.SetKeyName(74, "clock3.png");
            this.imageList1.Images.SetKeyName(75, "ColorHS.png");
            this.imageList1.Images.SetKeyName(76, "compareversionsHS.png");
            this.imageList1.Images.SetKeyName(77, "Compass.png");
            this.imageList1.Images.SetKeyName(78, "Control_ErrorProvider.png");
            this.imageList1.Images.SetKeyName(79, "Control_TreeView.bmp");
            this.imageList1.Images.SetKeyName(80, "Controller.png");
            this.imageList1.Images.SetKeyName(81, "CopyHS.png");
            this.imageList1.Images.SetKeyName(82, "database.png");
            this.imageList1.Images.SetKeyName(83, "DeleteFolderHS.png");
            this.imageList1.Images.SetKeyName(84, "DeleteHS.png");
            this.imageList1.Images.SetKeyName(85, "DeleteHS1.png");
            this.imageList1.Images.SetKeyName(86, "DoubleLeftArrowHS.png");
            this.imageList1.Images.SetKeyName(87, "EditTableHS.png");
            this.imageList1.Images.SetKeyName(88, "eps_closedHS.png");
            this.imageList1.Images.SetKeyName(89, "erase.PNG");
            this.imageList1.Images.SetKeyName(90, "excel.png");
            this.imageList1.Images.SetKeyName(91, "ExpirationHS.png");
            this.imageList1.Images.SetKeyName(92, "FillDownHS.png");
            this.imageList1.Images.SetKeyName(93, "FillUpHS.png");
            this.imageList1.Images.SetKeyName(94, "Filter2HS.png");
            this.imageList1.Images.SetKeyName(95, "FindHS.png");
            this.imageList1.Images.SetKeyName(96, "FindNextHS.png");
            this.imageList1.Images.SetKeyName(97, "Flag_blueHS.png");
            this.imageList1.Images.SetKeyName(98, "Flag_redHS.png");
            this.imageList1.Images.SetKeyName(99, "Folder2.png");
            this.imageList1.Images.SetKeyName(100, "GoLtrHS.png");
            this.imageList1.Images.SetKeyName(101, "Good.png");
            this.imageList1.Images.SetKeyName(102, "GoToNextHS.png");
            this.imageList1.Images.SetKeyName(103, "GotoShortcutsHS.png");
            this.imageList1.Images.SetKeyName(104, "Help.png");
            this.imageList1.Images.SetKeyName(105, "Help2.png");
            this.imageList1.Images.SetKeyName(106, "Home.bmp");
            this.imageList1.Images.SetKeyName(107, "HomeHS.png");
            this.imageList1.Images.SetKeyName(108, "Info.png");
            this.imageList1.Images.SetKeyName(109, "Info3.png");
            this.imageList1.Images.SetKeyName(110, "Info4.png");
            this.imageList1.Images.SetKeyName(111, "InsertPictureHS.png");
            this.imageList1.Images.SetKeyName(112, "InsertTabControlHS.png");
            this.imageList1.Images.SetKeyName(113, "karta.png");
            this.imageList1.Images.SetKeyName(114, "karta1.png");
            this.imageList1.Images.SetKeyName(115, "keys.PNG");
            this.imageList1.Images.SetKeyName(116, "LegendHS.png");
            this.imageList1.Images.SetKeyName(117, "LineColorHS.png");
            this.imageList1.Images.SetKeyName(118, "List_BulletsHS.png");
            this.imageList1.Images.SetKeyName(119, "List_NumberedHS.png");
            this.imageList1.Images.SetKeyName(120, "login.PNG");
            this.imageList1.Images.SetKeyName(121, "mainIcon.PNG");
            this.imageList1.Images.SetKeyName(122, "MonthlyViewHS_red.png");
            this.imageList1.Images.SetKeyName(123, "NavBack.png");
            this.imageList1.Images.SetKeyName(124, "NavForward.png");
            this.imageList1.Images.SetKeyName(125, "NewDocumentHS.png");
            this.imageList1.Images.SetKeyName(126, "next.png");
            this.imageList1.Images.SetKeyName(127, "Open.png");
            this.imageList1.Images.SetKeyName(128, "openHS.png");
            this.imageList1.Images.SetKeyName(129, "operators.png");
            this.imageList1.Images.SetKeyName(130, "OptionsHS.png");
            this.imageList1.Images.SetKeyName(131, "OrganizerHS.png");
            this.imageList1.Images.SetKeyName(132, "output.bmp");
            this.imageList1.Images.SetKeyName(133, "output.png");
            this.imageList1.Images.SetKeyName(134, "pasek.PNG");
            this.imageList1.Images.SetKeyName(135, "PointerHS.png");
            this.imageList1.Images.SetKeyName(136, "PrimaryKeyHS.png");
            this.imageList1.Images.SetKeyName(137, "PrintHS.png");
            this.imageList1.Images.SetKeyName(138, "PrintPreviewHS.png");
            this.imageList1.Images.SetKeyName(139, "PrintSetupHS.png");
            this.imageList1.Images.SetKeyName(140, "PropertiesHS.png");
            this.imageList1.Images.SetKeyName(141, "ProtectFormHS.png");
            this.imageList1.Images.SetKeyName(142, "RefreshDocViewHS.png");
            this.imageList1.Images.SetKeyName(143, "RefreshDocViewHS1.png");
            this.imageList1.Images.SetKeyName(144, "RelationshipsHS.png");
            this.imageList1.Images.SetKeyName(145, "RestartHS.png");
            this.imageList1.Images.SetKeyName(146, "RightArrowHS.png");
            this.imageList1.Images.SetKeyName(147, "roger_rcp.png");
            this.imageList1.Images.SetKeyName(148, "saveHS.png");
            this.imageList1.Images.SetKeyName(149, "SearchWebHS.png");
            this.imageList1.Images.SetKeyName(150, "sendConfig.png");
            this.imageList1.Images.SetKeyName(151, "SplitSubdocumentHS.png");
            this.imageList1.Images.SetKeyName(152, "SplitSubdocumentHS_Edit.PNG");
            this.imageList1.Images.SetKeyName(153, "SplitSubdocumentHS_Edit1.png");
            this.imageList1.Images.SetKeyName(154, "Standard AutoSum.bmp");
            this.imageList1.Images.SetKeyName(155, "StandardAutoSum.png");
            this.imageList1.Images.SetKeyName(156, "StandardMap.png");
            this.imageList1.Images.SetKeyName(157, "start.PNG");
            this.imageList1.Images.SetKeyName(158, "status_anim.gif");
            this.imageList1.Images.SetKeyName(159, "SychronizeListHS.png");
            this.imageList1.Images.SetKeyName(160, "syst.png");
            this.imageList1.Images.SetKeyName(161, "syst1.png");
            this.imageList1.Images.SetKeyName(162, "TableHS.png");
            this.imageList1.Images.SetKeyName(163, "TaskHS.png");
            this.imageList1.Images.SetKeyName(164, "terminalGreen.png");
            this.imageList1.Images.SetKeyName(165, "terminalGreenAdd.png");
            this.imageList1.Images.SetKeyName(166, "terminalGreenConfig.png");
            this.imageList1.Images.SetKeyName(167, "Text Bullets and Numbering.bmp");
            this.imageList1.Images.SetKeyName(168, "TextBullets.png");
            this.imageList1.Images.SetKeyName(169, "TileWindowsHorizontallyHS.png");
            this.imageList1.Images.SetKeyName(170, "TreeView.bmp");
            this.imageList1.Images.SetKeyName(171, "TreeView.png");
            this.imageList1.Images.SetKeyName(172, "user.PNG");
            this.imageList1.Images.SetKeyName(173, "userAccounts.PNG");
            this.imageList1.Images.SetKeyName(174, "userLarge.PNG");
            this.imageList1.Images.SetKeyName(175, "userPass.png");
            this.imageList1.Images.SetKeyName(176, "users.png");
            this.imageList1.Images.SetKeyName(177, "UserSmall.png");
            this.imageList1.Images.SetKeyName(178, "UsersSmall.png");
            this.imageList1.Images.SetKeyName(179, "userWithCard.png");
            this.imageList1.Images.SetKeyName(180, "WarningHS.png");
            this.imageList1.Images.SetKeyName(181, "Web.bmp");
            this.imageList1.Images.SetKeyName(182, "Web.png");
            this.imageList1.Images.SetKeyName(183, "XMLFileHS.png");
            this.imageList1.Images.SetKeyName(184, "empty.png");
            this.imageList1.Images.SetKeyName(185, "karta.png");
            this.imageList1.Images.SetKeyName(186, "karta_unknown.png");
            // 
            // permissionsBindingSource
            // 
            this.permissionsBindingSource.DataMember = "Permissions";
            this.permissionsBindingSource.DataSource = this.rGTDataSet1;
            // 
            // operatorsTableAdapter
            // 
            this.operatorsTableAdapter.ClearBeforeFill = true;
            // 
            // permissionsTableAdapter
            // 
            this.permissionsTableAdapter.ClearBeforeFill = true;
            // 
            // AddNewOperator
            // 
            this.AcceptButton = this.button1;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.button2;
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.usernameTextBox);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.retypeNewPasswordTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.newPasswordTextBox);
            this.Controls.Add(this.modelTypeLabel);
            this.Controls.Add(this.readerIdLabel);
            this.Controls.Add(this.oldPasswordLabel);
            this.Controls.Add(this.oldPasswordTextBox);
            this.Controls.Add(this.backLightPctLabel);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddNewOperator";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.AddNewOperator_Load);
            ((System.ComponentModel.ISupportInitialize)(this.operatorsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rGTDataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.permissionsBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label readerIdLabel;
        private System.Windows.Forms.Label oldPasswordLabel;
        private System.Windows.Forms.TextBox oldPasswordTextBox;
        private System.Windows.Forms.Label backLightPctLabel;
        private System.Windows.Forms.Label modelTypeLabel;
        private System.Windows.Forms.TextBox newPasswordTextBox;
        private System.Windows.Forms.TextBox retypeNewPasswordTextBox;
        private System.Windows.Forms.Label label1;
        private HLine hLine1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private RGTDataSet rGTDataSet1;
        private System.Windows.Forms.BindingSource operatorsBindingSource;
        private PatrolMaster3.RGTDataSetTableAdapters.OperatorsTableAdapter operatorsTableAdapter;
        private System.Windows.Forms.BindingSource permissionsBindingSource;
        private PatrolMaster3.RGTDataSetTableAdapters.PermissionsTableAdapter permissionsTableAdapter;
        private System.Windows.Forms.TextBox usernameTextBox;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ImageList imageList1;
        private HLine hLine2;
    }
}
