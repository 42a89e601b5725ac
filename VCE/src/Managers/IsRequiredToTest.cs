using System;
using System.Diagnostics;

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
