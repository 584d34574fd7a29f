/*
 * Drives the PatrolMaster3 main window through its private handlers, called by name with Ui.Click,
 * and checks the outcome in MainForm's static state, in the open tabs, or straight in the data
 * file by SQL through Ui.Scalar. Dialogs a handler opens are answered before the click that shows
 * them, with Ui.Answer, Ui.AnswerFileDialog or Ui.Login. Each answer is given in the order the
 * dialogs appear, and a login is given before each file open. Most tests work on a fresh copy of
 * the demo file from Ui.OpenDemoCopy, or on a new file named by TempFile, so tests do not share
 * data files. The pm3 extern alias makes OleDbConnection and OleDbException the program's own
 * OleDb types.
 */
extern alias pm3;
using System;
using System.Configuration;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using pm3::PatrolMaster3;
using OleDbConnection = pm3::System.Data.OleDb.OleDbConnection;

namespace PatrolMaster.Tests
{
    /// <summary>
    /// The main window's jobs, through its own handlers, with a copy of the demo file.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own main window from
        /// Ui.Start, released in Dispose.
        /// </summary>
        private readonly MainForm _form = Ui.Start();

        public void Dispose()
        {
            _form.Dispose();
        }

        private DocumentsContainer Documents
        {
            // This is the tab container, and its Items count tells how many tabs are open.
            get { return Ui.Field<DocumentsContainer>(_form, "documentsContainer1"); }
        }

        /// <summary>
        /// The program's settings (PatrolMaster3.Properties.Settings.Default).
        /// </summary>
        private static SettingsBase Settings
        {
            // The settings type is reached by name through reflection on the program's assembly,
            // and its static Default instance is read. The tests write UpdateBaseAddress and read
            // RecentFiles through it.
            get { return (SettingsBase)typeof(MainForm).Assembly.GetType("PatrolMaster3.Properties.Settings").GetProperty("Default").GetValue(null); }
        }

        [Fact]
        public void TheStartTabShowsAtStartAndOpensTheDemo()
        {
            // At start the only tab is Start, and operator management stays off until a file is
            // open.
            Assert.IsType<Start>(Ui.CurrentDocument(_form));
            Assert.False(Ui.Field<ToolStripMenuItem>(_form, "programOperatorsToolStripMenuItem").Enabled);
            // Opening the demo copy sets DataFileName, puts the file into the private static
            // GetRecentFiles list and turns operator management on.
            string file = Ui.OpenDemoCopy();
            Assert.Equal(file, MainForm.DataFileName);
            Assert.Contains(file, (System.Collections.Generic.List<string>)typeof(MainForm).GetMethod("GetRecentFiles", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null));
            Assert.True(Ui.Field<ToolStripMenuItem>(_form, "programOperatorsToolStripMenuItem").Enabled);

            // The demo, its authorization cancelled: the closed file's items go.
            Ui.Answer("MessageBoxForm", DialogResult.Yes);
            // LoadDemoFile shows a message first and then the file password dialog; cancelling the
            // password leaves no file open.
            Ui.Answer("DBPassword", DialogResult.Cancel);
            MainForm.LoadDemoFile();
            Assert.False(Ui.Field<ToolStripMenuItem>(_form, "programOperatorsToolStripMenuItem").Enabled);
        }

        [Fact]
        public void FileNewMakesADataFileAndOpensIt()
        {
            // File New asks for the path through a save dialog and then logs in as ADMIN with an
            // empty password.
            string file = TempFile("new", ".rgt");
            Ui.AnswerFileDialog(file, "Save");
            Ui.Login("ADMIN", "");
            Ui.Click(_form, "newToolStripMenuItem_Click");
            Assert.Equal(file, MainForm.DataFileName);
            // A newly made file holds six card types.
            Assert.Equal(6, MainForm.rGTDataSet.CardTypes.Rows.Count);
        }

        [Fact]
        public void SettingsAreExportedAndImported()
        {
            string file = Ui.OpenDemoCopy();
            // The card is inserted by SQL after the file is open, and the exported settings XML is
            // expected to carry its code.
            Ui.Scalar(file, "INSERT INTO Cards (CardCode, Description_Line_1, Description_Line_2, CardType, DateAdded, DateModified) VALUES ('0A004FE19E', 'Gate', '', 2, '2026-01-01 00:00:00', '2026-01-01 00:00:00')");
            string settings = TempFile("settings", ".xml");
            Ui.AnswerFileDialog(settings, "Save");
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Click(_form, "eksportujUstawieniaSystemuToolStripMenuItem_Click");
            Assert.Contains("0A004FE19E", File.ReadAllText(settings));

            // The card is deleted by SQL, and importing the exported file must bring it back into
            // MainForm.rGTDataSet.Cards.
            Ui.Scalar(file, "DELETE FROM Cards WHERE CardCode = '0A004FE19E'");
            // The answers follow the order the import shows them: a question, the open dialog
            // naming the exported file, then a closing message.
            Ui.Answer("MessageBoxForm", DialogResult.Yes);
            Ui.AnswerFileDialog(settings, "Open");
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Click(_form, "importujUstawieniaSystemu");
            Assert.NotNull(MainForm.rGTDataSet.Cards.FindByCardCode("0A004FE19E"));
        }

        [Fact]
        public void AWrongPasswordIsRefused()
        {
            string file = TempFile("pw", ".rgt");
            // A new file is made and its ADMIN operator is given a password by SQL.
            AccessDatabaseTools.CreateAccessDB(file);
            Ui.Scalar(file, "UPDATE Operators SET Password = 'secret' WHERE Username = 'ADMIN'");
            // The wrong password gives a message and then the logon form again, and cancelling
            // that leaves no file open.
            Ui.Login("ADMIN", "wrong");
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Answer("OperatorLogon", DialogResult.Cancel);
            MainForm.OpenRecentFile(file);
            Assert.True(string.IsNullOrEmpty(MainForm.DataFileName));
            // The right password opens the same file.
            Ui.Login("ADMIN", "secret");
            MainForm.OpenRecentFile(file);
            Assert.Equal(file, MainForm.DataFileName);
        }

        [Fact]
        public void TheFilePasswordIsSetAndStaysWithItsFile()
        {
            string first = Ui.OpenDemoCopy();
            // SetDBPassword is filled in and confirmed, and the message after it is closed with
            // OK.
            Ui.Answer("SetDBPassword", f =>
            {
                Ui.Field<TextBox>(f, "_newPassword").Text = "secret";
                f.DialogResult = DialogResult.OK;
            });
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Click(_form, "zmieńHasłoPlikuToolStripMenuItem_Click");
            // After the change the file no longer opens without a password, and the shared
            // Connection.ConnectionString carries the new one.
            Assert.Throws<pm3::System.Data.OleDb.OleDbException>(() => new OleDbConnection(Connection.GetConnectionString(first, "")).Open());
            Assert.Equal(Connection.GetConnectionString(first, "secret"), Connection.ConnectionString);
            // The operators tab can list ADMIN only if the window still reads the file through the
            // changed connection string.
            Ui.Click(_form, "newWindowToolStripMenuItem_Click");
            Assert.Contains("ADMIN", Ui.Field<ListBox>(Ui.CurrentDocument(_form), "_operators").Items.Cast<object>());

            // Opened with its password, then a file without one: compact keeps that one's none.
            Ui.Answer("DBPassword", f =>
            {
                Ui.Field<TextBox>(f, "_password").Text = "secret";
                f.DialogResult = DialogResult.OK;
            });
            // A login is given before each OpenRecentFile, because each open asks for one.
            Ui.Login("ADMIN", "");
            MainForm.OpenRecentFile(first);
            string second = TempFile("second", ".rgt");
            AccessDatabaseTools.CreateAccessDB(second);
            Ui.Login("ADMIN", "");
            MainForm.OpenRecentFile(second);
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            // Both messages of the compact are closed with OK. Compacting the second file must not
            // give it the first file's password, so it still opens with an empty one.
            Ui.Click(_form, "kompaktujINaprawPlikToolStripMenuItem_Click");
            new OleDbConnection(Connection.GetConnectionString(second, "")).Open();
        }

        [Fact]
        public void AnOperatorSeesOnlyWhatItMayDo()
        {
            string file = TempFile("op", ".rgt");
            AccessDatabaseTools.CreateAccessDB(file);
            // The third value holds the operator's rights as a semicolon-separated list, and this
            // operator may only browse guards and tours.
            Ui.Scalar(file, "INSERT INTO Operators VALUES ('GUARD1', NULL, 'View.Guards.Browse;View.Tours.Browse')");
            Ui.Login("GUARD1", "");
            MainForm.OpenRecentFile(file);
            // Only the tool buttons for granted rights are on, while readers and operator
            // management stay off.
            Assert.True(Ui.Field<ToolStripButton>(_form, "guardsToolStripButton1").Enabled);
            Assert.False(Ui.Field<ToolStripButton>(_form, "readersToolStripButton").Enabled);
            Assert.False(Ui.Field<ToolStripMenuItem>(_form, "programOperatorsToolStripMenuItem").Enabled);
        }

        [Fact]
        public void TheViewListsOpenAsTabsWithTheirRows()
        {
            string file = Ui.OpenDemoCopy();
            Ui.AddGateAndGuard(file);
            // Each handler is checked by the tab it opens, not by its name.
            // toolBarToolStripMenuItem opens Cards with one row, and toolStripButton1 opens a
            // cards tab titled Strings.Misc.s006 with two rows.
            Ui.Click(_form, "toolBarToolStripMenuItem_Click");
            Assert.Equal(1, Ui.Field<DataGridView>(Assert.IsType<Cards>(Ui.CurrentDocument(_form)), "cardsDataGridView").Rows.Count);
            Ui.Click(_form, "toolStripButton1_Click");
            Assert.Equal(pm3::PatrolMaster3.Strings.Misc.s006, Ui.CurrentDocument(_form).Text);
            Assert.Equal(2, Ui.Field<DataGridView>(Ui.CurrentDocument(_form), "cardsDataGridView").Rows.Count);
            Ui.Click(_form, "trasyToolStripMenuItem_Click");
            Assert.IsType<Tours>(Ui.CurrentDocument(_form));
            // helpToolStripButton opens Readers, and newWindowToolStripMenuItem opens
            // ProgramOperators.
            Ui.Click(_form, "helpToolStripButton_Click");
            Assert.IsType<Readers>(Ui.CurrentDocument(_form));
            Ui.Click(_form, "newWindowToolStripMenuItem_Click");
            Assert.IsType<ProgramOperators>(Ui.CurrentDocument(_form));
        }

        [Fact]
        public void TabsMoveAndCloseAll()
        {
            Ui.OpenDemoCopy();
            Ui.Click(_form, "toolBarToolStripMenuItem_Click");
            Ui.Click(_form, "trasyToolStripMenuItem_Click");
            // From Tours, prevDoc goes back to Cards and next becomes available. toolStripButton5
            // then goes forward to Tours again.
            Ui.Click(_form, "prevDocToolStripMenuItem_Click");
            Assert.IsType<Cards>(Ui.CurrentDocument(_form));
            Assert.True(Ui.Field<ToolStripMenuItem>(_form, "nextDocToolStripMenuItem").Enabled);
            Ui.Click(_form, "toolStripButton5_Click");
            Assert.IsType<Tours>(Ui.CurrentDocument(_form));
            Ui.Click(_form, "newWindowToolStripMenuItem_Click");
            // The operators list takes the focus before closing all, so the close has to work with
            // the focus inside a tab.
            Assert.True(Ui.Field<ListBox>(Ui.CurrentDocument(_form), "_operators").Focus());
            Ui.Click(_form, "zamknijWszystkieDokumentyToolStripMenuItem_Click");
            // Closing all leaves only the Start tab.
            Assert.Single(Documents.Items);
            Assert.IsType<Start>(Ui.CurrentDocument(_form));
        }

        [Fact]
        public void LogoutClosesTheTabsWhateverHasTheFocus()
        {
            Ui.OpenDemoCopy();
            Ui.Click(_form, "newWindowToolStripMenuItem_Click");
            Assert.True(Ui.Field<ListBox>(Ui.CurrentDocument(_form), "_operators").Focus());
            // printPreviewToolStripMenuItem logs out even with the focus in the operators list. It
            // closes all tabs but Start and clears DataFileName.
            Ui.Click(_form, "printPreviewToolStripMenuItem_Click");
            Assert.Single(Documents.Items);
            Assert.True(string.IsNullOrEmpty(MainForm.DataFileName));
        }

        /// <summary>
        /// A copy of the demo file with a checkpoint, a guard, a tour visiting the checkpoint and
        /// a reader, opened.
        /// </summary>
        private static void OpenFileWithATour()
        {
            string file = Ui.OpenDemoCopy();
            Ui.AddGateAndGuard(file);
            // Tour 2 gets one visit at 08:00 to checkpoint 0A004FDC5B, and reader R1 is bound to
            // tour 2 by its last value.
            Ui.Scalar(file, "INSERT INTO Tours (TourID, Description) VALUES (2, 'Night')");
            Ui.Scalar(file, "INSERT INTO ToursVisits VALUES (1, 2, '1899-12-30 08:00:00', '0A004FDC5B')");
            Ui.Scalar(file, "INSERT INTO Readers (ModelType, ReaderId, Description, BatteryType, BackLightPct, TourId) VALUES (1, 'R1', 'Reader 1', 1, 0, 2)");
            // The file is reopened after the SQL inserts, so the window loads the added rows.
            Ui.Login("ADMIN", "");
            MainForm.OpenRecentFile(file);
        }

        /// <summary>
        /// Opens a report from the main window's handler and saves its CSV from the preview.
        /// </summary>
        private string SaveReport(string handler)
        {
            // OK is given for a message the report handler shows before its preview tab.
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Click(_form, handler);
            string csv = TempFile("report", ".csv");
            Ui.AnswerFileDialog(csv, "Save");
            // The preview tab has a single tool strip with a Save CSV item, and clicking it goes
            // through the save dialog answered above.
            Ui.CurrentDocument(_form).Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(i => i.Text == "Save CSV").PerformClick();
            // DoEvents runs the pending window messages, so work the click posted finishes before
            // the file is read.
            Application.DoEvents();
            return File.ReadAllText(csv);
        }

        [Fact]
        public void TheReportsSaveTheirRows()
        {
            OpenFileWithATour();
            // The CSV fields are separated by semicolons. Each report must carry reader R1,
            // checkpoint 0A004FDC5B or guard 0A004FE19E at the place in a row that the test
            // expects.
            Assert.Contains("R1;", SaveReport("raportCzytnikiToolStripMenuItem_Click"));
            Assert.Contains(";0A004FDC5B", SaveReport("raportTrasyToolStripMenuItem_Click"));
            Assert.Contains("0A004FDC5B;", SaveReport("optionsToolStripMenuItem_Click"));
            Assert.Contains("0A004FE19E;", SaveReport("raportStrażnicyToolStripMenuItem_Click"));
        }

        [Fact]
        public void TheUpdateCheckComparesTheProgramsVersion()
        {
            // The name from TempFile is used as a folder here, with no extension.
            string folder = TempFile("updates", "");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "PatrolMasterReleaseInfo.txt"), "Release notes");
            // A listener on port 0 gets a free port from the system. It is stopped at once so the
            // HttpListener can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            HttpListener server = new HttpListener();
            server.Prefixes.Add(address);
            server.Start();
            // The server answers each request with the file from the folder that the URL path
            // names. It ends when server.Stop makes GetContext throw HttpListenerException, and as
            // a background thread it does not keep the process alive.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext request = server.GetContext();
                        byte[] content = File.ReadAllBytes(Path.Combine(folder, request.Request.Url.AbsolutePath.TrimStart('/')));
                        request.Response.OutputStream.Write(content, 0, content.Length);
                        request.Response.Close();
                    }
                }
                catch (HttpListenerException)
                {
                    // The server stopped.
                }
            }) { IsBackground = true }.Start();
            // The program is pointed at this server through its UpdateBaseAddress setting.
            Settings["UpdateBaseAddress"] = address;
            int offers = 0;
            // The offer dialog counts each time it is shown and is cancelled every time.
            Ui.Answer("UpdateAvailableForm", f => { offers++; f.DialogResult = DialogResult.Cancel; });
            foreach (string announced in new[] { "3.1.16.50", "3.1.17.0" })
            {
                // The status file is rewritten before each check with the announced version and a
                // download link. Only the second version is expected to bring an offer, so offers
                // goes from 0 to 1.
                File.WriteAllText(Path.Combine(folder, "PatrolMasterUpdateStatus.txt"), "Version=" + announced + "\r\n\r\nDownloadLink: " + address);
                Ui.Answer("MessageBoxForm", DialogResult.OK);
                Ui.Click(_form, "sprawdźDostępnośćAktualizacjiToolStripMenuItem_Click");
                Assert.Equal(announced == "3.1.17.0" ? 1 : 0, offers);
            }
            server.Stop();
        }

        [Fact]
        public void TheHelpItemsOpen()
        {
            // searchToolStripMenuItem opens Infos.
            Ui.Click(_form, "searchToolStripMenuItem_Click");
            Assert.IsType<Infos>(Ui.CurrentDocument(_form));
            Ui.Click(_form, "aboutToolStripMenuItem_Click");
            Ui.Click(_form, "historiaWersjiToolStripMenuItem_Click");
            Ui.Click(_form, "indexToolStripMenuItem_Click");
            // After the about, history and index clicks, the current tab is a WebBrowser.
            Assert.IsType<WebBrowser>(Ui.CurrentDocument(_form));
            // The guide PDF must exist in bin/en, three folders above the test assembly's folder.
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(typeof(Ui).Assembly.Location), "..", "..", "..", "bin", "en", "Guide.pdf")));
            Ui.Click(_form, "stronaDomowaFirmyDrataraToolStripMenuItem_Click");
            // Six tabs are open: Start and one for each of the five help items clicked.
            Assert.Equal(6, Documents.Items.Count);
            string version = null;
            Ui.Answer("PatrolMaster3About", f =>
            {
                // The about dialog's last label shows the version, and it must equal
                // Application.ProductVersion.
                version = f.Controls.OfType<Label>().Last().Text;
                f.DialogResult = DialogResult.OK;
            });
            Ui.Click(_form, "contentsToolStripMenuItem_Click");
            Assert.Equal(Application.ProductVersion, version);
        }

        [Fact]
        public void AGuardIsAddedFromTheTreeAndEditedButNotWithoutAName()
        {
            Ui.OpenDemoCopy();
            // The answers are given in the order shown. The first form gets a code and only the
            // first line, and its OK leads to a message. The form then comes back and gets the
            // second line and a photo.
            Ui.Answer("AddNewCard", f =>
            {
                Ui.Field<TextBox>(f, "_cardCode").Text = "0A004FE19E";
                Ui.Field<TextBox[]>(f, "_lines")[0].Text = "Jan";
                f.DialogResult = DialogResult.OK;
            });
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Answer("AddNewCard", f =>
            {
                Ui.Field<TextBox[]>(f, "_lines")[1].Text = "Nowak";
                MemoryStream photo = new MemoryStream();
                new System.Drawing.Bitmap(8, 8).Save(photo, System.Drawing.Imaging.ImageFormat.Png);
                // ShowPhoto is private and takes the image bytes, so an 8 by 8 PNG is enough to
                // give the card a photo.
                f.GetType().GetMethod("ShowPhoto", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { photo.ToArray() });
                f.DialogResult = DialogResult.OK;
            });
            // toolStripMenuItem5 adds a guard. The card gets CardType 1 and is the only node under
            // the tree's second group.
            Ui.Click(_form, "toolStripMenuItem5_Click");
            RGTDataSet.CardsRow guard = MainForm.rGTDataSet.Cards.FindByCardCode("0A004FE19E");
            Assert.Equal(1, guard.CardType);
            Assert.Equal("Nowak", guard.Description_Line_2);
            Assert.NotNull(guard.Photo);
            TreeView tree = Ui.Field<TreeView>(_form, "treeView1");
            Assert.Single(tree.Nodes[1].Nodes);

            // Editing acts on the selected tree node, so the guard's node is selected first.
            tree.SelectedNode = tree.Nodes[1].Nodes[0];
            Ui.Answer("AddNewCard", f =>
            {
                // A first line of a single space is refused with a message and the form comes
                // back. The second answer gives a real name, and that one is saved.
                Ui.Field<TextBox[]>(f, "_lines")[0].Text = " ";
                f.DialogResult = DialogResult.OK;
            });
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Answer("AddNewCard", f =>
            {
                Ui.Field<TextBox[]>(f, "_lines")[0].Text = "Janek";
                f.DialogResult = DialogResult.OK;
            });
            Ui.Click(_form, "toolStripMenuItem10_Click");
            Assert.Equal("Janek", MainForm.rGTDataSet.Cards.FindByCardCode("0A004FE19E").Description_Line_1);
        }

        [Fact]
        public void ATourGetsAVisitOfTheChosenCheckpoint()
        {
            string file = Ui.OpenDemoCopy();
            Ui.Answer("AddNewCard", f =>
            {
                Ui.Field<TextBox>(f, "_cardCode").Text = "0A004FDC5B";
                Ui.Field<TextBox[]>(f, "_lines")[0].Text = "Gate";
                f.DialogResult = DialogResult.OK;
            });
            // toolStripMenuItem7 adds the checkpoint Gate, and a second checkpoint Door is put in
            // by SQL.
            Ui.Click(_form, "toolStripMenuItem7_Click");
            Ui.Scalar(file, "INSERT INTO Cards (CardCode, Description_Line_1, Description_Line_2, CardType, DateAdded, DateModified) VALUES ('0A004FDC5C', 'Door', '', 2, '2026-01-01 00:00:00', '2026-01-01 00:00:00')");
            Ui.Click(_form, "trasyToolStripMenuItem_Click");
            Tours tours = (Tours)Ui.CurrentDocument(_form);
            // AddTour and AddVisit are private and called by name, and AddTour returns the new
            // tour row.
            RGTDataSet.ToursRow tour = (RGTDataSet.ToursRow)Ui.Invoke(tours, "AddTour");
            Ui.Invoke(tours, "AddVisit");
            DataGridView visits = Ui.Field<DataGridView>(tours, "_visitsGrid");
            // The CardCode cell edits through a combo box. Index 1 picks the second checkpoint,
            // which the last assertion shows is Door.
            visits.CurrentCell = visits.Rows[0].Cells["CardCode"];
            visits.BeginEdit(false);
            ((ComboBox)visits.EditingControl).SelectedIndex = 1;
            visits.EndEdit();
            // The first Save gives a message and writes no visit while the new tour has no
            // description. Once it has one, the second Save writes the visit under TourID 2.
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Invoke(tours, "Save");
            Assert.Equal(0, Ui.Scalar(file, "SELECT COUNT(*) FROM ToursVisits"));
            tour.Description = "Night";
            Ui.Invoke(tours, "Save");
            Assert.Equal("0A004FDC5C", Ui.Scalar(file, "SELECT CardCode FROM ToursVisits WHERE TourID = 2"));
        }

        private DataGridView OpenTourWithAVisit(string file)
        {
            // This adds tour 2 with its visit through Ui.AddNightTour, opens the Tours tab, moves
            // to tour 2 and returns its visits grid.
            Ui.AddNightTour(file);
            Ui.Click(_form, "trasyToolStripMenuItem_Click");
            Tours tours = (Tours)Ui.CurrentDocument(_form);
            tours.LocateRecord(2);
            return Ui.Field<DataGridView>(tours, "_visitsGrid");
        }

        [Fact]
        public void AVisitShowsItsCheckpointsDescription()
        {
            DataGridView visits = OpenTourWithAVisit(Ui.OpenDemoCopy());
            // The CardCode cell shows the checkpoint's description rather than its code.
            Assert.Equal("Gate", visits.Rows[0].Cells["CardCode"].FormattedValue);
        }

        [Fact]
        public void AVisitWhoseTimeIsClearedIsNotSaved()
        {
            string file = Ui.OpenDemoCopy();
            DataGridView visits = OpenTourWithAVisit(file);
            visits.CurrentCell = visits.Rows[0].Cells["VisitDate"];
            visits.BeginEdit(true);
            // The time is cleared and saved, a message follows, and the stored visit keeps its
            // 08:00 time.
            visits.EditingControl.Text = string.Empty;
            visits.EndEdit();
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Invoke(Ui.CurrentDocument(_form), "Save");
            Assert.Equal(1, Ui.Scalar(file, "SELECT COUNT(*) FROM ToursVisits WHERE VisitDate = '1899-12-30 08:00:00'"));
        }

        [Fact]
        public void ATypedVisitTimeKeepsTheDayOfTheVisits()
        {
            string file = Ui.OpenDemoCopy();
            DataGridView visits = OpenTourWithAVisit(file);
            visits.CurrentCell = visits.Rows[0].Cells["VisitDate"];
            visits.BeginEdit(true);
            // Typing only a time of day stores 09:15 on the same day part the visit had before.
            visits.EditingControl.Text = "09:15";
            visits.EndEdit();
            Ui.Invoke(Ui.CurrentDocument(_form), "Save");
            Assert.Equal(1, Ui.Scalar(file, "SELECT COUNT(*) FROM ToursVisits WHERE VisitDate = '1899-12-30 09:15:00'"));
        }

        [Fact]
        public void ATourDescriptionStillBeingTypedIsSaved()
        {
            string file = Ui.OpenDemoCopy();
            OpenTourWithAVisit(file);
            Tours tours = (Tours)Ui.CurrentDocument(_form);
            DataGridView toursGrid = Ui.Field<DataGridView>(tours, "_toursGrid");
            toursGrid.CurrentCell = toursGrid.Rows[0].Cells["Description"];
            toursGrid.BeginEdit(true);
            // The cell is left in edit mode with no EndEdit, so Save has to commit the pending
            // edit itself.
            toursGrid.EditingControl.Text = "Late Night";
            Ui.Invoke(tours, "Save");
            Assert.Equal("Late Night", Ui.Scalar(file, "SELECT Description FROM Tours WHERE TourID = 2"));
        }

        [Fact]
        public void ATourWithVisitsIsDeleted()
        {
            string file = Ui.OpenDemoCopy();
            Ui.AddGateAndGuard(file);
            // Two tours are added, each with one visit to the same checkpoint.
            Ui.Scalar(file, "INSERT INTO Tours (TourID, Description) VALUES (2, 'Night'), (3, 'Day')");
            Ui.Scalar(file, "INSERT INTO ToursVisits VALUES (1, 2, '1899-12-30 08:00:00', '0A004FDC5B'), (2, 3, '1899-12-30 09:00:00', '0A004FDC5B')");
            Ui.Click(_form, "trasyToolStripMenuItem_Click");
            Tours tours = (Tours)Ui.CurrentDocument(_form);
            tours.LocateRecord(3);
            // Deleting tour 3 from the Tours tab removes its visits as well.
            Ui.Invoke(tours, "Delete");
            Assert.Equal(0, Ui.Scalar(file, "SELECT COUNT(*) FROM ToursVisits WHERE TourID = 3"));
            TreeView tree = Ui.Field<TreeView>(_form, "treeView1");
            // The tree's fifth group holds the tours. Its first node is deleted from the tree
            // menu, and its visit goes with it.
            tree.SelectedNode = tree.Nodes[4].Nodes[0];
            Ui.Click(_form, "usuńToolStripMenuItem_Click");
            Assert.Equal(0, Ui.Scalar(file, "SELECT COUNT(*) FROM ToursVisits"));
            // One tour remains, the one not added in this test.
            Assert.Equal(1, Ui.Scalar(file, "SELECT COUNT(*) FROM Tours"));
        }

        [Fact]
        public void ATourIsComparedWithTheEventsOfTwoReaders()
        {
            string file = Ui.OpenDemoCopy();
            // Event times are built on today's date. The format ends in a space so a time of day
            // can be appended.
            string today = DateTime.Today.ToString("yyyy-MM-dd ");
            Ui.Scalar(file, "INSERT INTO Cards (CardCode, Description_Line_1, Description_Line_2, CardType, DateAdded, DateModified) VALUES ('0A004FDC5B', 'Gate', '', 2, '2026-01-01 00:00:00', '2026-01-01 00:00:00'), ('0A004FDC5C', 'Door', '', 2, '2026-01-01 00:00:00', '2026-01-01 00:00:00'), ('0A004FDC5D', 'Yard', '', 2, '2026-01-01 00:00:00', '2026-01-01 00:00:00')");
            Ui.Scalar(file, "INSERT INTO Tours (TourID, Description) VALUES (2, 'Night')");
            // Tour 2 visits three checkpoints at 08:00, 09:00 and 10:00. R1 reads the first at
            // 08:01 and R2 the second at 09:02, and no reader reads the third.
            Ui.Scalar(file, "INSERT INTO ToursVisits VALUES (1, 2, '1899-12-30 08:00:00', '0A004FDC5B'), (2, 2, '1899-12-30 09:00:00', '0A004FDC5C'), (3, 2, '1899-12-30 10:00:00', '0A004FDC5D')");
            Ui.Scalar(file, "INSERT INTO EventsHistory VALUES ('" + today + "08:01:00', 0.334, 1, 'R1', '0A004FDC5B', '----------'), ('" + today + "09:02:00', 0.376, 1, 'R2', '0A004FDC5C', '----------')");
            Ui.Click(_form, "porównajTrasęObchoduZHistoriąZdarzeńToolStripMenuItem_Click");
            Control compare = Ui.CurrentDocument(_form);
            Ui.Click(compare, "compare_Click");
            // With the default period each visit gets a row: R1 and R2 for the read checkpoints,
            // and an empty reader for the unread one.
            Assert.Equal(new object[] { "R1", "R2", "" }, Ui.Field<DataGridView>(compare, "tourComparisonsDataGridView").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Reader"].Value));

            // From yesterday 10:00 to today 09:30: today's 08:00 and 09:00 visits are compared.
            Ui.Field<DateTimePicker>(compare, "comparisonPeriodStartDatePicker").Value = DateTime.Today.AddDays(-1);
            // Each end of the period is set in separate date and time pickers.
            // DateTime.Today.AddHours(9.5) gives 09:30 for the end.
            Ui.Field<DateTimePicker>(compare, "comparisonPeriodStartTimePicker").Value = DateTime.Today.AddHours(10);
            Ui.Field<DateTimePicker>(compare, "comparisonPeriodEndDatePicker").Value = DateTime.Today;
            Ui.Field<DateTimePicker>(compare, "comparisonPeriodEndTimePicker").Value = DateTime.Today.AddHours(9.5);
            Ui.Click(compare, "compare_Click");
            Assert.Equal(new object[] { "R1", "R2" }, Ui.Field<DataGridView>(compare, "tourComparisonsDataGridView").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Reader"].Value));
        }

        private static string TempFile(string prefix, string extension)
        {
            // A unique path under the temp folder is made from the prefix, a dash, the 32 hex
            // digits of a new GUID and the extension.
            return Path.Combine(Path.GetTempPath(), prefix + "-" + Guid.NewGuid().ToString("N") + extension);
        }

        private static void AddCards(string file)
        {
            Ui.AddGateAndGuard(file);
            // This adds checkpoint Door, and card 0A004FAAAA with CardType 99, which the tests
            // find in the tree's fourth group.
            Ui.Scalar(file, "INSERT INTO Cards (CardCode, Description_Line_1, Description_Line_2, CardType, DateAdded, DateModified) VALUES ('0A004FDC5C', 'Door', '', 2, '2026-01-01 00:00:00', '2026-01-01 00:00:00'), ('0A004FAAAA', '', '', 99, '2026-01-01 00:00:00', '2026-01-01 00:00:00')");
            // Two events are added, both read by R1 with guard 0A004FE19E. The first lies inside
            // the export range and before the deletion day used below, and the second lies after
            // both.
            Ui.Scalar(file, "INSERT INTO EventsHistory VALUES ('2026-03-15 08:01:00', 0.334, 1, 'R1', '0A004FDC5B', '0A004FE19E'), ('2026-05-15 09:02:00', 0.376, 100, 'R1', '0A004FAAAA', '0A004FE19E')");
            Ui.Login("ADMIN", "");
            // The file is reopened, so the window loads the added rows.
            MainForm.OpenRecentFile(file);
        }

        private TreeNode Node(int group, string text)
        {
            TreeView tree = Ui.Field<TreeView>(_form, "treeView1");
            // This selects the first node in the given group whose text starts with the given
            // text, and an empty text picks the group's first node. First throws if no node
            // matches.
            tree.SelectedNode = tree.Nodes[group].Nodes.Cast<TreeNode>().First(n => n.Text.StartsWith(text));
            return tree.SelectedNode;
        }

        [Fact]
        public void SaveAsGoesOnWithTheCopy()
        {
            string file = Ui.OpenDemoCopy();
            string copy = TempFile("copy", ".rgt");
            Ui.AnswerFileDialog(copy, "Save");
            // Save As moves the window to the copy, so a tour added to the copy is not in the
            // original.
            Ui.Click(_form, "saveAsToolStripMenuItem_Click");
            Assert.Equal(copy, MainForm.DataFileName);
            Ui.Scalar(copy, "INSERT INTO Tours (TourID, Description) VALUES (2, 'Night')");
            Assert.Equal(0, Ui.Scalar(file, "SELECT COUNT(*) FROM Tours WHERE TourID = 2"));
        }

        [Fact]
        public void ExitSavesTheRecentFilesAndCloses()
        {
            string file = Ui.OpenDemoCopy();
            // Exit disposes the window and stores the open file in the RecentFiles setting.
            Ui.Click(_form, "wyjścieToolStripMenuItem_Click");
            Assert.True(_form.IsDisposed);
            Assert.Contains(file, (string)Settings["RecentFiles"]);
        }

        [Fact]
        public void TheFileIsEncryptedThenDecrypted()
        {
            string file = Ui.OpenDemoCopy();
            foreach (string state in new[] { "True", "False" })
            {
                Ui.Answer("MessageBoxForm", DialogResult.OK);
                Ui.Answer("MessageBoxForm", DialogResult.OK);
                // Each click toggles the encrypted flag in DatabaseInfo, to True after the first
                // click and False after the second. Two messages are answered for each click.
                Ui.Click(_form, "codeFileToolStripMenuItem_Click");
                Assert.Equal(state, Ui.Scalar(file, "SELECT Value FROM DatabaseInfo WHERE Key = 'encrypted'"));
            }
        }

        [Fact]
        public void ACancelledLanguageChoiceKeepsTheProgram()
        {
            Ui.Answer("SelectLang", DialogResult.Cancel);
            // closeAllToolStripMenuItem shows the language choice, and cancelling it must leave
            // the window open.
            Ui.Click(_form, "closeAllToolStripMenuItem_Click");
            Assert.False(_form.IsDisposed);
        }

        [Fact]
        public void TheOlderVersionsExportIsImported()
        {
            string file = Ui.OpenDemoCopy();
            string export = TempFile("old", ".txt");
            // Each section starts with a header line from Strings.Misc and is followed by its
            // rows, separated by semicolons. s059 comes last.
            File.WriteAllLines(export, new[]
            {
                pm3::PatrolMaster3.Strings.Misc.s053, "R1;Reader 1;1;0;T1;2",
                pm3::PatrolMaster3.Strings.Misc.s054, "0A004FDC5B;Gate;North",
                pm3::PatrolMaster3.Strings.Misc.s055, "0A004FE19E;Jan;Nowak",
                pm3::PatrolMaster3.Strings.Misc.s057, "T1;Night",
                pm3::PatrolMaster3.Strings.Misc.s058, "T1;08:00;0A004FDC5B",
                pm3::PatrolMaster3.Strings.Misc.s059
            });
            Ui.AnswerFileDialog(export, "Open");
            Ui.Click(_form, "importExportToolStripMenuItem_Click");
            // The imported guard gets CardType 1. Tour T1 becomes TourID 2 with its visit, and
            // reader R1 is bound to it.
            Assert.Equal(1, Ui.Scalar(file, "SELECT CardType FROM Cards WHERE CardCode = '0A004FE19E'"));
            Assert.Equal("Night", Ui.Scalar(file, "SELECT Description FROM Tours WHERE TourID = 2"));
            Assert.Equal("0A004FDC5B", Ui.Scalar(file, "SELECT CardCode FROM ToursVisits WHERE TourID = 2"));
            Assert.Equal(2, Ui.Scalar(file, "SELECT TourId FROM Readers WHERE ReaderId = 'R1'"));
        }

        [Fact]
        public void TheOlderVersionsEventsAreImported()
        {
            string file = Ui.OpenDemoCopy();
            Ui.AddGateAndGuard(file);
            Ui.Scalar(file, "INSERT INTO Readers (ModelType, ReaderId, Description, BatteryType, BackLightPct, TourId) VALUES (1, 'R1', 'Reader 1', 1, 0, 1)");
            string events = TempFile("old", ".hst");
            // The line names the reader by the description given to R1 above. The import must
            // store an event for 0A004FDC5B read by R1, with 0A004FE19E as the guard on duty.
            File.WriteAllText(events, "1;08:30:20;15.03.2026;CODEREAD;42954906715;;Jan         Nowak       ;Reader 1");
            Ui.AnswerFileDialog(events, "Open");
            Ui.Click(_form, "importZdarzeńZPlikuPoprzedniejWersjiPatrolaToolStripMenuItem_Click");
            Assert.Equal("0A004FE19E", Ui.Scalar(file, "SELECT GuardOnDuty FROM EventsHistory WHERE CardCode = '0A004FDC5B' AND ReaderId = 'R1'"));
        }

        [Fact]
        public void TheEventsOfADateRangeAreExported()
        {
            AddCards(Ui.OpenDemoCopy());
            string export = TempFile("events", ".xml");
            Ui.Answer("SelectEventsDateRange", f =>
            {
                // Only events inside the range are exported, so the earlier event from AddCards is
                // in the file and the later one is not.
                Ui.Field<DateTimePicker>(f, "_dateFrom").Value = new DateTime(2026, 3, 1);
                Ui.Field<DateTimePicker>(f, "_dateTo").Value = new DateTime(2026, 4, 1);
                f.DialogResult = DialogResult.OK;
            });
            Ui.AnswerFileDialog(export, "Save");
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Click(_form, "exportEventsHistoryToolStripMenuItem_Click");
            System.Data.DataSet events = new System.Data.DataSet();
            events.ReadXml(export);
            Assert.Equal(new object[] { "0A004FDC5B" }, events.Tables["EventsHistory"].Rows.Cast<System.Data.DataRow>().Select(r => r["CardCode"]));
        }

        [Fact]
        public void TheOldestEventsAreDeleted()
        {
            string file = Ui.OpenDemoCopy();
            AddCards(file);
            Ui.Answer("EnterDateForDeleting_Events", f =>
            {
                // Events before the chosen day are deleted after a question and a closing message.
                // That leaves only the later event, for card 0A004FAAAA.
                Ui.Field<DateTimePicker>(f, "_deletionDate").Value = new DateTime(2026, 4, 1);
                f.DialogResult = DialogResult.OK;
            });
            Ui.Answer("MessageBoxForm", DialogResult.Yes);
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Click(_form, "deleteOldestEventsToolStripMenuItem_Click");
            Assert.Equal("0A004FAAAA", Ui.Scalar(file, "SELECT CardCode FROM EventsHistory"));
            Assert.Equal(1, Ui.Scalar(file, "SELECT COUNT(*) FROM EventsHistory"));
        }

        [Fact]
        public void CardsMoveToTheArchive()
        {
            string file = Ui.OpenDemoCopy();
            AddCards(file);
            // The guard and then the checkpoint are each moved to the archive, so both end with
            // CardType 5. The checkpoint's former type 2 is kept as text in ChangeHistory.
            Node(1, "Jan");
            Ui.Answer("MessageBoxForm", DialogResult.Yes);
            Ui.Click(_form, "moveToToolStripMenuItem_Click");
            Node(0, "Gate");
            Ui.Answer("MessageBoxForm", DialogResult.Yes);
            Ui.Click(_form, "moveToArchiveToolStripMenuItem_Click");
            Assert.Equal(2, Ui.Scalar(file, "SELECT COUNT(*) FROM Cards WHERE CardType = 5"));
            Assert.Equal("2", Ui.Scalar(file, "SELECT Old_Card_Type FROM ChangeHistory WHERE CardCode = '0A004FDC5B'"));
        }

        [Fact]
        public void AnUnknownCardGetsAType()
        {
            string file = Ui.OpenDemoCopy();
            AddCards(file);
            // The unknown card is selected in the fourth tree group. Type index 1 in AddNewCard
            // makes it CardType 2, and the new first line is logged in ChangeHistory.
            Node(3, "");
            Ui.Answer("AddNewCard", f =>
            {
                Ui.Field<ComboBox>(f, "_cardType").SelectedIndex = 1;
                Ui.Field<TextBox[]>(f, "_lines")[0].Text = "Yard";
                f.DialogResult = DialogResult.OK;
            });
            Ui.Click(_form, "przypiszTypNieznanejKartyToolStripMenuItem_Click");
            Assert.Equal(2, Ui.Scalar(file, "SELECT CardType FROM Cards WHERE CardCode = '0A004FAAAA'"));
            Assert.Equal("Yard", Ui.Scalar(file, "SELECT New_Descr_1 FROM ChangeHistory WHERE CardCode = '0A004FAAAA'"));
        }

        [Fact]
        public void ACheckpointWithoutEventsIsDeleted()
        {
            string file = Ui.OpenDemoCopy();
            AddCards(file);
            Node(0, "Door");
            // Door has no events and is deleted without a question. Gate has an event, so deleting
            // it only shows a message, and it stays.
            Ui.Click(_form, "toolStripMenuItem11_Click");
            Node(0, "Gate");
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Click(_form, "toolStripMenuItem11_Click");
            // The checkpoint group then holds only 0A004FDC5B, read from the CardsRow in each
            // node's Tag.
            Assert.Equal(new object[] { "0A004FDC5B" }, Ui.Field<TreeView>(_form, "treeView1").Nodes[0].Nodes.Cast<TreeNode>().Select(n => ((RGTDataSet.CardsRow)n.Tag).CardCode));
            Assert.Equal(0, Ui.Scalar(file, "SELECT COUNT(*) FROM Cards WHERE CardCode = '0A004FDC5C'"));
        }

        [Fact]
        public void TheDemoFileIsFoundForAnyCulture()
        {
            // The UI culture is switched to pl-PL and restored in finally, so later tests keep
            // their culture.
            CultureInfo ui = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("pl-PL");
                string path = MainForm.GetFileNamePathFromCurrentCulture("demo.rgt");
                // The last 11 characters of the path, "en", a separator and "demo.rgt", must
                // match. For pl-PL the path found is the one in the en folder.
                Assert.Equal(Path.Combine("en", "demo.rgt"), path.Substring(path.Length - 11));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = ui;
            }
        }
    }
}
