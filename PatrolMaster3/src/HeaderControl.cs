/*
 * A docked strip with an image at the left, a caption filling the middle and a small flat close
 * button at the right, whose click is passed on as CloseButtonClick.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PatrolMaster3
{
    /// <summary>
    /// A caption bar: an image, the caption text and an optional close button.
    /// </summary>
    public class HeaderControl : UserControl
    {
        private readonly PictureBox _image = new PictureBox();
        private readonly Label _caption = new Label();
        private readonly Button _close = new Button();

        public event EventHandler CloseButtonClick;

        public HeaderControl()
        {
            _image.Dock = DockStyle.Left;
            _image.Width = 20;
            _image.SizeMode = PictureBoxSizeMode.CenterImage;
            _caption.Dock = DockStyle.Fill;
            _caption.TextAlign = ContentAlignment.MiddleLeft;
            _close.Dock = DockStyle.Right;
            _close.Width = 20;
            _close.Text = "x";
            _close.FlatStyle = FlatStyle.Flat;
            // Raised only when a handler is attached.
            _close.Click += delegate { if (CloseButtonClick != null) CloseButtonClick(this, EventArgs.Empty); };
            // The fill label is added first because WinForms docks the later-added controls first.
            // The image and button then take their edges, and the caption gets the rest.
            Controls.Add(_caption);
            Controls.Add(_image);
            Controls.Add(_close);
            Height = 22;
        }

        public bool ClosingButtonVisible
        {
            get { return _close.Visible; }
            set { _close.Visible = value; }
        }

        public Image HeaderImage
        {
            get { return _image.Image; }
            set { _image.Image = value; }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return _caption.Text; }
            set { _caption.Text = value; }
        }
    }
}
