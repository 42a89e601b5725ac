/*
 * Handler signature for events reporting initialization completion through
 * InitializeCompleteEventArgs.
 */
using VCE.EArgs;

namespace VCE.Managers
{
	public delegate void InitializeCommandCompleteEventHandler(object sender, InitializeCompleteEventArgs EventArgs);
}
