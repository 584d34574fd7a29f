/*
 * Prints a DataGridView through a PrintDocument and builds a semicolon-separated text copy of what
 * it prints as it goes. The caller sets it up through the constructor or the properties: the grid,
 * widths and headers for the printed columns, the excluded column indexes, report header lines,
 * user name and page header. The caller then prints or previews ReportDocument. BeginPrint resets
 * the paging state, and each PrintPage call resumes at the saved row index, so pages render in
 * order and the CSV text grows page by page. PrepareCSV builds a separate export of every column's
 * raw values, but the next BeginPrint clears that text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using PatrolMaster3.Strings;

namespace PatrolMaster3
{
    public class DataGridViewPrint : Component
    {
        #region Private Members

        /// <summary>
        /// A placeholder grid until the constructor or ReportDataView supplies the real one.
        /// </summary>
        private DataGridView _datagridview = new DataGridView();
        /// <summary>
        /// Lines drawn under the title on page 1; their count also feeds the page-count estimate
        /// through HeaderHeight.
        /// </summary>
        private List<string> _reportHeaderLines = new List<string>();
        /// <summary>
        /// One-based page number: page 1 gets the report header, later pages get _pageHeader above
        /// the margin.
        /// </summary>
        private int _pageNo = 1;
        private string _reportHeader;
        private string _pageHeader = string.Empty;
        private string _userName = string.Empty;
        private System.Drawing.StringFormat _stringFormat;
        /// <summary>
        /// X position of each printed column, rebuilt on every page from the margin's left edge and
        /// _columnWidths.
        /// </summary>
        private List<int> _columnLefts = new List<int>();
        /// <summary>
        /// One entry per printed (non-excluded) column in grid order, indexed the same way as
        /// _columnHeaders and _columnLefts.
        /// </summary>
        private List<int> _columnWidths = new List<int>();
        /// <summary>
        /// Grid column indexes (DataGridViewColumn.Index) that are left out of the print and of its
        /// CSV text.
        /// </summary>
        private List<int> _columnsExcluded = new List<int>();
        /// <summary>
        /// Column indexes whose printed text gets the raw cell Value appended in parentheses, read
        /// as hexadecimal.
        /// </summary>
        private List<int> _columnsAccompaniedWithRealDBValues = new List<int>();
        private List<string> _columnHeaders = new List<string>();
        /// <summary>
        /// Height of the header row and of each data row, in the page unit; also the step used for
        /// the page-break test.
        /// </summary>
        private int _rowHeight = 19;
        /// <summary>
        /// Used only for the page-count estimate shown in the footer; actual page breaks come from
        /// the margin height.
        /// </summary>
        private double _noRowsPerPage = 49;
        private double _totalWidth;
        /// <summary>
        /// Index of the next grid row to print; it survives between PrintPage calls so each page
        /// continues where the last stopped.
        /// </summary>
        private int _rowPos;
        /// <summary>
        /// Set when the next row printed must be preceded by a column-header row.
        /// </summary>
        private bool _newPage;
        private int _nLeft;
        /// <summary>
        /// Estimated total shown as the second number in the footer's page label.
        /// </summary>
        private int _pageCount;
        private string _csvreportText = string.Empty;
        private System.Drawing.Printing.PrintDocument printDocument1;


        #endregion

        /// <summary>
        /// Used by the designer; all lists start empty and are filled through the properties.
        /// </summary>
        public DataGridViewPrint()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keeps references to the caller's lists, so later changes to them are seen when printing;
        /// an empty columnHeaders is filled from the grid on the first page.
        /// </summary>
        public DataGridViewPrint(DataGridView dv, List<int> columnsExcluded, List<string> columnHeaders,
            List<int> columnWidths, string repHeader, List<string> repHeaderList, string userName, string pageHeader)
        {
            _datagridview = dv;
            _columnsExcluded = columnsExcluded;
            _columnHeaders = columnHeaders;
            _columnWidths = columnWidths;
            _reportHeader = repHeader;
            _reportHeaderLines = repHeaderList;
            _userName = userName;
            _pageHeader = pageHeader;
            // Runs after the fields are set so printDocument1 exists with its three handlers
            // attached.
            InitializeComponent();
        }

        #region CSV

        /// <summary>
        /// Builds the export line by line: every column's HeaderText followed by ';' (so the header
        /// line ends in ';'), then each row's raw cell values joined by ';', while a progress
        /// window tracks the rows.
        /// </summary>
        private string PrepareCSVText()
        {
            string r = string.Empty;

            int nDgvRowCount = _datagridview.Rows.Count;
            int progress = 0;
            int progressPrint = 0;

            PatrolMaster3TaskProgress taskProgress =
                new PatrolMaster3TaskProgress("Loading data in progress...", "Please wait...",
                    BackgroundTask.OTHER_LONG_TASK);
            // The window is shown before any work and closed and disposed in the finally block,
            // even if building the text throws.
            taskProgress.Show();
            taskProgress.RefreshProgress(progress);

            try
            {
                foreach (DataGridViewColumn item in _datagridview.Columns)
                {
                    r = r + item.HeaderText + ";";
                }

                r = r + System.Environment.NewLine;

                // Rows.Count includes the grid's new-row placeholder when it has one; its null
                // values come out as empty strings.
                for (int i = 0; i <= _datagridview.Rows.Count - 1; i++)
                {
                    for (int j = 0; j < _datagridview.Rows[i].Cells.Count; j++)
                    {
                        if (j > 0)
                        {
                            // Here every column is exported, including those excluded from print,
                            // using raw Value rather than formatted text. A null cell value is empty.
                            r = r + ";" + Convert.ToString(_datagridview[j, i].Value);
                        }
                        else
                        {
                            r = r + Convert.ToString(_datagridview[j, i].Value);
                        }
                    }

                    // Integer percent of rows done, e.g. row 125 of 250 gives 50; with zero rows
                    // the loop never runs, so there is no division by zero.
                    progress = ((100 * i) / nDgvRowCount);

                    // The window refreshes only when the percent rises, so DoEvents runs at most
                    // about 100 times however many rows there are.
                    if (progress > progressPrint)
                    {
                        taskProgress.RefreshProgress(progress);
                        System.Windows.Forms.Application.DoEvents();
                        progressPrint = progress;
                    }

                    r = r + System.Environment.NewLine;
                }
            }
            finally
            {
                taskProgress.Close();
                taskProgress.Dispose();
            }

            return r;
        }

        #endregion

        #region COMPUTATIONS

        /// <summary>
        /// Columns are laid out side by side from the left margin, e.g. margin 100 and widths 80,
        /// 120, 60 give lefts 100, 180, 300.
        /// </summary>
        private void ComputeColumnLefts(PrintPageEventArgs e)
        {
            int width;
            int _left = e.MarginBounds.Left;
            _columnLefts.Clear();
            foreach (int columnWidthVal in _columnWidths)
            {
                width = columnWidthVal;
                _columnLefts.Add(_left);
                _left += width;
            }
        }

        /// <summary>
        /// BeginPrint fires once per print or preview job, PrintPage once per page, and EndPrint at
        /// the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage +=
                new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            this.printDocument1.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_EndPrint);
            this.printDocument1.BeginPrint +=
                new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
        }

        /// <summary>
        /// Resets per-job state, so a preview followed by a print each start again from row 0 on
        /// page 1.
        /// </summary>
        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            // format string to left alignment
            _stringFormat = new StringFormat();
            _stringFormat.Alignment = StringAlignment.Near;
            _stringFormat.LineAlignment = StringAlignment.Center;
            _stringFormat.Trimming = StringTrimming.EllipsisCharacter;
            _totalWidth = 0;

            // Rows plus header lines plus one, divided by _noRowsPerPage and rounded up: 100 rows
            // and 3 header lines give 104 / 49 = 2.12, so 3 pages.
            _pageCount =
                Convert.ToInt32(Math.Ceiling(Convert.ToDouble(_datagridview.Rows.Count + HeaderHeight()) /
                                             _noRowsPerPage));

            // Clears the text so that after printing it holds only this job's output; this also
            // discards any PrepareCSV result.
            _csvreportText = string.Empty;

            if (_pageCount == 0)
                _pageCount = 1;


            foreach (int columnWidth in _columnWidths)
            {
                _totalWidth += columnWidth;
            }

            // Together with _rowPos = 0 below, the first PrintPage call draws the report header
            // and then the column headers.
            _pageNo = 1;
            _newPage = true;
            _rowPos = 0;
        }

        /// <summary>
        /// The header lines plus one for the title.
        /// </summary>
        private int HeaderHeight()
        {
            return _reportHeaderLines.Count + 1;
        }


        /// <summary>
        /// Each call lays out one page: it draws the report header on page 1 and fills the rows
        /// until the next one would cross the margin bottom. It then draws the footer and sets
        /// HasMorePages from whether any rows remain.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            int count;
            int tmpTop = 0;
            // Counts the rows handled on this page, including a skipped placeholder row.
            double nRowsPerPage = 0;

            // Mono's print surface places text in points but lines in the page unit: all is drawn in points.
            if (Type.GetType("Mono.Runtime") != null && !printDocument1.PrintController.IsPreview)
            {
                // In hundredths of an inch, 100 units become 72 points, hence the 0.72 scale;
                // preview output is left unscaled.
                e.Graphics.PageUnit = GraphicsUnit.Point;
                e.Graphics.ScaleTransform(0.72f, 0.72f);
            }

            // determine what will get printed on each page (header, rows, etc...)
            int _top = e.MarginBounds.Top;
            ComputeColumnLefts(e);


            // tmpTop receives the y just below the last header line, and the column headers are
            // placed from it.
            if (_pageNo == 1)
            {
                tmpTop = DrawReportHeader(e);
            }

            count = 0;

            // Only when no headers were supplied: each non-excluded column's HeaderText is added
            // in grid order, and the list is kept for later pages and jobs.
            if (_columnHeaders.Count == 0)
            {
                foreach (DataGridViewColumn dgvColumn in _datagridview.Columns)
                {
                    if (!_columnsExcluded.Contains(dgvColumn.Index))
                        _columnHeaders.Add(_datagridview.Columns[count].HeaderText);
                    count++;
                }
            }

            // Starts at the saved _rowPos, so after a page break the row that did not fit is
            // printed first.
            while (_rowPos < _datagridview.Rows.Count)
            {
                DataGridViewRow row = _datagridview.Rows[_rowPos];


                int indexCell = 0;

                // The placeholder row is not drawn, but _rowPos, the row counter and the CSV
                // newline below still advance for it.
                if (!row.IsNewRow)
                {
                    // If the bottom of the next row would reach the bottom of the margin, the page
                    // ends here; _rowPos is not advanced, so this row opens the next page.
                    if (_top + _rowHeight >= e.MarginBounds.Height + e.MarginBounds.Top)
                    {
                        DrawFooter(e, nRowsPerPage);
                        _newPage = true;
                        _pageNo++;
                        e.HasMorePages = true;
                        return;
                    }
                    else
                    {
                        if (_newPage)
                        {
                            // Draw the col headers
                            if (_pageNo > 1)
                            {
                                // Placed above the margin, its measured height plus 13 units above
                                // MarginBounds.Top.
                                using (System.Drawing.Font pageHeaderFont = new System.Drawing.Font(_datagridview.Font, System.Drawing.FontStyle.Bold))
                                e.Graphics.DrawString(_pageHeader, pageHeaderFont, System.Drawing.Brushes.Black, e.MarginBounds.Left,
                                    e.MarginBounds.Top - e.Graphics.MeasureString(_pageHeader,
                                        pageHeaderFont, e.MarginBounds.Width).Height - 13);
                                        
                            }

                            if (_pageNo > 1)
                            {
                                _top = e.MarginBounds.Top;
                            }
                            else
                            {
                                // On page 1 the header row starts 19 units below the last
                                // report-header line.
                                _top = tmpTop + 19;
                            }

                            count = 0;

                            // count is the position among printed columns, used to index the
                            // lefts, widths and headers; each list needs an entry for every
                            // printed column.
                            foreach (DataGridViewColumn GridCol in _datagridview.Columns)
                            {
                                if (!_columnsExcluded.Contains(GridCol.Index))
                                {
                                    e.Graphics.FillRectangle(Brushes.LightGray,
                                        new Rectangle(_columnLefts[count], _top,
                                            _columnWidths[count], _rowHeight));

                                    e.Graphics.DrawRectangle(Pens.Black,
                                        new Rectangle(_columnLefts[count], _top,
                                            _columnWidths[count], _rowHeight));

                                    // Mono's column styles have no font and an empty colour: the grid's are used.
                                    using (SolidBrush headerBrush = new SolidBrush(GridCol.InheritedStyle.ForeColor.IsEmpty ? _datagridview.DefaultCellStyle.ForeColor : GridCol.InheritedStyle.ForeColor))
                                    e.Graphics.DrawString(_columnHeaders[count],
                                        GridCol.InheritedStyle.Font ?? _datagridview.Font,
                                        headerBrush,
                                        new RectangleF(_columnLefts[count], _top,
                                            _columnWidths[count], _rowHeight), _stringFormat);

                                    // Column headers go into the CSV text only once, on page 1,
                                    // each followed by ';'.
                                    if (_pageNo == 1)
                                    {
                                        _csvreportText = _csvreportText + _columnHeaders[count] + ";";
                                    }

                                    count++;
                                }
                            }
                            if (_pageNo == 1)
                            {
                                _csvreportText = _csvreportText + System.Environment.NewLine;
                            }

                            _newPage = false;
                        }

                        // Moves down one row before drawing, so the first row sits below the
                        // header row and each later row below the previous one.
                        _top += _rowHeight;
                        count = 0;



                        // Draw each cell in the row
                        foreach (DataGridViewCell cell in row.Cells)
                        {
                            if (!_columnsExcluded.Contains(cell.ColumnIndex))
                            {
                                string cellValue = string.Empty;

                                // EditedFormattedValue is the text the grid displays, including an
                                // edit that has not been committed yet.
                                if (cell.EditedFormattedValue != null)
                                {
                                    if (!_columnsAccompaniedWithRealDBValues.Contains(cell.ColumnIndex))
                                    {
                                        cellValue = cell.EditedFormattedValue.ToString();
                                    }
                                    else
                                    {
                                        // The raw Value is read as hexadecimal and shown as
                                        // 13-digit decimal, e.g. "FF" gives "0000000000255"; text
                                        // that is not valid hex is shown as it is. An empty
                                        // display value prints nothing and adds no parentheses.
                                        if (cell.EditedFormattedValue.ToString() != string.Empty)
                                        {
                                            string dbHexVal;

                                            try
                                            {
                                                dbHexVal = Convert.ToInt64(cell.Value.ToString(), 16).ToString().PadLeft(13, '0');
                                            }
                                            catch
                                            {
                                                dbHexVal = cell.Value.ToString();
                                            }

                                            cellValue = cell.EditedFormattedValue.ToString() + "(" + dbHexVal + ")";
                                        }
                                        else
                                        {
                                            cellValue = string.Empty;
                                        }
                                    }
                                }

                                // depending on the cell visibility, font and back color, print those cells accordingly
                                using (SolidBrush cellBrush = new SolidBrush(cell.InheritedStyle.ForeColor))
                                e.Graphics.DrawString(cellValue,
                                    cell.InheritedStyle.Font,
                                    cellBrush,
                                    new RectangleF(_columnLefts[count], _top,
                                        _columnWidths[count], _rowHeight), _stringFormat);

                                // indexCell counts printed cells in this row, so ';' goes between
                                // values, and unlike the header line a data line has no trailing
                                // ';'.
                                if (indexCell > 0)
                                {
                                    _csvreportText = _csvreportText + ";" + cellValue;
                                }
                                else
                                {
                                    _csvreportText = _csvreportText + cellValue;
                                }
                                indexCell++;

                                // Draw Cell borders 
                                e.Graphics.DrawRectangle(Pens.Black,
                                    new Rectangle(_columnLefts[count], _top,
                                        _columnWidths[count], _rowHeight));

                                count++;
                            }
                        }
                    }
                }


                // Reached once per grid row, whether or not it was drawn, so the loop always moves
                // forward.
                _rowPos++;
                nRowsPerPage++;
                _csvreportText = _csvreportText + System.Environment.NewLine;
            }

            // All rows are used up, so this is the last page.
            DrawFooter(e, nRowsPerPage);
            e.HasMorePages = false;
        }

        #endregion

        #region DRAWING

        private int DrawReportHeader(PrintPageEventArgs e)
        {
            try
            {
                System.Drawing.Font reportHeaderFont = new System.Drawing.Font("Arial", 12F,
                    System.Drawing.FontStyle.Bold);
                int offsetY = 100;
                e.Graphics.DrawString(_reportHeader, reportHeaderFont, System.Drawing.Brushes.Black,
                    new System.Drawing.RectangleF(e.MarginBounds.Left, offsetY, 800, 30), _stringFormat);
                reportHeaderFont.Dispose();

                offsetY += 18;

                // The title and header lines start the CSV text, ahead of the column headers.
                _csvreportText = _csvreportText + _reportHeader + System.Environment.NewLine;

                foreach (string headerLine in _reportHeaderLines)
                {
                    using (System.Drawing.Font headerLineFont = new System.Drawing.Font(_datagridview.Font, System.Drawing.FontStyle.Regular))
                    e.Graphics.DrawString(headerLine, headerLineFont,
                        System.Drawing.Brushes.Black,
                        new System.Drawing.RectangleF(e.MarginBounds.Left, offsetY, 800, 30),
                        _stringFormat);

                    _csvreportText = _csvreportText + headerLine + System.Environment.NewLine;

                    offsetY += 18;
                }
                return offsetY;
            }
            catch
            {
                return 0;
            }
        }

        private void DrawFooter(PrintPageEventArgs e, double nRowsPerPage)
        {
            String pageNum;
            String userName;
            String date;

            // _pageNo and _pageCount are passed as the two format arguments of Misc.s158.
            pageNum = string.Format(Misc.s158,_pageNo.ToString(), _pageCount.ToString()).ToString();

            userName = _userName;

            e.Graphics.DrawString(userName, _datagridview.Font, System.Drawing.Brushes.Black,
                e.MarginBounds.Left + (e.MarginBounds.Width - e.Graphics.MeasureString(userName,
                                           _datagridview.Font, e.MarginBounds.Width).Width),
                e.MarginBounds.Top + e.MarginBounds.Height + 31);
            // The time is read on every page, so pages printed across a minute boundary can show
            // different times.
            var curTime = System.DateTime.Now;
            date = curTime.ToLongDateString();

            e.Graphics.DrawString(date + " " + System.DateTime.Now.ToShortTimeString(), _datagridview.Font,
                System.Drawing.Brushes.Black, e.MarginBounds.Left,
                e.MarginBounds.Top + e.MarginBounds.Height + 31);

            e.Graphics.DrawString(pageNum, _datagridview.Font, System.Drawing.Brushes.Black,
                e.MarginBounds.Left + (e.MarginBounds.Width -
                                       e.Graphics.MeasureString(pageNum, _datagridview.Font, e.MarginBounds.Width)
                                           .Width) / 2, e.MarginBounds.Top + e.MarginBounds.Height + 31);
        }


        #endregion


        #region Public properties

        [Localizable(true)]
        public string ReportHeader
        {
            get { return _reportHeader; }
            set { _reportHeader = value; }
        }

        /// <summary>
        /// Holds a value only once BeginPrint has run for a job.
        /// </summary>
        public int ReportPageCount
        {
            get { return _pageCount; }
        }

        [Localizable(true)]
        public string PageHeader
        {
            get { return _pageHeader; }
            set { _pageHeader = value; }
        }

        /// <summary>
        /// The designer edits these strings with the string collection editor; an empty list makes
        /// the first printed page fill it from the grid.
        /// </summary>
        [Editor("System.Windows.Forms.Design.StringCollectionEditor, System.Design, " +
                "Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a",
            typeof(UITypeEditor)), Localizable(true)]
        public List<string> ColumnHeaders
        {
            get { return _columnHeaders; }
            set { _columnHeaders = value; }
        }
        
        [Editor("System.Windows.Forms.Design.StringCollectionEditor, System.Design, " +
                "Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a",
            typeof(UITypeEditor)), Localizable(true)]
        public List<string> ReportHeaderLines
        {
            get { return _reportHeaderLines; }
            set { _reportHeaderLines = value; }
        }

        /// <summary>
        /// The result lasts only until the next print or preview job starts, because BeginPrint
        /// clears the text.
        /// </summary>
        public void PrepareCSV()
        {
            _csvreportText = PrepareCSVText();
        }

        public DataGridView ReportDataView
        {
            set
            {
                _datagridview = value;
            }
            get { return _datagridview; }
        }

        /// <summary>
        /// The caller prints or previews this document; its handlers drive the whole layout.
        /// </summary>
        public PrintDocument ReportDocument
        {
            get { return printDocument1; }
        }

        public List<int> ColumnWidths
        {
            set { _columnWidths = value; }
            get { return _columnWidths; }
        }

        /// <summary>
        /// Holds grid column indexes, not positions among printed columns.
        /// </summary>
        public List<int> ColumnsExcluded
        {
            set { _columnsExcluded = value; }
            get { return _columnsExcluded; }
        }

        public List<int> ColumnAccompaniedWithRealDBValues
        {
            set { _columnsAccompaniedWithRealDBValues = value; }
            get { return _columnsAccompaniedWithRealDBValues; }
        }

        [Localizable(true)]
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public int RowHeight
        {
            get { return _rowHeight; }
            set { _rowHeight = value; }
        }

        /// <summary>
        /// Only changes the footer's page-count estimate, not where pages break.
        /// </summary>
        public double NoRowPerPage
        {
            get { return _noRowsPerPage; }
            set { _noRowsPerPage = value; }
        }

        /// <summary>
        /// Returns whichever came last: the text from the last print job or from PrepareCSV.
        /// </summary>
        public string CSVText
        {
            get { return _csvreportText; }
        }

        /// <summary>
        /// Does nothing at job end; the paging state is reset at the next BeginPrint instead.
        /// </summary>
        private void printDocument1_EndPrint(object sender, PrintEventArgs e)
        {
            
        }

        #endregion
    }
}
