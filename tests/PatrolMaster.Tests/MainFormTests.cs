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
        private readonly MainForm _form = Ui.Start();

        public void Dispose()
        {
            _form.Dispose();
        }

        private DocumentsContainer Documents
        {
            get { return Ui.Field<DocumentsContainer>(_form, "documentsContainer1"); }
        }

        [Fact]
        public void TheStartTabShowsAtStartAndOpensTheDemo()
        {
            Assert.IsType<Start>(Ui.CurrentDocument(_form));
            Assert.False(Ui.Field<ToolStripMenuItem>(_form, "programOperatorsToolStripMenuItem").Enabled);
            string file = Ui.OpenDemoCopy();
            Assert.Equal(file, MainForm.DataFileName);
            Assert.Contains(file, (System.Collections.Generic.List<string>)typeof(MainForm).GetMethod("GetRecentFiles", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null));
            Assert.True(Ui.Field<ToolStripMenuItem>(_form, "programOperatorsToolStripMenuItem").Enabled);
        }

        [Fact]
        public void FileNewMakesADataFileAndOpensIt()
        {
            string file = Path.Combine(Path.GetTempPath(), "new-" + Guid.NewGuid().ToString("N") + ".rgt");
            AnswerFileDialog(file, "Save");
            Ui.Login("ADMIN", "");
            Ui.Click(_form, "newToolStripMenuItem_Click");
            Assert.Equal(file, MainForm.DataFileName);
            Assert.Equal(6, MainForm.rTGDataSet.CardTypes.Rows.Count);
        }

        private static void AnswerFileDialog(string file, string button)
        {
            Ui.Answer("DialogForm", f =>
            {
                Control[] controls = f.Controls.Cast<Control>().ToArray();
                controls.OfType<ComboBox>().First(c => c.Text == string.Empty).Text = file;
                controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            });
        }

        [Fact]
        public void SettingsAreExportedAndImported()
        {
            string file = Ui.OpenDemoCopy();
            Ui.Scalar(file, "INSERT INTO Cards (CardCode, Description_Line_1, Description_Line_2, CardType, DateAdded, DateModified) VALUES ('0A004FE19E', 'Gate', '', 2, '2026-01-01 00:00:00', '2026-01-01 00:00:00')");
            string settings = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N") + ".xml");
            AnswerFileDialog(settings, "Save");
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Click(_form, "eksportujUstawieniaSystemuToolStripMenuItem_Click");
            Assert.Contains("0A004FE19E", File.ReadAllText(settings));

            Ui.Scalar(file, "DELETE FROM Cards WHERE CardCode = '0A004FE19E'");
            Ui.Answer("MessageBoxForm", DialogResult.Yes);
            AnswerFileDialog(settings, "Open");
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Click(_form, "importujUstawieniaSystemu");
            Assert.NotNull(MainForm.rTGDataSet.Cards.FindByCardCode("0A004FE19E"));
        }

        [Fact]
        public void AWrongPasswordIsRefused()
        {
            string file = Path.Combine(Path.GetTempPath(), "pw-" + Guid.NewGuid().ToString("N") + ".rgt");
            AccessDatabaseTools.CreateAccessDB(file);
            Ui.Scalar(file, "UPDATE Operators SET Password = 'secret' WHERE Username = 'ADMIN'");
            Ui.Login("ADMIN", "wrong");
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Answer("OperatorLogon", DialogResult.Cancel);
            MainForm.OpenRecentFile(file);
            Assert.True(string.IsNullOrEmpty(MainForm.DataFileName));
            Ui.Login("ADMIN", "secret");
            MainForm.OpenRecentFile(file);
            Assert.Equal(file, MainForm.DataFileName);
        }

        [Fact]
        public void TheFilePasswordIsSet()
        {
            string file = Ui.OpenDemoCopy();
            Ui.Answer("SetDBPassword", f =>
            {
                Ui.Field<TextBox>(f, "_newPassword").Text = "secret";
                f.DialogResult = DialogResult.OK;
            });
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Click(_form, "zmieńHasłoPlikuToolStripMenuItem_Click");
            Assert.Throws<pm3::System.Data.OleDb.OleDbException>(() => new OleDbConnection(Connection.GetConnectionString(file, "")).Open());
            Assert.Equal(Connection.GetConnectionString(file, "secret"), Connection.ConnectionString);
            Ui.Click(_form, "newWindowToolStripMenuItem_Click");
            Assert.Contains("ADMIN", Ui.Field<ListBox>(Ui.CurrentDocument(_form), "_operators").Items.Cast<object>());
        }

        [Fact]
        public void CompactKeepsTheOpenFilesOwnPassword()
        {
            string first = Path.Combine(Path.GetTempPath(), "first-" + Guid.NewGuid().ToString("N") + ".rgt");
            string second = Path.Combine(Path.GetTempPath(), "second-" + Guid.NewGuid().ToString("N") + ".rgt");
            AccessDatabaseTools.CreateAccessDB(first);
            AccessDatabaseTools.CreateAccessDB(second);
            Ui.Login("ADMIN", "");
            MainForm.OpenRecentFile(first);
            Ui.Answer("SetDBPassword", f =>
            {
                Ui.Field<TextBox>(f, "_newPassword").Text = "filepw2";
                f.DialogResult = DialogResult.OK;
            });
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Click(_form, "zmieńHasłoPlikuToolStripMenuItem_Click");
            Ui.Answer("DBPassword", f =>
            {
                Ui.Field<TextBox>(f, "_password").Text = "filepw2";
                f.DialogResult = DialogResult.OK;
            });
            Ui.Login("ADMIN", "");
            MainForm.OpenRecentFile(first);
            Ui.Login("ADMIN", "");
            MainForm.OpenRecentFile(second);
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Click(_form, "kompaktujINaprawPlikToolStripMenuItem_Click");
            new OleDbConnection(Connection.GetConnectionString(second, "")).Open();
        }

        [Fact]
        public void AnOperatorSeesOnlyWhatItMayDo()
        {
            string file = Path.Combine(Path.GetTempPath(), "op-" + Guid.NewGuid().ToString("N") + ".rgt");
            AccessDatabaseTools.CreateAccessDB(file);
            Ui.Scalar(file, "INSERT INTO Operators VALUES ('GUARD1', NULL, 'View.Guards.Browse;View.Tours.Browse')");
            Ui.Login("GUARD1", "");
            MainForm.OpenRecentFile(file);
            Assert.True(Ui.Field<ToolStripButton>(_form, "guardsToolStripButton1").Enabled);
            Assert.False(Ui.Field<ToolStripButton>(_form, "readersToolStripButton").Enabled);
            Assert.False(Ui.Field<ToolStripMenuItem>(_form, "programOperatorsToolStripMenuItem").Enabled);
        }

        [Fact]
        public void TheViewListsOpenAsTabs()
        {
            Ui.OpenDemoCopy();
            Ui.Click(_form, "toolBarToolStripMenuItem_Click");
            Assert.IsType<Cards>(Ui.CurrentDocument(_form));
            Ui.Click(_form, "toolStripButton1_Click");
            Assert.Equal(pm3::PatrolMaster3.Strings.Misc.s006, Ui.CurrentDocument(_form).Text);
            Ui.Click(_form, "trasyToolStripMenuItem_Click");
            Assert.IsType<Tours>(Ui.CurrentDocument(_form));
            Ui.Click(_form, "helpToolStripButton_Click");
            Assert.IsType<Readers>(Ui.CurrentDocument(_form));
            Ui.Click(_form, "newWindowToolStripMenuItem_Click");
            Assert.IsType<ProgramOperators>(Ui.CurrentDocument(_form));
        }

        [Fact]
        public void TheCardListsShowTheirRows()
        {
            string file = Ui.OpenDemoCopy();
            Ui.Scalar(file, "INSERT INTO Cards (CardCode, Description_Line_1, Description_Line_2, CardType, DateAdded, DateModified) VALUES ('0A004FDC5B', 'Gate', '', 2, '2026-01-01 00:00:00', '2026-01-01 00:00:00')");
            Ui.Scalar(file, "INSERT INTO Cards (CardCode, Description_Line_1, Description_Line_2, CardType, DateAdded, DateModified) VALUES ('0A004FE19E', 'Jan', 'Nowak', 1, '2026-01-01 00:00:00', '2026-01-01 00:00:00')");
            Ui.Click(_form, "toolBarToolStripMenuItem_Click");
            Assert.Equal(1, Ui.Field<DataGridView>(Ui.CurrentDocument(_form), "cardsDataGridView").Rows.Count);
            Ui.Click(_form, "strażnicyToolStripMenuItem_Click");
            Assert.Equal(2, Ui.Field<DataGridView>(Ui.CurrentDocument(_form), "cardsDataGridView").Rows.Count);
        }

        [Fact]
        public void TabsMoveAndCloseAll()
        {
            Ui.OpenDemoCopy();
            Ui.Click(_form, "toolBarToolStripMenuItem_Click");
            Ui.Click(_form, "trasyToolStripMenuItem_Click");
            Ui.Click(_form, "prevDocToolStripMenuItem_Click");
            Assert.IsType<Cards>(Ui.CurrentDocument(_form));
            Assert.True(Ui.Field<ToolStripMenuItem>(_form, "nextDocToolStripMenuItem").Enabled);
            Ui.Click(_form, "toolStripButton5_Click");
            Assert.IsType<Tours>(Ui.CurrentDocument(_form));
            Ui.Click(_form, "newWindowToolStripMenuItem_Click");
            Assert.True(Ui.Field<ListBox>(Ui.CurrentDocument(_form), "_operators").Focus());
            Ui.Click(_form, "zamknijWszystkieDokumentyToolStripMenuItem_Click");
            Assert.Single(Documents.Items);
            Assert.IsType<Start>(Ui.CurrentDocument(_form));
        }

        [Fact]
        public void LogoutClosesTheTabsWhateverHasTheFocus()
        {
            Ui.OpenDemoCopy();
            Ui.Click(_form, "newWindowToolStripMenuItem_Click");
            Assert.True(Ui.Field<ListBox>(Ui.CurrentDocument(_form), "_operators").Focus());
            Ui.Click(_form, "printPreviewToolStripMenuItem_Click");
            Assert.Single(Documents.Items);
            Assert.True(string.IsNullOrEmpty(MainForm.DataFileName));
        }

        /// <summary>
        /// A copy of the demo file with a checkpoint, a guard, a tour visiting the checkpoint and
        /// a reader, opened.
        /// </summary>
        private static string OpenFileWithATour()
        {
            string file = Ui.OpenDemoCopy();
            Ui.Scalar(file, "INSERT INTO Cards (CardCode, Description_Line_1, Description_Line_2, CardType, DateAdded, DateModified) VALUES ('0A004FDC5B', 'Gate', '', 2, '2026-01-01 00:00:00', '2026-01-01 00:00:00'), ('0A004FE19E', 'Jan', 'Nowak', 1, '2026-01-01 00:00:00', '2026-01-01 00:00:00')");
            Ui.Scalar(file, "INSERT INTO Tours (TourID, Description) VALUES (2, 'Night')");
            Ui.Scalar(file, "INSERT INTO ToursVisits VALUES (1, 2, '1899-12-30 08:00:00', '0A004FDC5B')");
            Ui.Scalar(file, "INSERT INTO Readers (ModelType, ReaderId, Description, BatteryType, BackLightPct, TourId) VALUES (1, 'R1', 'Reader 1', 1, 0, 2)");
            Ui.Login("ADMIN", "");
            MainForm.OpenRecentFile(file);
            return file;
        }

        /// <summary>
        /// Opens a report from the main window's handler and saves its CSV from the preview.
        /// </summary>
        private string SaveReport(string handler)
        {
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Click(_form, handler);
            string csv = Path.Combine(Path.GetTempPath(), "report-" + Guid.NewGuid().ToString("N") + ".csv");
            AnswerFileDialog(csv, "Save");
            Ui.CurrentDocument(_form).Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(i => i.Text == "Save CSV").PerformClick();
            Application.DoEvents();
            return File.ReadAllText(csv);
        }

        [Fact]
        public void TheReportsSaveTheirRows()
        {
            OpenFileWithATour();
            Assert.Contains("R1;", SaveReport("raportCzytnikiToolStripMenuItem_Click"));
            Assert.Contains(";0A004FDC5B", SaveReport("raportTrasyToolStripMenuItem_Click"));
            Assert.Contains("0A004FDC5B;", SaveReport("optionsToolStripMenuItem_Click"));
            Assert.Contains("0A004FE19E;", SaveReport("raportStrażnicyToolStripMenuItem_Click"));
        }

        [Fact]
        public void TheUpdateCheckComparesTheProgramsVersion()
        {
            string folder = Path.Combine(Path.GetTempPath(), "updates-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "PatrolMasterReleaseInfo.txt"), "Release notes");
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            HttpListener server = new HttpListener();
            server.Prefixes.Add(address);
            server.Start();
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
            ((SettingsBase)typeof(MainForm).Assembly.GetType("PatrolMaster3.Properties.Settings").GetProperty("Default").GetValue(null))["UpdateBaseAddress"] = address;
            int offers = 0;
            Ui.Answer("UpdateAvailableForm", f => { offers++; f.DialogResult = DialogResult.Cancel; });
            foreach (string announced in new[] { "3.1.16.50", "3.1.17.0" })
            {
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
            Ui.Click(_form, "searchToolStripMenuItem_Click");
            Assert.IsType<Infos>(Ui.CurrentDocument(_form));
            Ui.Click(_form, "aboutToolStripMenuItem_Click");
            Ui.Click(_form, "historiaWersjiToolStripMenuItem_Click");
            Assert.Equal(4, Documents.Items.Count);
            Ui.Answer("PatrolMaster3About", DialogResult.OK);
            Ui.Click(_form, "contentsToolStripMenuItem_Click");
        }

        [Fact]
        public void AGuardIsAddedFromTheTreeAndEdited()
        {
            string file = Ui.OpenDemoCopy();
            Ui.Answer("AddNewCard", f =>
            {
                Ui.Field<TextBox>(f, "_cardCode").Text = "0A004FE19E";
                Ui.Field<TextBox[]>(f, "_lines")[0].Text = "Jan";
                Ui.Field<TextBox[]>(f, "_lines")[1].Text = "Nowak";
                MemoryStream photo = new MemoryStream();
                new System.Drawing.Bitmap(8, 8).Save(photo, System.Drawing.Imaging.ImageFormat.Png);
                f.GetType().GetMethod("ShowPhoto", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { photo.ToArray() });
                f.DialogResult = DialogResult.OK;
            });
            Ui.Click(_form, "toolStripMenuItem5_Click");
            RGTDataSet.CardsRow guard = MainForm.rTGDataSet.Cards.FindByCardCode("0A004FE19E");
            Assert.Equal(1, guard.CardType);
            Assert.Equal("Nowak", guard.Description_Line_2);
            Assert.NotNull(guard.Photo);
            TreeView tree = Ui.Field<TreeView>(_form, "treeView1");
            Assert.Single(tree.Nodes[1].Nodes);

            tree.SelectedNode = tree.Nodes[1].Nodes[0];
            Ui.Answer("AddNewCard", f =>
            {
                Ui.Field<TextBox[]>(f, "_lines")[0].Text = "Janek";
                f.DialogResult = DialogResult.OK;
            });
            Ui.Click(_form, "toolStripMenuItem10_Click");
            Assert.Equal("Janek", MainForm.rTGDataSet.Cards.FindByCardCode("0A004FE19E").Description_Line_1);
        }

        [Fact]
        public void AGuardWithoutANameIsRefused()
        {
            Ui.OpenDemoCopy();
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
                f.DialogResult = DialogResult.OK;
            });
            Ui.Click(_form, "toolStripMenuItem5_Click");
            Assert.Equal("Nowak", MainForm.rTGDataSet.Cards.FindByCardCode("0A004FE19E").Description_Line_2);
            TreeView tree = Ui.Field<TreeView>(_form, "treeView1");
            tree.SelectedNode = tree.Nodes[1].Nodes[0];
            Ui.Answer("AddNewCard", f =>
            {
                Ui.Field<TextBox[]>(f, "_lines")[0].Text = " ";
                f.DialogResult = DialogResult.OK;
            });
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Ui.Answer("AddNewCard", DialogResult.Cancel);
            Ui.Click(_form, "toolStripMenuItem10_Click");
            Assert.Equal("Jan", MainForm.rTGDataSet.Cards.FindByCardCode("0A004FE19E").Description_Line_1);
        }

        private static object Invoke(object owner, string method)
        {
            return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, null);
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
            Ui.Click(_form, "toolStripMenuItem7_Click");
            Ui.Scalar(file, "INSERT INTO Cards (CardCode, Description_Line_1, Description_Line_2, CardType, DateAdded, DateModified) VALUES ('0A004FDC5C', 'Door', '', 2, '2026-01-01 00:00:00', '2026-01-01 00:00:00')");
            Ui.Click(_form, "trasyToolStripMenuItem_Click");
            Tours tours = (Tours)Ui.CurrentDocument(_form);
            RGTDataSet.ToursRow tour = (RGTDataSet.ToursRow)Invoke(tours, "AddTour");
            Invoke(tours, "AddVisit");
            DataGridView visits = Ui.Field<DataGridView>(tours, "_visitsGrid");
            visits.CurrentCell = visits.Rows[0].Cells["CardCode"];
            visits.BeginEdit(false);
            ((ComboBox)visits.EditingControl).SelectedIndex = 1;
            visits.EndEdit();
            Ui.Answer("MessageBoxForm", DialogResult.OK);
            Invoke(tours, "Save");
            Assert.Equal(0, Ui.Scalar(file, "SELECT COUNT(*) FROM ToursVisits"));
            tour.Description = "Night";
            Invoke(tours, "Save");
            Assert.Equal("0A004FDC5C", Ui.Scalar(file, "SELECT CardCode FROM ToursVisits WHERE TourID = 2"));
        }

        [Fact]
        public void ATourWithVisitsIsDeleted()
        {
            string file = Ui.OpenDemoCopy();
            Ui.Scalar(file, "INSERT INTO Cards (CardCode, Description_Line_1, Description_Line_2, CardType, DateAdded, DateModified) VALUES ('0A004FDC5B', 'Gate', '', 2, '2026-01-01 00:00:00', '2026-01-01 00:00:00')");
            Ui.Scalar(file, "INSERT INTO Tours (TourID, Description) VALUES (2, 'Night'), (3, 'Day')");
            Ui.Scalar(file, "INSERT INTO ToursVisits VALUES (1, 2, '1899-12-30 08:00:00', '0A004FDC5B'), (2, 3, '1899-12-30 09:00:00', '0A004FDC5B')");
            Ui.Click(_form, "trasyToolStripMenuItem_Click");
            Tours tours = (Tours)Ui.CurrentDocument(_form);
            tours.LocateRecord(3);
            Invoke(tours, "Delete");
            Assert.Equal(0, Ui.Scalar(file, "SELECT COUNT(*) FROM ToursVisits WHERE TourID = 3"));
            TreeView tree = Ui.Field<TreeView>(_form, "treeView1");
            tree.SelectedNode = tree.Nodes[4].Nodes[0];
            Ui.Click(_form, "usuńToolStripMenuItem_Click");
            Assert.Equal(0, Ui.Scalar(file, "SELECT COUNT(*) FROM ToursVisits"));
            Assert.Equal(1, Ui.Scalar(file, "SELECT COUNT(*) FROM Tours"));
        }

        [Fact]
        public void ATourIsComparedWithTheEventsOfTwoReaders()
        {
            string file = Ui.OpenDemoCopy();
            string today = DateTime.Today.ToString("yyyy-MM-dd ");
            Ui.Scalar(file, "INSERT INTO Cards (CardCode, Description_Line_1, Description_Line_2, CardType, DateAdded, DateModified) VALUES ('0A004FDC5B', 'Gate', '', 2, '2026-01-01 00:00:00', '2026-01-01 00:00:00'), ('0A004FDC5C', 'Door', '', 2, '2026-01-01 00:00:00', '2026-01-01 00:00:00'), ('0A004FDC5D', 'Yard', '', 2, '2026-01-01 00:00:00', '2026-01-01 00:00:00')");
            Ui.Scalar(file, "INSERT INTO Tours (TourID, Description) VALUES (2, 'Night')");
            Ui.Scalar(file, "INSERT INTO ToursVisits VALUES (1, 2, '1899-12-30 08:00:00', '0A004FDC5B'), (2, 2, '1899-12-30 09:00:00', '0A004FDC5C'), (3, 2, '1899-12-30 10:00:00', '0A004FDC5D')");
            Ui.Scalar(file, "INSERT INTO EventsHistory VALUES ('" + today + "08:01:00', 0.334, 1, 'R1', '0A004FDC5B', '----------'), ('" + today + "09:02:00', 0.376, 1, 'R2', '0A004FDC5C', '----------')");
            Ui.Click(_form, "porównajTrasęObchoduZHistoriąZdarzeńToolStripMenuItem_Click");
            Control compare = Ui.CurrentDocument(_form);
            Ui.Click(compare, "compare_Click");
            Assert.Equal(new object[] { "R1", "R2", "" }, Ui.Field<DataGridView>(compare, "tourComparisonsDataGridView").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Reader"].Value));
        }

        [Fact]
        public void TheDemoFileIsFoundForAnyCulture()
        {
            CultureInfo ui = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("pl-PL");
                string path = MainForm.GetFileNamePathFromCurrentCulture("demo.rgt");
                Assert.Equal(Path.Combine("en", "demo.rgt"), path.Substring(path.Length - 11));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = ui;
            }
        }
    }
}
