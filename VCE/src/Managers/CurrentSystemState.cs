namespace VCE.Managers
{
    /// <summary>
    /// enum for system states
    /// </summary>
    public enum CurrentSystemState
    {
        /// <summary>
        /// Off is 0, the default, so an unset state reads Off.
        /// </summary>
        Off,
        Running,
        Pause,
    }
}
