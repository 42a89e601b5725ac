// Stand-in for the DT.DAD device driver: the one vehicle that the simulated device sees on its port.
namespace DT.DAD
{
    /// <summary>
    /// What the simulated device and vehicle answer. A test may change any of these.
    /// </summary>
    public static class SimulatedVehicle
    {
        public static bool DeviceConnected = true;
        public static decimal BatteryVoltage = 12.6m;
        public static string Protocol = "ICAN11bt";
        /// <summary>
        /// Null or empty: the vehicle does not answer the VIN request.
        /// </summary>
        public static string VIN = "1FTFW1ET5DFC10312";
    }
}
