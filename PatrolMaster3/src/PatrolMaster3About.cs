using System.Windows.Forms;

namespace PatrolMaster3
{
    /// <summary>
    /// The program's name and version.
    /// </summary>
    public class PatrolMaster3About : PromptForm
    {
        public PatrolMaster3About() : base(Application.ProductName)
        {
            AddField("Version", new Label()).Text = Application.ProductVersion;
        }
    }
}
