namespace VCE.Managers
{
    /// <summary>
    /// Values are numbered by position from 0, so inserting one shifts every later value wherever
    /// they are stored or cast. None is 0, the default, so an unset field means no page.
    /// </summary>
    public enum TransitionWindows
    {
        /// <summary>
        /// Indicates no pages are visisble.
        /// </summary>
        None,

        /// <summary>
        /// Welcome to User Scree
        /// </summary>
        WelcomeWindow,

        /// <summary>
        /// Scan The Vin and Vin is MisMatch
        /// </summary>
        ScanTheVIN_MisMatch ,

        /// <summary>
        /// Scan The Vin and Vehicle Could not be Matched
        /// </summary>
        ScanTheVIN_Manually,

        /// <summary>
        /// Scan The Vin window iis being shown
        /// </summary>
        ScanTheVIN,

        /// <summary>
        /// Entering the Vehicles Information Window is shown
        /// </summary>
        VehicleEntry,

        /// <summary>
        /// Review the Vehicle Information Windows Is Shown
        /// </summary>
        EntryReview,

        /// <summary>
        /// OBD Communication Tests
        /// </summary>
        OBDMIL,

        /// <summary>
        /// System Test  State
        /// </summary>
        OBD2TEST,

        Report,

        /// <summary>
        /// Low Voltage Is Shown
        /// </summary>
        LowVoltage,

        /// <summary>
        /// No Communication with Vehicle
        /// </summary>
        VehicleFailedComm,

        /// <summary>
        /// Display Vehicle Module Information
        /// </summary>
        DeviceInformation,

        SystemTests        
    }
}
