using System.ComponentModel;

namespace VCE.Managers
{
    /// <summary>
    /// The vehicle under test: what the user entered and what the device detected. Its strings
    /// read "" until set, and each change is notified so that the screens update.
    /// </summary>
    public class VehicleTestMgr : INotifyPropertyChanged
    {
        /// <summary>
        /// Created on first use of the type. The private constructor keeps it the only instance.
        /// </summary>
        private static readonly VehicleTestMgr m_Instance = new VehicleTestMgr();

        public static VehicleTestMgr Instance
        {
            get { return m_Instance; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised when UserEnteredVIN changes.
        /// </summary>
        public event PropertyChangedEventHandler EnteredVINChanged;

        private string m_LiscPlate = string.Empty;
        private string m_UserEnteredVIN = string.Empty;
        private bool m_UserSkippedScanningTheVIN;
        private bool m_UserOverrideVin;
        private string m_VIN = string.Empty;
        private string m_AutoDetectedVIN = string.Empty;
        private string m_DeviceInformationData = string.Empty;

        private VehicleTestMgr()
        {
        }

        /// <summary>
        /// Stores the value and notifies when it changed; returns whether it did.
        /// </summary>
        private bool Set<T>(ref T Field, T Value, string PropertyName)
        {
            // object.Equals compares strings by value and handles null, and boxed bools also
            // compare by value. So assigning an equal value raises nothing.
            if (Equals(Field, Value))
            {
                return false;
            }
            // The field is updated before the notification, so handlers read the new value.
            Field = Value;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
            return true;
        }

        public string LiscPlate
        {
            get { return m_LiscPlate; }
            set { Set(ref m_LiscPlate, value, "LiscPlate"); }
        }

        public string UserEnteredVIN
        {
            get { return m_UserEnteredVIN; }
            set
            {
                // EnteredVINChanged fires only on a real change, and after PropertyChanged.
                if (Set(ref m_UserEnteredVIN, value, "UserEnteredVIN") && EnteredVINChanged != null)
                {
                    EnteredVINChanged(this, new PropertyChangedEventArgs("UserEnteredVIN"));
                }
            }
        }

        public bool UserSkippedScanningTheVIN
        {
            get { return m_UserSkippedScanningTheVIN; }
            set { Set(ref m_UserSkippedScanningTheVIN, value, "UserSkippedScanningTheVIN"); }
        }

        public bool UserOverrideVin
        {
            get { return m_UserOverrideVin; }
            set { Set(ref m_UserOverrideVin, value, "UserOverrideVin"); }
        }

        public string VIN
        {
            get { return m_VIN; }
            set { Set(ref m_VIN, value, "VIN"); }
        }

        public string AutoDetectedVIN
        {
            get { return m_AutoDetectedVIN; }
            // DevMgr sets this from its worker thread, so its PropertyChanged is raised on that
            // thread.
            set { Set(ref m_AutoDetectedVIN, value, "AutoDetectedVIN"); }
        }

        /// <summary>
        /// The device-information page's text.
        /// </summary>
        public string DeviceInformationData
        {
            get { return m_DeviceInformationData; }
            // Also written by DevMgr.GetDeviceInformation, on whichever thread calls it.
            set { Set(ref m_DeviceInformationData, value, "DeviceInformationData"); }
        }
    }
}
