using System;
using System.Windows.Forms;
using TabbedDocs;
using System.Data.OleDb;
using System.Drawing;
using System.Data;
using PatrolMasterProxy;
using FTD2XX_NET;
using System.Threading;
using PatrolMaster3.Properties;
using PatrolMaster3.Strings;
using System.Resources;

namespace PatrolMaster3
{
    public partial class MainForm : Form
    {
        #region Methods
        private void treeView1_MouseDown(object sender, MouseEventArgs e)//otwieranie menu przy PPM
        {
            // The point is in tree-view client coordinates; the menus are shown relative to
            // treeView1, so no screen conversion is needed.
            Point screenPoint = new Point(e.X, e.Y);
            TreeNode NodeClicked;
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                try
                {
                    NodeClicked = treeView1.GetNodeAt(e.X, e.Y);
                    // GetNodeAt returns null when the click misses every node; the resulting
                    // NullReferenceException is swallowed by the empty catch below, so a right
                    // click on empty space does nothing.
                    if (NodeClicked.Tag == null)
                    {
                        treeView1.SelectedNode = NodeClicked;
                        return;
                    }

                    // Group nodes carry a string key in Tag, and record nodes carry the typed data
                    // row. The menu is chosen from that Tag, not from the node text.
                    if (NodeClicked.Tag is String)
                    {
                        String SelectedTreeView = (String)NodeClicked.Tag;
                        // These keys must match the strings that the tree builder stores in Tag. A
                        // key not listed here opens no menu, but the node is still selected below.
                        switch (SelectedTreeView)
                        {
                            case "Readers":
                                readersMenuStrip.Show(treeView1, screenPoint);
                                break;
                            case "Guards":
                                guardsMenuStrip.Show(treeView1, screenPoint);
                                break;
                            case "Checkpoints":
                                checkpointsMenuStrip.Show(treeView1, screenPoint);
                                break;
                            case "SpecialCards":
                                specialCardsMenustrip.Show(treeView1, screenPoint);
                                break;
                            case "Tours":
                                toursMenuStrip.Show(treeView1, screenPoint);
                                break;
                        }
                    }
                    else
                    {
                        if (NodeClicked.Tag is RGTDataSet.ToursRow)
                        {
                            one_tourMenuStrip.Show(treeView1, screenPoint);
                        }
                        else if (NodeClicked.Tag is RGTDataSet.ReadersRow)
                        {
                            one_readerMenuStrip.Show(treeView1, screenPoint);
                        }
                        else if (NodeClicked.Tag is RGTDataSet.CardsRow)
                        {
                            RGTDataSet.CardsRow rowCard = (RGTDataSet.CardsRow)NodeClicked.Tag;
                            // CardType picks the card menu: 1 guard, 2 checkpoint, 4 special card,
                            // 99 unknown card. Any other value opens no menu.
                            if (rowCard.CardType == (int)CardTypes.GUARD)
                            {
                                one_guardMenuStrip.Show(treeView1, screenPoint);
                            }
                            else if (rowCard.CardType == (int)CardTypes.CHECKPOINT)
                            {
                                one_checkpointMenuStrip.Show(treeView1, screenPoint);
                            }
                            else if (rowCard.CardType == (int)CardTypes.MASTER_GUARD)
                            {
                                one_specialCardMenuStrip.Show(treeView1, screenPoint);
                            }
                            else if (rowCard.CardType == 99)
                            {
                                one_unknownCardMenuStrip.Show( treeView1, screenPoint);
                            }
                        }
                    }
                    // Right click also moves the selection to the clicked node. The menu handlers
                    // read treeView1.SelectedNode, so they act on the node that was clicked.
                    if (NodeClicked != null)
                    {
                        TreeNode ee = treeView1.SelectedNode;
                        treeView1.SelectedNode = NodeClicked;
                    }
                }
                catch { }
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            
        }

        private void homePageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            documentsContainer1.ShowDocument(typeof(Start), PatrolMaster3.Strings.Misc.s020);
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            documentsContainer1.ShowDocument(typeof(Start), PatrolMaster3.Strings.Misc.s020);
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            documentsContainer1.CloseAllTabbedDocs(PatrolMaster3.Strings.Misc.s020);
            OpenDataFile();
        }

        private void openToolStripButton_Click(object sender, EventArgs e)
        {
            // This toolbar button calls CloseDatabase, which also clears the tree and
            // DataFileName. The menu item above only closes the tabs before reopening.
            this.CloseDatabase();
            OpenDataFile();
        }

        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.DisableButtons();
            this.CloseDatabase();
            // The version-only title shows that no data file is open.
            _mainFormRef.Text = "Patrol Master " + Properties.Settings.Default.VersionLabel;
        }
        void CloseDatabase()
        {
            // The finally block restores the cursor even when closing the tabs or clearing the
            // tree throws.
            SetWaitCursor(true);
            try
            {
                documentsContainer1.CloseAllTabbedDocs(PatrolMaster3.Strings.Misc.s020);
                EmptyTreeView();
                // Clearing DataFileName is the "no file loaded" signal. The double-click handler
                // tests it with IsNullOrEmpty before opening any list.
                DataFileName = string.Empty;
            }
            finally
            {
                SetWaitCursor(false);
            }
        }

        /// <summary>
        /// Clears every table of the shared static data set. Nothing is written back to the
        /// database here.
        /// </summary>
        internal static void UnloadData()
        {
            rGTDataSet.EventsHistory.Clear();
            rGTDataSet.Readers.Clear();
            rGTDataSet.Cards.Clear();
            rGTDataSet.CardTypes.Clear();
            rGTDataSet.ChangeHistory.Clear();
            rGTDataSet.EventTypes.Clear();
            rGTDataSet.ToursVisits.Clear();
            rGTDataSet.Tours.Clear();
        }
        private void treeView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                int index = treeView1.SelectedNode.Index;
            }
            catch { }

            RGTDataSet.CardsRow rowCard;
            string TreeViewDescription;
            // This is read once, before the switch, so every case below sees the same loaded
            // state.
            bool isDataFileLoaded = !string.IsNullOrEmpty(PatrolMaster3.MainForm.DataFileName);

            object tag;
            // With no node selected, SelectedNode is null. The exception is caught and the
            // empty-string Tag leads to no action.
            try
            {
                tag = treeView1.SelectedNode.Tag;
            }
            catch 
            {
                tag = "";
            }

            TreeViewDescription = "";
            // The else-if chain after this try/catch still reads SelectedNode.Tag directly. It is
            // reached only when tag is not a string, which means a node was selected.
            if (tag is String)
                try
                {
                    TreeViewDescription = (String)treeView1.SelectedNode.Tag;
                }
                catch
                {
                    TreeViewDescription = String.Empty;
                }
                else if (treeView1.SelectedNode.Tag is RGTDataSet.CardsRow)
                    {
                        rowCard = (RGTDataSet.CardsRow)treeView1.SelectedNode.Tag;
                        // A card whose CardType is not 1, 2, 4 or 99 leaves the description empty,
                        // so a double click does nothing.
                        if (rowCard.CardType == (int)CardTypes.GUARD) TreeViewDescription = "Guard";
                        if (rowCard.CardType == (int)CardTypes.CHECKPOINT) TreeViewDescription = "Checkpoint";
                        if (rowCard.CardType == (int)CardTypes.MASTER_GUARD) TreeViewDescription = "SpecialCard";
                        if (rowCard.CardType == 99) TreeViewDescription = "UnknownCard";
                    }
                    else if (treeView1.SelectedNode.Tag is RGTDataSet.ToursRow)
                    {
                        TreeViewDescription = "Tour";
                    }
                    else if (treeView1.SelectedNode.Tag is RGTDataSet.ReadersRow)
                    {
                        TreeViewDescription = "Reader";
                    }
                    else
                    {
                        TreeViewDescription = "";
                    }

            // Every case follows the same order: is a file loaded, then does the operator have the
            // permission, then open the tab. The single-record cases also move the list to the
            // clicked record.
            switch (TreeViewDescription)
            {
                case "Checkpoints":
                    if (!isDataFileLoaded)
                    {
                        MessageBox.Show(PatrolMaster3.Strings.Misc.s021, PatrolMaster3.Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                    else
                    {
                        if (Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Checkpoints_Browse))
                        {
                            // pkOrGuards must be set before ShowDocument. The shared Cards view is
                            // one control type used for several card kinds, and this value decides
                            // which kind it lists.
                            PatrolMaster3.MainForm.pkOrGuards = "Checkpoints";
                            documentsContainer1.ShowDocument(typeof(PatrolMaster3.Cards), PatrolMaster3.Strings.Misc.s005);
                        }
                        else
                        {
                            MessageBox.Show(PatrolMaster3.Strings.Misc.s291);
                        }
                        break;
                    }
                case "Checkpoint":
                    if (!isDataFileLoaded)
                    {
                        MessageBox.Show(PatrolMaster3.Strings.Misc.s021, PatrolMaster3.Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                    else
                    {
                        if (Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Checkpoints_Browse))
                        {
                            PatrolMaster3.MainForm.pkOrGuards = "Checkpoints";
                            documentsContainer1.ShowDocument(typeof(PatrolMaster3.Cards), PatrolMaster3.Strings.Misc.s005);
                            // Tag is cast again here instead of reusing rowCard. It holds the same
                            // CardsRow that was set when the description was worked out.
                            rowCard = (RGTDataSet.CardsRow)treeView1.SelectedNode.Tag;
                            // This relies on ShowDocument leaving the new or reused tab as
                            // SelectedDocument, with the Cards control as its first child. Any
                            // other layout makes this cast throw.
                            PatrolMaster3.Cards controlInTab = (PatrolMaster3.Cards)this.documentsContainer1.SelectedDocument.Controls[0];
                            controlInTab.LocateRecord(rowCard.CardCode);
                        }
                        else
                        {
                            MessageBox.Show(PatrolMaster3.Strings.Misc.s291);
                        }
                        break;
                    }
                case "Guard":
                    if (!isDataFileLoaded)
                    {
                        MessageBox.Show(PatrolMaster3.Strings.Misc.s021, PatrolMaster3.Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                    else
                    {
                        if (Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Guards_Browse))
                        {
                            PatrolMaster3.MainForm.pkOrGuards = "Guards";
                            documentsContainer1.ShowDocument(typeof(PatrolMaster3.Cards), PatrolMaster3.Strings.Misc.s006);
                            rowCard = (RGTDataSet.CardsRow)treeView1.SelectedNode.Tag;
                            PatrolMaster3.Cards guardInTab = (PatrolMaster3.Cards)this.documentsContainer1.SelectedDocument.Controls[0];
                            guardInTab.LocateRecord(rowCard.CardCode);
                        }
                        else
                        {
                            MessageBox.Show(PatrolMaster3.Strings.Misc.s292);
                        }
                        break;
                    }
                case "Guards":
                    if (!isDataFileLoaded)
                    {
                        MessageBox.Show(PatrolMaster3.Strings.Misc.s021, PatrolMaster3.Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                    else
                    {
                        if (Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Guards_Browse))
                        {
                            PatrolMaster3.MainForm.pkOrGuards = "Guards";
                            documentsContainer1.ShowDocument(typeof(PatrolMaster3.Cards), PatrolMaster3.Strings.Misc.s006);
                        }
                        else
                        {
                            MessageBox.Show(PatrolMaster3.Strings.Misc.s292);
                        }
                        break;
                    }
                case "SpecialCards":
                    if (!isDataFileLoaded)
                    {
                        MessageBox.Show(PatrolMaster3.Strings.Misc.s021, PatrolMaster3.Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                    else
                    {
                        if (Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_SpecialCards_Browse))
                        {
                            PatrolMaster3.MainForm.pkOrGuards = "SpecialCards";
                            documentsContainer1.ShowDocument(typeof(PatrolMaster3.Cards), PatrolMaster3.Strings.Misc.s321);
                        }
                        else
                        {
                            MessageBox.Show(PatrolMaster3.Strings.Misc.s322);
                        }
                        break;
                    }
                case "SpecialCard":
                    if (!isDataFileLoaded)
                    {
                        MessageBox.Show(PatrolMaster3.Strings.Misc.s021, PatrolMaster3.Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                    else
                    {
                        if (Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_SpecialCards_Browse))
                        {
                            PatrolMaster3.MainForm.pkOrGuards = "SpecialCards";
                            documentsContainer1.ShowDocument(typeof(PatrolMaster3.Cards), PatrolMaster3.Strings.Misc.s321);
                            rowCard = (RGTDataSet.CardsRow)treeView1.SelectedNode.Tag;
                            PatrolMaster3.Cards guardInTab = (PatrolMaster3.Cards)this.documentsContainer1.SelectedDocument.Controls[0];
                            guardInTab.LocateRecord(rowCard.CardCode);
                        }
                        else
                        {
                            MessageBox.Show(PatrolMaster3.Strings.Misc.s322);
                        }
                        break;
                    }
                case "UnknownCards":
                    if (!isDataFileLoaded)
                    {
                        MessageBox.Show(PatrolMaster3.Strings.Misc.s021, PatrolMaster3.Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                    else
                    {
                        if (Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_UnknownCards_Browse))
                        {
                            // The unknown-cards list opens only when the database holds at least
                            // one CardType 99 row; otherwise a message is shown. The single-record
                            // case does not check this, because a record node already exists.
                            if(GetUnknownCardsCount() > 0)
                            {
                                PatrolMaster3.MainForm.pkOrGuards = "UnknownCards";
                                documentsContainer1.ShowDocument(typeof(PatrolMaster3.Cards), PatrolMaster3.Strings.Misc.s339);
                            }
                            else
                            {
                                MessageBox.Show(PatrolMaster3.Strings.Misc.s410);
                            }
                        }
                        else
                        {
                            MessageBox.Show(PatrolMaster3.Strings.Misc.s359);
                        }
                        break;
                    }
                case "UnknownCard":
                    if (!isDataFileLoaded)
                    {
                        MessageBox.Show(PatrolMaster3.Strings.Misc.s021, PatrolMaster3.Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                    else
                    {
                        if (Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_UnknownCards_Browse))
                        {
                            PatrolMaster3.MainForm.pkOrGuards = "UnknownCards";
                            // The single unknown-card case checks View_UnknownCards_Browse but
                            // shows s322 when permission is denied, not the s359 used by the group
                            // case.
                            documentsContainer1.ShowDocument(typeof(PatrolMaster3.Cards), PatrolMaster3.Strings.Misc.s339);
                            rowCard = (RGTDataSet.CardsRow)treeView1.SelectedNode.Tag;
                            PatrolMaster3.Cards controlInTab = (PatrolMaster3.Cards)this.documentsContainer1.SelectedDocument.Controls[0];
                            controlInTab.LocateRecord(rowCard.CardCode);
                        }
                        else
                        {
                            MessageBox.Show(PatrolMaster3.Strings.Misc.s322);
                        }
                        break;
                    }
                case "Tours":
                    if (!isDataFileLoaded)
                    {
                        MessageBox.Show(PatrolMaster3.Strings.Misc.s021, PatrolMaster3.Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                    else
                    {
                        if (Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Tours_Browse))
                        {
                            documentsContainer1.ShowDocument(typeof(PatrolMaster3.Tours), PatrolMaster3.Strings.Misc.s007);
                        }
                        else
                        {
                            MessageBox.Show(PatrolMaster3.Strings.Misc.s293);
                        }
                        break;
                    }
                case "Tour":
                    if (!isDataFileLoaded)
                    {
                        MessageBox.Show(PatrolMaster3.Strings.Misc.s021, PatrolMaster3.Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                    else
                    {
                        if (Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Tours_Browse))
                        {
                            documentsContainer1.ShowDocument(typeof(PatrolMaster3.Tours), PatrolMaster3.Strings.Misc.s007);
                            RGTDataSet.ToursRow tourRow = (RGTDataSet.ToursRow)treeView1.SelectedNode.Tag;
                            PatrolMaster3.Tours controlInTab = (PatrolMaster3.Tours)this.documentsContainer1.SelectedDocument.Controls[0];
                            // Tours are located by their numeric TourID, Readers by their string
                            // ReaderId, and cards by CardCode.
                            controlInTab.LocateRecord(tourRow.TourID);
                        }
                        else
                        {
                            MessageBox.Show(PatrolMaster3.Strings.Misc.s293);
                        }
                        break;
                    }
                case "Readers":
                    if (!isDataFileLoaded)
                    {
                        MessageBox.Show(PatrolMaster3.Strings.Misc.s021, PatrolMaster3.Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                    else
                    {
                        if (Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Readers_Browse))
                        {
                            documentsContainer1.ShowDocument(typeof(PatrolMaster3.Readers), PatrolMaster3.Strings.Misc.s009);
                        }
                        else
                        {
                            MessageBox.Show(PatrolMaster3.Strings.Misc.s294);
                        }
                        break;
                    }
                case "Reader":
                    if (!isDataFileLoaded)
                    {
                        MessageBox.Show(PatrolMaster3.Strings.Misc.s021, PatrolMaster3.Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                    else
                    {
                        if (Permissions.ContainsCommand(_operatorPermissions, PermisionsConsts.View_Readers_Browse))
                        {
                            documentsContainer1.ShowDocument(typeof(PatrolMaster3.Readers), PatrolMaster3.Strings.Misc.s009);
                            RGTDataSet.ReadersRow readerRow = (RGTDataSet.ReadersRow)treeView1.SelectedNode.Tag;
                            PatrolMaster3.Readers controlInTab = (PatrolMaster3.Readers)this.documentsContainer1.SelectedDocument.Controls[0];
                            controlInTab.LocateRecord(readerRow.ReaderId);
                        }
                        else
                        {
                            MessageBox.Show(PatrolMaster3.Strings.Misc.s294);
                        }
                        break;
                    }
            }
        }
        /// <summary>
        /// Opens the shared connection if it is closed and leaves it open afterwards. The command
        /// object is not disposed.
        /// </summary>
        public static int GetUnknownCardsCount()
        {
            OleDbConnection conn = GetDatabaseConnection();
            OleDbCommand cmdSelectCards = new OleDbCommand("SELECT COUNT(*) FROM Cards WHERE CardType=99", conn);
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }

            // COUNT(*) comes back boxed as Int32 from this provider, so the direct cast works.
            // Another provider returning a different type would make it throw.
            int result = (int)cmdSelectCards.ExecuteScalar();
            return result;
        }
        private void documentsContainer1_ButtonStateChanged(object sender, ButtonStateChangedEventArgs arg)
        {
            // The previous/next buttons and menu items follow whether the container reports a
            // neighbouring document. A null means the end of the tab list.
            if (arg.PrevDoc == null)
            {
                prevDocToolStripButton6.Enabled = false;
                prevDocToolStripMenuItem.Enabled = false;
            }
            else
            {
                prevDocToolStripButton6.Enabled = true;
                prevDocToolStripMenuItem.Enabled = true;
            }
            if (arg.NextDoc == null)
            {
                nextDocToolStripButton5.Enabled = false;
                nextDocToolStripMenuItem.Enabled = false;
            }
            else
            {
                nextDocToolStripButton5.Enabled = true;
                nextDocToolStripMenuItem.Enabled = true;
            }
        }

#if OTHER_VERSION // another version's handler: no menu item calls it, and EventsTypes is not here
        private void definicjeTypówZdarzeńToolStripMenuItem_Click(object sender, EventArgs e)
        {
            documentsContainer1.ShowDocument(typeof(PatrolMaster3.EventsTypes), PatrolMaster3.Strings.Misc.s023);
        }
#endif

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            documentsContainer1.ShowDocument(typeof(PatrolMaster3.EventHistory), PatrolMaster3.Strings.Misc.s024);
        }
        internal static void SetToolStripStatusLabel1(string text)
        {
            _mainFormRef.toolStripStatusLabel1.Text = text;
        }
        internal static void SetToolStripStatusLabel3(string text)
        {
            _mainFormRef.toolStripStatusLabel3.Text = text;
        }

        private void arrangeIconsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // _selectingPortInProgress stops the port dialog from being opened again while it is
            // already open.
            if (!_selectingPortInProgress)
            {
                _selectingPortInProgress = true;

                try
                {
                    // While systOpt is still loading, the dialog is not shown. In that case its
                    // DialogResult is left as it was from the last time.
                    if (!systOpt.IsLoading)
                        systOpt.ShowDialog();

                }
                catch (PatrolMaster3NoFTDIDevicesConnected)
                {
                    // When no FTDI device is found, the port name is cleared, the flag is reset
                    // through the property and the handler returns.
                    MessageBox.Show(string.Format("{0}\n{1}", PatrolMaster3.Strings.Misc.s299,PatrolMaster3.Strings.Misc.s303));
                    PatrolMaster3.MainForm.PatrolPortName = string.Empty;
                    PatrolMaster3.MainForm.SelectingPortInProgress = false;
                    return;
                }
                finally
                {
                    // Whatever the dialog's answer or error, a later click may choose again.
                    _selectingPortInProgress = false;
                }
                if (systOpt.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    if (MainForm.PatrolReader.Version == "1.0.0.0")
                    {
                        RefreshStatus(3, PatrolMaster3.Strings.Misc.s017 + PatrolPortName);
                    }
                    else if (MainForm.PatrolReader.Version == "1.1.0.0")
                    {
                        RefreshStatus(3, string.Format(PatrolMaster3.Strings.Misc.s302, PatrolPortName));
                    }
                }

            }
        }
        /// <summary>
        /// The caller passes a localized tab title, which is compared against the same resource
        /// strings. An unknown title does nothing.
        /// </summary>
        internal static void ShowDoc(string caption)
        {
            if (caption == PatrolMaster3.Strings.Misc.s009)
            {
                _mainFormRef.documentsContainer1.ShowDocument(typeof(PatrolMaster3.Readers), PatrolMaster3.Strings.Misc.s009);
                return;
            }
            if (caption == PatrolMaster3.Strings.Misc.s025)
            {
                // The file name is passed as a constructor argument to the Infos control that the
                // tab creates.
                Object[] param = { "FAQ.rtf" };
                _mainFormRef.documentsContainer1.ShowDocument(typeof(PatrolMaster3.Infos), PatrolMaster3.Strings.Misc.s025, param);
                return;
            }
            if (caption == PatrolMaster3.Strings.Misc.s026)
            {
                Object[] param = { "Troubleshooting.rtf" };
                _mainFormRef.documentsContainer1.ShowDocument(typeof(PatrolMaster3.Infos), PatrolMaster3.Strings.Misc.s026, param);
                return;
            }
        }

        private void statusStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void usuńToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = treeView1.SelectedNode;
            // The handler assumes the selected node is a tour. The one_tour menu appears only on
            // ToursRow nodes, because the right-click handler selects the node before showing it.
            RGTDataSet.ToursRow tourRow = (RGTDataSet.ToursRow)treeView1.SelectedNode.Tag;
            int tourId = tourRow.TourID;
            try
            {
                OleDbConnection conn = GetDatabaseConnection();
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }

                // The tour is deleted without first counting its events, unlike readers and cards.
                // Integrity errors are left to the database.
                OleDbCommand cmdSelectCards = new OleDbCommand("Delete From Tours where TourId=@TOURID", conn);
                cmdSelectCards.Parameters.Add("@TOURID", OleDbType.Integer).Value = tourId;

                cmdSelectCards.ExecuteNonQuery();

                // After a delete, all data is reloaded, not just one row removed. The tree and the
                // open windows are then rebuilt from the fresh data set.
                UnloadAllData();
                FillDataSets();
                UpdateTreeView();
                RefreshWindows();
            }
            catch (OleDbException OLEex)
            {

                int errorCode = OLEex.ErrorCode;
                // -2147467259 is HRESULT 0x80004005, a general provider error. Here it is shown as
                // "the tour is still referenced". Any other OleDb error is swallowed without a
                // message.
                if (errorCode == -2147467259)
                {
                    MessageBox.Show(PatrolMaster3.Strings.Misc.s027, PatrolMaster3.Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
       

        private void konfigurujNowyCzytnikToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            try
            {
                // The reader port is closed before configuration starts, so the configuration
                // dialog can open the device itself.
                if (PatrolReader != null)
                    PatrolReader.ClosePort();
                
                ConfigureReader configReader = new ConfigureReader();
                configReader.ShowDialog();

                // Yes counts as success in the same way as OK. The only difference between the
                // branches is which message is shown when an update was in progress.
                if (configReader.DialogResult == DialogResult.OK || configReader.DialogResult == DialogResult.Yes)
                {
                    if (configReader.IsError == false)
                    {
                        if (configReader.Updating)
                        {
                            MessageBox.Show(PatrolMaster3.Strings.Misc.s028, PatrolMaster3.Strings.Misc.s029, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        if (configReader.Updating)
                        {
                            MessageBox.Show(PatrolMaster3.Strings.Misc.s030, PatrolMaster3.Strings.Misc.s029, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // On failure, the wait cursor and the port-selection flag are reset
                            // here, so the main window stays usable.
                            SetWaitCursor(false);
                            SelectingPortInProgress = false;
                        }
                    }
                }
                else
                {
                    if (configReader.Updating)
                    {
                        MessageBox.Show(PatrolMaster3.Strings.Misc.s030, PatrolMaster3.Strings.Misc.s029, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        SetWaitCursor(false);
                        SelectingPortInProgress = false;
                    }
                }
            }
            catch (PatrolMaster3NoFTDIDevicesConnected)
            {
                MessageBox.Show(string.Format("{0}\n{1}", PatrolMaster3.Strings.Misc.s299,PatrolMaster3.Strings.Misc.s303));
                PatrolMaster3.MainForm.PatrolPortName = string.Empty;
                PatrolMaster3.MainForm.SelectingPortInProgress = false;
            }


        }
        private void TourMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            TreeNode node = treeView1.SelectedNode;
            RGTDataSet.ReadersRow readerRow = (RGTDataSet.ReadersRow)treeView1.SelectedNode.Tag;
            string readerId = readerRow.ReaderId;
            try
            {
                OleDbConnection conn = GetDatabaseConnection();
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                // The reader is deleted only when no events refer to it. The count goes into
                // EventsExistException so the message can show it.
                OleDbCommand cmdSelectEvents = new OleDbCommand("SELECT COUNT(CardCode) From EventsHistory WHERE ReaderId=@READERID", conn);
                // A null ReaderId is sent as an empty string, because a null parameter value would
                // make OleDb throw.
                cmdSelectEvents.Parameters.Add("@READERID", OleDbType.VarWChar).Value = readerId ?? string.Empty;
                // Count Events at Reader
                int count = (int)cmdSelectEvents.ExecuteScalar();
                if (count > 0)
                    throw new EventsExistException(count);
                OleDbCommand cmdSelectCards = new OleDbCommand("Delete From Readers where ReaderId=@READERID", conn);
                cmdSelectCards.Parameters.Add("@READERID", OleDbType.VarWChar).Value = readerId ?? string.Empty;
                cmdSelectCards.ExecuteNonQuery();
                
                // The local row is removed first, so the row and the database match before the
                // reload. FindByReaderId returning null would make RemoveReadersRow throw outside
                // the OleDb catch.
                rGTDataSet.Readers.RemoveReadersRow(rGTDataSet.Readers.FindByReaderId(readerId));
                // The half-second pause comes before the data sets are refilled from the database.
                Thread.Sleep(500);
                FillDataSets();
                RefreshWindows();
                UpdateTreeView();
            }
            catch (OleDbException OLEex)
            {

                int errorCode = OLEex.ErrorCode;
                if (errorCode == -2147467259)
                {
                    MessageBox.Show(PatrolMaster3.Strings.Misc.s031, PatrolMaster3.Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }
            catch (EventsExistException EventExex)
            {
                string message = string.Format(PatrolMaster3.Strings.Misc.s032, EventExex.EventCount);
                MessageBox.Show(message, PatrolMaster3.Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void toolStripMenuItem9_Click(object sender, EventArgs e)
        {
            TreeNode node = treeView1.SelectedNode;
            RGTDataSet.CardsRow cardRow = (RGTDataSet.CardsRow)treeView1.SelectedNode.Tag;
            string cardCode = cardRow.CardCode;
            DeleteGuard(cardCode);
            UpdateTreeView();
            RefreshWindows();
        }

        private void DeleteGuard(string cCode)
        {
            try
            {
                OleDbConnection conn = GetDatabaseConnection();
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }

                // Try to find Events for Card
                OleDbCommand cmdSelectEvents = new OleDbCommand("SELECT COUNT(GuardOnDuty) From EventsHistory WHERE GuardOnDuty=@CARDCODE", conn);
                cmdSelectEvents.Parameters.Add("@CARDCODE", OleDbType.VarWChar).Value = cCode ?? string.Empty;
                // Count Events at Card
                int count = (int)cmdSelectEvents.ExecuteScalar();
                if (count > 0)
                    throw new EventsExistException(count);

                OleDbCommand cmdSelectCards = new OleDbCommand("Delete From Cards where CardCode=@CARDCODE", conn);
                cmdSelectCards.Parameters.Add("@CARDCODE", OleDbType.VarWChar).Value = cCode ?? string.Empty;
                cmdSelectCards.ExecuteNonQuery();
                // The local Cards row is removed to match the database. Tree and window refresh
                // are left to the caller, unlike DeleteCheckpoint.
                rGTDataSet.Cards.RemoveCardsRow(rGTDataSet.Cards.FindByCardCode(cCode));
            }

            catch (OleDbException OLEex)
            {
                int errorCode = OLEex.ErrorCode;
                //System.Data.OleDb.OleDbException (0x80004005): Couldn't proccess command, because Data Integrity was violated
                if (errorCode == -2147467259)
                {
                    MessageBox.Show(PatrolMaster3.Strings.Misc.s033, PatrolMaster3.Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (EventsExistException EventEx)
            {
                string message = string.Format(PatrolMaster3.Strings.Misc.s034, EventEx.EventCount);
                MessageBox.Show(message, PatrolMaster3.Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }

        }
        private void DeleteCheckpoint(string cCode)
        {

            try
            {
                OleDbConnection conn = GetDatabaseConnection();
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }

                // Try to find Events for Card
                OleDbCommand cmdSelectEvents = new OleDbCommand("SELECT COUNT(CardCode) From EventsHistory WHERE CardCode=@CARDCODE", conn);
                cmdSelectEvents.Parameters.Add("@CARDCODE", OleDbType.VarWChar).Value = cCode ?? string.Empty;
                // Count Events at Card
                int count = (int)cmdSelectEvents.ExecuteScalar();
                if (count > 0)
                    throw new EventsExistException(count);

                OleDbCommand cmdSelectCards = new OleDbCommand("Delete From Cards where CardCode=@CARDCODE", conn);
                cmdSelectCards.Parameters.Add("@CARDCODE", OleDbType.VarWChar).Value = cCode ?? string.Empty;
                cmdSelectCards.ExecuteNonQuery();
                rGTDataSet.Cards.RemoveCardsRow(rGTDataSet.Cards.FindByCardCode(cCode));
                UpdateTreeView();
                RefreshWindows();
            }

            catch (OleDbException OLEex)
            {
                int errorCode = OLEex.ErrorCode;
                //System.Data.OleDb.OleDbException (0x80004005): Couldn't proccess command, because Data Integrity was violated
                if (errorCode == -2147467259)
                {
                    MessageBox.Show(PatrolMaster3.Strings.Misc.s035, PatrolMaster3.Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (EventsExistException EventEx)
            {
                string message = string.Format(PatrolMaster3.Strings.Misc.s036, EventEx.EventCount);
                MessageBox.Show(message, PatrolMaster3.Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }

        }


    
        private void toolStripMenuItem10_Click(object sender, EventArgs e)
        {
            EditCard(PatrolMaster3.Strings.Misc.s037, "Guards");
        }

        /// <summary>
        /// Edits the card of the selected tree node, of the given kind.
        /// </summary>
        private void EditCard(string caption, string cardKind)
        {
            RGTDataSet.CardsRow cardRow = (RGTDataSet.CardsRow)treeView1.SelectedNode.Tag;
            try
            {
                AddNewCard anc = new AddNewCard(caption, cardKind, cardRow);
                if (anc.ShowDialog() == DialogResult.OK)
                {
                    // The old values from cardRow and the new values from the dialog are logged to
                    // the change history before the update. Reversing this order would record the
                    // already changed row as "old".
                    InsChangeRecord(GetDatabaseConnection(), cardRow.CardCode, cardRow.Description_Line_1, cardRow.Description_Line_2,
                                                    anc.Description1, anc.Description2, cardRow.Comment1, cardRow.Comment2, cardRow.Comment3,
                                                    cardRow.Comment4, cardRow.Photo, cardRow.CardType, anc.Comment1, anc.Comment2,
                                                    anc.Comment3, anc.Comment4, anc.Photo, anc.CardType);
                    // The card is updated by anc.CardCode. The timestamp is the local time at the
                    // moment of saving.
                    UpdateCardDataInDB(anc.CardCode, anc.Description1, anc.Description2, anc.Comment1, anc.Comment2, anc.Comment3, anc.Comment4, anc.Photo, anc.CardType, DateTime.Now);
                    // A full reload follows, so the tree labels and open tabs show the edited
                    // descriptions.
                    UnloadAllData();
                    FillDataSets();
                    UpdateTreeView();
                    RefreshWindows();
                }
            }
            catch (PatrolNotConnectedException)
            {
            }

        }
        #endregion

    }
}
