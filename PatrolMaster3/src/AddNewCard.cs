/*
 * A modal prompt built on PromptForm collects a card's code, two description lines, four comment
 * lines, a card type and an optional photo. The constructor lays out the fields through AddField
 * in display order and, for an edit, fills them from the given CardsRow. Read Card asks the patrol
 * reader for a code, and Load Photo reads an image file. Accept checks the rules when the user
 * confirms: it shows the first broken rule's message and reports false, or else reports true. Only
 * for a new card does it also build the record that EditedRecord returns, so the caller reads it
 * after an OK result.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using PatrolMaster3.BusinessObjects;

namespace PatrolMaster3
{
    /// <summary>
    /// Adds a card of a kind ("Checkpoints", "Guards", "SpecialCards") or edits one; an unknown
    /// card ("UnknownCards") gets a type chosen here. The caller stores the result: EditedRecord
    /// after an add, the properties after an edit.
    /// </summary>
    public class AddNewCard : PromptForm
    {
        private readonly TextBox _cardCode;
        /// <summary>
        /// Six text boxes in a fixed order: the two description lines, then comments 1 to 4. The
        /// constructor's name and value arrays and the Description and Comment properties all index
        /// into this order.
        /// </summary>
        private readonly TextBox[] _lines = new TextBox[6];
        private readonly ComboBox _cardType;
        private readonly PictureBox _photo;
        /// <summary>
        /// True when no card was passed in. It decides whether the code is editable, whether Read
        /// Card is offered, and whether Accept checks the code and builds a new record.
        /// </summary>
        private readonly bool _adding;
        /// <summary>
        /// Raw bytes of the shown photo. They stay null until an image loads, so Photo is null for
        /// a card without a readable picture.
        /// </summary>
        private byte[] _photoBytes;
        private PatrolMasterControlPoint _editedRecord;

        /// <summary>
        /// Always opens in add mode, because no card row is passed on.
        /// </summary>
        public AddNewCard(string caption, string cardKind, RGTDataSetTableAdapters.CardsTableAdapter adapter, RGTDataSet dataSet)
            : this(caption, cardKind, null)
        {
        }

        public AddNewCard(string caption, string cardKind, RGTDataSet.CardsRow card) : base(caption)
        {
            _adding = card == null;
            _cardCode = AddField("Card Code", new TextBox());
            _cardCode.CharacterCasing = CharacterCasing.Upper;
            _cardCode.ReadOnly = !_adding;
            if (_adding)
            {
                Button readCard = AddField(string.Empty, new Button());
                readCard.Text = "Read Card";
                readCard.Click += delegate { ReadCard(); };
            }
            string[] names = { "Description 1", "Description 2", "Comment 1", "Comment 2", "Comment 3", "Comment 4" };
            for (int i = 0; i < names.Length; i++)
            {
                _lines[i] = AddField(names[i], new TextBox());
            }
            _cardType = AddField("Card Type", new ComboBox());
            _cardType.DropDownStyle = ComboBoxStyle.DropDownList;
            _cardType.DisplayMember = "Description";
            // An unknown card may be given type 1, 2 or 4; every other kind offers only the one
            // type that KindType maps it to. Types without a row in CardTypes are left out, so the
            // list may end up empty.
            foreach (int type in cardKind == "UnknownCards" ? new[] { 1, 2, 4 } : new[] { KindType(cardKind) })
            {
                RGTDataSet.CardTypesRow row = MainForm.rGTDataSet.CardTypes.FindByCardType(type);
                if (row != null)
                {
                    _cardType.Items.Add(row);
                }
            }
            // With an empty list no item is selected, and CardType then reports 0.
            _cardType.SelectedIndex = _cardType.Items.Count > 0 ? 0 : -1;
            _photo = AddField("Photo", new PictureBox { Height = 120 });
            _photo.SizeMode = PictureBoxSizeMode.Zoom;
            Button loadPhoto = AddField(string.Empty, new Button());
            loadPhoto.Text = "Load Photo";
            loadPhoto.Click += delegate { LoadPhoto(); };
            if (card != null)
            {
                _cardCode.Text = card.CardCode;
                string[] values = { card.Description_Line_1, card.Description_Line_2, card.Comment1, card.Comment2, card.Comment3, card.Comment4 };
                for (int i = 0; i < values.Length; i++)
                {
                    _lines[i].Text = values[i];
                }
                ShowPhoto(card.Photo);
            }
        }

        public string CardCode { get { return _cardCode.Text; } }
        public string Description1 { get { return _lines[0].Text; } }
        public string Description2 { get { return _lines[1].Text; } }
        public string Comment1 { get { return _lines[2].Text; } }
        public string Comment2 { get { return _lines[3].Text; } }
        public string Comment3 { get { return _lines[4].Text; } }
        public string Comment4 { get { return _lines[5].Text; } }
        public byte[] Photo { get { return _photoBytes; } }

        public short CardType
        {
            get { return _cardType.SelectedItem == null ? (short)0 : (short)((RGTDataSet.CardTypesRow)_cardType.SelectedItem).CardType; }
        }

        public PatrolMasterControlPoint EditedRecord
        {
            get { return _editedRecord; }
        }

        private static int KindType(string cardKind)
        {
            // Any kind other than Guards or SpecialCards, Checkpoints included, maps to the
            // checkpoint type.
            switch (cardKind)
            {
                case "Guards":
                    return (int)MainForm.CardTypes.GUARD;
                case "SpecialCards":
                    return (int)MainForm.CardTypes.MASTER_GUARD;
                default:
                    return (int)MainForm.CardTypes.CHECKPOINT;
            }
        }

        private void ReadCard()
        {
            try
            {
                // The port is set before every read, so a changed port setting takes effect on the
                // next click. Any failure leaves the code box as it was and shows the
                // not-connected message.
                MainForm.PatrolReader.COMPort = MainForm.PatrolPortName;
                _cardCode.Text = MainForm.PatrolReader.ReadCard();
            }
            catch (Exception)
            {
                MessageBox.Show(new PatrolNotConnectedException().Message);
            }
        }

        private void LoadPhoto()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                ShowPhoto(File.ReadAllBytes(dialog.FileName));
            }
        }

        private void ShowPhoto(byte[] photo)
        {
            try
            {
                // The image is decoded before the bytes are kept, so _photoBytes only changes when
                // the data really is a picture.
                _photo.Image = System.Drawing.Image.FromStream(new MemoryStream(photo));
                _photoBytes = photo;
            }
            catch (Exception)
            {
                // No photo, or a stored "none" (a single byte).
            }
        }

        protected override bool Accept()
        {
            long code;
            try
            {
                if (_adding && CardCode == string.Empty)
                {
                    throw new CardIsNullException();
                }
                // Only a new code is checked: it must parse as hexadecimal and must not exceed
                // MainForm.GetMaxCardCode(). For example, 1A2B parses to 6699 and passes if the
                // maximum is at least that. G1 fails to parse and gets the same overflow message.
                if (_adding && (!long.TryParse(CardCode, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code) || code > MainForm.GetMaxCardCode()))
                {
                    throw new Patrol2CardCodeOverflowException();
                }
                // A guard needs both description lines filled; blank or space-only lines count as
                // empty.
                if (CardType == (short)MainForm.CardTypes.GUARD && (Description1.Trim() == string.Empty || Description2.Trim() == string.Empty))
                {
                    throw new NameOrFirstNameEmptyException();
                }
                // Any other card type needs at least one of the two lines.
                if (Description1.Trim() == string.Empty && Description2.Trim() == string.Empty)
                {
                    throw new DescriptionsEmptyException();
                }
                // The data file keeps 30 characters a description line.
                if (Description1.Length > 30 || Description2.Length > 30)
                {
                    throw new DescriptionTooLongException();
                }
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            // An edit ends here, and the caller reads the new values from the properties.
            if (!_adding)
            {
                return true;
            }
            // The code is left-padded with zeros to ten characters, so 1A2B is stored as
            // 0000001A2B; a code of ten or more characters is kept as is. DateAdded and
            // DateModified both take the current time.
            _editedRecord = new PatrolMasterControlPoint
            {
                CardCode = CardCode.PadLeft(10, '0'),
                Description1 = Description1,
                Description2 = Description2,
                Comment1 = Comment1,
                Comment2 = Comment2,
                Comment3 = Comment3,
                Comment4 = Comment4,
                Photo = Photo,
                CardType = CardType,
                DateAdded = DateTime.Now,
                DateModified = DateTime.Now
            };
            return true;
        }
    }
}
