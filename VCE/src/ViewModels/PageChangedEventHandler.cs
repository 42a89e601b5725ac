/*
 * Handler signature for page transitions, receiving the previous and current windows.
 */
using VCE.EArgs;

namespace VCE.ViewModels
{
	public delegate void PageChangedEventHandler(object Sender, PageChangedEventArgs EventArgs);
}
