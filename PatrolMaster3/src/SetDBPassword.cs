using System.Windows.Forms;

namespace PatrolMaster3
{
    /// <summary>
    /// Asks for a new password of the data file.
    /// </summary>
    public class SetDBPassword : PromptForm
    {
        private readonly TextBox _newPassword;

        public SetDBPassword() : base("Set DB Password")
        {
            _newPassword = AddPassword("New Password");
        }

        public string NewPassword
        {
            get { return _newPassword.Text; }
        }
    }
}
