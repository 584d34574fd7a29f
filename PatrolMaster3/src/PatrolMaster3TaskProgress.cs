/*
 * Shows a small fixed window with a message and a progress bar for work that runs on the UI
 * thread. Shown modeless, the caller does the work itself, pushes updates through RefreshProgress,
 * RefreshMessage and RefreshTitle, and closes the window through AnalyzingIsFinished. Shown
 * modally with a reader, OnShown runs RunReaderTask itself. That task identifies the reader, reads
 * its events, or writes a configuration built from the record, the database and the translations.
 * The caller reads the results from GetConfigurationRecord or GetEventRecords after the dialog
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using PatrolMasterProxy;

namespace PatrolMaster3
{
    /// <summary>
    /// The progress of a long task. Shown modeless, its caller drives it (RefreshProgress,
    /// RefreshMessage, RefreshTitle) until AnalyzingIsFinished or Close. Shown as a dialog with a
    /// reader, it carries out the reader task itself and closes with OK when it succeeded.
    /// </summary>
    public class PatrolMaster3TaskProgress : Form
    {
        private readonly Label _message = new Label();
        private readonly ProgressBar _progress = new ProgressBar();
        private readonly Patrol2Lcd _reader;
        private readonly BackgroundTask _task;
        private readonly ReaderRecord _record;
        private EventRecord[] _events;
        private ConfigurationRecord _configuration;

        public PatrolMaster3TaskProgress(string title, string message, BackgroundTask task)
            : this(title, message, null, task, null)
        {
        }

        public PatrolMaster3TaskProgress(string title, string message, Patrol2Lcd reader, BackgroundTask task)
            : this(title, message, reader, task, null)
        {
        }

        /// <summary>
        /// reader and record may be null. Only the CONFIGURING_READER task reads record, and reader
        /// is used only when the form is shown modally.
        /// </summary>
        public PatrolMaster3TaskProgress(string title, string message, Patrol2Lcd reader, BackgroundTask task, ReaderRecord record)
        {
            _reader = reader;
            _task = task;
            _record = record;
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 70);
            _message.Text = message;
            _message.SetBounds(10, 10, 340, 20);
            _progress.SetBounds(10, 36, 340, 20);
            Controls.Add(_message);
            Controls.Add(_progress);
        }

        /// <summary>
        /// Null unless a READING_EVENTS run has completed.
        /// </summary>
        public EventRecord[] GetEventRecords
        {
            get { return _events; }
        }

        /// <summary>
        /// Null unless an IDENTIFYING_READER run has completed.
        /// </summary>
        public ConfigurationRecord GetConfigurationRecord
        {
            get { return _configuration; }
        }

        /// <summary>
        /// Setting false does nothing; setting true closes the form.
        /// </summary>
        public bool AnalyzingIsFinished
        {
            set
            {
                if (value)
                {
                    Close();
                }
            }
        }

        public void RefreshProgress(int percent)
        {
            // Clamps to 0..100, the bar's default range, so 150 shows as 100 and -5 as 0. Refresh
            // repaints at once because the work runs on the UI thread, and the message loop gets
            // no turn to paint in between.
            _progress.Value = Math.Max(0, Math.Min(100, percent));
            Refresh();
        }

        public void RefreshMessage(string message)
        {
            _message.Text = message;
            Refresh();
        }

        public void RefreshTitle(string title)
        {
            Text = title;
            Refresh();
        }

        /// <summary>
        /// The task starts only once the window is visible, so the user sees the window while the
        /// reader is busy. A modeless show, or one without a reader, leaves the work to the caller.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!Modal || _reader == null)
            {
                return;
            }
            // Paints the message and bar before the blocking reader calls start.
            Refresh();
            try
            {
                RunReaderTask();
                // Setting DialogResult on a modal form closes it. ShowDialog therefore returns OK
                // on success, or Abort after any exception once its message has been shown.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                DialogResult = DialogResult.Abort;
            }
        }

        private void RunReaderTask()
        {
            // A task with no case here does nothing except set the bar to 100.
            switch (_task)
            {
                case BackgroundTask.IDENTIFYING_READER:
                    // The port name comes from MainForm's static setting, and the configuration
                    // that is read is stored back on MainForm for other code to use.
                    _reader.COMPort = MainForm.PatrolPortName;
                    if (!_reader.OpenPort())
                    {
                        throw new PatrolNotConnectedException();
                    }
                    _configuration = _reader.ReadConfig();
                    MainForm.PatrolReaderConfiguration = _configuration;
                    break;
                case BackgroundTask.READING_EVENTS:
                    _events = _reader.ReadEvents();
                    break;
                case BackgroundTask.CONFIGURING_READER:
                    ConfigureReader();
                    break;
            }
            RefreshProgress(100);
        }

        /// <summary>
        /// Writes the record to the reader: its configuration with the routes of its tour, the
        /// clock, the labels and the translation strings.
        /// </summary>
        private void ConfigureReader()
        {
            // The reader's extras bound the configuration: its size comes from MaxConfigSize and
            // the number of routes from MaxWaypoints.
            ExtrasRecord extras = _reader.GetExtras();
            ConfigurationRecord config = new ConfigurationRecord(extras.MaxConfigSize);
            config.ReaderID = _record.ReaderId;
            config.ReaderName = _record.Description;
            config.BatteryType = (Patrol2BatteryType)_record.BatteryType;
            config.LcdBacklight = (Patrol2LcdBacklight)_record.BacklightPct;
            // The connection belongs to MainForm. It is opened here only if it is not already
            // open, and it is not closed or disposed here.
            OleDbConnection con = MainForm.GetDatabaseConnection();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            List<RouteRecord> routes = new List<RouteRecord>();
            OleDbCommand visits = new OleDbCommand("SELECT VisitDate, CardCode FROM ToursVisits WHERE TourID = ? ORDER BY VisitDate", con);
            visits.Parameters.AddWithValue("?", _record.TourId);
            using (OleDbDataReader reader = visits.ExecuteReader())
            {
                // Visits are read in VisitDate order and cut off at MaxWaypoints. With
                // MaxWaypoints 3 and five visits, only the three earliest become routes.
                while (reader.Read() && routes.Count < extras.MaxWaypoints)
                {
                    RouteRecord route = new RouteRecord();
                    route.TimeOfVisit = reader.GetDateTime(0);
                    // A visit whose card has no label in the record gets LabelID 0.
                    LabelRecord label = _record.ListLabels.Find(l => l.CardCode == reader.GetString(1));
                    route.LabelID = label == null ? (short)0 : label.LabelId;
                    routes.Add(route);
                }
            }
            config.Routes = routes.ToArray();
            config.SystemID = PatrolMaster3.ConfigureReader.GetSelectedSystemId();
            RefreshProgress(20);
            // The clock, the labels and the translations are each sent to the reader before the
            // configuration, which is written last.
            _reader.SetRealTimeClock(_record.DateToPatrol);
            // Old labels are cleared first, so only the record's labels remain on the reader.
            _reader.ClearLabels();
            foreach (LabelRecord label in _record.ListLabels)
            {
                _reader.DefLabel(label.LabelId, label);
            }
            RefreshProgress(50);
            // Only language 1 is sent. Strings are numbered from 0 in TranslId order, so the third
            // row becomes index 2, and a null column becomes an empty string.
            OleDbCommand translations = new OleDbCommand("SELECT TranslationLine1, TranslationLine2 FROM Translations WHERE LangID = 1 ORDER BY TranslId", con);
            using (OleDbDataReader reader = translations.ExecuteReader())
            {
                for (byte i = 0; reader.Read(); i++)
                {
                    _reader.DefineTranslationString(i, new Patrol2TranslationRecord(reader[0] as string ?? string.Empty, reader[1] as string ?? string.Empty));
                }
            }
            RefreshProgress(70);
            _reader.WriteConfig(config);
        }
    }
}
