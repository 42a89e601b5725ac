/*
 * Event data with a settable initialization flag; it does not derive from EventArgs.
 */
namespace VCE.EArgs
{
    public class InitializeCompleteEventArgs
    {
        public InitializeCompleteEventArgs(bool IsInit)
        {
            this.IsInitialized = IsInit;
        }

        // Attributes
        public bool IsInitialized { get; set; }
    }

}
