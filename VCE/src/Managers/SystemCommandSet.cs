using System.Collections.Generic;

namespace VCE.Managers
{
    /// <summary>
    /// The commands that DevMgr processes together, in order.
    /// </summary>
    public class SystemCommandSet
    {
        public SystemCommandSet()
        {
            CommandToHandle = new List<SystemCommand>();
        }

        public List<SystemCommand> CommandToHandle { get; private set; }
    }

    /// <summary>
    /// One command of a set, with the type that tells DevMgr how to process it.
    /// </summary>
    public abstract class SystemCommand
    {
        protected SystemCommand(SystemCommandType CommandType)
        {
            this.CommandType = CommandType;
        }

        public SystemCommandType CommandType { get; private set; }
    }

    /// <summary>
    /// Opens the device and connects to the vehicle with DevMgr's PreferredOBDOrder.
    /// </summary>
    public class InitCommand : SystemCommand
    {
        public InitCommand() : base(SystemCommandType.Initialize)
        {
        }
    }

    /// <summary>
    /// An OBD request of one mode and PID.
    /// </summary>
    public class OBDCommand : SystemCommand
    {
        public OBDCommand() : base(SystemCommandType.Veh_Diagnostics_Req)
        {
        }

        public byte Mode { get; set; }
        public byte PID { get; set; }
    }
}
