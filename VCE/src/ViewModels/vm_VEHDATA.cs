/*
 * Backs the vehicle-data screens with commands and bindable state. Each protocol command replaces
 * DevMgr's PreferredOBDOrder with a one-entry list taken from m_ProtocolCodes, then asks the
 * shared RootView to switch to the OBD2TEST tab. Other commands move to the entry review, welcome
 * or report tabs, mark the plate as absent, or open a print preview of DevMgr's results page. The
 * constructor subscribes to RootView's AfterPageChanged, so entering the DeviceInformation page
 * triggers a device query with a fallback message. The visibility, text and progress properties
 * raise change notifications only when their value actually differs.
 */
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
        /// <summary>
        /// The RootView that owns navigation and the AfterPageChanged event. It is set once in the
        /// constructor and used by every tab-switching handler.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private RootView m_RootViewModel;

        /// <summary>
        /// Each command field starts null and is filled on the first read of its property. Later
        /// reads return the same instance.
        /// </summary>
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
        /// Shared by all instances. The handlers select codes by index, so the order here is part
        /// of the contract: 0 for J1850VPW, 1 for J1850PWM, 2 for ISO9141, 3 for ISO14230S, 4 for
        /// ISO14230F, 5 for ISO15765, 6 for CAN and 7 for AUTOISO. Reordering the array silently
        /// changes which protocol each button requests.
        /// </summary>
        static internal string[] m_ProtocolCodes = { "JVPW1850", "JPWM1850", "I914", "KWPS", "KWPF", "ICAN11bt", "ICAN29bt", "AutoISO" };

        private Visibility m_ProgressBarDataUploadedVisibility = Visibility.Hidden;
        private Visibility m_CheckEngineVisibility = Visibility.Hidden;
        private Visibility m_ReportsReady = Visibility.Hidden;
        private string m_ProgressBarDataTextStatus;
        private int m_ProgressBarValue;
        private RootView RootViewModel
        {
            get { return m_RootViewModel; }
            set
            {
                m_RootViewModel = value;
            }
        }

        /// <summary>
        /// Assigning values equal to the field initialisers, such as Hidden to Hidden and 0 to 0,
        /// hits each setter's equality guard. No PropertyChanged is raised during construction.
        /// </summary>
        public vm_VEHDATA(RootView VMDL)
        {
            RootViewModel = VMDL;
            ProgressBarDataUploadedVisibility = Visibility.Hidden;
            ProgressBarValue = 0;
            ReportsReady = Visibility.Hidden;
            // Subscribing here ties this view model to every page change RootView reports. The
            // handler filters for the DeviceInformation page.
            VMDL.AfterPageChanged += new PageChangedEventHandler(CIM_AfterPageChanged);
        }

        /// <summary>
        /// Runs after every page change but acts only when the new page is DeviceInformation.
        /// </summary>
        private void CIM_AfterPageChanged(object sender, VCE.EArgs.PageChangedEventArgs e)
        {
            if (e.CurrentWindow == VCE.Managers.TransitionWindows.DeviceInformation)
            {
                VCE.Managers.DevMgr.Instance.GetDeviceInformation();
                // The text is compared exactly, trailing space included. If it still equals the
                // placeholder once GetDeviceInformation returns, the placeholder is replaced with
                // a failure message. Any change to the placeholder wording elsewhere must be
                // mirrored here, or the fallback stops triggering.
                if (VCE.Managers.SettingsMgr.Instance.Settings.VehicleManager.DeviceInformationData == "Please wait... Calculating... ")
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
                    // The can-execute delegate always returns true, so the bound control is never
                    // disabled by this command.
                    m_TransitionToISO9141 = new RelayCommand(param => this.TransitionToISO9141_Click(param), param => true);
                }
                return m_TransitionToISO9141;
            }
        }

        /// <summary>
        /// Index 2 selects the ISO9141 code. A fresh list is created rather than cleared, so any
        /// earlier preference order is discarded entirely. The list is set before SwitchToTab, so
        /// the single preference is already in place when the OBD2TEST tab is requested.
        /// </summary>
        private void TransitionToISO9141_Click(object e)
        {
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder = new List<string>();
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder.Add(m_ProtocolCodes[2]);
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

        /// <summary>
        /// Same pattern as the ISO9141 handler, with index 3.
        /// </summary>
        private void TransitionToISO14230S_Click(object e)
        {
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder = new List<string>();
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder.Add(m_ProtocolCodes[3]);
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

        /// <summary>
        /// Same pattern, with index 4.
        /// </summary>
        private void TransitionToISO14230F_Click(object e)
        {
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder = new List<string>();
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder.Add(m_ProtocolCodes[4]);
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
        /// <summary>
        /// Same pattern with index 5, the 11-bit CAN code.
        /// </summary>
        private void TransitionToISO15765_Click(object e)
        {
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder = new List<string>();
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder.Add(m_ProtocolCodes[5]);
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
        /// <summary>
        /// Same pattern with index 6, the 29-bit CAN code. This differs from the ISO15765 handler,
        /// which takes index 5.
        /// </summary>
        private void TransitionToCAN_Click(object e)
        {
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder = new List<string>();
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder.Add(m_ProtocolCodes[6]);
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
        /// <summary>
        /// Same pattern with index 0.
        /// </summary>
        private void TransitionToJ1850VPW_Click(object e)
        {
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder = new List<string>();
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder.Add(m_ProtocolCodes[0]);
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
        /// <summary>
        /// Same pattern with index 1.
        /// </summary>
        private void TransitionToJ1850PWM_Click(object e)
        {
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder = new List<string>();
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder.Add(m_ProtocolCodes[1]);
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
        /// <summary>
        /// Same pattern with index 7, the last entry in the array.
        /// </summary>
        private void TransitionToAUTOISO_Click(object e)
        {
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder = new List<string>();
            VCE.Managers.DevMgr.Instance.PreferredOBDOrder.Add(m_ProtocolCodes[7]);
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

        /// <summary>
        /// Only changes tabs. It does not touch PreferredOBDOrder or any other DevMgr state.
        /// </summary>
        private void TransitionToValidateVD_Click(object e)
        {
            this.RootViewModel.SwitchToTab(VCE.Managers.TransitionWindows.EntryReview);
        }

        public ICommand TransitionToBeginning
        {
            get
            {
                if (m_TransitionToBeginning == null)
                {
                    VCE.Managers.SettingsMgr.Instance.Settings.ViewModelScanVIN.UserEnteredVIN = string.Empty;
                    m_TransitionToBeginning = new RelayCommand(param => this.TransitionToBeginning_Click(param), param => true);
                }
                return m_TransitionToBeginning;
            }
        }

        /// <summary>
        /// The tab switch comes before SetupBackgroundBrush, so the brush is applied once the
        /// welcome window is the current tab.
        /// </summary>
        private void TransitionToBeginning_Click(object e)
        {
            this.RootViewModel.SwitchToTab(VCE.Managers.TransitionWindows.WelcomeWindow);
            this.RootViewModel.SetupBackgroundBrush();
        }

        /// <summary>
        /// Unlike the other commands, this getter builds a new RelayCommand on every read instead
        /// of caching one.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<DevComponents.WPF.Controls.AdvTree> PrintPreview
        {
            get
            {
                return new GalaSoft.MvvmLight.Command.RelayCommand<DevComponents.WPF.Controls.AdvTree>(e =>
                {
                    SUT.PrintEngine.ViewModels.IFlowDocumentPrintControlViewModel viewModel;
                    FlowDocument doc = new FlowDocument();

                    // The width is in WPF device-independent units and sets the column width used
                    // when laying out the previewed document.
                    doc.ColumnWidth = 810;
                    // ResultsPg is a new block on every read, added here to a new document. A WPF
                    // block can belong to only one document at a time, so it must not still be
                    // attached elsewhere.
                    doc.Blocks.Add(VCE.Managers.DevMgr.Instance.ResultsPg);
                    // The factory builds the print-control view model from the document, and the
                    // same document is then passed to ShowPrintPreview.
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

        /// <summary>
        /// Writes a fixed marker text in place of a plate number. Calling it again just rewrites
        /// the same value.
        /// </summary>
        private void NoPlate_Pressed()
        {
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

        /// <summary>
        /// Only navigates. It is not gated on ReportsReady, because its can-execute delegate always
        /// returns true.
        /// </summary>
        private void ViewReportsPressed()
        {
            RootViewModel.SwitchToTab(VCE.Managers.TransitionWindows.Report);
        }

        /// <summary>
        /// Visibility of the data-upload progress bar. It starts Hidden, and like the other
        /// properties below, an equal assignment returns early without notifying bindings.
        /// </summary>
        public Visibility ProgressBarDataUploadedVisibility
        {
            get
            {
                return m_ProgressBarDataUploadedVisibility;
            }
            set
            {
                if (m_ProgressBarDataUploadedVisibility == value)
                {
                    return;
                }
                m_ProgressBarDataUploadedVisibility = value;
                RaisePropertyChanged("ProgressBarDataUploadedVisibility");
            }
        }

        /// <summary>
        /// The notification name must match the property name, "CheckEngineLightVisibility", rather
        /// than the backing field's name, or bindings will not refresh.
        /// </summary>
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

        /// <summary>
        /// Hidden until something sets it. Nothing shown here sets it after construction.
        /// </summary>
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

        /// <summary>
        /// Uses string equality, so assigning null when the value is already null, or the same text
        /// again, raises no notification.
        /// </summary>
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

        /// <summary>
        /// No range is enforced. Any int is stored as given and passed on to the bound progress
        /// bar.
        /// </summary>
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
