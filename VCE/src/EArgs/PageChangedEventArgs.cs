/*
 * Event data recording a page transition as the previous and current TransitionWindows values,
 * both fixed at construction and read-only to other classes.
 */
using System;
using VCE.Managers;

namespace VCE.EArgs
{
    public class PageChangedEventArgs : EventArgs
    {
        public PageChangedEventArgs(TransitionWindows PreviousWindow, TransitionWindows CurrentWindow)
        {
            this.PreviousWindow = PreviousWindow;
            this.CurrentWindow = CurrentWindow;
        }

        // Attribute
        public TransitionWindows PreviousWindow { get; private set; }
        public TransitionWindows CurrentWindow { get; private set; }
    }
}
