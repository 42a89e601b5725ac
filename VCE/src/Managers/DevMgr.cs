using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Documents;
using DT.DAD;
using PELSARA.Lordanor;
using VCE.EArgs;
using VCE.ObjectClasses;

namespace VCE.Managers
{
    /// <summary>
    /// Drives the diagnostic device. The command sets handed to NextCommand are processed in turn
    /// by one background worker, which StartSystem starts; the events are raised on that worker.
    /// </summary>
    public class DevMgr : INotifyPropertyChanged
    {
        private static readonly DevMgr m_Instance = new DevMgr();

        public static DevMgr Instance
        {
            get { return m_Instance; }
        }

        public event InitializeCommandCompleteEventHandler InitializeCompleted;
        public event DataResponseEventHandler DataResponse;
        public event ProcessingCompleteEventHandler ProcessingComplete;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The set that StartFullOBDTest queues; its requests and replies are the test's results.
        /// </summary>
        private class FullOBDTestSet : SystemCommandSet
        {
        }

        private readonly BlockingCollection<SystemCommandSet> m_Commands = new BlockingCollection<SystemCommandSet>();
        private readonly object m_StateLock = new object();
        private readonly DDAD m_Device = new DDAD();
        private bool m_IsInitialized;
        /// <summary>
        /// The last full test's replies in request order. A request that no ECU answered is kept
        /// with no ECU and no data.
        /// </summary>
        private List<EcuDataResponse> m_TestResults = new List<EcuDataResponse>();

        private DevMgr()
        {
        }

        public CurrentSystemState State { get; private set; }

        /// <summary>
        /// The protocol codes that initialization tries; null tries every protocol.
        /// </summary>
        public List<string> PreferredOBDOrder { get; set; }

        /// <summary>
        /// The protocol code that connected, or "Invalid Protocol" when none did.
        /// </summary>
        public string Protocol { get; private set; }

        /// <summary>
        /// Queues a command set for the worker.
        /// </summary>
        public SystemCommandSet NextCommand
        {
            set { m_Commands.Add(value); }
        }

        /// <summary>
        /// Starts the worker once; later calls change nothing.
        /// </summary>
        public void StartSystem()
        {
            lock (m_StateLock)
            {
                if (State != CurrentSystemState.Off)
                {
                    return;
                }
                State = CurrentSystemState.Running;
                new Thread(ProcessCommands) { IsBackground = true, Name = "DevMgr" }.Start();
            }
        }

        public void StartFullOBDTest()
        {
            StartSystem();
            var cSet = new FullOBDTestSet();
            cSet.CommandToHandle.Add(new InitCommand());
            cSet.CommandToHandle.Add(new OBDCommand() { Mode = 0x01, PID = 0x00 });
            cSet.CommandToHandle.Add(new OBDCommand() { Mode = 0x01, PID = 0x01 });
            cSet.CommandToHandle.Add(new OBDCommand() { Mode = 0x09, PID = 0x02 });
            NextCommand = cSet;
        }

        private void ProcessCommands()
        {
            foreach (SystemCommandSet cSet in m_Commands.GetConsumingEnumerable())
            {
                List<EcuDataResponse> results = new List<EcuDataResponse>();
                bool hasInit = false;
                foreach (SystemCommand command in cSet.CommandToHandle)
                {
                    if (command.CommandType == SystemCommandType.Initialize)
                    {
                        hasInit = true;
                        Initialize();
                    }
                    else
                    {
                        Request((OBDCommand)command, results);
                    }
                }
                if (cSet is FullOBDTestSet)
                {
                    m_TestResults = results;
                    OnPropertyChanged("Results");
                }
                // Raised after the whole set, as the scan screen reads AutoDetectedVIN in its handler.
                if (hasInit && InitializeCompleted != null)
                {
                    InitializeCompleted(this, new InitializeCompleteEventArgs(m_IsInitialized));
                }
                if (ProcessingComplete != null)
                {
                    ProcessingComplete(this, new ProcessingCompleteEventArgs());
                }
            }
        }

        private void Initialize()
        {
            string connected = null;
            m_Device.Close();
            m_IsInitialized = m_Device.Open() == CommunicationResult.CommunicationSuccess
                && m_Device.Initialize(PreferredOBDOrder, code => connected = code) == CommunicationResult.CommunicationSuccess;
            Protocol = m_IsInitialized ? connected : "Invalid Protocol";
        }

        /// <summary>
        /// Sends the request, adds each ECU's reply to the results and announces it. A reply to the
        /// VIN request (09/02) becomes VehicleTestMgr's AutoDetectedVIN.
        /// </summary>
        private void Request(OBDCommand Command, List<EcuDataResponse> Results)
        {
            List<EcuDataResponse> replies = new List<EcuDataResponse>();
            if (m_IsInitialized)
            {
                IDADResponse<List<KeyValuePair<byte[], byte[]>>> response = m_Device.RequestOBD(Command.Mode, Command.PID);
                if (response.CommResult == CommunicationResult.CommunicationSuccess)
                {
                    replies = response.Data.Select(r => new EcuDataResponse() { ECU = r.Key, Mode = Command.Mode, PID = Command.PID, Data = r.Value }).ToList();
                }
            }
            if (Command.Mode == 0x09 && Command.PID == 0x02)
            {
                VehicleTestMgr.Instance.AutoDetectedVIN = replies.Count == 0 ? "VIN NOT DETECTED" : Encoding.ASCII.GetString(replies[0].Data).Cleanme();
            }
            if (replies.Count == 0)
            {
                Results.Add(new EcuDataResponse() { Mode = Command.Mode, PID = Command.PID });
            }
            foreach (EcuDataResponse reply in replies)
            {
                Results.Add(reply);
                if (DataResponse != null)
                {
                    DataResponse(this, new DataResponseEventArgs(reply.Mode, reply.PID));
                }
            }
        }

        /// <summary>
        /// The last full test's results, a row per reply and per request that got none.
        /// </summary>
        public List<GenericRowObject> Results
        {
            get
            {
                List<GenericRowObject> rows = new List<GenericRowObject>();
                foreach (EcuDataResponse result in m_TestResults)
                {
                    GenericRowObject row = new GenericRowObject();
                    if (result.ECU == null)
                    {
                        row.Title = string.Format("Mode {0:X2} PID {1:X2}", result.Mode, result.PID);
                        row.Value = "no response";
                        row.SetNodeForegroundError();
                    }
                    else
                    {
                        row.Title = string.Format("ECU {0} Mode {1:X2} PID {2:X2}", BitConverter.ToString(result.ECU).Replace("-", ""), result.Mode, result.PID);
                        row.Value = BitConverter.ToString(result.Data).Replace("-", " ");
                    }
                    rows.Add(row);
                }
                return rows;
            }
        }

        /// <summary>
        /// The printable results: the vehicle's VIN and plate and a line for each result row. A new
        /// block on every read, as a block sits in one document only.
        /// </summary>
        public Block ResultsPg
        {
            get
            {
                Section page = new Section();
                page.Blocks.Add(new Paragraph(new Run("VIN: " + VehicleTestMgr.Instance.VIN)));
                page.Blocks.Add(new Paragraph(new Run("Plate: " + VehicleTestMgr.Instance.LiscPlate)));
                foreach (GenericRowObject row in Results)
                {
                    page.Blocks.Add(new Paragraph(new Run(row.DisplayName)));
                }
                return page;
            }
        }

        /// <summary>
        /// Opens the device and writes what it tells (connection, battery voltage, protocol) to the
        /// device-information text. When the device cannot be opened the text stays as it was.
        /// </summary>
        public string GetDeviceInformation()
        {
            VehicleTestMgr vehicle = SettingsMgr.Instance.Settings.VehicleManager;
            DDAD device = new DDAD();
            if (device.Open() != CommunicationResult.CommunicationSuccess)
            {
                return vehicle.DeviceInformationData;
            }
            IDADResponse<decimal> voltage = device.GetVoltage();
            string protocol = null;
            device.Initialize(null, code => protocol = code);
            device.Close();
            vehicle.DeviceInformationData = string.Format("Device: connected\r\nBattery voltage: {0}\r\nProtocol: {1}",
                voltage.CommResult == CommunicationResult.CommunicationSuccess ? voltage.Data + " V" : "not read",
                protocol ?? "no vehicle connected");
            return vehicle.DeviceInformationData;
        }

        protected virtual void OnPropertyChanged(string PropertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }
    }
}
