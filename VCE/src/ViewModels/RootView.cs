using System.Windows.Media;
using GalaSoft.MvvmLight;
using VCE.EArgs;
using VCE.Managers;

namespace VCE.ViewModels
{
    /// <summary>
    /// The root view model: the current page, the window's background and the screens' view
    /// models, which the main window binds.
    /// </summary>
    public class RootView : ViewModelBase
    {
        public event PageChangedEventHandler AfterPageChanged;

        private TransitionWindows m_CurrentWindow = TransitionWindows.WelcomeWindow;
        private Brush m_BackgroundBrush;

        public RootView()
        {
            SetupBackgroundBrush();
            ViewModelScanVIN = new vm_SCANTHEVIN(this);
            ViewModelVehicleData = new vm_VEHDATA(this);
            SettingsMgr.Instance.Settings.ViewModelScanVIN = ViewModelScanVIN;
        }

        public vm_SCANTHEVIN ViewModelScanVIN { get; private set; }
        public vm_VEHDATA ViewModelVehicleData { get; private set; }

        public TransitionWindows CurrentWindow
        {
            get { return m_CurrentWindow; }
            private set
            {
                m_CurrentWindow = value;
                RaisePropertyChanged("CurrentWindow");
            }
        }

        public Brush BackgroundBrush
        {
            get { return m_BackgroundBrush; }
            private set
            {
                m_BackgroundBrush = value;
                RaisePropertyChanged("BackgroundBrush");
            }
        }

        /// <summary>
        /// Makes the page current, then raises AfterPageChanged with the previous and the new page.
        /// </summary>
        public void SwitchToTab(TransitionWindows Window)
        {
            TransitionWindows previous = CurrentWindow;
            CurrentWindow = Window;
            if (AfterPageChanged != null)
            {
                AfterPageChanged(this, new PageChangedEventArgs(previous, Window));
            }
        }

        public void SetupBackgroundBrush()
        {
            BackgroundBrush = new LinearGradientBrush(Colors.White, Colors.LightSteelBlue, 90);
        }
    }
}
