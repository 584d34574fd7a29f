/*
 * Checks an operator's login against the Operators table of one data file and, if it matches,
 * loads that operator's command permissions for the caller to read. The constructor builds the
 * connection string once from the file and its database password. Accept runs the check when the
 * prompt is confirmed, and UserName and Permissions mean something only after it succeeds. IsValid
 * is static and internal, so other code can run the same check without showing the form.
 */
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace PatrolMaster3
{
    /// <summary>
    /// Logs an operator in to a data file: the login and password must match a row of Operators,
    /// as AddNewOperator checks them; an operator without a password leaves it empty.
    /// </summary>
    public class OperatorLogon : PromptForm
    {
        private readonly string _connectionString;
        private readonly TextBox _login;
        private readonly TextBox _password;
        /// <summary>
        /// Null until Accept succeeds; a failed attempt leaves it unchanged.
        /// </summary>
        private string[] _permissions;

        /// <summary>
        /// The prompt's title is the file name without its folder: a dataFile of "data\patrol.mdb"
        /// gives "patrol.mdb".
        /// </summary>
        public OperatorLogon(string dataFile, string dbPassword) : base(Path.GetFileName(dataFile))
        {
            _connectionString = Connection.GetConnectionString(dataFile, dbPassword);
            _login = AddField("Login", new TextBox());
            _password = AddPassword("Password");
        }

        public string UserName
        {
            get { return _login.Text; }
        }

        public string[] Permissions
        {
            get { return _permissions; }
        }

        /// <summary>
        /// The permissions query runs only after the check passes, so a wrong password shows the
        /// message and returns false without touching _permissions.
        /// </summary>
        protected override bool Accept()
        {
            if (!IsValid(_connectionString, _login.Text, _password.Text))
            {
                MessageBox.Show(new Patrol2OperatorWrongPasswordException().Message);
                return false;
            }
            _permissions = PatrolMaster3.Permissions.GetOperatorCommandsPermissions(_connectionString, _login.Text);
            return true;
        }

        /// <summary>
        /// Picks one of two queries by whether the typed password is blank, then counts the
        /// matching rows; any count above zero is a match.
        /// </summary>
        internal static bool IsValid(string connectionString, string login, string password)
        {
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                OleDbCommand command;
                // A password of only spaces counts as blank, so it matches an operator whose
                // stored password is null or empty.
                if (password.Trim() != string.Empty)
                {
                    // The stored password is trimmed in SQL but the typed one is not. A stored
                    // "abc " matches a typed "abc", but a typed "abc " matches neither "abc" nor
                    // "abc ".
                    command = new OleDbCommand("SELECT COUNT(Username) FROM Operators WHERE Username = ? AND TRIM(Password) = ?", connection);
                    // OleDb parameters are positional: they bind to the ? marks in the order they
                    // are added, so the login must come before the password.
                    command.Parameters.AddWithValue("?", login);
                    command.Parameters.AddWithValue("?", password);
                }
                else
                {
                    command = new OleDbCommand("SELECT COUNT(Username) FROM Operators WHERE Username = ? AND (Password IS NULL OR Password='')", connection);
                    command.Parameters.AddWithValue("?", login);
                }
                connection.Open();
                return (int)command.ExecuteScalar() > 0;
            }
        }
    }
}
