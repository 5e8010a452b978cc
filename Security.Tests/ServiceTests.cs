using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using Complete_New_USB_Blocker;
using SolroVik;
using SysStartUpHelper;
using Xunit;

namespace Security.Tests
{
    public class ServiceTests : Workspace
    {
        private const string Allowed = @"USBSTOR\DISK&amp;VEN_A\AAA111", Other = @"USBSTOR\DISK&amp;VEN_B\BBB222";

        public ServiceTests()
        {
            Devices("<Win32_PnPEntity DeviceID=\"" + Allowed + "\" Service=\"USBSTOR\" Status=\"OK\" />"
                + "<Win32_PnPEntity DeviceID=\"" + Other + "\" Service=\"USBSTOR\" Status=\"OK\" />"
                + "<Win32_PnPEntity DeviceID=\"HID\\KEYBOARD\" Service=\"kbdhid\" Status=\"Error\" />");
        }

        private string Status(string deviceId)
        {
            for (int i = 0; ; i++)
            {
                try
                {
                    foreach (XElement device in XDocument.Load(Path.Combine(Folder, "wmi.xml")).Root.Elements())
                    {
                        if ((string)device.Attribute("DeviceID") == deviceId.Replace("&amp;", "&"))
                        {
                            return (string)device.Attribute("Status");
                        }
                    }
                    return null;
                }
                catch (Exception) when (i < 20)
                {
                    Thread.Sleep(50);
                }
            }
        }

        private void WaitForStatus(string allowed, string other)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (Status(Allowed) != allowed || Status(Other) != other)
            {
                Assert.True(watch.ElapsedMilliseconds < 15000, "the service did not set the devices");
                Thread.Sleep(50);
            }
        }

        /// <summary>Starts the service as the service host does, by its OnStart.</summary>
        private static PrinovexServiceNew Start()
        {
            var service = new PrinovexServiceNew(new string[0]);
            typeof(PrinovexServiceNew).GetMethod("OnStart", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, new object[] { new string[0] });
            return service;
        }

        /// <summary>The service has no stop of its own: its worker restarts at each end, so the test ends it by a failed device query.</summary>
        private static void Stop(PrinovexServiceNew service)
        {
            var worker = Ui.Get<BackgroundWorker>(service, "m_BackGroundIndexProgress");
            worker.RunWorkerCompleted -= (RunWorkerCompletedEventHandler)Delegate.CreateDelegate(typeof(RunWorkerCompletedEventHandler), service, "m_BackGroundIndexProgress_RunWorkerCompleted");
            Environment.SetEnvironmentVariable("SECURITY_WMI_FILE", null);
            Stopwatch watch = Stopwatch.StartNew();
            while (worker.IsBusy && watch.ElapsedMilliseconds < 15000)
            {
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// The GUI writes the state file by its own ProcessBlockingAsync or ProcessUnblockingAsync. A save that meets the
        /// running service's read fails, and Mono empties the file: then the file is put back and the write made again.
        /// </summary>
        private static void GuiWrites(bool block, string device)
        {
            for (int attempt = 1; ; attempt++)
            {
                Task done = null;
                Ui.Run(() =>
                {
                    var form = new USBBlocker("", LicenseTypeInfo.FullProduct, LicenseTypeInfo.NormalActivation);
                    form.isBlockedPorts();
                    Ui.Get<CheckBox>(form, block ? "checkBox_Allow_Specific_USB" : "CHK_UnblockSpecific").Checked = true;
                    Ui.Get<ListBox>(form, block ? "listBox_ListOfUSB" : "listBox_BlockSpecific").Items.Add("Disk@" + device.Replace("&amp;", "&"));
                    done = (Task)Ui.Click(form, block ? "ProcessBlockingAsync" : "ProcessUnblockingAsync");
                    Ui.WaitFor(() => done.IsCompleted);
                });
                if (!(done.Exception?.InnerException is IOException) || attempt == 10)
                {
                    return;
                }
                InstallStateFile();
            }
        }

        [Fact]
        public void ServiceEnforcesTheGuisBlockThenFollowsItsUnblock()
        {
            GuiWrites(true, Allowed);
            PrinovexServiceNew service = Start();
            try
            {
                WaitForStatus("OK", "Error");
                GuiWrites(false, Allowed);
                WaitForStatus("Error", "OK");
                Assert.Equal("Error", Status("HID\\KEYBOARD"));
            }
            finally
            {
                Stop(service);
            }
        }

        [Fact]
        public void ServiceEnforcesAStateFilePutInPlaceAfterItStarted()
        {
            File.Delete(StateFile);
            PrinovexServiceNew service = Start();
            try
            {
                Thread.Sleep(1000);
                Assert.Equal("OK", Status(Allowed));
                Assert.Equal("OK", Status(Other));
                InstallStateFile();
                GuiWrites(true, Allowed);
                WaitForStatus("OK", "Error");
            }
            finally
            {
                Stop(service);
            }
        }

        [Fact]
        public void ServiceLogsAFailedPassAndStartsAgain()
        {
            int Failures() => new EventLog("FendevoNewServiceLog").Entries.Cast<EventLogEntry>().Count(entry => entry.Message.StartsWith("USB check failed"));
            int before = Failures();
            // A state file that is only half written cannot be read.
            File.WriteAllText(StateFile, "<USBBlocker><BlockUSB>");
            PrinovexServiceNew service = Start();
            try
            {
                Stopwatch watch = Stopwatch.StartNew();
                while (Failures() == before)
                {
                    Assert.True(watch.ElapsedMilliseconds < 15000, "no failure was logged");
                    Thread.Sleep(50);
                }
                InstallStateFile();
                GuiWrites(true, Allowed);
                WaitForStatus("OK", "Error");
            }
            finally
            {
                Stop(service);
            }
        }

        [Fact]
        public void InstallerPassesTheTimeFileToTheService()
        {
            var installer = new ProjectInstaller { Context = new InstallContext() };
            installer.Context.Parameters["assemblypath"] = "/opt/SolroVik.exe";
            typeof(ProjectInstaller).GetMethod("OnBeforeInstall", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(installer, new object[] { new Hashtable() });
            Assert.Equal("\"/opt/SolroVik.exe\" \"d:\\time.txt\"", installer.Context.Parameters["assemblypath"]);
        }
    }
}
