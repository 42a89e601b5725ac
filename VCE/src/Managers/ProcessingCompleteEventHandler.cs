/*
 * Handler signature for processing-complete events, whose argument carries no data.
 */
using VCE.EArgs;

namespace VCE.Managers
{
	public delegate void ProcessingCompleteEventHandler(object sender, ProcessingCompleteEventArgs EventArgs);
}
