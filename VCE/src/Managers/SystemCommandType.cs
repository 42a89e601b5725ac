namespace VCE.Managers
{
    /// <summary>
    /// The Command type being proccessed
    /// </summary>
    public enum SystemCommandType
    {
        /// <summary>
        /// Initialize is 0, so an unset command type reads as Initialize.
        /// </summary>
        Initialize,
        Veh_Diagnostics_Req

    }

}
