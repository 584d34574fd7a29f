/*
 * Routes menu, toolbar and tree-menu clicks to tabs in documentsContainer1 and turns list data
 * into print-preview report tabs. The static members reach the form through _mainFormRef, so that
 * field must hold the form before a list calls a SetXReport method or ShowToursReport runs. Each
 * list hands over its DataGridViewPrint through a setter when it loads. A report handler opens the
 * list first, then passes the stored component to ShowReport, which adds the operator and printer
 * settings and opens a PrintPreview tab.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace PatrolMaster3
{
    /// <summary>
    /// The lists, tabs, reports and tree menus of the menus and toolbar.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Static so that lists and reports can read the operator login without holding a form
        /// reference.
        /// </summary>
        public static string UserName()
        {
            return _mainFormRef._operatorLogin;
        }

        // View and toolbar: the lists.
        private void strażnicyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Set before ShowDocument so the value is already in place when the Cards tab is
            // shown.
            pkOrGuards = "Guards";
            documentsContainer1.ShowDocument(typeof(Cards), Strings.Misc.s006);
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            strażnicyToolStripMenuItem_Click(sender, e);
        }

        private void printPreviewToolStripButton_Click(object sender, EventArgs e)
        {
            toolBarToolStripMenuItem_Click(sender, e);
        }

        private void trasyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            documentsContainer1.ShowDocument(typeof(Tours), Strings.Misc.s007);
        }

        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            trasyToolStripMenuItem_Click(sender, e);
        }

        private void czytnikiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowDoc(Strings.Misc.s009);
        }

        private void helpToolStripButton_Click(object sender, EventArgs e)
        {
            czytnikiToolStripMenuItem_Click(sender, e);
        }

        private void importExportToolStripButton_Click(object sender, EventArgs e)
        {
            importExportToolStripMenuItem_Click(sender, e);
        }

        // Tabs.
        private void prevDocToolStripMenuItem_Click(object sender, EventArgs e)
        {
            documentsContainer1.SelectPreviousDocument();
        }

        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            documentsContainer1.SelectPreviousDocument();
        }

        private void nextDocToolStripMenuItem_Click(object sender, EventArgs e)
        {
            documentsContainer1.SelectNextDocument();
        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            documentsContainer1.SelectNextDocument();
        }

        private void zamknijWszystkieDokumentyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            documentsContainer1.CloseAllTabbedDocs(Strings.Misc.s020);
        }

        // Reports: a list hands its print component over when it loads.
        public static void SetCheckPointsReport(DataGridViewPrint report)
        {
            // Each setter overwrites the earlier component, so the list that loaded last decides
            // what the report prints.
            _mainFormRef.checkpointsDocument = report;
        }

        public static void SetGuardsReport(DataGridViewPrint report)
        {
            _mainFormRef.guardsDocument = report;
        }

        public static void SetSpecialCardsReport(DataGridViewPrint report)
        {
            _mainFormRef.specialCardsDocument = report;
        }

        public static void SetToursReport(DataGridViewPrint report)
        {
            _mainFormRef.toursDocument = report;
        }

        /// <summary>
        /// A print-preview tab of a report: args are its PrintDocument, the document type, its
        /// CSV text and its DataGridViewPrint.
        /// </summary>
        public static void ShowDocument(object[] args, string caption)
        {
            // The args array goes to documentsContainer1 unchanged, and " - Print Preview" is
            // appended to the caption.
            _mainFormRef.documentsContainer1.ShowDocument(typeof(PrintPreview), caption + " - Print Preview", args);
        }

        private static void ShowReport(DataGridViewPrint report, string caption)
        {
            // The report must not be null, so its list must have handed over the component before
            // this call. The user name and printer settings are reset on every call, so each
            // preview shows the current operator and the default printer.
            report.UserName = UserName();
            report.ReportDocument.PrinterSettings = GetDefaultPrinterSettings();
            // The order follows the summary of ShowDocument: PrintDocument, the value 100, CSV
            // text, then the component itself.
            ShowDocument(new object[] { report.ReportDocument, 100, report.CSVText, report }, caption);
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs the same handler as the print-preview button first, then shows the checkpoints
            // component that was registered.
            toolBarToolStripMenuItem_Click(sender, e);
            ShowReport(checkpointsDocument, Strings.Misc.s019);
        }

        private void raportStrażnicyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the Guards list first so that guardsDocument can be registered before
            // ShowReport reads it.
            strażnicyToolStripMenuItem_Click(sender, e);
            ShowReport(guardsDocument, Strings.Misc.s006);
        }

        private void raportTrasyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowToursReport();
        }

        /// <summary>
        /// The tours report: ToursReport hands over its print component when it loads.
        /// </summary>
        internal static void ShowToursReport()
        {
            // This caption differs from the Tours list caption only by a trailing space.
            _mainFormRef.documentsContainer1.ShowDocument(typeof(ToursReport), Strings.Misc.s007 + " ");
            ShowReport(_mainFormRef.toursDocument, Strings.Misc.s007);
        }

        /// <summary>
        /// The readers as the Readers table holds them.
        /// </summary>
        private void raportCzytnikiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The hidden grid is built only on the first call; later calls reuse the bound grid
            // and its column lists.
            if (readersDocument.ReportDataView.DataSource == null)
            {
                DataGridView grid = new DataGridView();
                grid.Visible = false;
                // With no new-row placeholder, no empty extra row reaches the printout.
                grid.AllowUserToAddRows = false;
                // Adding the grid to the form gives it a binding context, so setting DataSource
                // generates one column for each Readers column.
                Controls.Add(grid);
                grid.DataSource = rGTDataSet.Readers;
                readersDocument.ReportDataView = grid;
                readersDocument.ColumnHeaders = new List<string>();
                readersDocument.ColumnWidths = new List<int>();
                foreach (DataGridViewColumn column in grid.Columns)
                {
                    readersDocument.ColumnHeaders.Add(column.HeaderText);
                    // Every column gets the same width. For example, four Readers columns give
                    // four headers and widths of 60, 60, 60, 60.
                    readersDocument.ColumnWidths.Add(60);
                }
            }
            // The header and caption are read from the menu item text on every call.
            readersDocument.ReportHeader = readerReportToolStripMenuItem.Text;
            ShowReport(readersDocument, readerReportToolStripMenuItem.Text);
        }

        // Tree menus.
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            trasyToolStripMenuItem_Click(sender, e);
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            // The second argument names the card kind, which AddCard receives along with the
            // caption string.
            AddCard(Strings.Misc.s112, "Guards");
        }

        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            AddCard(Strings.Misc.s113, "Checkpoints");
        }

        private void toolStripMenuItem11_Click(object sender, EventArgs e)
        {
            // A node must be selected and its Tag must be a CardsRow, or the cast throws.
            RGTDataSet.CardsRow cardRow = (RGTDataSet.CardsRow)treeView1.SelectedNode.Tag;
            DeleteCheckpoint(cardRow.CardCode);
        }

        private void toolStripMenuItem12_Click(object sender, EventArgs e)
        {
            EditCard(Strings.Misc.s122, "Checkpoints");
        }
    }
}
