/*
 * Menu and toolbar handlers of the main window for the data file, help, updates, and special and
 * unknown cards. The file commands close the shared database connection and call
 * AccessDatabaseTools.CompactAccessDB up to six times, a second apart, to set a new password,
 * toggle encryption or just compact; after the sixth failure they give up with the error's
 * message. Card commands open AddNewCard and write the result through the data layer or direct
 * OleDb commands. They then reload the data sets with UnloadData and FillDataSets and refresh the
 * tree and windows. Static members reach the one window through _mainFormRef.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Text;
using System.Resources;
using System.IO;
using System.Reflection;

using PatrolMaster3.Forms;
using PatrolMaster3.Strings;
using PatrolMaster3.DataLayer;
using PatrolMasterProxy;
using System.Threading;
using System.Data;
using System.Data.Common;

using System.IO.Ports;

using System.Security.Permissions;

namespace PatrolMaster3
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Sets a new file password. The connection is closed first so compaction has the file to
		/// itself, and nothing happens if the dialog is cancelled.
		/// </summary>
		private void zmieńHasłoPlikuToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (GetDatabaseConnection().State == ConnectionState.Open)
				GetDatabaseConnection().Close();

			bool successFull = false;
			int attemptsNr = 0;
			SetDBPassword frmSetDBPassword = new SetDBPassword(); 
			
			if (frmSetDBPassword.ShowDialog() == DialogResult.OK)
			{
				SetWaitCursor(true);
			while (!successFull)
			{
				try
				{
					// Compacts with the current password and writes the file with the new one.
					// Only after that succeeds do DatabasePassword, the main connection and
					// Connection.ConnectionString switch to the new password, so later connections
					// open the changed file.
					AccessDatabaseTools.CompactAccessDB(Connection.GetConnectionString(DataFileName, DatabasePassword), DataFileName, FileEncrypted, frmSetDBPassword.NewPassword);
					DatabasePassword = frmSetDBPassword.NewPassword;
					MessageBox.Show(string.Format("{0}\n\n{1}",Misc.s065, DataFileName), Misc.s066, MessageBoxButtons.OK, MessageBoxIcon.Information);
						
					GetDatabaseConnection().ConnectionString = Connection.GetConnectionString(DataFileName, 
						frmSetDBPassword.NewPassword);
					Connection.ConnectionString = GetDatabaseConnection().ConnectionString;
					successFull = true;
				}
				catch (Exception ex)
				{
					// Each failure waits a second. The sixth failure shows the inner exception's
					// message if there is one, otherwise its own, and gives up.
					attemptsNr++;
					System.Threading.Thread.Sleep(1000);
					if (attemptsNr > 5)
					{
						if (ex.InnerException != null)
							System.Windows.Forms.MessageBox.Show(ex.InnerException.Message);
						else
							System.Windows.Forms.MessageBox.Show(ex.Message);
						return;
					}

				}
				finally
				{
					// Runs after every attempt, so the wait cursor is cleared even while failed
					// attempts are still being retried.
					SetWaitCursor(false);
				}

 
			}
			}
			frmSetDBPassword.Dispose();
		}

		private void codeFileToolStripMenuItem_Click(object sender, EventArgs e)
		{//Encrypt or decrypt database
			// Toggles encryption after the user confirms: an encrypted file is decrypted and a
			// plain one is encrypted.
			bool mustEncrypt = !FileEncrypted;
			
			bool iConfirmed = false;
			if (mustEncrypt)
				iConfirmed = MessageBox.Show(string.Format("{0}\n\n{1}",
					Misc.s068, DataFileName), Misc.s069, 
					MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
			else
				iConfirmed = MessageBox.Show(string.Format("{0}\n\n{1}",
					Misc.s070, DataFileName), Misc.s071,
					MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;

			if (!iConfirmed)
				return;

			SetWaitCursor(true);

			int attemptsNr = 0;
			bool successFull = false;

			while (!successFull)
			{
				try
				{
					// Compaction needs the file to itself: a failed attempt may have reopened it.
					if (GetDatabaseConnection().State == ConnectionState.Open)
						GetDatabaseConnection().Close();
					// The password stays the same; only the encryption flag changes.
					AccessDatabaseTools.CompactAccessDB(Connection.GetConnectionString(DataFileName, DatabasePassword), 
						DataFileName, mustEncrypt, DatabasePassword);
					// The new state is recorded in the file's DatabaseInfo table before
					// FileEncrypted changes in memory.
					SetFileEncryptedInfo(DataFileName, mustEncrypt);
					FileEncrypted = mustEncrypt;
					successFull = true;
				}
				catch (Exception ex)
					{
						attemptsNr++;
						System.Threading.Thread.Sleep(1000);
						if (attemptsNr > 5)
						{
							if (ex.InnerException != null)
								System.Windows.Forms.MessageBox.Show(ex.InnerException.Message);
							else
								System.Windows.Forms.MessageBox.Show(ex.Message);
							return;
						}
					}
					finally
					{
						SetWaitCursor(false);
					}
			}

			if (mustEncrypt)
				MessageBox.Show(string.Format("{0}\n\n{1}",Misc.s072, 
					DataFileName), Misc.s066, MessageBoxButtons.OK, MessageBoxIcon.Information);
			else
				MessageBox.Show(string.Format("{0}\n\n{1}",Misc.s073,
					DataFileName), Misc.s066, MessageBoxButtons.OK, MessageBoxIcon.Information);

		}// encrypt/decrypt db

		private void SetFileEncryptedInfo(string dataFileName, bool fileEncrypted)
		{
			// Looks in the loaded DatabaseInfo table for the encrypted key. Exactly one row means
			// the row in the file is updated; otherwise a row is inserted. The value is the bool
			// as text, True or False.
			DataRow[] drs = MainForm.rGTDataSet.DatabaseInfo.Select("Key = 'encrypted'");
			bool exists = false;

			if (drs.Length == 1)
				exists = true;
			else
				exists = false;

			string connectionString = Connection.GetConnectionString(dataFileName, DatabasePassword);

			// The callers close the connection for compaction, so it is reopened here before
			// writing.
			if (mainDBCon.State != ConnectionState.Open)
				mainDBCon.Open();

	
			if (exists)
			{
				OleDbCommand oleDbCommand1 = new OleDbCommand("UPDATE DatabaseInfo SET DatabaseInfo.Value = ? WHERE Key = 'encrypted'", mainDBCon);
				oleDbCommand1.Parameters.AddWithValue("@VALUE", fileEncrypted.ToString());
				oleDbCommand1.ExecuteNonQuery();
		
			}
		
			else
			{
				OleDbCommand oleDbCommand1 = new OleDbCommand("INSERT INTO DatabaseInfo VALUES ('encrypted', ?)", mainDBCon);
				oleDbCommand1.Parameters.AddWithValue("@VALUE", fileEncrypted.ToString());
				oleDbCommand1.ExecuteNonQuery();
				// The row is in the file now: the next toggle updates it.
				MainForm.rGTDataSet.DatabaseInfo.Rows.Add("encrypted", fileEncrypted.ToString()).AcceptChanges();
				
			}

			
			
		}

		/// <summary>
		/// After the user confirms, compacts and repairs the file in place with its current
		/// encryption flag and password. The connection is closed first, and the buttons are
		/// disabled while it runs.
		/// </summary>
		private void kompaktujINaprawPlikToolStripMenuItem_Click(object sender, EventArgs e)
		{
			bool successFull = false;
			int attemptsNr = 0;

			if (MessageBox.Show(string.Format("{0}\n\n{1}", Misc.s074, DataFileName), Misc.s075, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
				return;


			if (mainDBCon.State == ConnectionState.Open)
				mainDBCon.Close();

			DisableButtons();

			

			while(!successFull)
			{
				try
				{
					AccessDatabaseTools.CompactAccessDB(Connection.GetConnectionString(DataFileName, DatabasePassword), 
						DataFileName, FileEncrypted, DatabasePassword);
					successFull = true;
				}
				catch (Exception ex)
				{
					attemptsNr++;
					System.Threading.Thread.Sleep(1000);
					if (attemptsNr > 5)
					{
						if (ex.InnerException != null)
							System.Windows.Forms.MessageBox.Show(ex.InnerException.Message);
						else
							System.Windows.Forms.MessageBox.Show(ex.Message);
						return;
					}
				}
				finally
				{
					SetWaitCursor(false);
				}
			}
			// Reached only after a successful compaction.
			EnableButtons();
			MessageBox.Show(string.Format("{0}\n\n{1}",
				Misc.s076, DataFileName), Misc.s066, MessageBoxButtons.OK, MessageBoxIcon.Information);

		}
	
		
		private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Shows the about box modally.
			PatrolMaster3About about = new PatrolMaster3.PatrolMaster3About();
			about.ShowDialog();
		}

		

		private void indexToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Opens the guide PDF matching the current culture in a browser tab.
			string url = GetFileNamePathFromCurrentCulture("Guide.pdf");
            WebBrowserNavigateTo(url, Misc.s077);
		
		}

		/// <summary>
		/// Shows a browser tab and navigates it to url. The tab is found by caption, so another
		/// address under the same caption reuses that browser, and an empty caption falls back to
		/// the default one. The wait cursor is cleared even if navigation throws.
		/// </summary>
		internal static void WebBrowserNavigateTo(string url, string caption)
		{
            MainForm.SetWaitCursor(true);
            try
            {
                string tabCaption = Misc.s078;
                if (!String.IsNullOrEmpty(caption))
                    tabCaption = caption;

                TabbedDocsItem di = _mainFormRef.documentsContainer1.ShowDocument(typeof(WebBrowser), tabCaption);
                // The browser is the item's first control, since ShowDocument added it there.
                WebBrowser wB = (WebBrowser)di.Controls[0];
                wB.Navigate(url);
            }
            finally
            {
                MainForm.SetWaitCursor(false);
            }
		}

		internal static string[] GetOperatorPermissions()
		{
			// Returns the main window's own array, not a copy.
			return _mainFormRef._operatorPermissions;
		}

		internal static ConfigurationRecord PatrolReaderConfiguration
		{
			get { return _mainFormRef._p2Conf; }
			set{_mainFormRef._p2Conf = value;}
		}

		internal static SystemOptions systOpt
		{
			get { return _mainFormRef._systOpt; }
			set { _mainFormRef._systOpt = value; }
		}

		internal static void FindReaderOnNavigationTree(string _readerId)
		{
			// Searches the children of the sixth root node. Every node whose text contains the id
			// gets selected in turn, so the last match stays selected. Matching is by substring:
			// id 12 also matches a node reading 120.
			foreach (TreeNode tn  in _mainFormRef.treeView1.Nodes[5].Nodes)
			{
				if (tn.Text.Contains(_readerId))
				{
					_mainFormRef.treeView1.SelectedNode = tn;
					_mainFormRef.treeView1.Refresh();
		
				}
			}	

		}

		private void searchToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Infos receives the file name as its constructor argument; if a tab with this caption
			// is already open, it is only reselected.
			object[] args ={ "FAQ.rtf" };
			documentsContainer1.ShowDocument(typeof(Infos), Misc.s025, args);
		}

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			object[] args = { "Troubleshooting.rtf" };
			documentsContainer1.ShowDocument(typeof(Infos), Misc.s026, args);
		}

		private void historiaWersjiToolStripMenuItem_Click(object sender, EventArgs e)
		{
			object[] args ={ "ReleaseNotes.rtf" };
			documentsContainer1.ShowDocument(typeof(Infos), Misc.s079, args );
		}

		private void stronaDomowaFirmyDrataraToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string url = "http://www.vendor.example";
			WebBrowserNavigateTo(url, Misc.s080);
		}

		private void closeAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Restarts only after the user confirms a language in SelectLang.
			if (SelectLang.ShowSelection())
			{
				SetWaitCursor(true);
				try
				{
					// Mono's Application.Restart closes this window without FormClosed, which saves.
					MainForm_FormClosed(this, new FormClosedEventArgs(CloseReason.ApplicationExitCall));
					Application.Restart();
				}
				finally
				{
					SetWaitCursor(false);
				}
			}
		}

		public static ToolStripProgressBar StatusProgressBar
		{
			// Exposes the main window's status-bar progress bar to other forms.
			get { return _mainFormRef.toolStripProgressBar1; }
		}

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
			// Copies the open data file to a new name, overwriting any existing file there, and
			// switches to the copy.
			SaveFileDialog sfDlg = new SaveFileDialog();
			sfDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			sfDlg.Filter = Misc.s001;
			sfDlg.Title = Misc.s042;
			
			if (sfDlg.ShowDialog() == DialogResult.OK)
			{
				// Saving onto the open file itself is refused; the names are compared as exact
				// strings.
				if (sfDlg.FileName == this._dataFileName)
				{
					MessageBox.Show(Misc.s306, Misc.s245, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					sfDlg.Dispose();
					return;
				}

				File.Copy(DataFileName, sfDlg.FileName, true);
				DataFileName = sfDlg.FileName;
				// The connection is closed before its ConnectionString is replaced, because
				// OleDbConnection only allows that when closed.
				GetDatabaseConnection().Close();
				GetDatabaseConnection().ConnectionString = GetDatabaseConnectionString();

			}
        }

        /// <summary>
        /// Checks the ClickOnce deployment for an update, and each check failure shows its message
        /// and stops. An optional update is installed only after the user confirms, and a required
        /// one after a notice. A successful update restarts the application.
        /// </summary>
        private void InstallUpdateSyncWithInfo()
        {
            System.Deployment.Application.UpdateCheckInfo info = null;

            SetWaitCursor(true);

            try {
                
           

            // Outside a ClickOnce deployment, CurrentDeployment throws InvalidDeploymentException,
            // which the outer catch reports.
            System.Deployment.Application.ApplicationDeployment ad = System.Deployment.Application.ApplicationDeployment.CurrentDeployment;

            try
            {
                info = ad.CheckForDetailedUpdate();
            }
            catch (System.Deployment.Application.DeploymentDownloadException dde)
            {
                MessageBox.Show(Misc.s314 + " " + dde.Message, caption: Misc.s022, buttons: MessageBoxButtons.OK);
                return;
            }
            catch (System.Deployment.Application.InvalidDeploymentException ide)
            {
                MessageBox.Show(Misc.s314 + " " + ide.Message, caption: Misc.s022, buttons: MessageBoxButtons.OK);
                return;
            }
            catch (InvalidOperationException ioe)
            {
                MessageBox.Show(Misc.s314 + " " + ioe.Message, caption: Misc.s022, buttons: MessageBoxButtons.OK);
                return;
            }

            SetWaitCursor(false);



            if (info.UpdateAvailable)
            {
                bool doUpdate = true;

                // An optional update asks first; a required one only informs the user and then
                // installs.
                if (!info.IsUpdateRequired)
                {
                    DialogResult dr = MessageBox.Show(text: Misc.s315, caption: Misc.s316, buttons: MessageBoxButtons.OKCancel);
                    if (DialogResult.OK != dr)
                        doUpdate = false;
                }
                else
                {
                    // Display a message that the app MUST reboot. Display the minimum required version.
                    MessageBox.Show("This application has detected a mandatory update from your current " +
                        "version to version " + info.MinimumRequiredVersion.ToString() +
                        ". The application will now install the update and restart.",
                        "Update Available", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }

                if (doUpdate)
                {
                    MainForm.StatusLabel.Text = Misc.s317;
                    RefreshStatus();

                    MainForm.SetWaitCursor(true);
                    try
                    {
                        // Installs the update, then restarts the application.
                        ad.Update();
                        MessageBox.Show(Misc.s317);
                        Application.Restart();
                    }
                    catch (System.Deployment.Application.DeploymentDownloadException dde)
                    {
                        MessageBox.Show(Misc.s314 + " " + dde.Message, caption: Misc.s022, buttons: MessageBoxButtons.OK);
                        return;
                    }

                }
            }
            else
            {
                MessageBox.Show(Misc.s319);
            }
        }
            catch (System.Deployment.Application.InvalidDeploymentException)
            {
                MessageBox.Show(Misc.s320);
            }
            finally
            {
                // Clears the wait cursor on every path, including the early returns.
                SetWaitCursor(false);
            }
        }

        private void sprawdźDostępnośćAktualizacjiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CheckForUpdatesThroughWebClient();
        }

        /// <summary>
        /// Deletes old copies, then downloads two text files from the configured UpdateBaseAddress
        /// into the user's documents folder. It offers an update only if the published version is
        /// newer than this assembly's.
        /// </summary>
        private void CheckForUpdatesThroughWebClient()
        {
                      
            string netVersionString = string.Empty;
            string releseInfoText = string.Empty;
            string updLink = string.Empty;

            System.Net.WebClient webClient = new System.Net.WebClient();
            string update_marker_file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), 
                "patrol_master_update_status.rcpupdate");

            string update_relinfo_file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                "patrol_master_release_infop.rcpupdate");
            
            try
            {
                // Old copies may be missing or locked, and any error here is ignored.
                File.Delete(update_marker_file);
                File.Delete(update_relinfo_file);
            }
            catch { }
                //usuwamy
            try
            { 
                //pobieranie danych
                webClient.DownloadFile(Properties.Settings.Default.UpdateBaseAddress + "PatrolMasterUpdateStatus.txt", update_marker_file);
                webClient.DownloadFile(Properties.Settings.Default.UpdateBaseAddress + "PatrolMasterReleaseInfo.txt", update_relinfo_file); 
            }
            catch
            {
                // Any download failure ends the check with a message.
                MessageBox.Show(Misc.s483);
                return;
            }

            // A version and link come only from a downloaded marker file; the release notes are
            // read alongside it.
            if (File.Exists(update_marker_file)) //pobrano plik
            {
                netVersionString = GetNewestVersionFromMarkerFile(update_marker_file, out updLink);
                releseInfoText = GetReleaseInfoTxt(update_relinfo_file);
            }

            string currentVersionString = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                      

            // A published version no newer than this one offers no update.
            if (new Version(currentVersionString) >= new Version(netVersionString))
            {
                MessageBox.Show(Misc.s484);
                return;
            }
                       

            // Passes both versions, the download link and the release notes to the update window.
            Forms.UpdateAvailableForm myAvailableUpdateForm = new UpdateAvailableForm(currentVersionString, 
                netVersionString, updLink, releseInfoText);
            myAvailableUpdateForm.ShowDialog();

                       
            
        }

        private string GetReleaseInfoTxt(string update_relinfo_file)
        {
            // Read with the system's default ANSI encoding.
            string releaseInfo = File.ReadAllText(update_relinfo_file, Encoding.Default);
            return releaseInfo;
        }

        private string GetNewestVersionFromMarkerFile(string update_marker_file, out string updLink)
        {

           

            // The marker file needs at least three lines. The version is what follows the first
            // eight characters of the first line, and the link is what follows the first fourteen
            // characters of the third; the second line is not read.
            string[] markerFileLinesArray = File.ReadAllLines(update_marker_file);
            updLink = markerFileLinesArray[2].Substring(14);

            return markerFileLinesArray[0].Substring(8);
        }

        internal static bool IsUnknown(string cCode)
        {
            
            // A code with no row in Cards, or whose row has type 99, counts as unknown.
            RGTDataSet.CardsRow CardRow = rGTDataSet.Cards.FindByCardCode(cCode);

            if (CardRow == null)
                return true;
            if (CardRow.CardType == 99)
                return true;

            return false;
        }

        private void toolStripButton1_Click_2(object sender, EventArgs e)
        {
            // pkOrGuards is set before ShowDocument creates the Cards document; if the tab is
            // already open, it is only reselected.
            pkOrGuards = "SpecialCards";
            documentsContainer1.ShowDocument(typeof(Cards), Misc.s321);
        }

        private void toolStripButton2_Click_1(object sender, EventArgs e)
        {
            pkOrGuards = "UnknownCards";
            documentsContainer1.ShowDocument(typeof(Cards), Misc.s339);
        }
        
        private void dodajKartęSpecjalnąToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddCard(Misc.s360, "SpecialCards");
        }

        /// <summary>
        /// Adds a card of the given kind.
        /// </summary>
        private void AddCard(string caption, string cardKind)
        {
            try
            {
                AddNewCard newCard = new AddNewCard(caption, cardKind, this._cardsAdapter, rGTDataSet);
                if (newCard.ShowDialog() == DialogResult.OK)
                {
                    ControlPointDataLayer cpdl = new ControlPointDataLayer();
                    cpdl.DbCon = GetDatabaseConnection();
                    cpdl.AddControlPoint(newCard.EditedRecord);

                    // Reloading from the file makes the new row visible to the tree and windows
                    // refreshed next.
                    UnloadData();
                    FillDataSets();

                    UpdateTreeView();
                    RefreshWindows();

                }
            }
            catch (PatrolNotConnectedException)
            {
            
            }
        }

        private void usuńKartęSpecjalnąToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            TreeNode tNode = treeView1.SelectedNode;
            // The selected tree node must carry the card's CardsRow in its Tag.
            RGTDataSet.CardsRow cRow = (RGTDataSet.CardsRow)treeView1.SelectedNode.Tag;
            string cCode = cRow.CardCode;


            this.DeleteSpecialCard(cCode);

                    UpdateTreeView();
                    RefreshWindows();
        }

        /// <summary>
        /// Deletes a special card only if no EventsHistory row uses its code; otherwise the count
        /// is shown and nothing is deleted.
        /// </summary>
        private void DeleteSpecialCard(string cCode)
        {
            

            OleDbConnection dbCon;

            try
            {
                dbCon = GetDatabaseConnection();
                if (dbCon.State != ConnectionState.Open)
                    dbCon.Open();
                OleDbCommand checkCommand = new OleDbCommand("SELECT COUNT(CardCode) From EventsHistory WHERE CardCode=?", dbCon);
                // A null code is sent as an empty string.
                checkCommand.Parameters.AddWithValue("@CCODE", (object)cCode ?? string.Empty);

                int eventsHistoryCount = (int)checkCommand.ExecuteScalar();

                if (eventsHistoryCount > 0)
                {
                    throw new EventsExistException(eventsHistoryCount);
                }

                OleDbCommand delSpecialCard = new OleDbCommand("Delete from " + "Cards" + " where CardCode=?", dbCon);
                delSpecialCard.Parameters.AddWithValue("@CCODE", (object)cCode ?? string.Empty);

                delSpecialCard.ExecuteNonQuery();

                // The loaded row is removed too, so the tree refresh that follows drops the card
                // without a reload.
                rGTDataSet.Cards.RemoveCardsRow(rGTDataSet.Cards.FindByCardCode(cCode));
                

            }
            catch (OleDbException ex)
            {
                int ecode = ex.ErrorCode;

                // This one error code gets a localized warning; any other shows the provider's
                // message.
                if (ecode == -2147467259)
                {
                    MessageBox.Show(Misc.s361, Misc.s022, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                }
                else
                    MessageBox.Show(ex.Message);
            }
            catch (EventsExistException ex)
            {
                string stMsg = string.Format(Misc.s362, ex.EventCount);
                MessageBox.Show(stMsg, Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
        }

        private void one_guardMenuStrip_Opening(object sender, CancelEventArgs e)
        {

        }

        private void usuńKartęSpecjalnąToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RGTDataSet.CardsRow cRow = (RGTDataSet.CardsRow)treeView1.SelectedNode.Tag;

            try
            {
                // Opens the card in edit mode. The code box is read-only, so newCard.CardCode is
                // still the row's code.
                AddNewCard newCard = new AddNewCard(Misc.s327, "SpecialCards", cRow);
                if (newCard.ShowDialog() == DialogResult.OK)
                {
                    // A change record is written before the card is updated, with the old values
                    // from the loaded row and the new ones from the dialog.
                    InsChangeRecord(GetDatabaseConnection(), cRow.CardCode,cRow.Description_Line_1, cRow.Description_Line_2,
                        newCard.Description1, newCard.Description2, cRow.Comment1, cRow.Comment2,
                        cRow.Comment3, cRow.Comment4, cRow.Photo, cRow.CardType, newCard.Comment1,
                        newCard.Comment2, newCard.Comment3, newCard.Comment4, newCard.Photo, newCard.CardType);



                    // The new values are written along with the current time.
                    UpdateCardDataInDB(newCard.CardCode, newCard.Description1, newCard.Description2, newCard.Comment1, newCard.Comment2,
                        newCard.Comment3, newCard.Comment4, newCard.Photo, newCard.CardType, DateTime.Now);

                    UnloadData();
                    FillDataSets();

                    UpdateTreeView();
                    RefreshWindows();

                }
            }
            catch (PatrolNotConnectedException)
            {
                
            }
        }

        private void przypiszTypNieznanejKartyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Lets the user give an unknown card a type from the unknown-card list. The card is
            // updated first, then the change is recorded. The row's photo is passed as both the
            // old and the new photo, since UpdateCardData does not write the photo.
            RGTDataSet.CardsRow cRow = (RGTDataSet.CardsRow)treeView1.SelectedNode.Tag;
            
            try
            {
                AddNewCard newCard = new AddNewCard(Misc.s332, "UnknownCards", cRow);
                if (newCard.ShowDialog() == DialogResult.OK)
                {
                    UpdateCardData(cRow.CardCode, newCard.CardType, newCard.Description1, newCard.Description2,
                        newCard.Comment1, newCard.Comment2, newCard.Comment3, newCard.Comment4);

                    InsChangeRecord(GetDatabaseConnection(), cRow.CardCode, cRow.Description_Line_1, cRow.Description_Line_2,
                    newCard.Description1, newCard.Description2, cRow.Comment1, cRow.Comment2, cRow.Comment3, cRow.Comment4, cRow.Photo, cRow.CardType,
                    newCard.Comment1, newCard.Comment2, newCard.Comment3, newCard.Comment4, cRow.Photo, newCard.CardType);


                    UnloadData();
                    FillDataSets();

                    UpdateEventsHistory();

                    UpdateTreeView();

                    RefreshWindows();

                }
            }
            catch (PatrolNotConnectedException)
            {
                
            }
        }

        private void UpdateCardData(string cCode, short CrdType, string crdDescription1, string crdDescription2, 
            string comment1, string comment2, string comment3,
             string comment4)
        {
            OleDbConnection dbCon = GetDatabaseConnection();
            if (dbCon.State != ConnectionState.Open)
                dbCon.Open();

            // OleDb binds parameters by position, not by name, so the Add calls must follow the
            // placeholder order in the SQL: type, both description lines, comments 1 to 4, then
            // the code. The photo is not touched.
            OleDbCommand updCmd = new OleDbCommand("UPDATE Cards Set CardType=@CrdType," + 
                " Description_Line_1=@DESCRLn1, Description_Line_2=@DESCRLn2, Comment1=@COM1, Comment2=@COM2, Comment3=@COM3," + 
                " Comment4=@COM4 WHERE CardCode=@CCODE", dbCon);
            // The short type is sent typed as Char.
            updCmd.Parameters.Add("@CrdType", OleDbType.Char).Value = CrdType;
            updCmd.Parameters.Add("@DESCRLn1", OleDbType.Char).Value = crdDescription1;
            updCmd.Parameters.Add("@DESCRLn2", OleDbType.Char).Value = crdDescription2;
            updCmd.Parameters.Add("@COM1", OleDbType.Char).Value = comment1;
            updCmd.Parameters.Add("@COM2", OleDbType.Char).Value = comment2;
            updCmd.Parameters.Add("@COM3", OleDbType.Char).Value = comment3;
            updCmd.Parameters.Add("@COM4", OleDbType.Char).Value = comment4;
            updCmd.Parameters.Add("@CCODE", OleDbType.Char).Value = cCode;

            updCmd.ExecuteNonQuery();

        }

        private void usuńNieznanąKartęToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode tNode = treeView1.SelectedNode;
            RGTDataSet.CardsRow cRow = (RGTDataSet.CardsRow)treeView1.SelectedNode.Tag;
            string cCode = cRow.CardCode;
            this.DeleteUnknownCard(cCode);

            UpdateTreeView();
            RefreshWindows();
        }

        /// <summary>
        /// Unlike a special card, an unknown card with events can still be deleted. The event count
        /// is shown and the user must confirm with OK; Cancel leaves the card in place.
        /// </summary>
        private void DeleteUnknownCard(string cCode)
        {

            OleDbConnection dbCon;

            try
            {


                dbCon = GetDatabaseConnection();
                if (dbCon.State != ConnectionState.Open)
                    dbCon.Open();
                OleDbCommand checkCommand = new OleDbCommand("SELECT COUNT(CardCode) From EventsHistory WHERE CardCode=?", dbCon);
                checkCommand.Parameters.AddWithValue("@CCODE", (object)cCode ?? string.Empty);

                int eventsHistoryCount = (int)checkCommand.ExecuteScalar();

                if (eventsHistoryCount > 0)
                {
                    string messge = string.Format(Misc.s369, eventsHistoryCount);
                    if (MessageBox.Show(messge, Misc.s245, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                        return;
                }

                OleDbCommand dbCom = new OleDbCommand("Delete from " + "Cards" + " where CardCode=?", dbCon);
                dbCom.Parameters.AddWithValue("@CCODE", (object)cCode ?? string.Empty);

                dbCom.ExecuteNonQuery();

                rGTDataSet.Cards.RemoveCardsRow(rGTDataSet.Cards.FindByCardCode(cCode));
            }
            catch (OleDbException ex)
            {

                int ecode = ex.ErrorCode;
                if (ecode == -2147467259)
                {
                    MessageBox.Show(Misc.s366, Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                    MessageBox.Show(ex.Message);

            }
            catch (EventsExistException ex)
            {
                string stMsg = string.Format(Misc.s367, ex.EventCount);
                MessageBox.Show(stMsg, Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void kartySpecjalneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pkOrGuards = "SpecialCards";
            documentsContainer1.ShowDocument(typeof(Cards), Misc.s321);
        }

        private void kartyNieznaneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pkOrGuards = "UnknownCards";
            documentsContainer1.ShowDocument(typeof(Cards), Misc.s339);
        }

        /// <summary>
        /// Exports Cards, CardTypes, Tours, ToursVisits, Readers and Operators into one DataSet and
        /// writes it as XML with its schema, so a reader can rebuild the column types. A progress
        /// window steps through fixed percentages with half-second pauses.
        /// </summary>
        private void eksportujUstawieniaSystemuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.SaveFileDialog saveDlg = new SaveFileDialog();
            saveDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            saveDlg.Filter = Misc.s371;
            saveDlg.Title = Misc.s372;

            PatrolMaster3TaskProgress tProgress;
            if (saveDlg.ShowDialog() == DialogResult.OK)
            {
                tProgress = new PatrolMaster3TaskProgress(
                   Misc.s389, Misc.s066,
                BackgroundTask.OTHER_LONG_TASK);
                tProgress.Show();

                DataSet dSet = new DataSet();

                OleDbConnection dbCon = GetDatabaseConnection();
                if (dbCon.State != ConnectionState.Open)
                    dbCon.Open();
                

                string sql = "SELECT * FROM Cards";
                OleDbDataAdapter oleDA;
                oleDA = new OleDbDataAdapter(sql, dbCon);
                tProgress.RefreshProgress(0);
                tProgress.RefreshMessage(Misc.s390);

                oleDA.Fill(dSet, "Cards");
                oleDA.Dispose();

                sql = "SELECT * FROM CardTypes";
                oleDA = new OleDbDataAdapter(sql, dbCon);
                oleDA.Fill(dSet, "CardTypes");
                oleDA.Dispose();

                sql = "SELECT * FROM Tours";
                oleDA = new OleDbDataAdapter(sql, dbCon);
                Thread.Sleep(500);
                tProgress.RefreshProgress(30);
                tProgress.RefreshMessage(Misc.s391);
                
                oleDA.Fill(dSet, "Tours");
                oleDA.Dispose();

                sql = "SELECT * FROM ToursVisits";
                oleDA = new OleDbDataAdapter(sql, dbCon);
                oleDA.Fill(dSet, "ToursVisits");
                oleDA.Dispose();

                sql = "SELECT * FROM Readers";
                oleDA = new OleDbDataAdapter(sql, dbCon);
                Thread.Sleep(500);
                tProgress.RefreshProgress(60);
                tProgress.RefreshMessage(Misc.s392);
                
                oleDA.Fill(dSet, "Readers");
                oleDA.Dispose();

                sql = "SELECT * FROM Operators";
                oleDA = new OleDbDataAdapter(sql, dbCon);
                tProgress.RefreshProgress(80);
                Thread.Sleep(500);
                tProgress.RefreshMessage(Misc.s393);
                
                oleDA.Fill(dSet, "Operators");
                oleDA.Dispose();

                Thread.Sleep(500);
                tProgress.RefreshProgress(90);
                tProgress.RefreshMessage(Misc.s394);
                
                dSet.WriteXml(saveDlg.FileName, XmlWriteMode.WriteSchema);

                tProgress.RefreshProgress(100);
                Thread.Sleep(500);
                tProgress.Close();
                tProgress.Dispose();
                

                MessageBox.Show(Misc.s395, Misc.s066, MessageBoxButtons.OK);
                dSet.Dispose();

            }


        }
	}




}
