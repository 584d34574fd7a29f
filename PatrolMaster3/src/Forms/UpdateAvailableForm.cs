using System.Diagnostics;
using System.Windows.Forms;

namespace PatrolMaster3.Forms
{
    /// <summary>
    /// Tells that a newer version is out: both versions, its release text and a link to it.
    /// </summary>
    public class UpdateAvailableForm : PromptForm
    {
        public UpdateAvailableForm(string currentVersion, string newVersion, string updateLink, string releaseInfoText) : base("Update Available")
        {
            AddField("Current Version", new Label()).Text = currentVersion;
            AddField("New Version", new Label()).Text = newVersion;
            LinkLabel link = AddField("Update Link", new LinkLabel());
            link.Text = updateLink;
            link.LinkClicked += delegate { Process.Start(updateLink); };
            TextBox release = AddField("Release Info", new TextBox());
            release.Multiline = true;
            release.ReadOnly = true;
            release.Height = 120;
            release.ScrollBars = ScrollBars.Vertical;
            release.Text = releaseInfoText;
        }
    }
}
