using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PatrolMaster3
{
    /// <summary>
    /// A card's photo, enlarged in a window of its own.
    /// </summary>
    public class GuardPhoto : Form
    {
        public GuardPhoto(byte[] photo, string title)
        {
            Text = title;
            ClientSize = new Size(320, 400);
            PictureBox picture = new PictureBox();
            picture.Dock = DockStyle.Fill;
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            try
            {
                picture.Image = Image.FromStream(new MemoryStream(photo));
            }
            catch (ArgumentException)
            {
                // No photo: a stored "none" is a single byte.
            }
            Controls.Add(picture);
        }
    }
}
