/*
 * Lists the operator user names from the data file and lets a permitted operator add, edit or
 * delete them. Each toolbar button is enabled only if the logged-in operator's permissions contain
 * the matching command. Every change runs one SQL statement through MainForm and then reloads the
 * whole list from the table, so the list mirrors the file after each action.
 */
using System;
using System.Windows.Forms;

namespace PatrolMaster3
{
    /// <summary>
    /// The operators of the data file: added and edited through AddNewOperator; ADMIN cannot be
    /// deleted.
    /// </summary>
    public class ProgramOperators : UserControl
    {
        private readonly ListBox _operators = new ListBox();

        public ProgramOperators()
        {
            ToolStrip tools = new ToolStrip();
            string[] permissions = MainForm.GetOperatorPermissions();
            // The enabled state is fixed when the control is built; later permission changes do
            // not update the buttons.
            tools.Items.Add("Add", null, delegate { AddOperator(); }).Enabled = Permissions.ContainsCommand(permissions, PermisionsConsts.Tools_Operators_Add);
            tools.Items.Add("Edit", null, delegate { EditOperator(); }).Enabled = Permissions.ContainsCommand(permissions, PermisionsConsts.Tools_Operators_Edit);
            tools.Items.Add("Delete", null, delegate { DeleteOperator(); }).Enabled = Permissions.ContainsCommand(permissions, PermisionsConsts.Tools_Operators_Delete);
            _operators.Dock = DockStyle.Fill;
            Controls.Add(_operators);
            Controls.Add(tools);
            FillOperators();
        }

        /// <summary>
        /// Fills a fresh table on each call through the typed adapter on MainForm's connection, so
        /// rows removed elsewhere also disappear from the list. Clearing the items drops the
        /// current selection as well.
        /// </summary>
        private void FillOperators()
        {
            RGTDataSet.OperatorsDataTable operators = new RGTDataSet.OperatorsDataTable();
            RGTDataSetTableAdapters.OperatorsTableAdapter adapter = new RGTDataSetTableAdapters.OperatorsTableAdapter();
            adapter.Connection = MainForm.GetDatabaseConnection();
            adapter.Fill(operators);
            _operators.Items.Clear();
            foreach (RGTDataSet.OperatorsRow row in operators)
            {
                _operators.Items.Add(row.Username);
            }
        }

        private void AddOperator()
        {
            AddNewOperator dialog = new AddNewOperator();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The three values bind to the ? marks in order, so their order must follow the
                // column list.
                MainForm.QueryValue("INSERT INTO Operators (Username, Password, PermissionKey) VALUES (?, ?, ?)", dialog.Login, dialog.Password, dialog.PermissionKey);
                FillOperators();
            }
        }

        private void EditOperator()
        {
            // Edit and Delete act on the selected name and do nothing when no name is selected.
            string login = _operators.SelectedItem as string;
            if (login == null)
            {
                return;
            }
            AddNewOperator dialog = new AddNewOperator(login);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The user name is the row key and stays unchanged; only the password and
                // permission key are updated.
                MainForm.QueryValue("UPDATE Operators SET Password = ?, PermissionKey = ? WHERE Username = ?", dialog.Password, dialog.PermissionKey, login);
                FillOperators();
            }
        }

        private void DeleteOperator()
        {
            string login = _operators.SelectedItem as string;
            if (login == null)
            {
                return;
            }
            try
            {
                // The comparison ignores case, so "admin" and "Admin" are protected too. The
                // exception is thrown and caught here only to show its message; errors from the
                // DELETE itself are not caught.
                if (string.Equals(login, "ADMIN", StringComparison.OrdinalIgnoreCase))
                {
                    throw new PatrolMaster3UserAdminCannotBeDeleted();
                }
                MainForm.QueryValue("DELETE FROM Operators WHERE Username = ?", login);
                FillOperators();
            }
            catch (PatrolMaster3UserAdminCannotBeDeleted ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
