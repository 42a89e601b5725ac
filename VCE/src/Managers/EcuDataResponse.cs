using System.Diagnostics;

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
