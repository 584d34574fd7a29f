/*
 * Fills a list box with the FTDI devices that Patrol2Lcd reports, then shows the dialog. Accept
 * stores the chosen entry's second ';'-separated field as MainForm.PatrolPortName.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using PatrolMasterProxy;

namespace PatrolMaster3
{
    /// <summary>
    /// Chooses the reader among the FTDI devices connected; on OK it becomes MainForm.PatrolPortName.
    /// With no device connected, ShowDialog throws PatrolMaster3NoFTDIDevicesConnected.
    /// </summary>
    public class SystemOptions : PromptForm
    {
        private readonly ListBox _devices;
        private bool _isLoading;

        public SystemOptions() : base("System Options")
        {
            _devices = AddField("Reader", new ListBox());
        }

        public bool IsLoading
        {
            get { return _isLoading; }
        }

        public new DialogResult ShowDialog()
        {
            // IsLoading reads true only while the device list is being fetched.
            _isLoading = true;
            List<string> devices = new Patrol2Lcd().GetFTDIDeviceList();
            _isLoading = false;
            if (devices.Count == 0)
            {
                throw new PatrolMaster3NoFTDIDevicesConnected();
            }
            _devices.DataSource = devices;
            return base.ShowDialog();
        }

        protected override bool Accept()
        {
            // With no selection Accept returns false and sets nothing.
            if (_devices.SelectedItem == null)
            {
                return false;
            }
            // An entry "a;b" yields "b". An entry without ';' throws IndexOutOfRangeException.
            MainForm.PatrolPortName = ((string)_devices.SelectedItem).Split(';')[1];
            return true;
        }
    }
}
