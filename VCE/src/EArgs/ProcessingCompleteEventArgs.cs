/*
 * Event data with no fields, signalling only that processing finished.
 */
using System;

namespace VCE.EArgs
{
    public class ProcessingCompleteEventArgs : EventArgs
    {
        public ProcessingCompleteEventArgs()
        {
        }  
    }

}
