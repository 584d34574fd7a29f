/*
 * Builds the start page: a row of Open, New and Demo buttons above a list of recent data files,
 * where a double-click opens a file through MainForm. The list is filled at construction and
 * refilled on MainForm's recent-files and file-name events. Dispose unhooks both handlers.
 */
using System;
using System.Windows.Forms;

namespace PatrolMaster3
{
    /// <summary>
    /// The start page: open or make a data file, the recent files and the demo.
    /// </summary>
    public class Start : UserControl
    {
        private readonly ListBox _recentFiles = new ListBox();

        public Start()
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Top;
            buttons.AutoSize = true;
            AddButton(buttons, "Open", delegate { MainForm.OpenDataFile(); });
            // New calls an instance member of the hosting form, so it needs this control to sit on
            // a MainForm when clicked.
            AddButton(buttons, "New", delegate { ((MainForm)FindForm()).CreateDataFile(); });
            AddButton(buttons, "Demo", delegate { MainForm.LoadDemoFile(); });
            _recentFiles.Dock = DockStyle.Fill;
            _recentFiles.DoubleClick += delegate
            {
                // A double-click on empty space leaves nothing selected, so nothing is opened.
                if (_recentFiles.SelectedItem != null)
                {
                    MainForm.OpenRecentFile((string)_recentFiles.SelectedItem);
                }
            };
            // The list is added first. Docking runs from the last added control, so the buttons
            // take the top and the list fills the rest.
            Controls.Add(_recentFiles);
            Controls.Add(buttons);
            MainForm.RefreshRecentFilesMenusEvent += RefreshRecentFiles;
            MainForm.DatabaseFileNameChangedEvent += RefreshRecentFiles;
            RefreshRecentFiles(this, EventArgs.Empty);
        }

        private static void AddButton(FlowLayoutPanel panel, string text, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.AutoSize = true;
            button.Click += click;
            panel.Controls.Add(button);
        }

        private void RefreshRecentFiles(object sender, EventArgs e)
        {
            _recentFiles.Items.Clear();
            if (MainForm.GetRecentFiles() != null)
            {
                foreach (string file in MainForm.GetRecentFiles())
                {
                    _recentFiles.Items.Add(file);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // These events are static and hold this control, so both handlers are removed before
            // disposal.
            MainForm.RefreshRecentFilesMenusEvent -= RefreshRecentFiles;
            MainForm.DatabaseFileNameChangedEvent -= RefreshRecentFiles;
            base.Dispose(disposing);
        }
    }
}
