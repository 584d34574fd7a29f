/*
 * Shows one kind of card record from the Cards table as a grid plus a detail panel, with the kind
 * taken from MainForm.pkOrGuards when the control loads. Cards_Load copies that mode into the
 * pkOrGuards field, fills rGTDataSet1 by card type, applies operator permissions and moves the
 * detail controls; later handlers branch on the field to choose captions, report settings and
 * widths. Adding and editing go through an AddNewCard dialog, write to the database through
 * MainForm or a data layer, then reload MainForm's shared data and refresh windows. Comment boxes
 * write their own column straight to the database, and hex card codes are shown as 13-digit
 * decimals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using PatrolMaster3.DataLayer;
using PatrolMaster3.Strings;
using PatrolMaster3.RGTDataSetTableAdapters;

namespace PatrolMaster3
{
public partial class Cards : UserControl
{
	public RGTDataSetTableAdapters.CardsTableAdapter myAdapter = new RGTDataSetTableAdapters.CardsTableAdapter();

	public Cards()
	{
		// Builds the child controls and bindings only; pkOrGuards is still unset until Cards_Load
		// runs.
		InitializeComponent();
	}


	/// <summary>
	/// Validate pushes the focused control's text into its binding and EndEdit commits the current
	/// row; Update is then given MainForm's shared Cards table, not rGTDataSet1, which is the table
	/// this control's grid shows.
	/// </summary>
	private void cardsBindingNavigatorSaveItem_Click(object sender, System.EventArgs e)
	{
		this.Validate();
		cardsBindingSource.EndEdit();
		cardsTableAdapter.Update(MainForm.rGTDataSet.Cards);
	}

	/// <summary>
	/// Find matches the CardCode column exactly; moving Position makes the grid and every bound
	/// text box follow the found row.
	/// </summary>
	public void LocateRecord(string CCode)
	{
		int index = cardsBindingNavigator.BindingSource.Find("CardCode", CCode);
		cardsBindingNavigator.BindingSource.Position = index;
	}

	/// <summary>
	/// Caption and question depend on the mode; any mode other than the three named ones,
	/// UnknownCards included, gets the last pair.
	/// </summary>
	private void bindingNavigatorDeleteItem_Click(object sender, System.EventArgs e)
	{
		string caption, question;
		if (pkOrGuards == "Guards")
		{
			caption = Misc.s108;
			question = Misc.s109;
		}
		else
			if (pkOrGuards == "Checkpoints")
		{
			caption = Misc.s110;
			question = Misc.s111;
		}
		else
			if (pkOrGuards == "SpecialCards")
		{
			caption = Misc.s323;
			question = Misc.s324;
		}
		else
		{
			caption = Misc.s329;
			question = Misc.s330;
		}

		DialogResult drslt;
		drslt = MessageBox.Show(question, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		if (drslt == DialogResult.Yes)
		{
			// The Count check makes an empty list a no-op. Only the local row is removed; this
			// method issues no database command.
			if (cardsBindingNavigator.BindingSource.Count > 0) cardsBindingNavigator.BindingSource.RemoveCurrent();
		}
	}

	/// <summary>
	/// For Guards, Checkpoints and SpecialCards the button opens an AddNewCard dialog to create a
	/// card; in UnknownCards mode the same button edits the current row instead, which is why
	/// Cards_Load gates it with the edit permission.
	/// </summary>
	private void bindingNavigatorAddNewItem_Click(object sender, System.EventArgs e)
	{
		String caption;
		if (pkOrGuards == "Guards")
		{
			caption = Misc.s112;
		}
		else
			if (pkOrGuards == "Checkpoints")
		{
			caption = Misc.s113;
		}
		else
			if (pkOrGuards == "SpecialCards")
		{
			caption = Misc.s325;
		}
		else
		{
			caption = Misc.s331;
		}

		if (pkOrGuards != "UnknownCards")
		{

			// The dialog receives this control's adapter and dataset along with the mode.
			AddNewCard ancForm = new AddNewCard(caption, pkOrGuards, cardsTableAdapter, rGTDataSet1);

			DialogResult result = ancForm.ShowDialog();
			if (result == DialogResult.OK)
			{
				// An OK result with no EditedRecord saves nothing.
				if (ancForm.EditedRecord != null)
				{
					// The new record is written through ControlPointDataLayer on MainForm's shared
					// connection.
					ControlPointDataLayer cpDataLayer = new ControlPointDataLayer();
					cpDataLayer.DbCon = MainForm.GetDatabaseConnection();
					cpDataLayer.AddControlPoint(ancForm.EditedRecord);

					// Unloads and refills MainForm's shared data before refreshing windows and the
					// tree, so every open view shows the new card.
					MainForm.UnloadAllData();
					MainForm.FillDataSets();
					MainForm.RefreshWindows();
					MainForm.UpdateTreeView();
				}
			}
		}
		else if (MainForm.GetUnknownCardsCount() > 0)
		{
			// Editing starts only when MainForm reports at least one unknown card.
			UpdateCurrentRow(cardsDataGridView);
		}
	}

	/// <summary>
	/// Same steps as cardsBindingNavigatorSaveItem_Click, but commits rGTDataSet1.Cards, the table
	/// behind this control's grid and text boxes.
	/// </summary>
	private void cardsBindingNavigatorSaveItem_Click_1(object sender, System.EventArgs e)
	{
		this.Validate();
		cardsBindingSource.EndEdit();
		cardsTableAdapter.Update(rGTDataSet1.Cards);
	}

	/// <summary>
	/// Identical to cardsBindingNavigatorSaveItem_Click_1.
	/// </summary>
	private void cardsBindingNavigatorSaveItem_Click_2(object sender, System.EventArgs e)
	{
		this.Validate();
		cardsBindingSource.EndEdit();
		cardsTableAdapter.Update(rGTDataSet1.Cards);
	}

	/// <summary>
	/// Uses Fill, not FillByCardType, so the mode's card type is not passed; any error is only
	/// shown in a message box.
	/// </summary>
	private void fillToolStripButton_Click(object sender, System.EventArgs e)
	{
		try
		{
			cardsTableAdapter.Fill(rGTDataSet1.Cards);
		}
		catch (System.Exception ex)
		{
			System.Windows.Forms.MessageBox.Show(ex.Message);
		}
	}


	/// <summary>
	/// Setup order matters: the field and the data are set first, then the read-only flags and
	/// Format handlers, then the report settings, which read the field. Only OleDbException is
	/// caught; any other exception leaves the handler.
	/// </summary>
	private void Cards_Load(object sender, System.EventArgs e)
	{
		try
		{
			OleDbConnection myConnection = MainForm.GetDatabaseConnection();
			// Opens the shared connection only when needed and leaves it open for the loading
			// adapter.
			if (myConnection.State != ConnectionState.Open) myConnection.Open();
			RGTDataSetTableAdapters.CardsTableAdapter loadCardsTAdapter = new RGTDataSetTableAdapters.CardsTableAdapter();
			loadCardsTAdapter.Connection = myConnection;
			// Mono's Binding drops the designer's formattingEnabled, so a Format error stops the list.
			photoPictureBox.DataBindings[0].FormattingEnabled = cardCodeTextBox.DataBindings[0].FormattingEnabled = true;
			//checking an origin of call

			if (MainForm.pkOrGuards == "Guards")
			{
				// Later handlers read this field, not MainForm.pkOrGuards, so each instance keeps
				// the mode it had at load.
				pkOrGuards = "Guards";
				bindingNavigatorAddNewItem.Text = Misc.s114;
				// The add and print buttons are enabled only when the operator's permissions
				// contain the matching command.
				bindingNavigatorAddNewItem.Enabled = Permissions.ContainsCommand(MainForm.GetOperatorPermissions(), PermisionsConsts.View_Guards_Add);
				cardsPrintReportBtn.Enabled = Permissions.ContainsCommand(MainForm.GetOperatorPermissions(), PermisionsConsts.View_Guards_PrintReport);
				loadCardsTAdapter.FillByCardType(rGTDataSet1.Cards, (int)MainForm.CardTypes.GUARD);
				// Guards keep the designer's layout with a 131-pixel-wide photo.
				photoPictureBox.Width = 131;

				descriptionLine1Label.Text = Misc.s288;
				descriptionLine2Label.Text = Misc.s289;

				cardsDataGridView.Columns[1].HeaderText = Misc.s125;
				cardsDataGridView.Columns[2].HeaderText = Misc.s126;
			}
			else if (MainForm.pkOrGuards == "Checkpoints")
			{
				pkOrGuards = "Checkpoints";
				bindingNavigatorAddNewItem.Text = Misc.s115;
				bindingNavigatorAddNewItem.Enabled = Permissions.ContainsCommand(MainForm.GetOperatorPermissions(), PermisionsConsts.View_Checkpoints_Add);
				cardsPrintReportBtn.Enabled = Permissions.ContainsCommand(MainForm.GetOperatorPermissions(), PermisionsConsts.View_Checkpoints_PrintReport);
				loadCardsTAdapter.FillByCardType(rGTDataSet1.Cards, (int)MainForm.CardTypes.CHECKPOINT);
				// Checkpoints get a 262-pixel-wide photo, so labels move to x=268 and text boxes
				// to x=365, 97 pixels further right.
				photoPictureBox.Width = 262;

				cardCodeLabel.Location = new System.Drawing.Point(268, 21);
				descriptionLine1Label.Location = new System.Drawing.Point(268, 47);
				descriptionLine2Label.Location = new System.Drawing.Point(268, 73);
				comment1Label.Location = new System.Drawing.Point(268, 99);
				comment2Label.Location = new System.Drawing.Point(268, 125);
				comment3Label.Location = new System.Drawing.Point(268, 151);
				comment4Label.Location = new System.Drawing.Point(268, 176);

				cardCodeTextBox.Location = new System.Drawing.Point(365, 21);
				description_Line_1TextBox.Location = new System.Drawing.Point(365, 47);
				description_Line_2TextBox.Location = new System.Drawing.Point(365, 73);
				comment1TextBox.Location = new System.Drawing.Point(365, 99);
				comment2TextBox.Location = new System.Drawing.Point(365, 125);
				comment3TextBox.Location = new System.Drawing.Point(365, 151);
				comment4TextBox.Location = new System.Drawing.Point(365, 176);

				// Puts the photo button under the wider picture.
				button1.Location = new System.Drawing.Point(179, 194);

			}
			else if (MainForm.pkOrGuards == "SpecialCards")
			{
				pkOrGuards = "SpecialCards";
				bindingNavigatorAddNewItem.Text = Misc.s326;
				bindingNavigatorAddNewItem.Enabled = Permissions.ContainsCommand(MainForm.GetOperatorPermissions(), PermisionsConsts.View_SpecialCards_Add);
				cardsPrintReportBtn.Enabled = Permissions.ContainsCommand(MainForm.GetOperatorPermissions(), PermisionsConsts.View_SpecialCards_PrintReport);
				loadCardsTAdapter.FillByCardType(rGTDataSet1.Cards, (int)MainForm.CardTypes.MASTER_GUARD);
				// Special cards have no photo, so labels move to x=68 and boxes to x=165, keeping
				// the same 97-pixel gap.
				photoPictureBox.Visible = false;
				photoLabel.Visible = false;

				cardCodeLabel.Location = new System.Drawing.Point(68, 21);
				descriptionLine1Label.Location = new System.Drawing.Point(68, 47);
				descriptionLine2Label.Location = new System.Drawing.Point(68, 73);
				comment1Label.Location = new System.Drawing.Point(68, 99);
				comment2Label.Location = new System.Drawing.Point(68, 125);
				comment3Label.Location = new System.Drawing.Point(68, 151);
				comment4Label.Location = new System.Drawing.Point(68, 176);

				cardCodeTextBox.Location = new System.Drawing.Point(165, 21);
				description_Line_1TextBox.Location = new System.Drawing.Point(165, 47);
				description_Line_2TextBox.Location = new System.Drawing.Point(165, 73);
				comment1TextBox.Location = new System.Drawing.Point(165, 99);
				comment2TextBox.Location = new System.Drawing.Point(165, 125);
				comment3TextBox.Location = new System.Drawing.Point(165, 151);
				comment4TextBox.Location = new System.Drawing.Point(165, 176);

				button1.Visible = false;
			}
			else if (MainForm.pkOrGuards == "UnknownCards")
			{
				pkOrGuards = "UnknownCards";
				bindingNavigatorAddNewItem.Text = Misc.s358;
				// This mode gates the add button with the edit permission, since
				// bindingNavigatorAddNewItem_Click edits the current row here.
				bindingNavigatorAddNewItem.Enabled = Permissions.ContainsCommand(MainForm.GetOperatorPermissions(), PermisionsConsts.View_UnknownCards_Edit);
				cardsPrintReportBtn.Enabled = Permissions.ContainsCommand(MainForm.GetOperatorPermissions(), PermisionsConsts.View_UnknownCards_PrintReport);
				// Unknown cards are loaded by the literal card type 99, the same value
				// FillDataSets passes.
				loadCardsTAdapter.FillByCardType(rGTDataSet1.Cards, 99);
				photoPictureBox.Visible = false;
				photoLabel.Visible = false;
				// label2 is also hidden up front, and RefreshPictureInfo keeps it hidden in this
				// mode.
				label2.Visible = false;

				cardCodeLabel.Location = new System.Drawing.Point(68, 21);
				descriptionLine1Label.Location = new System.Drawing.Point(68, 47);
				descriptionLine2Label.Location = new System.Drawing.Point(68, 73);
				comment1Label.Location = new System.Drawing.Point(68, 99);
				comment2Label.Location = new System.Drawing.Point(68, 125);
				comment3Label.Location = new System.Drawing.Point(68, 151);
				comment4Label.Location = new System.Drawing.Point(68, 176);

				cardCodeTextBox.Location = new System.Drawing.Point(165, 21);
				description_Line_1TextBox.Location = new System.Drawing.Point(165, 47);
				description_Line_2TextBox.Location = new System.Drawing.Point(165, 73);
				comment1TextBox.Location = new System.Drawing.Point(165, 99);
				comment2TextBox.Location = new System.Drawing.Point(165, 125);
				comment3TextBox.Location = new System.Drawing.Point(165, 151);
				comment4TextBox.Location = new System.Drawing.Point(165, 176);

				button1.Visible = false;
			}

			// These steps run for every mode. When no branch matched, the field keeps its old
			// value and no rows are loaded. Read-only boxes are repainted with window colours so
			// they do not look disabled.
			cardCodeTextBox.ReadOnly = true;
			cardCodeTextBox.BackColor = System.Drawing.SystemColors.Window;
			cardCodeTextBox.ForeColor = System.Drawing.SystemColors.WindowText;

			description_Line_1TextBox.ReadOnly = true;
			description_Line_1TextBox.BackColor = System.Drawing.SystemColors.Window;
			description_Line_1TextBox.ForeColor = System.Drawing.SystemColors.WindowText;

			description_Line_2TextBox.ReadOnly = true;
			description_Line_2TextBox.BackColor = System.Drawing.SystemColors.Window;
			description_Line_2TextBox.ForeColor = System.Drawing.SystemColors.WindowText;

			// Converts values only on display; the boxes are read-only, so no Parse handler is
			// needed.
			cardCodeTextBox.DataBindings[0].Format += CardCodeToDecimalString;
			photoPictureBox.DataBindings[0].Format += PictureConvert;

			// Preparing report

			PrepareHeadersAndColumns();

			// UnknownCards gets no report set-up from MainForm and keeps the values
			// PrepareHeadersAndColumns left.
			if (MainForm.pkOrGuards == "Checkpoints")
			{
				MainForm.SetCheckPointsReport(dataGridViewPrint1);
			}
			else if (MainForm.pkOrGuards == "Guards")
			{
				MainForm.SetGuardsReport(dataGridViewPrint1);
			}
			else if (MainForm.pkOrGuards == "SpecialCards")
			{
				MainForm.SetSpecialCardsReport(dataGridViewPrint1);
			}
		}
		catch (OleDbException)
		{
			// A database error during load shows a warning instead of closing the control.
			System.Windows.Forms.MessageBox.Show(Misc.s116, Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
	}

	/// <summary>
	/// Card codes are hex strings; this shows them as decimal, padded to 13 digits. Example: "1A"
	/// becomes 26 and then "0000000000026". PadLeft never shortens, so longer numbers show in full.
	/// </summary>
	void CardCodeToDecimalString(object sender, ConvertEventArgs e)
	{
		if (e.DesiredType == typeof(string))
		{
			e.Value = Convert.ToInt64((string)e.Value, 16).ToString().PadLeft(13, '0');
		}

	}

	/// <summary>
	/// Format handler for the photo binding: it decodes the byte array and sets
	/// photoPictureBox.Image directly. DBNull or null clears the box, while an array of one byte or
	/// less sets nothing, so the box keeps its current image. In each case RefreshPictureInfo then
	/// updates the no-photo label and the button.
	/// </summary>
	void PictureConvert(object sender, ConvertEventArgs e)
	{
		byte[] byImage = null;
		System.Drawing.Image image = null;
		if (e.Value != DBNull.Value && e.Value != null)
		{
			byImage = (byte[])e.Value;
			// The stream stays open while its image is shown.
			MemoryStream sReader = new MemoryStream(byImage, 0, byImage.Length);
			{
				if (byImage.Length > 1)
				{
					// есть фотка
					sReader.Write(byImage, 0, byImage.Length);
					// Write leaves the position at the end of the buffer, and FromStream must read
					// from the start.
					sReader.Position = 0;
					image = System.Drawing.Image.FromStream(sReader);
					photoPictureBox.Image = image;
				}
			}
		}
		else
		{
			photoPictureBox.Image = null;
		}
		RefreshPictureInfo();
	}

	/// <summary>
	/// Like the other save handlers, but first points cardsTableAdapter at MainForm's shared
	/// connection, opening it if needed.
	/// </summary>
	private void cardsBindingNavigatorSaveItem_Click_3(object sender, System.EventArgs e)
	{
		this.Validate();
		cardsBindingSource.EndEdit();
		OleDbConnection myConnection = MainForm.GetDatabaseConnection();
		if (myConnection.State != ConnectionState.Open) myConnection.Open();
		cardsTableAdapter.Connection = myConnection;
		cardsTableAdapter.Update(rGTDataSet1.Cards);
	}


	/// <summary>
	/// Uses different captions from bindingNavigatorDeleteItem_Click for Guards and Checkpoints.
	/// After confirmation the card is removed from MainForm's shared dataset as well as from this
	/// view, and the tree is refreshed.
	/// </summary>
	private void bindingNavigatorDeleteItem_Click_1(object sender, System.EventArgs e)
	{
		string caption, question;
		if (pkOrGuards == "Guards")
		{
			caption = Misc.s117;
			question = Misc.s118;
		}
		else
			if (pkOrGuards == "Checkpoints")
		{
			caption = Misc.s119;
			question = Misc.s120;
		}
		else
			if (pkOrGuards == "SpecialCards")
		{
			caption = Misc.s323;
			question = Misc.s324;
		}
		else
		{
			caption = Misc.s329;
			question = Misc.s330;
		}

		DialogResult drslt;
		drslt = MessageBox.Show(question, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		if (drslt == DialogResult.Yes)
		{
			if (cardsBindingNavigator.BindingSource.Count > 0)
			{
				DataRowView rv = (DataRowView)(cardsBindingNavigator.BindingSource.Current);
				RGTDataSet.CardsRow card = (RGTDataSet.CardsRow)rv.Row;
				// The code is read before RemoveCurrent, because after removal the row is deleted
				// and its fields can no longer be read.
				var code = card.CardCode;
				// Another window may have removed it from the shared dataset already.
				RGTDataSet.CardsRow shared = MainForm.rGTDataSet.Cards.FindByCardCode(code);
				if (shared != null) MainForm.rGTDataSet.Cards.RemoveCardsRow(shared);
				// Marks the local row deleted; this method issues no database command itself.
				cardsBindingNavigator.BindingSource.RemoveCurrent();
				MainForm.UpdateTreeView();
			}
		}
	}

	private void Cards_Leave(object sender, System.EventArgs e)
	{
	}

	private void cardsDataGridView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		// Clicks equals 2 on the second press of a double click, which opens the editor for the
		// current row.
		if (e.Clicks == 2)
		{
			UpdateCurrentRow((System.Windows.Forms.DataGridView)sender);
		}
	}

	/// <summary>
	/// Gets the CardsRow behind the grid's current row and checks that it still exists in
	/// MainForm's shared dataset. It then opens AddNewCard, writes the change through MainForm and
	/// reloads all shared data.
	/// </summary>
	private void UpdateCurrentRow(System.Windows.Forms.DataGridView dgr)
	{
		RGTDataSet.CardsRow card = null;

		try
		{
			System.Windows.Forms.DataGridViewRow dgrRow = dgr.CurrentRow;
			card = (RGTDataSet.CardsRow)(dgrRow.DataBoundItem as DataRowView).Row;

			// Проверяем, не было ли удалённой карты из другого окна
			RGTDataSet.CardsRow cardTest = MainForm.rGTDataSet.Cards.FindByCardCode(card.CardCode);
			// Throwing here reaches the catch that warns and deletes the stale local row.
			if (cardTest == null) throw new Patrol2RecordDeletedException();

		}
		catch (Patrol2RecordDeletedException)
		{
			System.Windows.Forms.MessageBox.Show(Misc.s121, Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			card.Delete();
			return;
		}
		catch (System.Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message); }

		string caption;
		// Same mode-to-caption mapping as elsewhere, with a different string set; any unmatched
		// mode gets the last caption.
		if (pkOrGuards == "Checkpoints")
		{
			caption = Misc.s122;
		}
		else
			if (pkOrGuards == "Guards")
		{
			caption = Misc.s123;
		}
		else
			if (pkOrGuards == "SpecialCards")
		{
			caption = Misc.s327;
		}
		else
		{
			caption = Misc.s332;
		}

		if (card != null)
		{
			// The old values are copied before the dialog opens, so InsChangeRecord receives both
			// the previous and the edited values.
			string d1 = card.Description_Line_1;
			string d2 = card.Description_Line_2;
			string c1 = card.Comment1;
			string c2 = card.Comment2;
			string c3 = card.Comment3;
			string c4 = card.Comment4;
			Int16 cd = card.CardType;
			byte[] photo = card.Photo;

			AddNewCard ancForm = new AddNewCard(caption, pkOrGuards, card);
			DialogResult result = ancForm.ShowDialog();
			if (result == DialogResult.OK)
			{
				try
				{
					// Arguments are ordered: code, old descriptions, new descriptions, old
					// comments, old photo and type, then new comments, new photo and type.
					// UpdateCardDataInDB then stores the new values with the current time.
					MainForm.InsChangeRecord(MainForm.GetDatabaseConnection(), card.CardCode, d1, d2, ancForm.Description1,
										 ancForm.Description2, c1, c2, c3, c4, photo, cd, ancForm.Comment1,
										 ancForm.Comment2, ancForm.Comment3, ancForm.Comment4,
										 ancForm.Photo, ancForm.CardType);

					MainForm.UpdateCardDataInDB(ancForm.CardCode, ancForm.Description1,
										 ancForm.Description2, ancForm.Comment1,
										 ancForm.Comment2, ancForm.Comment3, ancForm.Comment4, ancForm.Photo,
										 ancForm.CardType, DateTime.Now);

					MainForm.UnloadAllData();
					MainForm.FillDataSets();
					MainForm.UpdateTreeView();
					MainForm.RefreshWindows();
				}
				catch (Patrol2RecordDeletedException)
				{
					// Either MainForm call may report that the card is gone; the local row is then
					// deleted to match.
					System.Windows.Forms.MessageBox.Show(Misc.s121, Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					card.Delete();
				}
			}
		}
	}

	private void toolStripButton1_Click(object sender, System.EventArgs e)
	{
				// Report settings are rebuilt before every print so the header and operator name
				// are current.
				PrepareHeadersAndColumns();

				dataGridViewPrint1.ReportDocument.PrinterSettings = MainForm.GetDefaultPrinterSettings();

				// Отправляем отчёт на печать
				object[] buff = {dataGridViewPrint1.ReportDocument,
						100,
						dataGridViewPrint1.CSVText,
						dataGridViewPrint1};
				
				// The buffer holds the report document, the number 100, the CSV text and the print
				// component, and is passed to MainForm.ShowDocument with this control's Text as
				// title.
				MainForm.ShowDocument(buff, this.Text);
	}

	/// <summary>
	/// For Guards, Checkpoints and SpecialCards this sets the report header, three column headers
	/// and the excluded indexes 3, 4 and 5. Checkpoints and SpecialCards share headers but not the
	/// report title. Every mode, UnknownCards included, gets the widths and operator name.
	/// </summary>
	private void PrepareHeadersAndColumns()
	{
		int[] j = new int[3];
		// One width per header: 100 for the first and 280 for each of the other two.
		j[0] = 100; j[1] = 280; j[2] = 280;

		int[] n = new int[3];
		n[0] = 3; n[1] = 4; n[2] = 5;

		string[] ch = new string[3];
		ch[0] = Misc.s124;
		ch[1] = Misc.s125;
		ch[2] = Misc.s126;

		if (pkOrGuards == "Guards")
		{
			dataGridViewPrint1.ReportHeader = Misc.s127;
			dataGridViewPrint1.ColumnHeaders = new List<string>(ch);

			dataGridViewPrint1.ColumnsExcluded = new List<int>();
			dataGridViewPrint1.ColumnsExcluded.AddRange(n);
		}
		else if (pkOrGuards == "Checkpoints")
		{
			dataGridViewPrint1.ReportHeader = Misc.s128;
			string[] chCP = new string[3];
			chCP[0] = Misc.s129;
			chCP[1] = Misc.s130;
			chCP[2] = Misc.s131;

			dataGridViewPrint1.ColumnHeaders = new List<string>(chCP);

			dataGridViewPrint1.ColumnsExcluded = new List<int>();
			dataGridViewPrint1.ColumnsExcluded.AddRange(n);
		}
		else if (pkOrGuards == "SpecialCards")
		{
			dataGridViewPrint1.ReportHeader = Misc.s328;
			string[] chCP = new string[3];
			chCP[0] = Misc.s129;
			chCP[1] = Misc.s130;
			chCP[2] = Misc.s131;

			dataGridViewPrint1.ColumnHeaders = new List<string>(chCP);

			dataGridViewPrint1.ColumnsExcluded = new List<int>();
			dataGridViewPrint1.ColumnsExcluded.AddRange(n);
		}

		dataGridViewPrint1.ColumnWidths = new List<int>(j);

		// Replaces the designer's UserName with a prefix string plus the current operator's name.
		dataGridViewPrint1.UserName = Misc.s132 + MainForm.UserName();
	}

	/// <summary>
	/// Applies the hex-to-decimal conversion to the grid's CardCode column, so "FF" shows as
	/// "0000000000255". Any exception, such as from a DBNull cast or a non-hex string, is swallowed
	/// and the raw value is shown.
	/// </summary>
	private void cardsDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
	{
		try
		{
			if (cardsDataGridView.Columns[e.ColumnIndex].Name.Equals("CardCode"))
			{
				e.Value = Convert.ToInt64((string)e.Value, 16).ToString().PadLeft(13, '0');
			}
		}
		catch { }
	}

	private void toolStripButton2_Click(object sender, System.EventArgs e)
	{
		FillDataSets();
	}

	/// <summary>
	/// Reloads rGTDataSet1 with the same card type Cards_Load used, based on the field.
	/// ClearBeforeFill replaces the rows instead of appending them, and an unmatched mode loads
	/// nothing. All exceptions end in a message box.
	/// </summary>
	public void FillDataSets()
	{
		try
		{
			OleDbConnection myConnection = MainForm.GetDatabaseConnection();
			if (myConnection.State != ConnectionState.Open) myConnection.Open();
			RGTDataSetTableAdapters.CardsTableAdapter loadCardsTAdapter = new RGTDataSetTableAdapters.CardsTableAdapter();
			loadCardsTAdapter.Connection = myConnection;
			loadCardsTAdapter.ClearBeforeFill = true;
			//checking an origin of call
			if (pkOrGuards == "Guards")
			{
				loadCardsTAdapter.FillByCardType(rGTDataSet1.Cards, (int)MainForm.CardTypes.GUARD);
			}
			else if (pkOrGuards == "Checkpoints")
			{
				loadCardsTAdapter.FillByCardType(rGTDataSet1.Cards, (int)MainForm.CardTypes.CHECKPOINT);
			}
			else if (pkOrGuards == "SpecialCards")
			{
				loadCardsTAdapter.FillByCardType(rGTDataSet1.Cards, (int)MainForm.CardTypes.MASTER_GUARD);
			}
			else if (pkOrGuards == "UnknownCards")
			{
				loadCardsTAdapter.FillByCardType(rGTDataSet1.Cards, 99);
			}
		}
		catch (System.Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message); }
	}

	private void cardsDataGridView_KeyDown(object sender, KeyEventArgs e)
	{
		// Enter opens the same editor as a double click.
		if (e.KeyCode == Keys.Enter)
		{
			UpdateCurrentRow((System.Windows.Forms.DataGridView)sender);
		}
	}


	private void cardsDataGridView_MouseHover(object sender, System.EventArgs e)
	{
	}

	/// <summary>
	/// Each call creates a new window and overwrites _bigPhoto; cardsDataGridView_CellContentClick
	/// disposes the window the field holds before it shows another.
	/// </summary>
	private void ShowBiggerPhoto(byte[] photo, string title)
	{
		_bigPhoto = new GuardPhoto(photo, title);
		_bigPhoto.Show();
	}

	private void cardsDataGridView_MouseLeave(object sender, System.EventArgs e)
	{
	}

	private void cardsDataGridView_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
	{
	}

	private void cardsDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
	{
		DataGridView dgr = (System.Windows.Forms.DataGridView)sender;
		// Hit-tests the current mouse position, converted to grid client coordinates because
		// HitTest expects them.
		var p = dgr.PointToClient(Control.MousePosition);
		DataGridView.HitTestInfo info = dgr.HitTest(p.X, p.Y);
		if (info.Type == DataGridViewHitTestType.Cell)
		{
			DataGridViewCell dgc = dgr.Rows[info.RowIndex].Cells[info.ColumnIndex];
			// The window title joins the formatted values of cells 1 and 2 of the clicked row.
			string title = dgr.Rows[info.RowIndex].Cells[1].FormattedValue + " " + dgr.Rows[info.RowIndex].Cells[2].FormattedValue;
			// A click in column 5 replaces any open photo window with this cell's bytes, and
			// DBNull shows nothing. A click in any other cell closes the open window.
			if (dgc.ColumnIndex == 5)
			{
				if (_bigPhoto != null) _bigPhoto.Dispose();
				if ((dgc.Value != DBNull.Value))
				{
						this.ShowBiggerPhoto((byte[])dgc.Value, title);
				}
			}
			else if (_bigPhoto != null) _bigPhoto.Dispose();
		}
	}

	private void cardsDataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
	{
	}

	private void cardsDataGridView_CellLeave(object sender, DataGridViewCellEventArgs e)
	{
	}

	private void bindingNavigatorMovePreviousItem_Click(object sender, System.EventArgs e)
	{
		// Re-evaluates the no-photo label after navigation; PictureConvert also calls this when
		// the bound photo changes.
		RefreshPictureInfo();
	}

	private void RefreshPictureInfo()
	{
		// The label appears only when no image is loaded and the mode is neither SpecialCards nor
		// UnknownCards. For example, a Guards card without a photo shows the label and disables
		// button1.
		label2.Visible = (pkOrGuards != "SpecialCards") && (pkOrGuards != "UnknownCards") && (photoPictureBox.Image == null);
		if (pkOrGuards == "Checkpoints")
		{
			// Checkpoints use a wider picture, so the label is moved to (120, 96).
			label2.Location = new System.Drawing.Point(120, 96);
		}
		// The photo button is usable exactly when the no-photo label is hidden.
		button1.Enabled = !label2.Visible;
	}

	private void bindingNavigatorMoveNextItem_Click(object sender, System.EventArgs e)
	{
		RefreshPictureInfo();
	}

	private void Cards_SizeChanged(object sender, EventArgs e)
	{
		// Comment boxes stretch with the control. At width 1000 they become 700 wide for Guards
		// and 620 otherwise. Before Cards_Load sets the field it is null, so the 380 branch
		// applies.
		if (pkOrGuards == "Guards")
		{
			comment1TextBox.Width = this.Width - 300;
			comment2TextBox.Width = this.Width - 300;
			comment3TextBox.Width = this.Width - 300;
			comment4TextBox.Width = this.Width - 300;
		}
		else
		{
			comment1TextBox.Width = this.Width - 380;
			comment2TextBox.Width = this.Width - 380;
			comment3TextBox.Width = this.Width - 380;
			comment4TextBox.Width = this.Width - 380;
		}
	}

	/// <summary>
	/// Runs after the binding has pushed the box's text into the current row. It writes only
	/// Comment1 for that CardCode, sending null as an empty string, and leaves the shared
	/// connection open.
	/// </summary>
	private void comment1TextBox_Validated(object sender, System.EventArgs e)
	{
		DataRowView rv = (DataRowView)(cardsBindingNavigator.BindingSource.Current);
		RGTDataSet.CardsRow card = (RGTDataSet.CardsRow)rv.Row;
		OleDbConnection myConnection = MainForm.GetDatabaseConnection();
		// OleDb binds ? placeholders by position, so the parameters must be added in this order;
		// their names are ignored.
		OleDbCommand myCommand = new OleDbCommand("Update Cards SET Comment1 = ? WHERE CardCode = ?", myConnection);
		myCommand.Parameters.AddWithValue("@Comment1", card.Comment1 ?? string.Empty);
		myCommand.Parameters.AddWithValue("@CardCode", card.CardCode ?? string.Empty);
		if (myConnection.State != ConnectionState.Open) myConnection.Open();
		myCommand.ExecuteNonQuery();
		myCommand.Dispose();
	}

	/// <summary>
	/// Same as comment1TextBox_Validated, for Comment2.
	/// </summary>
	private void comment2TextBox_Validated(object sender, System.EventArgs e)
	{
		DataRowView rv = (DataRowView)(cardsBindingNavigator.BindingSource.Current);
		RGTDataSet.CardsRow card = (RGTDataSet.CardsRow)rv.Row;
		OleDbConnection myConnection = MainForm.GetDatabaseConnection();
		OleDbCommand myCommand = new OleDbCommand("Update Cards SET Comment2 = ? WHERE CardCode = ?", myConnection);
		myCommand.Parameters.AddWithValue("@Comment2", card.Comment2 ?? string.Empty);
		myCommand.Parameters.AddWithValue("@CardCode", card.CardCode ?? string.Empty);
		if (myConnection.State != ConnectionState.Open) myConnection.Open();
		myCommand.ExecuteNonQuery();
		myCommand.Dispose();
	}

	/// <summary>
	/// Same as comment1TextBox_Validated, for Comment3.
	/// </summary>
	private void comment3TextBox_Validated(object sender, System.EventArgs e)
	{
		DataRowView rv = (DataRowView)(cardsBindingNavigator.BindingSource.Current);
		RGTDataSet.CardsRow card = (RGTDataSet.CardsRow)rv.Row;
		OleDbConnection myConnection = MainForm.GetDatabaseConnection();
		OleDbCommand myCommand = new OleDbCommand("Update Cards SET Comment3 = ? WHERE CardCode = ?", myConnection);
		myCommand.Parameters.AddWithValue("@Comment3", card.Comment3 ?? string.Empty);
		myCommand.Parameters.AddWithValue("@CardCode", card.CardCode ?? string.Empty);
		if (myConnection.State != ConnectionState.Open) myConnection.Open();
		myCommand.ExecuteNonQuery();
		myCommand.Dispose();
	}

	/// <summary>
	/// Same as comment1TextBox_Validated, for Comment4.
	/// </summary>
	private void comment4TextBox_Validated(object sender, System.EventArgs e)
	{
		DataRowView rv = (DataRowView)(cardsBindingNavigator.BindingSource.Current);
		RGTDataSet.CardsRow card = (RGTDataSet.CardsRow)rv.Row;
		OleDbConnection myConnection = MainForm.GetDatabaseConnection();
		OleDbCommand myCommand = new OleDbCommand("Update Cards SET Comment4 = ? WHERE CardCode = ?", myConnection);
		myCommand.Parameters.AddWithValue("@Comment4", card.Comment4 ?? string.Empty);
		myCommand.Parameters.AddWithValue("@CardCode", card.CardCode ?? string.Empty);
		if (myConnection.State != ConnectionState.Open) myConnection.Open();
		myCommand.ExecuteNonQuery();
		myCommand.Dispose();
	}

	/// <summary>
	/// Shows the current card's photo in a larger window titled with its two description lines;
	/// with no current row it shows a message instead. RefreshPictureInfo enables this button only
	/// when a photo is shown.
	/// </summary>
	private void button1_Click(object sender, System.EventArgs e)
	{
		DataRowView rv = (DataRowView)(cardsBindingNavigator.BindingSource.Current);
		RGTDataSet.CardsRow card = null;
		if (rv != null)
		{
			card = (RGTDataSet.CardsRow)rv.Row;
			string title = card.Description_Line_1 + " " + card.Description_Line_2;
			ShowBiggerPhoto(card.Photo, title);
		}
		else
		{
			MessageBox.Show(Misc.s312);
		}
	}

	/// <summary>
	/// Same as the other navigation handlers: refreshes the no-photo label after the move.
	/// </summary>
	private void bindingNavigatorMoveLastItem_Click(object sender, EventArgs e)
	{
		RefreshPictureInfo();
	}

	private void bindingNavigatorMoveFirstItem_Click(object sender, EventArgs e)
	{
		RefreshPictureInfo();
	}

	private void splitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
	{
	}
}
}
