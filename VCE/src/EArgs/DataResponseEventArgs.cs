/*
 * Carries a one-byte Mode and PID pair as event data, set only by its constructors.
 */
using System;

namespace VCE.EArgs
{
    public class DataResponseEventArgs : EventArgs
    {
        public DataResponseEventArgs(int Mode, int Pid)
        {
            // In an unchecked context the cast keeps only the low byte, so 0x141 becomes 0x41.
            this.Mode = (byte)Mode;
            this.PID = (byte)Pid;
        }

        public DataResponseEventArgs(byte Mode, byte Pid)
        {
            this.Mode = Mode;
            this.PID = Pid;
        }

        // Attributes
        public byte Mode { get; private set; }
        public byte PID { get; private set; }
    }
}
