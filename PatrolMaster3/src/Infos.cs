/*
 * Shows a help RTF document read-only and filling the control, with its path resolved from the
 * given name through MainForm.GetFileNamePathFromCurrentCulture.
 */
using System.IO;
using System.Windows.Forms;

namespace PatrolMaster3
{
    /// <summary>
    /// A help document (RTF) of the current culture's folder.
    /// </summary>
    public class Infos : UserControl
    {
        public Infos(string rtfName)
        {
            RichTextBox text = new RichTextBox();
            text.Dock = DockStyle.Fill;
            text.ReadOnly = true;
            string file = MainForm.GetFileNamePathFromCurrentCulture(rtfName);
            // A missing file raises no error; the text box is still added and simply stays empty.
            if (File.Exists(file))
            {
                text.LoadFile(file);
            }
            Controls.Add(text);
        }
    }
}
