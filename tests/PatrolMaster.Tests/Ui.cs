extern alias pm3;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MainForm = pm3::PatrolMaster3.MainForm;

namespace PatrolMaster.Tests
{
    /// <summary>
    /// Drives the program's main window as a user would: its handlers, and answers to the dialogs
    /// it shows (the next dialog of a type gets the answer given for it).
    /// </summary>
    static class Ui
    {
        private static readonly List<KeyValuePair<string, Action<Form>>> Answers = new List<KeyValuePair<string, Action<Form>>>();
        private static readonly HashSet<Form> Busy = new HashSet<Form>();
        private static Timer _timer;

        public static MainForm Start()
        {
            Answers.Clear();
            if (_timer == null)
            {
                _timer = new Timer();
                _timer.Interval = 50;
                _timer.Tick += delegate { AnswerDialogs(); };
                _timer.Start();
            }
            MainForm form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// The next dialog whose type name is typeName gets this answer; a MessageBox's type
        /// name is MessageBoxForm.
        /// </summary>
        public static void Answer(string typeName, Action<Form> answer)
        {
            Answers.Add(new KeyValuePair<string, Action<Form>>(typeName, answer));
        }

        public static void Answer(string typeName, DialogResult result)
        {
            Answer(typeName, f => f.DialogResult = result);
        }

        /// <summary>
        /// Answers the topmost window only, once, and after this timer's tick: a dialog that the
        /// answer opens keeps the window it belongs to from being answered again meanwhile.
        /// </summary>
        private static void AnswerDialogs()
        {
            if (Application.OpenForms.Count == 0)
            {
                return;
            }
            Form top = Application.OpenForms[Application.OpenForms.Count - 1];
            int i = Answers.FindIndex(a => a.Key == top.GetType().Name);
            if (i < 0 || !top.Visible || Busy.Contains(top))
            {
                return;
            }
            Action<Form> answer = Answers[i].Value;
            Answers.RemoveAt(i);
            Busy.Add(top);
            top.BeginInvoke(new Action(() =>
            {
                try
                {
                    answer(top);
                }
                catch (Exception)
                {
                    // A job that fails inside its dialog closes it: the test then fails, not waits.
                    top.DialogResult = DialogResult.Abort;
                }
                Busy.Remove(top);
            }));
        }

        /// <summary>
        /// The next file dialog takes this file name and this button.
        /// </summary>
        public static void AnswerFileDialog(string file, string button)
        {
            Answer("DialogForm", f =>
            {
                Control[] controls = f.Controls.Cast<Control>().ToArray();
                controls.OfType<ComboBox>().First(c => c.Text == string.Empty).Text = file;
                controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            });
        }

        public static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// Calls a private or protected method, as a screen's own button or the framework does.
        /// </summary>
        public static object Invoke(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }

        public static void Click(object owner, string handler)
        {
            Reader.Click(owner, handler);
            Application.DoEvents();
        }

        /// <summary>
        /// A copy of the demo file, opened with login ADMIN.
        /// </summary>
        public static string OpenDemoCopy()
        {
            string file = Path.Combine(Path.GetTempPath(), "demo-" + Guid.NewGuid().ToString("N") + ".rgt");
            // The demo file the build makes beside the program, in bin/ at the root.
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(Ui).Assembly.Location), "..", "..", "..", "bin", "en", "demo.rgt"), file);
            Login("ADMIN", "");
            MainForm.OpenRecentFile(file);
            Application.DoEvents();
            return file;
        }

        public static void Login(string login, string password)
        {
            Answer("OperatorLogon", f =>
            {
                Field<TextBox>(f, "_login").Text = login;
                Field<TextBox>(f, "_password").Text = password;
                f.DialogResult = DialogResult.OK;
            });
        }

        /// <summary>
        /// The next port dialog chooses the first device it lists.
        /// </summary>
        public static void ChooseReader()
        {
            Answer("SystemOptions", f =>
            {
                Field<ListBox>(f, "_devices").SelectedIndex = 0;
                f.DialogResult = DialogResult.OK;
            });
        }

        /// <summary>
        /// Runs one statement on a data file without a password; the first value it selects.
        /// </summary>
        public static object Scalar(string file, string sql)
        {
            using (pm3::System.Data.OleDb.OleDbConnection connection = new pm3::System.Data.OleDb.OleDbConnection(pm3::PatrolMaster3.Connection.GetConnectionString(file, "")))
            {
                connection.Open();
                return new pm3::System.Data.OleDb.OleDbCommand(sql, connection).ExecuteScalar();
            }
        }

        /// <summary>
        /// A checkpoint, Gate (0A004FDC5B), and a guard, Jan Nowak (0A004FE19E), in a data file.
        /// </summary>
        public static void AddGateAndGuard(string file)
        {
            Scalar(file, "INSERT INTO Cards (CardCode, Description_Line_1, Description_Line_2, CardType, DateAdded, DateModified) VALUES ('0A004FDC5B', 'Gate', '', 2, '2026-01-01 00:00:00', '2026-01-01 00:00:00'), ('0A004FE19E', 'Jan', 'Nowak', 1, '2026-01-01 00:00:00', '2026-01-01 00:00:00')");
        }

        /// <summary>
        /// Gate and Jan Nowak, and the tour Night (2) with one visit of Gate at 08:00.
        /// </summary>
        public static void AddNightTour(string file)
        {
            AddGateAndGuard(file);
            Scalar(file, "INSERT INTO Tours (TourID, Description) VALUES (2, 'Night')");
            Scalar(file, "INSERT INTO ToursVisits VALUES (1, 2, '1899-12-30 08:00:00', '0A004FDC5B')");
        }

        public static Control CurrentDocument(MainForm form)
        {
            return Field<pm3::PatrolMaster3.DocumentsContainer>(form, "documentsContainer1").SelectedDocument.Controls[0];
        }
    }
}
