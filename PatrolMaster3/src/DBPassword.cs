using System.IO;
using System.Windows.Forms;

namespace PatrolMaster3
{
    /// <summary>
    /// Asks for the password of a data file.
    /// </summary>
    public class DBPassword : PromptForm
    {
        private readonly TextBox _password;

        public DBPassword(string dataFile) : base(Path.GetFileName(dataFile))
        {
            _password = AddPassword("Password");
        }

        public string FilePassword
        {
            get { return _password.Text; }
        }
    }
}
