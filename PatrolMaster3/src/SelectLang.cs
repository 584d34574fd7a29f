using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using PatrolMaster3.Properties;

namespace PatrolMaster3
{
    /// <summary>
    /// Lets the user choose the UI language among the culture folders beside the program.
    /// </summary>
    public class SelectLang : PromptForm
    {
        private readonly ComboBox _language;

        private SelectLang() : base("Select Language")
        {
            _language = AddField("Language", new ComboBox());
            _language.DropDownStyle = ComboBoxStyle.DropDownList;
            _language.DisplayMember = "NativeName";
            foreach (string folder in Directory.GetDirectories(Path.GetDirectoryName(Application.ExecutablePath)))
            {
                try
                {
                    _language.Items.Add(new CultureInfo(Path.GetFileName(folder)));
                }
                catch (CultureNotFoundException)
                {
                }
            }
            _language.SelectedIndex = _language.Items.Count > 0 ? 0 : -1;
        }

        /// <summary>
        /// On OK the chosen culture becomes the UI culture and is saved in the settings.
        /// </summary>
        public static bool ShowSelection()
        {
            using (SelectLang dialog = new SelectLang())
            {
                if (dialog.ShowDialog() != DialogResult.OK || dialog._language.SelectedItem == null)
                {
                    return false;
                }
                CultureInfo culture = (CultureInfo)dialog._language.SelectedItem;
                Settings.Default.UICultureName = culture.Name;
                Settings.Default.Save();
                Thread.CurrentThread.CurrentUICulture = culture;
                return true;
            }
        }
    }
}
