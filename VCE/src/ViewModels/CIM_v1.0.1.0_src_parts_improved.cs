using System;
using System.Diagnostics;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Reflection;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using System.Text;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Globalization;
using System.Resources;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Windows.Interop;

namespace VCE.ViewModels
{
    public class vm_VEHDATA : GalaSoft.MvvmLight.ViewModelBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private RootView RootView;

        private ICommand m_TransitionToISO9141;
        private ICommand m_TransitionToISO14230S;
        private ICommand m_TransitionToISO14230F;
        private ICommand m_TransitionToISO15765;
        private ICommand m_TransitionToCAN;
        private ICommand m_TransitionToJ1850VPW;
        private ICommand m_TransitionToJ1850PWM;
        private ICommand m_TransitionToAUTOISO;
        private ICommand m_TransitionToValidateVD;
        private ICommand m_TransitionToBeginning;
        private ICommand m_NoPlate_Pressed;
        private ICommand m_ViewReports;
        /// <summary>
        /// Each protocol command stores exactly one entry from this table, picked by position. 0 is
        /// J1850 VPW, 1 is J1850 PWM, 2 is ISO 9141, 3 is ISO 14230 (S), 4 is ISO 14230 (F), 5 is
        /// ISO 15765, 6 is CAN and 7 is automatic detection. Reordering or inserting entries
        /// silently changes which protocol every button requests.
        /// </summary>
        static internal string[] m_TransisitonStates = { "JVPW1850", "JPWM1850", "I914", "KWPS", "KWPF", "ICAN11bt", "ICAN29bt", "AutoISO" };

        private Visibility m_ProgressBarDataUploadedVisibility = Visibility.Hidden;
        private Visibility m_CheckEngineVisibility = Visibility.Hidden;
        private Visibility m_ReportsReady = Visibility.Hidden;
        private string m_ProgressBarDataTextStatus;
        private int m_ProgressBarValue;
        private RootView RootViewModel
        {
            get { return RootView; }
            set
            {
                RootView = value;
            }
        }

        /// <summary>
        /// Subscribing to AfterPageChanged ties this view model's lifetime to the root view for as
        /// long as the handler stays attached. The initial values match the field defaults, so no
        /// change notifications are raised here.
        /// </summary>
        public vm_VEHDATA(RootView VMDL)
        {
            RootViewModel = VMDL;
            ProgressBarDataUploadedVisibility = Visibility.Hidden;
            ProgressBarValue = 0;
            ReportsReady = Visibility.Hidden;
            VMDL.AfterPageChanged += new PageChangedEventHandler(CIM_AfterPageChanged);
        }

        /// <summary>
        /// Runs after every page change but acts only when the device information window is shown.
        /// </summary>
        private void CIM_AfterPageChanged(object sender, VCE.EArgs.PageChangedEventArgs e)
        {
            if (e.CurrentWindow == VCE.Managers.TransitionWindows.DeviceInformation)
            {
                string s = "Please wait... Calculating... ";
                string deviceInfo = VCE.Managers.DevMgr.Instance.GetDeviceInformation();
                // If the stored device text still exactly equals the placeholder once
                // GetDeviceInformation has returned, it is replaced with a power-cycle
                // instruction. The match is exact, including the trailing space, so any change to
                // the placeholder wording must be made in both places.
                if (VCE.Managers.SettingsMgr.Instance.Settings.VehicleManager.DeviceInformationData == s)
                {
                    VCE.Managers.SettingsMgr.Instance.Settings.VehicleManager.DeviceInformationData =
                        "Calculation failed. Please power down the IMclean by removing all cables and connections, wait five seconds, and attempt again. ";
                }
            }
        }

        public ICommand TransitionToISO9141
        {
            get
            {
                if (m_TransitionToISO9141 == null)
                {
                    m_TransitionToISO9141 = new RelayCommand(param => this.TransitionToISO9141_Click(param), param => true);
                }
                return m_TransitionToISO9141;
            }
        }

        private void TransitionToISO9141_Click(object e)
        {
            // A new list replaces any earlier preference, so a previous protocol choice never
            // carries over. The list is filled before the tab switch so it is already in place
            // when the test tab comes up.
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder = new List<string>();
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder.Add(m_TransisitonStates[2]);
            RootViewModel.SwitchToTab(VCE.Managers.TransitionWindows.OBD2TEST);
        }

        public ICommand TransitionToISO14230S
        {
            get
            {
                if (m_TransitionToISO14230S == null)
                {
                    m_TransitionToISO14230S = new RelayCommand(param => this.TransitionToISO14230S_Click(param), param => true);
                }
                return m_TransitionToISO14230S;
            }
        }

        private void TransitionToISO14230S_Click(object e)
        {
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder = new List<string>();
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder.Add(m_TransisitonStates[3]);
            RootViewModel.SwitchToTab(VCE.Managers.TransitionWindows.OBD2TEST);
        }

        public ICommand TransitionToISO14230F
        {
            get
            {
                if (m_TransitionToISO14230F == null)
                    m_TransitionToISO14230F = new RelayCommand(param => this.TransitionToISO14230F_Click(param), param => true);
                return m_TransitionToISO14230F;
            }
        }

        private void TransitionToISO14230F_Click(object e)
        {
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder = new List<string>();
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder.Add(m_TransisitonStates[4]);
            RootViewModel.SwitchToTab(VCE.Managers.TransitionWindows.OBD2TEST);
        }

        public ICommand TransitionToISO15765
        {
            get
            {
                if (m_TransitionToISO15765 == null)
                    m_TransitionToISO15765 = new RelayCommand(param => this.TransitionToISO15765_Click(param), param => true);
                return m_TransitionToISO15765;
            }
        }
        private void TransitionToISO15765_Click(object e)
        {
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder = new List<string>();
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder.Add(m_TransisitonStates[5]);
            RootViewModel.SwitchToTab(VCE.Managers.TransitionWindows.OBD2TEST);
        }

        public ICommand TransitionToCAN
        {
            get
            {
                if (m_TransitionToCAN == null)
                    m_TransitionToCAN = new RelayCommand(param => this.TransitionToCAN_Click(param), param => true);
                return m_TransitionToCAN;
            }
        }
        private void TransitionToCAN_Click(object e)
        {
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder = new List<string>();
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder.Add(m_TransisitonStates[6]);
            RootViewModel.SwitchToTab(VCE.Managers.TransitionWindows.OBD2TEST);
        }

        public ICommand TransitionToJ1850VPW
        {
            get
            {
                if (m_TransitionToJ1850VPW == null)
                    m_TransitionToJ1850VPW = new RelayCommand(param => this.TransitionToJ1850VPW_Click(param), param => true);
                return m_TransitionToJ1850VPW;
            }
        }
        private void TransitionToJ1850VPW_Click(object e)
        {
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder = new List<string>();
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder.Add(m_TransisitonStates[0]);
            RootViewModel.SwitchToTab(VCE.Managers.TransitionWindows.OBD2TEST);
        }

        public ICommand TransitionToJ1850PWM
        {
            get
            {
                if (m_TransitionToJ1850PWM == null)
                    m_TransitionToJ1850PWM = new RelayCommand(param => this.TransitionToJ1850PWM_Click(param), param => true);
                return m_TransitionToJ1850PWM;
            }
        }
        private void TransitionToJ1850PWM_Click(object e)
        {
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder = new List<string>();
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder.Add(m_TransisitonStates[1]);
            RootViewModel.SwitchToTab(VCE.Managers.TransitionWindows.OBD2TEST);
        }

        public ICommand TransitionToAUTOISO
        {
            get
            {
                if (m_TransitionToAUTOISO == null)
                    m_TransitionToAUTOISO = new RelayCommand(param => this.TransitionToAUTOISO_Click(param), param => true);
                return m_TransitionToAUTOISO;
            }
        }
        private void TransitionToAUTOISO_Click(object e)
        {
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder = new List<string>();
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder.Add(m_TransisitonStates[7]);
            RootViewModel.SwitchToTab(VCE.Managers.TransitionWindows.OBD2TEST);
        }

        public ICommand TransitionToValidateVD
        {
            get
            {
                if (m_TransitionToValidateVD == null)
                {
                    m_TransitionToValidateVD = new RelayCommand(param => this.TransitionToValidateVD_Click(param), param => true);
                }
                return m_TransitionToValidateVD;
            }
        }

        private void TransitionToValidateVD_Click(object e)
        {
            this.RootViewModel.SwitchToTab(VCE.Managers.TransitionWindows.EntryReview);
        }

        public ICommand TransitionToBeginning
        {
            get
            {
                // The user-entered VIN is cleared only when this getter first creates the command,
                // not on each click. Later presses of the same command leave the VIN as it is.
                if (m_TransitionToBeginning == null)
                {
                    VCE.Managers.SettingsMgr.Instance.Settings.ViewModelScanVIN.UserEnteredVIN = string.Empty;
                    m_TransitionToBeginning = new RelayCommand(param => this.TransitionToBeginning_Click(param), param => true);
                }
                return m_TransitionToBeginning;
            }
        }

        /// <summary>
        /// The tab switch comes first, then the background brush is set up again.
        /// </summary>
        private void TransitionToBeginning_Click(object e)
        {
            this.RootViewModel.SwitchToTab(VCE.Managers.TransitionWindows.WelcomeWindow);
            this.RootViewModel.SetupBackgroundBrush();
        }

        public GalaSoft.MvvmLight.Command.RelayCommand<DevComponents.WPF.Controls.AdvTree> PrintPreview
        {
            // A new command is built on every read of this property. The AdvTree parameter is not
            // used to build the document.
            get
            {
                return new GalaSoft.MvvmLight.Command.RelayCommand<DevComponents.WPF.Controls.AdvTree>(e =>
                {
                    SUT.PrintEngine.ViewModels.IFlowDocumentPrintControlViewModel viewModel;
                    FlowDocument doc = new FlowDocument();

                    // FlowDocument widths are in device-independent units of 1/96 inch, so 810
                    // gives a column of about 8.44 inches (810 / 96).
                    doc.ColumnWidth = 810;
                    // ResultsPg is a new block on every read, added here to a new document. A WPF
                    // block can belong to only one document at a time, so it must not still be
                    // attached elsewhere.
                    doc.Blocks.Add(VCE.Managers.DevMgr.Instance.ResultsPg);
                    viewModel = SUT.PrintEngine.Utils.PrintControlFactory.Create(doc);
                    viewModel.ShowPrintPreview(doc);
                });
            }
        }

        public ICommand NoPlatePressed
        {
            get
            {
                if (m_NoPlate_Pressed == null)
                {
                    m_NoPlate_Pressed = new RelayCommand(param => this.NoPlate_Pressed(), param => true);
                }
                return m_NoPlate_Pressed;
            }
        }

        private void NoPlate_Pressed()
        {
            // A fixed marker string is stored in place of a plate number. Anything reading
            // LiscPlate sees this text, not an empty value.
            VCE.Managers.VehicleTestMgr.Instance.LiscPlate = "-NO PLATE-";
        }

        public ICommand ViewReports
        {
            get
            {
                if (m_ViewReports == null)
                {
                    m_ViewReports = new RelayCommand(param => this.ViewReportsPressed(), param => true);
                }
                return m_ViewReports;
            }
        }

        private void ViewReportsPressed()
        {
            RootViewModel.SwitchToTab(VCE.Managers.TransitionWindows.Report);
        }

        public Visibility ProgressBarDataUploadedVisibility
        {
            get
            {
                return m_ProgressBarDataUploadedVisibility;
            }
            set
            {
                // This setter and the ones below return early on an unchanged value, so bindings
                // get a notification only on a real change.
                if (m_ProgressBarDataUploadedVisibility == value)
                {
                    return;
                }
                m_ProgressBarDataUploadedVisibility = value;
                RaisePropertyChanged("ProgressBarDataUploadedVisibility");
            }
        }

        public Visibility CheckEngineLightVisibility
        {
            get
            {
                return m_CheckEngineVisibility;
            }
            set
            {
                if (m_CheckEngineVisibility == value)
                {
                    return;
                }
                m_CheckEngineVisibility = value;
                RaisePropertyChanged("CheckEngineLightVisibility");
            }
        }

        public Visibility ReportsReady
        {
            get
            {
                return m_ReportsReady;
            }
            set
            {
                if (m_ReportsReady == value)
                {
                    return;
                }
                m_ReportsReady = value;
                RaisePropertyChanged("ReportsReady");
            }
        }

        public string ProgressBarDataTextStatus
        {
            get
            {
                return m_ProgressBarDataTextStatus;
            }
            set
            {
                if (m_ProgressBarDataTextStatus == value)
                {
                    return;
                }
                m_ProgressBarDataTextStatus = value;
                RaisePropertyChanged("ProgressBarDataTextStatus");
            }
        }

        public int ProgressBarValue
        {
            get
            {
                return m_ProgressBarValue;
            }
            set
            {
                if (m_ProgressBarValue == value)
                {
                    return;
                }
                m_ProgressBarValue = value;
                RaisePropertyChanged("ProgressBarValue");
            }
        }
    }
}

namespace VCE.Managers
{
    /// <summary>
    /// A pair of flags, both false until set, describing whether a test item is enabled and whether
    /// it has a value.
    /// </summary>
    public class IsRequiredToTest
    {
        #region private variables for class
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _IsEnabled;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _ValuePresent;
        #endregion

        public IsRequiredToTest()
        {
            _IsEnabled = false;
            _ValuePresent = false;
        }

        #region public methods and variables
        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set { _IsEnabled = value; }
        }
        public bool ValuePresent
        {
            get { return _ValuePresent; }
            set { _ValuePresent = value; }
        }
        #endregion

        /// <summary>
        /// For example, "IsReqToTest Enabled: True ValuePresent: False".
        /// </summary>
        public override String ToString()
        {
            return "IsReqToTest Enabled: " + IsEnabled.ToString() + " ValuePresent: " + ValuePresent.ToString();
        }
    }
}

namespace VCE.ObjectClasses
{
    /// <summary>
    /// A node of the coloured results tree. It holds the display text, colour, icon, expand, select
    /// and check state, and child rows.
    /// </summary>
    public class GenericRowObject : INotifyPropertyChanged
    {
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public event PropertyChangedEventHandler PropertyChanged;

        private Brush _Foreground;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public GenericRowObject()
        {
            _ChildList = new List<GenericRowObject>();

            // Rows start with opaque black text (ARGB FF,00,00,00).
            _Foreground = (SolidColorBrush)new BrushConverter().ConvertFromString("#FF000000");
           
        }

        /// <summary>
        /// The string is parsed by BrushConverter, for example "#AARRGGBB" or a named colour. An
        /// unparsable string makes the converter throw.
        /// </summary>
        public void SetNodeForegroundValue(String V)
        {
           Foreground = (SolidColorBrush)new BrushConverter().ConvertFromString(V);
        }

        public void SetNodeForegroundError()
        {
            // Error rows use an opaque red of R=FF, G=40, B=45.
            Foreground = (SolidColorBrush)new BrushConverter().ConvertFromString("#FFFF4045");
        }

        /// <summary>
        /// If Value is null, empty or whitespace, only the title is shown. Otherwise the result is
        /// e.g. Title "RPM" with Value "800" giving "RPM: 800".
        /// </summary>
        public string DisplayName
        {
            get
            {
                if ((string.IsNullOrWhiteSpace(this.Value)))
                {
                    return Title;
                }
                return string.Format("{0}: {1}", Title, Value);
            }
        }

        public Brush Foreground
        {

            get
            {
                return _Foreground;
            }
            set
            {
                // Unlike the other setters, this one raises a notification even when the brush is
                // unchanged.
                _Foreground = value;
                OnPropertyChanged("Foreground");
            }


        }


        private string _Title;
        public string Title
        {
            get
            {
                return _Title;
            }
            set
            {
                // Title and Value also raise DisplayName, so the bound text refreshes whenever
                // either part changes.
                _Title = value;
                OnPropertyChanged("Title");
                OnPropertyChanged("DisplayName");
            }
        }

        private string _Value;
        public string Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
                OnPropertyChanged("Value");
                OnPropertyChanged("DisplayName");
            }
        }

        private Uri _ImageSource;
        public Uri ImageSource
        {
            get
            {
                return _ImageSource;
            }
            set
            {
                // Uri overloads != to compare by value, so assigning an equal Uri raises no
                // notification.
                if (value != _ImageSource)
                {
                    _ImageSource = value;
                    OnPropertyChanged("ImageSource");
                }
            }
        }

        private bool _IsExpanded;
        public bool IsExpanded
        {
            get
            {
                return _IsExpanded;
            }
            set
            {
                if (_IsExpanded != value)
                {
                    _IsExpanded = value;
                    OnPropertyChanged("IsExpanded");
                }
            }
        }

        private bool _IsSelected;
        public bool IsSelected
        {
            get
            {
                return _IsSelected;
            }
            set
            {
                if (_IsSelected != value)
                {
                    _IsSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DevComponents.WPF.Controls.AdvTreeNodeCheckBoxType _CheckBox;
        /// <summary>
        /// Changes to this property raise no notification, so it has to be set before the row is
        /// bound.
        /// </summary>
        public DevComponents.WPF.Controls.AdvTreeNodeCheckBoxType CheckBox
        {
            get { return _CheckBox; }
            set { _CheckBox = value; }
        }

        private bool? _IsChecked;
        public bool? IsChecked
        {
            get
            {
                return _IsChecked;
            }
            set
            {
                if (_IsChecked != value)
                {
                    _IsChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<GenericRowObject> _ChildList;

        /// <summary>
        /// Children are kept in insertion order. Duplicates and null are not rejected.
        /// </summary>
        public void AddChild(GenericRowObject Child)
        {
            _ChildList.Add(Child);
        }

        /// <summary>
        /// Each read returns a new collection copied from the child list. AddChild raises no change
        /// notification, so a bound tree shows new children only after Children is read again.
        /// </summary>
        public ObservableCollection<GenericRowObject> Children
        {
            get
            {
                return new ObservableCollection<GenericRowObject>(_ChildList);
            }
        }


        public override string ToString()
        {
            return DisplayName;
        }
    }
}

namespace VCE.Managers
{
    /// <summary>
    /// Response from ecu request which contains tuple of responding ECU, Mode, PID, Data if it exists
    /// </summary>
    public class EcuDataResponse
    {
        /// <summary>
        /// Responding ECU
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte[] _ecu;
        /// <summary>
        /// Mode of the request
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte _modeService;
        /// <summary>
        /// PID of OBD request
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte _pid;
        /// <summary>
        /// Returned Data from OBD Request
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte[] _data;

        public EcuDataResponse()
        {
        }

        /// <summary>
        /// The arrays are handed out and stored by reference, so callers share and can modify the
        /// same buffers.
        /// </summary>
        public byte[] ECU
        {
            get { return _ecu; }
            set { _ecu = value; }
        }
        public byte Mode
        {
            get { return _modeService; }
            set { _modeService = value; }
        }
        public byte PID
        {
            get { return _pid; }
            set { _pid = value; }
        }
        public byte[] Data
        {
            get { return _data; }
            set { _data = value; }
        }
    }
}

namespace VCE.Interop
{
    internal class NativeMethods
    {
        /// <summary>
        /// 1024 is 0x400 and 64 is 0x40, the Win32 process access rights for querying information
        /// and duplicating handles.
        /// </summary>
        internal const uint ProcessQueryInformation = 1024;
        internal const uint ProcessDupHandle = 64;
        internal const int ProcessBasicInformationClass = 0;
        private static bool isInitialized = false;

        [DllImport("kernel32.dll", EntryPoint = "SetLastError", ExactSpelling = true)]
        internal static extern void SetLastError(uint p0);

        [DllImport("kernel32.dll", EntryPoint = "CloseHandle", ExactSpelling = true)]
        internal static extern int CloseHandle(IntPtr p0);

        [DllImport("kernel32.dll", EntryPoint = "OpenProcess", ExactSpelling = true)]
        internal static extern IntPtr OpenProcess(uint p0, int p1, uint p2);

        [DllImport("kernel32.dll", EntryPoint = "GetCurrentProcessId", ExactSpelling = true)]
        internal static extern uint GetCurrentProcessId();

        /// <summary>
        /// Without ExactSpelling and with CharSet.Auto, the runtime binds to the Unicode
        /// LoadLibraryW export on Unicode platforms.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern IntPtr LoadLibrary(string p0);
        /// <summary>
        /// GetProcAddress exists only as an ANSI export, hence ExactSpelling with CharSet.Ansi.
        /// Each overload has the runtime turn the returned function pointer into the named delegate
        /// type, so the delegate signature must match the native function exactly.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern ProcessBasicInformationQuery GetProcessBasicInformationQuery(IntPtr p0, string p1);
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern ProcessDebugPortQuery GetProcessDebugPortQuery(IntPtr p0, string p1);
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern RemoteDebuggerCheck GetRemoteDebuggerCheck(IntPtr p0, string p1);
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern DebuggerCheck GetDebuggerCheck(IntPtr p0, string p1);
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern DebugOutput GetDebugOutput(IntPtr p0, string p1);
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        internal static extern WindowEnumerator GetWindowEnumerator(IntPtr p0, string p1);

        [DllImport("user32.dll", EntryPoint = "GetClassName", CharSet = CharSet.Auto)]
        internal static extern int GetClassName(IntPtr p0, System.Text.StringBuilder p1, int p2);

        /// <summary>
        /// Declared as a class, so it is passed by reference when marshalled. The field order must
        /// stay as it is. Six pointer-sized fields make 24 bytes in a 32-bit process and 48 bytes
        /// in a 64-bit one.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal class ProcessBasicInformation
        {
            internal IntPtr ExitStatus;
            internal IntPtr PebBaseAddress;
            internal IntPtr AffinityMask;
            internal IntPtr BasePriority;
            internal IntPtr UniqueProcessId;
            internal IntPtr InheritedFromUniqueProcessId;
        }

        internal delegate int ProcessBasicInformationQuery(IntPtr ProcessHandle, int ProcessInformationClass, ProcessBasicInformation ProcessInformation, uint ProcessInformationLength, out uint ReturnLength);
        internal delegate int ProcessDebugPortQuery(IntPtr ProcessHandle, int ProcessInformationClass, out uint debugPort, uint ProcessInformationLength, out uint ReturnLength);
        internal delegate int DebuggerCheck();
        internal delegate void DebugOutput([MarshalAs(UnmanagedType.LPStr)] string lpOutputString);
        internal delegate int RemoteDebuggerCheck(IntPtr hProcess, ref int pbDebuggerPresent);
        /// <summary>
        /// Callback delegates passed to native code must be kept referenced by the caller until the
        /// native call has finished using them.
        /// </summary>
        internal delegate int WindowEnumCallback(IntPtr wnd, IntPtr lParam);
        internal delegate int WindowEnumerator(WindowEnumCallback lpEnumFunc, IntPtr lParam);
    }
}

namespace VCE.Interop
{
    [DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class HelperResources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal HelperResources()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            // The manager is created on first access and cached in a static field. The check is
            // not locked, so two threads racing here may each create one, and the last assignment
            // wins.
            get
            {
                if ((object.ReferenceEquals(resourceMan, null)))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("A.\u0012\u0015", typeof(HelperResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            // Null by default. Whatever is stored here is shared by every lookup through this
            // class.
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
    }
}
