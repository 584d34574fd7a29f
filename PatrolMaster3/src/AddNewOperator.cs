/*
 * A dialog that gathers an operator's login, password and permission key, either for a new
 * operator or for an existing one whose login is fixed. On load it opens the shared database
 * connection and fills the Operators and Permissions tables. When updating, it also checks the
 * tree nodes whose Tags match the operator's stored permissions. The tree cascades a user's check
 * or uncheck to every descendant, and _checkingChilds stops changes made by code from cascading.
 * On OK it validates against the database and the typed values, then closes with DialogResult.OK;
 * the caller reads Login, Password and PermissionKey and does the storing.
 */
namespace PatrolMaster3
{
    using System;
    using System.Data;
    using System.Runtime.Remoting;
    using System.Windows.Forms;
    using System.Data.OleDb;

    public partial class AddNewOperator : Form
    {
        /// <summary>
        /// Add mode: the login is typed in, so the old-password field is hidden.
        /// </summary>
        public AddNewOperator()
        {
            _updating = false;
            InitializeComponent();
            this.Text = Strings.Misc.s098;
            this.oldPasswordLabel.Visible = false;
            this.oldPasswordTextBox.Visible = false;
        }

        /// <summary>
        /// Update mode: the login is given and cannot be edited, and the old password typed here is
        /// checked against the stored one.
        /// </summary>
        public AddNewOperator(string login)
        {
            _updating = true;
            _login = login;
            InitializeComponent();
            this.usernameTextBox.Enabled = false;
            this.Text = Strings.Misc.s099;
        }


        /// <summary>
        /// Commits pending edits of the bound row and writes the Operators table back through its
        /// adapter.
        /// </summary>
        private void operatorsBindingNavigatorSaveItem_Click(object sender, EventArgs e)
        {
            this.Validate();
            this.operatorsBindingSource.EndEdit();
            this.operatorsTableAdapter.Update(this.rGTDataSet1.Operators);
        }

        private void AddNewOperator_Load(object sender, EventArgs e)
        {
            // Shows only the operator being edited; doubling quotes keeps a login such as O'Brien
            // valid in the filter as 'O''Brien'. In add mode the login is still null, so the
            // filter matches an empty user name.
            this.operatorsBindingSource.Filter = "UserName='" + (_login ?? string.Empty).Replace("'", "''") + "'";

            OleDbConnection connection = MainForm.GetDatabaseConnection();
            if (connection.State != System.Data.ConnectionState.Open)
            {
                connection.Open();
            }

            // Both adapters use the one opened connection, so the fills below run on it.
            this.permissionsTableAdapter.Connection = connection;
            this.operatorsTableAdapter.Connection = connection;

            this.permissionsTableAdapter.Fill(this.rGTDataSet1.Permissions);
            this.operatorsTableAdapter.Fill(this.rGTDataSet1.Operators);

            if (_updating)
            {
                _permissionArray = Permissions.GetOperatorCommandsPermissions(
                    MainForm.GetDatabaseConnectionString(), _login);

                // Set during FillTree so that checking a stored parent permission does not also
                // check all its children; the tree then shows exactly the stored set.
                _checkingChilds = true;
                FillTree(_permissionArray);
                _checkingChilds = false;
            }

            this.treeView1.ExpandAll();
            // The tree needs at least one root node here.
            this.treeView1.SelectedNode = this.treeView1.Nodes[0];
            System.Windows.Forms.Application.DoEvents();

        }

        /// <summary>
        /// Clears every check first, then for each stored permission checks each node at any depth
        /// whose Tag equals it. A permission with no matching node is ignored.
        /// </summary>
        private void FillTree(string[] permissionArray)
        {
            foreach (TreeNode trnd in treeView1.Nodes)
            {
                UncheckAllChildNodes(trnd);
            }

            foreach (TreeNode trnd in treeView1.Nodes)
            {
                foreach (String permissionString in permissionArray)
                {
                    FindAndCheckNodeWithTag(permissionString, trnd);
                }
            }
        }

        /// <summary>
        /// Leaves and branches alike are compared with the permission, and branches also pass it
        /// down to all their children. It only ever sets checks and never clears them.
        /// </summary>
        private void FindAndCheckNodeWithTag(string permissionString, TreeNode trnd)
        {
            if (trnd.Nodes.Count == 0)
            {
                if ((String)trnd.Tag == permissionString)
                {
                    trnd.Checked = true;
                }
                return;
            }
            else
            {
                if ((String)trnd.Tag == permissionString)
                {
                    trnd.Checked = true;
                }

                foreach (TreeNode child in trnd.Nodes)
                {
                    FindAndCheckNodeWithTag(permissionString, child);
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (!_updating)
            {
                _login = this.usernameTextBox.Text;
            }
            _oldPassword = this.oldPasswordTextBox.Text;
            _newPassword = this.newPasswordTextBox.Text;
            _retypeNewPassword = this.retypeNewPasswordTextBox.Text;
            // ADMIN always gets ALL, whatever is ticked in the tree.
            _permissionKey = GetPermissionKeyFromTreeView();
            if (_login == "ADMIN")
            {
                _permissionKey = "ALL";
            }

            try
            {
                OleDbConnection connection = MainForm.GetDatabaseConnection();
                OleDbCommand command = null;

                if (_updating)
                {
                    // Verifies the old password. A typed value must equal the stored one, with
                    // only the stored side trimmed; a blank entry matches only an operator whose
                    // password is null or empty. The ? placeholders are filled in order.
                    if (_oldPassword.Trim() != string.Empty)
                    {
                        command = new OleDbCommand("SELECT PermissionKey FROM Operators WHERE Username = ? AND TRIM(Password) = ?", connection);
                        command.Parameters.AddWithValue("?", _login ?? string.Empty);
                        command.Parameters.AddWithValue("?", _oldPassword);
                    }
                    else
                    {
                        command = new OleDbCommand("SELECT PermissionKey FROM Operators WHERE Username = ? AND (Password IS NULL OR Password='')", connection);
                        command.Parameters.AddWithValue("?", _login ?? string.Empty);
                    }

                    if (connection.State != System.Data.ConnectionState.Open)
                    {
                        connection.Open();
                    }

                    // When no row matches, ExecuteScalar returns null, and this is reported as a
                    // wrong password.
                    string outStr = (string)command.ExecuteScalar();
                    if (outStr == null)
                    {
                        throw new Patrol2OperatorWrongPasswordException();
                    }

                }
                else
                {
                    //Check duplicate
                    command = new OleDbCommand("SELECT COUNT(Username) FROM OPERATORS" +
                                                        " WHERE USERNAME = ?", connection);
                    command.Parameters.AddWithValue("?", _login ?? string.Empty);

                    if (connection.State != System.Data.ConnectionState.Open)
                    {
                        connection.Open();
                    }

                    // A login already in the table is refused as a duplicate.
                    int res = (int)command.ExecuteScalar();
                    if (res > 0)
                    {
                        throw new Patrol2DuplicateOperatorLogin();
                    }

                    _permissionKey = GetPermissionKeyFromTreeView();
                    if (_login == "ADMIN")
                    {
                        _permissionKey = "ALL";
                    }

                    if (_permissionKey == null)
                    {
                        throw new Patrol2OperatorWrongPasswordException();
                    }

                }

                // The remaining checks run in this order, and the first failure is the one shown.
                // In update mode the database check above has already run.
                if (_login == string.Empty || _login == null)
                {
                    throw new Patrol2LoginIsEmptyException();
                }

                // Both new-password boxes must match exactly; two empty boxes pass and give an
                // empty password.
                if (_newPassword != _retypeNewPassword)
                {
                    throw new Patrol2NewPasswordsTextsDoNotMatch();
                }

                if (_login == "ADMIN" && _permissionKey != "ALL")
                {
                    throw new Patrol2InvalidAdminPermission();
                }
                             
            }
            catch (Patrol2DuplicateOperatorLogin)
            {
                // Each rule's exception maps to its own message and returns before DialogResult is
                // set, so the dialog stays open.
                MessageBox.Show(Strings.Misc.s100,
                                Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (Patrol2LoginIsEmptyException)
            {
                MessageBox.Show(Strings.Misc.s101,
                                Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (Patrol2OperatorWrongPasswordException)
            {
                MessageBox.Show(Strings.Misc.s102,
                                Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (Patrol2NewPasswordsTextsDoNotMatch)
            {
                MessageBox.Show(Strings.Misc.s103,
                                Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (Patrol2InvalidAdminPermission)
            {
                MessageBox.Show(Strings.Misc.s104,
                                Strings.Misc.s022, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            // Reached only when every check has passed; nothing is written to the database here.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private String GetPermissionKeyFromTreeView()
        {
            // Walks the roots in order, appending each checked node's Tag and a semicolon, parent
            // before children. If root R and its children A and B are all checked, the key is
            // R;A;B; and if nothing is checked it is an empty string.
            String retStr = String.Empty;
            TreeView trv = this.treeView1;
            foreach (TreeNode trnd in trv.Nodes)
            {
                retStr += GetTagsFromSelectedChildNodes(trnd);
            }
            return retStr;
        }

        /// <summary>
        /// A checked branch adds its own tag, and its children's tags are then added whether or not
        /// the branch itself is checked.
        /// </summary>
        private String GetTagsFromSelectedChildNodes(TreeNode trnd)
        {
            String retStr = String.Empty;
            if (trnd.Nodes.Count == 0)
            {
                if (trnd.Checked)
                {
                    retStr += (String)trnd.Tag + ";";
                }
                return retStr;
            }
            else
            {
                if (trnd.Checked)
                {
                    retStr += (String)trnd.Tag + ";";
                }
                foreach (TreeNode child in trnd.Nodes)
                {
                    retStr += GetTagsFromSelectedChildNodes(child);
                }
            }

            return retStr;
        }

        /// <summary>
        /// The new password as typed, possibly empty.
        /// </summary>
        public string Password
        {
            get { return _newPassword; }
        }

        public string Login
        {
            get { return _login; }
        }

        public string PermissionKey
        {
            get { return _permissionKey; }
        }

        /// <summary>
        /// Setting Checked on the children raises AfterCheck again for each of them. The flag makes
        /// those nested events return at once, so one user click does one cascade. Parents are not
        /// changed when a child is.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (_checkingChilds)
            {
                return;
            }

            _checkingChilds = true;

            TreeNode trnd = e.Node;
            if (trnd.Checked)
            {
                CheckAllChildNodes(trnd);
            }
            else
            {
                UncheckAllChildNodes(trnd);
            }

            _checkingChilds = false;
        }

        /// <summary>
        /// Unchecks the node itself and every descendant.
        /// </summary>
        private void UncheckAllChildNodes(TreeNode trnd)
        {
            if (trnd.Nodes.Count == 0)
            {
                trnd.Checked = false;
                return;
            }

            trnd.Checked = false;
            foreach (TreeNode child in trnd.Nodes)
            {
                UncheckAllChildNodes(child);
            }
        }

        /// <summary>
        /// Checks the node itself and every descendant.
        /// </summary>
        private void CheckAllChildNodes(TreeNode trnd)
        {
            if (trnd.Nodes.Count == 0)
            {
                trnd.Checked = true;
                return;
            }
            else
            {
                trnd.Checked = true;
                foreach (TreeNode child in trnd.Nodes)
                {
                    CheckAllChildNodes(child);
                }
            }
        }

        private void modelTypeLabel_Click(object sender, EventArgs e)
        {

        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        #region Private Fields

        private String _login;
        private String _oldPassword;
        private String _newPassword;
        private String _retypeNewPassword;
        private String _permissionKey;
        /// <summary>
        /// Permissions loaded for the operator being updated; only FillTree reads them.
        /// </summary>
        private String[] _permissionArray;
        private bool _updating;
        /// <summary>
        /// True while code, not the user, is setting the check boxes.
        /// </summary>
        private bool _checkingChilds;
        #endregion
    }
}
