// Stand-in for the DT.DAD device driver: a plain simulation of the device and one vehicle
// (SimulatedVehicle), with the calls that the program makes. No device is rebuilt.
using System;
using System.Collections.Generic;
using System.Text;
using PELSARA.Lordanor;

namespace DT.DAD
{
    public class DDAD
    {
        /// <summary>
        /// Protocol code that lets the device try every protocol.
        /// </summary>
        private const string AutoDetect = "AutoISO";
        private static readonly byte[] EcuAddress = { 0x07, 0xE8 };

        private bool m_Open;
        private bool m_Initialized;

        public CommunicationResult Open()
        {
            m_Open = SimulatedVehicle.DeviceConnected;
            return m_Open ? CommunicationResult.CommunicationSuccess : CommunicationResult.CommunicationFailure;
        }

        /// <summary>
        /// Connects to the vehicle over the first of the protocols that it speaks. Null, or a list
        /// holding "AutoISO", means any protocol. Connected, when given, is told the code that
        /// connected.
        /// </summary>
        public CommunicationResult Initialize(IList<string> Protocols, Action<string> Connected)
        {
            m_Initialized = m_Open && (Protocols == null || Protocols.Contains(AutoDetect) || Protocols.Contains(SimulatedVehicle.Protocol));
            if (!m_Initialized)
            {
                return CommunicationResult.CommunicationFailure;
            }
            if (Connected != null)
            {
                Connected(SimulatedVehicle.Protocol);
            }
            return CommunicationResult.CommunicationSuccess;
        }

        public IDADResponse<decimal> GetVoltage()
        {
            return SimulatedVehicle.DeviceConnected
                ? new DADResponse<decimal>(CommunicationResult.CommunicationSuccess, SimulatedVehicle.BatteryVoltage)
                : new DADResponse<decimal>(CommunicationResult.CommunicationFailure, 0m);
        }

        /// <summary>
        /// Sends an OBD request. Each responding ECU answers with its address (Key) and its data
        /// bytes (Value); an empty list means that no ECU answered.
        /// </summary>
        public IDADResponse<List<KeyValuePair<byte[], byte[]>>> RequestOBD(byte Mode, byte PID)
        {
            List<KeyValuePair<byte[], byte[]>> replies = new List<KeyValuePair<byte[], byte[]>>();
            if (!m_Initialized)
            {
                return new DADResponse<List<KeyValuePair<byte[], byte[]>>>(CommunicationResult.CommunicationFailure, replies);
            }
            byte[] data = null;
            if (Mode == 0x01 && PID == 0x00)
            {
                data = new byte[] { 0xBE, 0x1F, 0xA8, 0x13 }; // supported PIDs 01-20
            }
            else if (Mode == 0x01 && PID == 0x01)
            {
                data = new byte[] { 0x00, 0x07, 0xE5, 0x00 }; // monitor status: MIL off, no codes
            }
            else if (Mode == 0x09 && PID == 0x02 && !string.IsNullOrEmpty(SimulatedVehicle.VIN))
            {
                data = Encoding.ASCII.GetBytes(SimulatedVehicle.VIN);
            }
            if (data != null)
            {
                replies.Add(new KeyValuePair<byte[], byte[]>(EcuAddress, data));
            }
            return new DADResponse<List<KeyValuePair<byte[], byte[]>>>(CommunicationResult.CommunicationSuccess, replies);
        }

        public void Close()
        {
            m_Open = false;
            m_Initialized = false;
        }

        public void Reset()
        {
            m_Initialized = false;
        }
    }
}
