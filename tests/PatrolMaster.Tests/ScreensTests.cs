/*
 * Drives the program's MainForm and the screens it opens against a reader plugged in from two
 * event lines. Results are checked through private fields, MainForm's static members and SQL run
 * on the opened data file. MainForm.PatrolPortName is static, so the constructor sets it again for
 * each test after the reader is plugged in. A Patrol2Lcd on the same serial prepares the reader,
 * erasing it or setting its clock, and is closed before a screen talks to the reader, since a port
 * held by one handle refuses another. Each Ui.Answer call, naming a form and how it ends, comes
 * before the click that opens that form.
 */
extern alias pm3;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using PatrolMasterProxy;
using Xunit;
using pm3::PatrolMaster3;

namespace PatrolMaster.Tests
{
    /// <summary>
    /// The readers screen and the reader's configuration against the stand-in reader; the events
    /// history and the operators list.
    /// </summary>
    public class ScreensTests : IDisposable
    {
        private readonly MainForm _form;
        private readonly Patrol2Lcd _lcd = new Patrol2Lcd();

        public ScreensTests()
        {
            // PlugIn runs first, before anything here reaches the reader.
            Reader.PlugIn("2026-03-15 08:30:20 0A004FE19E", "2026-03-15 09:05:00 0A004FDC5B");
            _form = Ui.Start();
            MainForm.PatrolPortName = Reader.Serial;
            _lcd.COMPort = Reader.Serial;
        }

        public void Dispose()
        {
            _lcd.Dispose();
            _form.Dispose();
        }

        [Fact]
        public void AReaderThatDoesNotAnswerFailsTheTask()
        {
            // The reader library refuses the port "OTHER", as Patrol2LcdTests shows, so
            // identifying the reader cannot succeed.
            MainForm.PatrolPortName = "OTHER";
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            PatrolMaster3TaskProgress progress = new PatrolMaster3TaskProgress("title", "message", _lcd, BackgroundTask.IDENTIFYING_READER);
            // The progress dialog may end with any result but OK.
            Assert.NotEqual(DialogResult.OK, progress.ShowDialog());
        }

        [Fact]
        public void ThePortIsChosenAgainAfterACancelledChoice()
        {
            Ui.Answer("SystemOptions", DialogResult.Cancel);
            Ui.Click(_form, "arrangeIconsToolStripMenuItem_Click");
            // The cancelled first choice must not stick: with PatrolPortName cleared, the second
            // click has to end with the chosen serial stored.
            MainForm.PatrolPortName = string.Empty;
            Ui.ChooseReader();
            Ui.Click(_form, "arrangeIconsToolStripMenuItem_Click");
            Assert.Equal(Reader.Serial, MainForm.PatrolPortName);
        }

        [Fact]
        public void TheReadersScreenIdentifiesTheReaderAndAddsIt()
        {
            Ui.OpenDemoCopy();
            Ui.Click(_form, "czytnikiToolStripMenuItem_Click");
            Readers readers = (Readers)Ui.CurrentDocument(_form);
            Ui.ChooseReader();
            // Identifying through toolStripLabel1 must store the serial as the port name and add a
            // Readers row keyed by it to the in-memory dataset; the file itself is not checked
            // here.
            Ui.Click(readers, "toolStripLabel1_Click");
            Assert.Equal(Reader.Serial, MainForm.PatrolPortName);
            Assert.NotNull(MainForm.rGTDataSet.Readers.FindByReaderId(Reader.Serial));
        }

        [Fact]
        public void TheReadersScreenDownloadsTheEvents()
        {
            string file = Ui.OpenDemoCopy();
            Ui.Click(_form, "czytnikiToolStripMenuItem_Click");
            Readers readers = (Readers)Ui.CurrentDocument(_form);
            Ui.ChooseReader();
            Ui.ChooseReader();
            Ui.Answer("MessageBoxForm", DialogResult.Yes);
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Click(readers, "toolStripLabel2_Click");
            // Both events reach the file, and two Cards rows of CardType 99 appear, as many as the
            // card codes read.
            Assert.Equal(2, Ui.Scalar(file, "SELECT COUNT(*) FROM EventsHistory"));
            Assert.Equal(2, Ui.Scalar(file, "SELECT COUNT(*) FROM Cards WHERE CardType = 99"));
            DataGridView events = Ui.Field<DataGridView>(readers, "eventsHistoryDataGridView");
            // The second grid row holds the second line's time, so rows keep the reader's order.
            Assert.Equal(new DateTime(2026, 3, 15, 9, 5, 0), events.Rows[1].Cells["eventDate"].Value);

            // Events saved to a file are loaded from it.
            string saved = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "events-" + Guid.NewGuid().ToString("N") + ".xml");
            // The event's date differs from both downloaded ones, so the count below can only
            // match this loaded event.
            System.IO.File.WriteAllText(saved, "<EventsHistory><ReaderEvent EventDate=\"2026-03-16 10:00:00\" EventTypeID=\"evReserved\" CardCode=\"0A004FDC5B\" IsCorrect=\"True\" /></EventsHistory>");
            Ui.AnswerFileDialog(saved, "Open");
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Click(readers, "toolStripButton2_Click_2");
            Assert.Equal(1, Ui.Scalar(file, "SELECT COUNT(*) FROM EventsHistory WHERE Date = '2026-03-16 10:00:00'"));
        }

        [Fact]
        public void DeletedEventsAreRestoredFromTheReader()
        {
            string file = Ui.OpenDemoCopy();
            // Per Patrol2LcdTests, the erase leaves both events in memory, where the restore reads
            // them; closing the port frees it for the screen.
            _lcd.EraseEvents();
            _lcd.ClosePort();
            Ui.Click(_form, "czytnikiToolStripMenuItem_Click");
            Readers readers = (Readers)Ui.CurrentDocument(_form);
            Ui.Answer("MessageBoxForm", DialogResult.Yes);
            Ui.ChooseReader();
            Ui.ChooseReader();
            Ui.Answer("RestoreEvents", f =>
            {
                // A start date before 15 March 2026 covers both events.
                Ui.Field<DateTimePicker>(f, "_dateFrom").Value = new DateTime(2026, 1, 1);
                f.DialogResult = DialogResult.OK;
            });
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Click(readers, "toolStripButton1_Click_1");
            // Both events come back, the first and the last.
            Assert.Equal(1, Ui.Scalar(file, "SELECT COUNT(*) FROM EventsHistory WHERE CardCode = '0A004FE19E'"));
            Assert.Equal(2, Ui.Scalar(file, "SELECT COUNT(*) FROM EventsHistory"));

            // A cancelled restore leaves the program free to be disturbed.
            Ui.Answer("MessageBoxForm", DialogResult.Yes);
            Ui.Answer("RestoreEvents", DialogResult.Cancel);
            Ui.Click(readers, "toolStripButton1_Click_1");
            Assert.False(Ui.Field<bool>(_form, "_busyDoNotDisturb"));
        }

        [Fact]
        public void ANewReaderIsSavedThenSentItsConfiguration()
        {
            string file = Ui.OpenDemoCopy();
            Ui.ChooseReader();
            Ui.ChooseReader();
            Ui.Answer("ConfigureReader", f => Ui.Field<Button>(f, "button1").PerformClick());
            Ui.Click(_form, "konfigurujNowyCzytnikToolStripMenuItem_Click");
            Assert.Equal(1, Ui.Scalar(file, "SELECT BatteryType FROM Readers WHERE ReaderId = '" + Reader.Serial + "'"));

            Ui.Click(_form, "czytnikiToolStripMenuItem_Click");
            Ui.Answer("ConfigureReader", f =>
            {
                Ui.Field<TextBox>(f, "descriptionTextBox").Text = "Demo_1";
                Button send = Ui.Field<Button>(f, "OKbutton");
                // When OKbutton is disabled, the form is cancelled instead and the asserts below
                // fail, so the test demands an enabled button.
                if (send.Enabled)
                {
                    send.PerformClick();
                }
                else
                {
                    f.DialogResult = DialogResult.Cancel;
                }
            });
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            // The current document is the readers screen opened just above.
            Ui.Click(Ui.CurrentDocument(_form), "toolStripLabel4_Click");
            // The new name must reach both the reader's own configuration and the file's
            // Description column.
            Assert.Equal("Demo_1", MainForm.PatrolReader.ReadConfig().ReaderName);
            Assert.Equal("Demo_1", Ui.Scalar(file, "SELECT Description FROM Readers WHERE ReaderId = '" + Reader.Serial + "'"));
        }

        [Fact]
        public void ANewReaderIsSavedWithATourAndItsGuards()
        {
            string file = Ui.OpenDemoCopy();
            Ui.AddGateAndGuard(file);
            Ui.Scalar(file, "INSERT INTO Tours (TourID, Description) VALUES (2, 'Night')");
            // Both visits of tour 2 go to the same checkpoint card; 1899-12-30 is the zero day of
            // OLE Automation dates, leaving just the time of day.
            Ui.Scalar(file, "INSERT INTO ToursVisits VALUES (1, 2, '1899-12-30 08:00:00', '0A004FDC5B'), (2, 2, '1899-12-30 09:00:00', '0A004FDC5B')");
            // A checkpoint's description of two words is labelled once, as its own card.
            Ui.Scalar(file, "UPDATE Cards SET Description_Line_1 = 'Main Gate' WHERE CardCode = '0A004FDC5B'");
            Ui.ChooseReader();
            Ui.ChooseReader();
            Ui.Answer("ConfigureReader", f =>
            {
                Ui.Field<ComboBox>(f, "TourIdComboBox").SelectedValue = 2;
                Reader.Click(f, "copyAllGuardsButton_Click");
                Ui.Field<Button>(f, "button1").PerformClick();
            });
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Click(_form, "konfigurujNowyCzytnikToolStripMenuItem_Click");
            Assert.Equal(2, Ui.Scalar(file, "SELECT TourId FROM Readers WHERE ReaderId = '" + Reader.Serial + "'"));
            Assert.Equal(2, Ui.Scalar(file, "SELECT COUNT(*) FROM Labels WHERE ReaderId = '" + Reader.Serial + "'"));
            Assert.Equal(2, Ui.Scalar(file, "SELECT LabelId FROM Labels WHERE CardCode = '0A004FDC5B'"));
        }

        /// <summary>
        /// A data file with the tour Night (2) and these Readers rows, reopened on the readers
        /// screen.
        /// </summary>
        private string OpenReadersWithNightTour(string readers)
        {
            string file = Ui.OpenDemoCopy();
            Ui.AddNightTour(file);
            // The readers argument is pasted into the VALUES clause as it stands, so it must be
            // one or more tuples in the six columns' order.
            Ui.Scalar(file, "INSERT INTO Readers (ModelType, ReaderId, Description, BatteryType, BackLightPct, TourId) VALUES " + readers);
            Ui.Login("ADMIN", "");
            // The file is opened again after the rows were written to it, logged in as ADMIN with
            // an empty password.
            MainForm.OpenRecentFile(file);
            Ui.Click(_form, "czytnikiToolStripMenuItem_Click");
            return file;
        }

        [Fact]
        public void AnExistingReaderKeepsItsTourWhenConfigured()
        {
            string file = OpenReadersWithNightTour("(1, 'R1', 'Reader 1', 2, 3, 2)");
            int shownVisits = 0;
            Ui.Answer("ConfigureReader", f =>
            {
                // The count is taken inside the callback while the form is up, and asserted only
                // after the click returns.
                shownVisits = Ui.Field<ListBox>(f, "tourListBox").Items.Count;
                Ui.Field<Button>(f, "button1").PerformClick();
            });
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Click(Ui.CurrentDocument(_form), "toolStripLabel4_Click");
            Assert.Equal(1, shownVisits);
            Assert.Equal(2, Ui.Scalar(file, "SELECT TourId FROM Readers WHERE ReaderId = 'R1'"));
        }

        [Fact]
        public void AReaderOpenedFromTheTreeIsConfiguredWithItsOwnTour()
        {
            OpenReadersWithNightTour("(1, 'R1', 'Reader 1', 1, 0, 1), (1, 'R2', 'Reader 2', 3, 3, 2)");
            TreeView tree = Ui.Field<TreeView>(_form, "treeView1");
            // The sixth top node's second child is picked; the assert expects 2, R2's tour, while
            // R1's is 1, so the form must take the selected reader's tour and not the first one's.
            tree.SelectedNode = tree.Nodes[5].Nodes[1];
            Ui.Click(_form, "toolStripMenuItem2_Click");
            object shownTour = null;
            Ui.Answer("ConfigureReader", f =>
            {
                shownTour = Ui.Field<ComboBox>(f, "TourIdComboBox").SelectedValue;
                // Cancelling saves nothing; only the tour shown is checked.
                Ui.Field<Button>(f, "cancelButton").PerformClick();
            });
            Ui.Click(Ui.CurrentDocument(_form), "toolStripLabel4_Click");
            Assert.Equal(2, shownTour);
        }

        [Fact]
        public void AnOperatorIsAddedWithItsPermissions()
        {
            Ui.OpenDemoCopy();
            Ui.Click(_form, "newWindowToolStripMenuItem_Click");
            ProgramOperators operators = (ProgramOperators)Ui.CurrentDocument(_form);
            Ui.Answer("AddNewOperator", f =>
            {
                Ui.Field<TextBox>(f, "usernameTextBox").Text = "GUARD1";
                Ui.Field<TextBox>(f, "newPasswordTextBox").Text = "pw";
                Ui.Field<TextBox>(f, "retypeNewPasswordTextBox").Text = "pw";
                Ui.Field<TreeView>(f, "treeView1").Nodes[3].Nodes[0].Checked = true;
                Reader.Click(f, "button1_Click");
            });
            Ui.Invoke(operators, "AddOperator");
            Assert.Contains("GUARD1", Ui.Field<ListBox>(operators, "_operators").Items.Cast<object>());
            // One ticked node gives the single permission Tools.Operators.Browse, and the expected
            // list ends with an empty string.
            Assert.Equal(new[] { "Tools.Operators.Browse", "" }, Permissions.GetOperatorCommandsPermissions(MainForm.GetDatabaseConnectionString(), "GUARD1"));
        }

        [Fact]
        public void AnOperatorIsEditedWithItsOldPassword()
        {
            string file = Ui.OpenDemoCopy();
            Ui.Scalar(file, "INSERT INTO Operators VALUES ('GUARD1', 'pw', 'View.Guards.Browse')");
            Ui.Click(_form, "newWindowToolStripMenuItem_Click");
            ProgramOperators operators = (ProgramOperators)Ui.CurrentDocument(_form);
            Ui.Field<ListBox>(operators, "_operators").SelectedItem = "GUARD1";
            // Two answers are given, first with a wrong old password, then with the right one;
            // foreach gives each lambda its own oldPassword, so each keeps its value.
            foreach (string oldPassword in new[] { "wrong", "pw" })
            {
                Ui.Answer("AddNewOperator", f =>
                {
                    Ui.Field<TextBox>(f, "oldPasswordTextBox").Text = oldPassword;
                    Ui.Field<TextBox>(f, "newPasswordTextBox").Text = "pw2";
                    Ui.Field<TextBox>(f, "retypeNewPasswordTextBox").Text = "pw2";
                    Reader.Click(f, "button1_Click");
                });
            }
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            // Single throws unless the screen has exactly one ToolStrip and one item titled Edit.
            operators.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(i => i.Text == "Edit").PerformClick();
            // DoEvents lets the queued window messages run before the file is read.
            Application.DoEvents();
            Assert.Equal("pw2", Ui.Scalar(file, "SELECT Password FROM Operators WHERE Username = 'GUARD1'"));
        }

        [Fact]
        public void TheEventsHistoryIsFiltered()
        {
            string file = Ui.OpenDemoCopy();
            Ui.AddGateAndGuard(file);
            Ui.Scalar(file, "INSERT INTO Readers (ModelType, ReaderId, Description, BatteryType, BackLightPct, TourId) VALUES (1, 'R1', 'Reader 1', 1, 0, 1), (1, 'R2', 'Reader 2', 1, 0, 1)");
            // Five events: two of R1 on 15 March, two of R2 on 16 March, and one of R1 on 17 March
            // with type 100.
            Ui.Scalar(file, "INSERT INTO EventsHistory VALUES ('2026-03-15 08:00:00', 0.333, 1, 'R1', '0A004FE19E', '0A004FE19E'), ('2026-03-15 08:30:00', 0.354, 1, 'R1', '0A004FDC5B', '0A004FE19E'), ('2026-03-16 09:00:00', 0.375, 1, 'R2', '0A004FDC5B', '----------'), ('2026-03-16 09:10:00', 0.382, 5, 'R2', '0000000005', '----------'), ('2026-03-17 10:00:00', 0.417, 100, 'R1', '0A004FAAAA', '----------')");
            Ui.Click(_form, "historiaZdarzeńToolStripMenuItem_Click");
            Control history = Ui.CurrentDocument(_form);
            DataGridView grid = Ui.Field<DataGridView>(history, "eventsHistoryDataGridView");
            Assert.Equal(5, grid.Rows.Count);
            Ui.Field<CheckedListBox>(history, "checkedListBox1").SetItemChecked(0, true);
            Ui.Field<CheckBox>(history, "GuardsFltChkBox").Checked = true;
            Assert.Equal(2, grid.Rows.Count);
            Ui.Field<CheckBox>(history, "GuardsFltChkBox").Checked = false;
            CheckedListBox readers = Ui.Field<CheckedListBox>(history, "checkedListBox3");
            readers.SetItemChecked(readers.Items.Count - 1, true);
            Ui.Field<CheckBox>(history, "checkBox3").Checked = true;
            // The last reader in the list, with checkBox3, leaves two rows, as many as R2 has;
            // readsCheckBox with checkBox1 then narrows them to one.
            Assert.Equal(2, grid.Rows.Count);
            Ui.Field<CheckBox>(history, "readsCheckBox").Checked = true;
            Ui.Field<CheckBox>(history, "checkBox1").Checked = true;
            Assert.Equal(1, grid.Rows.Count);
            Ui.Field<CheckBox>(history, "checkBox3").Checked = false;
            Ui.Field<CheckBox>(history, "checkBox1").Checked = false;
            Ui.Field<DateTimePicker>(history, "filterStartDate").Value = new DateTime(2026, 3, 16);
            Ui.Field<DateTimePicker>(history, "filterEndDate").Value = new DateTime(2026, 3, 16);
            Ui.Field<DateTimePicker>(history, "filteStartTime1").Value = new DateTime(2026, 3, 16, 0, 0, 0);
            Ui.Field<DateTimePicker>(history, "filterEndTime2").Value = new DateTime(2026, 3, 16, 23, 59, 0);
            // The range is 16 March from 00:00 to 23:59, which holds exactly R2's two events.
            CheckInFinnish(Ui.Field<CheckBox>(history, "timePeriodChkBox"));
            Assert.Equal(2, grid.Rows.Count);
            // Reads and unknown cards, within the date range still.
            Ui.Field<CheckBox>(history, "unknownCardChkBox").Checked = true;
            Ui.Field<CheckBox>(history, "checkBox1").Checked = true;
            Assert.Equal(1, grid.Rows.Count);
        }

        [Fact]
        public void TheEventsHistoryReportDrawsItsHeadingsAndRows()
        {
            Ui.Scalar(Ui.OpenDemoCopy(), "INSERT INTO EventsHistory VALUES ('2026-03-15 08:30:00', 0.354, 1, 'R1', '0A004FDC5B', '0A004FE19E')");
            Ui.Click(_form, "historiaZdarzeńToolStripMenuItem_Click");
            Control history = Ui.CurrentDocument(_form);
            // Without a printer, Mono's preview says so.
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Click(history, "toolStripButton1_Click");
            Assert.IsType<PrintPreview>(Ui.CurrentDocument(_form));
            DataGridViewPrint report = Ui.Field<DataGridViewPrint>(history, "dataGridViewPrint1");
            DrawPage(report);
            // The time appears as its own semicolon-separated field, in hours and minutes.
            Assert.Contains(";08:30;", report.CSVText);
        }

        /// <summary>
        /// Ticks the box under fi-FI, a culture whose dates and times take dots.
        /// </summary>
        private static void CheckInFinnish(CheckBox box)
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fi-FI");
            try
            {
                // Setting Checked raises CheckedChanged at once, so whatever it runs sees fi-FI.
                box.Checked = true;
            }
            finally
            {
                // Restoring the culture in finally means a throwing handler cannot leave later
                // tests on this thread in fi-FI.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// The report's first page, drawn as the preview draws it, onto a bitmap: no printer is needed.
        /// </summary>
        private static void DrawPage(DataGridViewPrint report)
        {
            report.ReportDocument.PrintController = new PreviewPrintController();
            // 850 by 1100 is a letter page in hundredths of an inch, the unit of page bounds; the
            // margin rectangle leaves 100 on every side: 100 + 650 + 100 = 850 and 100 + 900 + 100
            // = 1100.
            using (Bitmap page = new Bitmap(850, 1100))
            {
                // OnBeginPrint and OnPrintPage are protected on PrintDocument, so they are invoked
                // by name, begin first as in printing.
                Ui.Invoke(report.ReportDocument, "OnBeginPrint", new PrintEventArgs());
                Ui.Invoke(report.ReportDocument, "OnPrintPage", new PrintPageEventArgs(Graphics.FromImage(page), new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null));
            }
        }

        [Fact]
        public void TheReadersScreenErasesTheReaderAndSetsItsClock()
        {
            Ui.OpenDemoCopy();
            // The clock is set far from now first, so the later range check cannot pass on the
            // reader's old time.
            _lcd.SetRealTimeClock(new DateTime(2020, 1, 1));
            _lcd.ClosePort();
            Ui.Click(_form, "czytnikiToolStripMenuItem_Click");
            Readers readers = (Readers)Ui.CurrentDocument(_form);
            Ui.ChooseReader();
            Ui.ChooseReader();
            Ui.Answer("MessageBoxForm", DialogResult.Yes);
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Click(readers, "eraseEventsFromReaderLabel_Click");
            // The erase runs on readerTaskBkgWorker, whose completion comes through the message
            // loop; messages are pumped until it is done so the count below sees the finished
            // erase.
            while (Ui.Field<System.ComponentModel.BackgroundWorker>(readers, "readerTaskBkgWorker").IsBusy)
            {
                Application.DoEvents();
            }
            Assert.Equal(0, MainForm.PatrolReader.ReadEventsCount());
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Click(readers, "SetClockBtn_Click");
            // One minute either side of now leaves room for the time the command takes.
            Assert.InRange(MainForm.PatrolReader.ReadRealTimeClock(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void TheReadersScreenKeepsCommentsAndRecomputesTheHistory()
        {
            string file = Ui.OpenDemoCopy();
            Ui.AddGateAndGuard(file);
            // A reader with no tour.
            Ui.Scalar(file, "INSERT INTO Readers (ModelType, ReaderId, Description, BatteryType, BackLightPct, TourId) VALUES (1, 'R1', 'Reader 1', 1, 0, NULL)");
            Ui.Scalar(file, "INSERT INTO EventsHistory VALUES ('2026-03-15 08:00:00', 0.333, 100, 'R1', '0A004FE19E', '----------'), ('2026-03-15 08:30:00', 0.354, 100, 'R1', '0A004FDC5B', '----------'), ('2026-03-15 09:00:00', 0.375, 5, 'R1', '0000000005', '----------'), ('2026-03-17 10:00:00', 0.417, 100, 'R1', '0A004FAAAA', '----------')");
            // The same event twice: the file is rebuilt as it opens, and the window holds the rebuilt events.
            Ui.Scalar(file, "INSERT INTO EventsHistory VALUES ('2026-03-15 08:30:00', 0.354, 100, 'R1', '0A004FDC5B', '----------')");
            Ui.Login("ADMIN", "");
            MainForm.OpenRecentFile(file);
            // Single throws unless the duplicate became one event as the file opened; that event
            // has the 08:00 card, 0A004FE19E, as its guard on duty.
            Assert.Equal("0A004FE19E", MainForm.rGTDataSet.EventsHistory.Single(e => e.CardCode == "0A004FDC5B").GuardOnDuty);
            Ui.Click(_form, "czytnikiToolStripMenuItem_Click");
            Readers readers = (Readers)Ui.CurrentDocument(_form);
            TextBox comment = Ui.Field<TextBox>(readers, "comment1TextBox");
            // Focus succeeds only on a shown form; by the time focus has moved to the second box,
            // the comment must already be in the file.
            Assert.True(comment.Focus());
            comment.Text = "By the gate";
            Assert.True(Ui.Field<TextBox>(readers, "comment2TextBox").Focus());
            Assert.Equal("By the gate", Ui.Scalar(file, "SELECT Comment1 FROM Readers WHERE ReaderId = 'R1'"));
            // After toolStripButton1_Click_3, the file must hold the guard on duty and EventTypeId
            // 1 for the 08:30 read.
            Ui.Click(readers, "toolStripButton1_Click_3");
            Assert.Equal("0A004FE19E", Ui.Scalar(file, "SELECT GuardOnDuty FROM EventsHistory WHERE CardCode = '0A004FDC5B'"));
            Assert.Equal(1, Ui.Scalar(file, "SELECT EventTypeId FROM EventsHistory WHERE CardCode = '0A004FDC5B'"));

            // Reads and unknown codes of one day.
            DataGridView events = Ui.Field<DataGridView>(readers, "eventsHistoryDataGridView");
            Ui.Click(readers, "toolStripButton2_Click");
            Ui.Field<CheckBox>(readers, "readsCheckBox").Checked = true;
            Ui.Field<CheckBox>(readers, "unknCodeChkBx").Checked = true;
            Ui.Field<CheckBox>(readers, "eventTypesFltChkBox").Checked = true;
            // Reads and unknown codes show three of the four events; narrowing to 15 March leaves
            // two, so the third was the 17 March event.
            Assert.Equal(3, events.Rows.Count);
            Ui.Field<DateTimePicker>(readers, "filterStartDate").Value = new DateTime(2026, 3, 15);
            Ui.Field<DateTimePicker>(readers, "filterEndDate").Value = new DateTime(2026, 3, 15);
            // As on the history screen, the range box is ticked under fi-FI.
            CheckInFinnish(Ui.Field<CheckBox>(readers, "dateRangeChkBox"));
            Assert.Equal(2, events.Rows.Count);

            // System events alone print with a width for each of their columns.
            Ui.Field<CheckBox>(readers, "readsCheckBox").Checked = false;
            Ui.Field<CheckBox>(readers, "systEvCheckBox").Checked = true;
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Click(readers, "toolStripButton1_Click_2");
            // Drawing the page without an exception is the whole check; no assert follows.
            DrawPage(Ui.Field<DataGridViewPrint>(readers, "dataGridViewPrint1"));
        }

        [Fact]
        public void TheAdminOperatorCannotBeDeleted()
        {
            Ui.OpenDemoCopy();
            Ui.Click(_form, "newWindowToolStripMenuItem_Click");
            ProgramOperators operators = (ProgramOperators)Ui.CurrentDocument(_form);
            ListBox list = Ui.Field<ListBox>(operators, "_operators");
            list.SelectedItem = "ADMIN";
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            // DeleteOperator is private and invoked by name; with ADMIN selected, the list must
            // keep it.
            Ui.Invoke(operators, "DeleteOperator");
            Assert.Contains("ADMIN", list.Items.Cast<object>());
        }
    }
}
