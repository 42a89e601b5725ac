/*
 * Backs the VIN scanning page: it takes a typed or scanned VIN, shows whether a VIN was
 * auto-detected, and offers commands that queue device work and switch the root view to other
 * pages. A typed VIN goes through the UserEnteredVIN setter into VehicleTestMgr. VehicleTestMgr's
 * EnteredVINChanged event then refreshes IsUserVINEntered here. ConnectToVehicle clears
 * AutoDetectFinished and queues an initialization command set on DevMgr. The InitializeCompleted
 * handler sets it back and chooses which of the VIN entry and the no-VIN label is visible. Most
 * shared state lives in the VehicleTestMgr, DevMgr and SettingsMgr singletons.
 */
namespace VCE.ViewModels
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Input;
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using VCE.EArgs;
    using VCE.Managers;

    using PELSARA.Lordanor;

    /// <summary>
    /// Derives from MvvmLight's ViewModelBase; every setter here uses its RaisePropertyChanged to
    /// notify bound views.
    /// </summary>
    public class vm_SCANTHEVIN : ViewModelBase
    {
        #region Constructor
        /// <summary>
        /// The root view that every navigation command uses to switch tabs; hidden from the
        /// debugger's variable windows.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private RootView RootViewModel;

        public vm_SCANTHEVIN(RootView VMDL)
        {
            RootViewModel = VMDL;
            // Keeps IsUserVINEntered current: any change to the manager's entered VIN raises a
            // change notice for it here.
            VehicleTestMgr.Instance.EnteredVINChanged += new System.ComponentModel.PropertyChangedEventHandler(Instance_EnteredVINChanged);
            // Each of the three assignments differs from the value before it, so each raises
            // PropertyChanged for IsScanFocused; the final value is true.
            IsScanFocused = true;
            IsScanFocused = false;
            IsScanFocused = true;

            // True means idle. ConnectToVehicle sets it to false, and the end of initialization,
            // failed or not, sets it back.
            AutoDetectFinished = true;

            // Initialization results arrive through this event once a command set holding an
            // InitCommand is queued, as ConnectToVehicle does.
            DevMgr.Instance.InitializeCompleted += new InitializeCommandCompleteEventHandler(Instance_InitializeCompleted);

            VMDL.AfterPageChanged += new PageChangedEventHandler(VMDL_AfterPageChanged);
            // Starts with the VIN entry shown and the no-VIN label hidden, until an initialization
            // result changes them.
            AutoDetectVINEntryVis = Visibility.Visible;
            AutoDetectLabelNoVINVis = Visibility.Hidden;

        }

        #endregion
        #region Methods
        void VMDL_AfterPageChanged(object sender, PageChangedEventArgs e)
        {
            // The system is started and the full OBD test run only when the page that was
            // switched to is the OBD2 test.
            if (e.CurrentWindow == TransitionWindows.OBD2TEST)
            {
                DevMgr.Instance.StartSystem();
                DevMgr.Instance.StartFullOBDTest();
            }
        }

        void Instance_InitializeCompleted(object sender, InitializeCompleteEventArgs e)
        {
            // On failure only the no-VIN label is changed; the entry visibility stays as it was.
            if (!e.IsInitialized)
            {
                //initialize failed! detection is over, and no VIN was detected.
                AutoDetectFinished = true;
                SettingsMgr.Instance.Settings.ViewModelScanVIN.AutoDetectLabelNoVINVis = Visibility.Visible;
            }
            else
            {
                //all systems are go.
                AutoDetectFinished = true;

                // The check is an exact, case-sensitive match against the manager's sentinel text.
                // The update goes through SettingsMgr's ViewModelScanVIN, not necessarily this
                // instance. A detected VIN makes the entry visible again.
                if (string.IsNullOrWhiteSpace(VehicleTestMgr.Instance.AutoDetectedVIN) || VehicleTestMgr.Instance.AutoDetectedVIN.Equals("VIN NOT DETECTED"))
                {
                    SettingsMgr.Instance.Settings.ViewModelScanVIN.AutoDetectVINEntryVis = Visibility.Hidden;
                    SettingsMgr.Instance.Settings.ViewModelScanVIN.AutoDetectLabelNoVINVis = Visibility.Visible;
                }
                else
                {
                    SettingsMgr.Instance.Settings.ViewModelScanVIN.AutoDetectVINEntryVis = Visibility.Visible;
                    SettingsMgr.Instance.Settings.ViewModelScanVIN.AutoDetectLabelNoVINVis = Visibility.Hidden;
                }
            }
        }
        void Instance_EnteredVINChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Raises only the notice; the value itself is recomputed from VehicleTestMgr on each
            // read.
            RaisePropertyChanged("IsUserVINEntered");
        }
        #endregion

        #region Properties

        #region VM Properties
        public bool IsUserVINEntered
        {
            get
            {
                // True for 17 or more characters: a full 17-character VIN gives true, 16 gives
                // false. Reads the manager's copy, not this class's field.
                return VehicleTestMgr.Instance.UserEnteredVIN.Length > 16;
            }
        }

        bool _IsScanFocused;
        public bool IsScanFocused
        {
            get
            {
                return _IsScanFocused;
            }
            set
            {
                if (this._IsScanFocused == value)
                {
                    return;
                }

                this._IsScanFocused = value;
                this.RaisePropertyChanged("IsScanFocused");
            }
        }

        string _UserEnteredVIN;
        bool _IsVINOK = false;
        /// <summary>
        /// Read-only to bindings; only the UserEnteredVIN setter changes it, and it starts false.
        /// </summary>
        public bool IsVINOK
        {
            get
            {
                return _IsVINOK;
            }
        }
        public string UserEnteredVIN
        {
            get
            {
                // Null and empty both read as empty, so bindings never see null.
                if (string.IsNullOrEmpty(_UserEnteredVIN))
                    return string.Empty;

                return _UserEnteredVIN;
            }
            set
            {
                // The incoming raw text is compared with the stored cleaned text, so text that
                // cleaning changes is cleaned again on every set.
                if (this._UserEnteredVIN == value)
                {
                    return;
                }

                this._UserEnteredVIN = value.Cleanme().Trim();

                if ((_UserEnteredVIN.Length > 0) && ((_UserEnteredVIN.StartsWith("I")) || (_UserEnteredVIN.StartsWith("i"))))
                {
                    _UserEnteredVIN = _UserEnteredVIN.Substring(1); //remove the first I
                }

                //ensure that we are ok
                if (_UserEnteredVIN.Length == 17)
                {
                    _IsVINOK = true;
                }
                else
                {
                    _IsVINOK = false;
                }
                // The manager receives the cleaned, stripped VIN, which is what IsUserVINEntered
                // and the vehicle-entry commands read.
                VehicleTestMgr.Instance.UserEnteredVIN = _UserEnteredVIN;


                this.RaisePropertyChanged("IsVINOK");
                this.RaisePropertyChanged("UserEnteredVIN");
            }
        }

        bool _AutoDetectFinished = false;
        public bool AutoDetectFinished
        {
            get { return _AutoDetectFinished; }
            set
            {
                if (this._AutoDetectFinished == value)
                    return;

                this._AutoDetectFinished = value;
                this.RaisePropertyChanged("AutoDetectFinished");
            }
        }
        Visibility _AutoDetectVINEntryVis;
        public Visibility AutoDetectVINEntryVis
        {
            get { return _AutoDetectVINEntryVis; }
            set
            {
                if (this._AutoDetectVINEntryVis == value)
                    return;
                this._AutoDetectVINEntryVis = value;
                this.RaisePropertyChanged("AutoDetectVINEntryVis");
            }
        }

        Visibility _AutoDetectLabelNoVINVis;
        public Visibility AutoDetectLabelNoVINVis
        {
            get { return _AutoDetectLabelNoVINVis; }
            set
            {
                if (this._AutoDetectLabelNoVINVis == value)
                    return;
                this._AutoDetectLabelNoVINVis = value;
                this.RaisePropertyChanged("AutoDetectLabelNoVINVis");
            }
        }
        #endregion //VM Properties

        #region ICommands
        ICommand _TransitionToRunTheTest;
        /// <summary>
        /// Created on first read and cached, unlike the vehicle-entry commands below, which build a
        /// new RelayCommand on each read.
        /// </summary>
        public ICommand TransitionToRunTheTest
        {
            get
            {
                if (this._TransitionToRunTheTest == null)
                {
                    this._TransitionToRunTheTest = new RelayCommand(param =>
                        {
                            DevMgr.Instance.PreferredOBDOrder = null; //since they manually skipped the vin number.
                            // OBD2TEST is the page on which VMDL_AfterPageChanged starts the
                            // system and the full OBD test.
                            RootViewModel.SwitchToTab(TransitionWindows.OBD2TEST);
                        }, param => true);
                }

                return _TransitionToRunTheTest;
            }
        }
        #region TransitionToSystemTests
        ICommand _TransitionToSystemTests;
        public ICommand TransitionToSystemTests
        {
            get
            {
                if (this._TransitionToSystemTests == null)
                {
                    this._TransitionToSystemTests = new RelayCommand(param =>
                    {
                        RootViewModel.SwitchToTab(TransitionWindows.SystemTests);
                    }, param => true);
                }

                return _TransitionToSystemTests;
            }
        }
        #endregion
        #region SkipVinEntry
        ICommand _SkipVinEntry;
        public ICommand SkipVinEntry
        {
            get
            {
                if (this._SkipVinEntry == null)
                {
                    this._SkipVinEntry = new RelayCommand(param =>
                    {
                        // Goes through the setter, so this text is cleaned and passed to
                        // VehicleTestMgr. IsVINOK ends false unless cleaning leaves exactly 17
                        // characters.
                        UserEnteredVIN = "Vin Skipped";
                        DevMgr.Instance.PreferredOBDOrder = null; //since they manually skipped the vin number.
                        RootViewModel.SwitchToTab(TransitionWindows.OBD2TEST);
                    }, param => true);
                }

                return _SkipVinEntry;
            }
        }
        #endregion

        #region DeviceDiscovery

        ICommand _DeviceDiscovery;
        public ICommand DeviceDiscovery
        {
            get
            {
                if (this._DeviceDiscovery == null)
                {
                    this._DeviceDiscovery = new RelayCommand(param =>
                    {
                        // The placeholder text is set before the tab switch, so the device
                        // information page shows it first.
                        SettingsMgr.Instance.Settings.VehicleManager.DeviceInformationData = "Please wait... Calculating... ";
                        RootViewModel.SwitchToTab(TransitionWindows.DeviceInformation);

                    }, param => true);
                }

                return _DeviceDiscovery;
            }
        }

        #endregion

        #region PerformTests
        ICommand _PerformTests;
        public ICommand PerformTests
        {
            get
            {
                if (this._PerformTests == null)
                {
                    this._PerformTests = new RelayCommand(param =>
                    {
                        // All device calls below run synchronously on the thread that executes the
                        // command.
                        DT.DAD.DDAD device = new DT.DAD.DDAD();

                        // If Open fails, the polling loop never runs and voltage stays 0. Neither
                        // Initialize nor Close is called in that case.
                        PELSARA.Lordanor.CommunicationResult commResult = device.Open();

                        decimal voltage;
                        int attempt = 0;
                        // The loop runs only while the device is open, and exits after a successful
                        // read of 4 or more or after 20 reads. Until then it polls every 500 ms on
                        // the thread that runs the command and blocks that thread.
                        for (voltage = 0; (voltage < 4) && (attempt < 20) && (commResult == CommunicationResult.CommunicationSuccess); attempt++)
                        {
                            Console.Out.WriteLine();
                            PELSARA.Lordanor.IDADResponse<decimal> response;
                            response = device.GetVoltage();
                            // The ?. guard keeps a null response from throwing here; the text then
                            // shows empty brackets.
                            Console.Out.WriteLine("Voltage Gathered? [" + response?.CommResult.ToString() + "]");
                            // A failed or null read leaves voltage at its last value. For example,
                            // reads of 3.2, a failure and then 12.5 end the loop on the third pass
                            // with 12.5.
                            if ((response != null) && (response.CommResult == CommunicationResult.CommunicationSuccess))
                            {
                                voltage = response.Data;
                            }
                            Console.Out.WriteLine("Voltage Tested As: " + voltage);
                            System.Threading.Thread.Sleep(500);

                        }
                        Console.Out.WriteLine("Moving on!");
                        if (commResult == PELSARA.Lordanor.CommunicationResult.CommunicationSuccess)
                        {
                            PELSARA.Lordanor.CommunicationResult initResult = device.Initialize(null, null);
                            if (initResult == CommunicationResult.CommunicationSuccess)
                            {
                                // voltage only ever holds 0 or a value read from the device. The
                                // VIN is therefore cleared only when initialization succeeded and
                                // the last successful read was negative.
                                if (voltage < 0)
                                    UserEnteredVIN = string.Empty;
                            }
                            // Close and Reset run whenever Open succeeded, whatever Initialize
                            // returned.
                            device.Close();
                            device.Reset();

                        }

                    }, param => true);
                }

                return _PerformTests;
            }
        }
        #endregion
        #region VehicleEntry
        public RelayCommand<bool> TransitionToVehicleEntry
        {
            get
            {
                // A new command is built on each read of the property; the bound bool records
                // whether the user skipped scanning.
                return new RelayCommand<bool>(denied =>
                {
                    VehicleTestMgr.Instance.UserSkippedScanningTheVIN = denied;
                    RootViewModel.SwitchToTab(TransitionWindows.VehicleEntry);

                });
            }
        }

        #endregion

        #region VehicleEntryOverride
        public RelayCommand<bool> TransitionToVehicleEntryOverride
        {
            get
            {
                return new RelayCommand<bool>(denied =>
                {
                    // Flags the override and starts the system, then queues a command set holding
                    // only InitCommand. It takes the user's VIN as the vehicle VIN before
                    // switching to vehicle entry.
                    VehicleTestMgr.Instance.UserOverrideVin = true;
                    DevMgr.Instance.StartSystem();
                    var cSet = new SystemCommandSet();
                    cSet.CommandToHandle.Add(new InitCommand());
                    DevMgr.Instance.NextCommand = cSet;
                    VehicleTestMgr.Instance.VIN = VehicleTestMgr.Instance.UserEnteredVIN;
                    RootViewModel.SwitchToTab(TransitionWindows.VehicleEntry);

                });
            }
        }
        /// <summary>
        /// Same steps as TransitionToVehicleEntryOverride, but the vehicle VIN comes from the
        /// auto-detected value.
        /// </summary>
        public RelayCommand<bool> TransitionToVehicleEntryOverrideUseAutoDetectedVIN
        {
            get
            {
                return new RelayCommand<bool>(denied =>
                {
                    VehicleTestMgr.Instance.UserOverrideVin = true;
                    DevMgr.Instance.StartSystem();
                    var cSet = new SystemCommandSet();
                    cSet.CommandToHandle.Add(new InitCommand());
                    DevMgr.Instance.NextCommand = cSet;
                    VehicleTestMgr.Instance.VIN = VehicleTestMgr.Instance.AutoDetectedVIN;
                    RootViewModel.SwitchToTab(TransitionWindows.VehicleEntry);

                });
            }
        }

        #endregion
        #region TransitionToVehicleCheckEntry
        public RelayCommand<bool> TransitionToVehicleCheckEntry
        {
            get
            {
                return new RelayCommand<bool>(denied =>
                {
                    VehicleTestMgr.Instance.UserSkippedScanningTheVIN = denied;
                    // Both VINs are cleaned and trimmed, then compared exactly and
                    // case-sensitively. A match stores the VIN and goes to vehicle entry; any
                    // difference goes to the mismatch page.
                    string autoDVIN = VehicleTestMgr.Instance.AutoDetectedVIN.Cleanme().Trim();
                    string userEnteredVIN = VehicleTestMgr.Instance.UserEnteredVIN.Cleanme().Trim();

                    if (!autoDVIN.Equals(userEnteredVIN))
                    {
                        RootViewModel.SwitchToTab(TransitionWindows.ScanTheVIN_MisMatch);
                    }
                    else
                    {
                        VehicleTestMgr.Instance.VIN = autoDVIN;
                        RootViewModel.SwitchToTab(TransitionWindows.VehicleEntry);
                    }
                    // Runs after either tab switch. The full test starts unless Protocol equals
                    // exactly "Invalid Protocol", since a blank protocol also satisfies the second
                    // test.
                    if ((string.IsNullOrWhiteSpace(DevMgr.Instance.Protocol)) || (DevMgr.Instance.Protocol != "Invalid Protocol"))
                    {
                        DevMgr.Instance.StartFullOBDTest();
                    }

                });
            }
        }

        #endregion


        #region ConnectToVehicle

        public ICommand ConnectToVehicle
        {
            get
            {
                if (this._ConnectToVehicle == null)
                {
                    this._ConnectToVehicle = new RelayCommand(param =>
                        {

                            // Marks detection as running until InitializeCompleted reports
                            // that initialization is over.
                            AutoDetectFinished = false;
                            // The system is started before the command set is assigned to
                            // NextCommand.
                            DevMgr.Instance.StartSystem();
                            var cSet = new SystemCommandSet();
                            cSet.CommandToHandle.Add(new InitCommand());
                            // Queued in this order: initialization, then OBD-II mode 01 PID 00
                            // (supported PIDs 01 to 20), then mode 09 PID 02 (the VIN).
                            cSet.CommandToHandle.Add(new OBDCommand() { Mode = 0x01, PID = 0x00 });
                            cSet.CommandToHandle.Add(new OBDCommand() { Mode = 0x09, PID = 0x02 });
                            DevMgr.Instance.NextCommand = cSet;

                        }, param => true);
                }

                return this._ConnectToVehicle;
            }
        }
        /// <summary>
        /// Backing field for ConnectToVehicle, declared after the property and filled on its first
        /// read.
        /// </summary>
        ICommand _ConnectToVehicle;

        #endregion

        #endregion

        #endregion
    }
}
