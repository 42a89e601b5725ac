using VCE.ViewModels;

namespace VCE.Managers
{
    /// <summary>
    /// Holds the shared instances that the screens reach through Settings.
    /// </summary>
    public class SettingsMgr
    {
        private static readonly SettingsMgr m_Instance = new SettingsMgr();

        public static SettingsMgr Instance
        {
            get { return m_Instance; }
        }

        private SettingsMgr()
        {
            Settings = new Settings();
        }

        public Settings Settings { get; private set; }
    }

    public class Settings
    {
        public VehicleTestMgr VehicleManager
        {
            get { return VehicleTestMgr.Instance; }
        }

        /// <summary>
        /// The scan screen's view model, set by RootView.
        /// </summary>
        public vm_SCANTHEVIN ViewModelScanVIN { get; set; }
    }
}
