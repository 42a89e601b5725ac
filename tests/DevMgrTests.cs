/*
 * Drives the DevMgr singleton against the simulated device and reads the results back from DevMgr
 * and VehicleTestMgr. The constructor resets every SimulatedVehicle field and the preferred
 * protocol order before each test, because these statics outlive a test. ConnectToVehicle and Run
 * turn DevMgr's queued command sets into blocking calls, so the assertions run only once
 * processing has finished.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DT.DAD;
using VCE.EArgs;
using VCE.Managers;
using Xunit;

/// <summary>
/// DevMgr's jobs through the device stand-in. One class, as the tests share the singletons.
/// </summary>
public class DevMgrTests
{
    private const string VIN = "1FTFW1ET5DFC10312";

    public DevMgrTests()
    {
        SimulatedVehicle.DeviceConnected = true;
        SimulatedVehicle.BatteryVoltage = 12.6m;
        SimulatedVehicle.Protocol = "ICAN11bt";
        SimulatedVehicle.VIN = VIN;
        // Null undoes the protocol list that ProtocolTheVehicleDoesNotSpeakFailsInitialization
        // sets.
        DevMgr.Instance.PreferredOBDOrder = null;
    }

    /// <summary>
    /// Queues the set as the scan screen's ConnectToVehicle does and waits for it to be processed.
    /// </summary>
    private static bool? ConnectToVehicle()
    {
        bool? initialized = null;
        // This stays null if InitializeCompleted is never raised, so the Assert.True or
        // Assert.False on the result fails instead of passing by default.
        InitializeCommandCompleteEventHandler onInit = (sender, e) => initialized = e.IsInitialized;
        DevMgr.Instance.InitializeCompleted += onInit;
        try
        {
            Run(() =>
            {
                DevMgr.Instance.StartSystem();
                var cSet = new SystemCommandSet();
                cSet.CommandToHandle.Add(new InitCommand());
                cSet.CommandToHandle.Add(new OBDCommand() { Mode = 0x01, PID = 0x00 });
                cSet.CommandToHandle.Add(new OBDCommand() { Mode = 0x09, PID = 0x02 });
                // Assigning NextCommand queues the set: init, then supported PIDs, then VIN.
                DevMgr.Instance.NextCommand = cSet;
            });
        }
        finally
        {
            // Handlers are removed in finally so they do not pile up on the shared DevMgr across
            // tests.
            DevMgr.Instance.InitializeCompleted -= onInit;
        }
        return initialized;
    }

    /// <summary>
    /// Runs what queues a set and waits for its ProcessingComplete.
    /// </summary>
    private static void Run(Action queue)
    {
        using (var done = new ManualResetEventSlim())
        {
            ProcessingCompleteEventHandler onDone = (sender, e) => done.Set();
            DevMgr.Instance.ProcessingComplete += onDone;
            try
            {
                queue();
                // The ten-second timeout turns a hang into a failed assertion.
                Assert.True(done.Wait(TimeSpan.FromSeconds(10)), "ProcessingComplete was not raised");
            }
            finally
            {
                DevMgr.Instance.ProcessingComplete -= onDone;
            }
        }
    }

    [Fact]
    public void AutoDetectionReadsTheCleanedVINAndProtocol()
    {
        // Leading nulls and a trailing carriage return check that AutoDetectedVIN comes back as
        // the bare VIN.
        SimulatedVehicle.VIN = "\0\0" + VIN + "\r";

        Assert.True(ConnectToVehicle());
        Assert.Equal(VIN, VehicleTestMgr.Instance.AutoDetectedVIN);
        Assert.Equal("ICAN11bt", DevMgr.Instance.Protocol);
    }

    [Fact]
    public void VehicleWithoutVINIsNotDetected()
    {
        // With no VIN, the device gives no ECU reply to Mode 09 PID 02.
        SimulatedVehicle.VIN = null;

        Assert.True(ConnectToVehicle());
        Assert.Equal("VIN NOT DETECTED", VehicleTestMgr.Instance.AutoDetectedVIN);
    }

    [Fact]
    public void ProtocolTheVehicleDoesNotSpeakFailsInitialization()
    {
        // The only listed protocol is neither SimulatedVehicle.Protocol nor "AutoISO".
        DevMgr.Instance.PreferredOBDOrder = new List<string>() { "JVPW1850" };

        Assert.False(ConnectToVehicle());
        Assert.Equal("Invalid Protocol", DevMgr.Instance.Protocol);
    }

    [Fact]
    public void FullOBDTestAnnouncesEachAnsweredRequest()
    {
        var responses = new List<string>();
        DataResponseEventHandler onData = (sender, e) => responses.Add(e.Mode + "/" + e.PID);
        DevMgr.Instance.DataResponse += onData;
        try
        {
            Run(() => DevMgr.Instance.StartFullOBDTest());
        }
        finally
        {
            DevMgr.Instance.DataResponse -= onData;
        }
        // The simulated device answers only these three requests, so exactly these are expected,
        // in this order.
        Assert.Equal(new[] { "1/0", "1/1", "9/2" }, responses);
    }

    [Fact]
    public void DeviceInformationCarriesTheVoltageUnlessTheDeviceIsDisconnected()
    {
        SimulatedVehicle.BatteryVoltage = 11.8m;
        DevMgr.Instance.GetDeviceInformation();
        // 11.8m.ToString() uses the current culture, so the decimal separator matches.
        Assert.Contains(11.8m.ToString(), VehicleTestMgr.Instance.DeviceInformationData);

        SimulatedVehicle.DeviceConnected = false;
        // This seeds a value that a call with the device disconnected must leave unchanged.
        VehicleTestMgr.Instance.DeviceInformationData = "Please wait... Calculating... ";
        DevMgr.Instance.GetDeviceInformation();
        Assert.Equal("Please wait... Calculating... ", VehicleTestMgr.Instance.DeviceInformationData);
    }
}
