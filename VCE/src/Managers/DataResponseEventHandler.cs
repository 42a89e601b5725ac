/*
 * Handler signature for events that deliver a DataResponseEventArgs Mode and PID pair.
 */
using VCE.EArgs;

namespace VCE.Managers
{
	public delegate void DataResponseEventHandler(object sender, DataResponseEventArgs EventArgs);
}
