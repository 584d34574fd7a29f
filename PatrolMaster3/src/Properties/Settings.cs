using System.Configuration;

namespace PatrolMaster3.Properties
{
    /// <summary>
    /// The user's settings: UI culture (empty until the first run chooses one), recent data files
    /// joined by '|', and the version shown in the title; and where the update check looks
    /// (PatrolMaster3.exe.config).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UICultureName
        {
            get { return (string)this["UICultureName"]; }
            set { this["UICultureName"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string RecentFiles
        {
            get { return (string)this["RecentFiles"]; }
            set { this["RecentFiles"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string VersionLabel
        {
            get { return (string)this["VersionLabel"]; }
            set { this["VersionLabel"] = value; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("http://updates.vendor.example/PatrolMaster3/")]
        public string UpdateBaseAddress
        {
            get { return (string)this["UpdateBaseAddress"]; }
        }
    }
}
