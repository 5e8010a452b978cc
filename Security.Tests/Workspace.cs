using System;
using System.IO;
using Complete_New_USB_Blocker;
using Microsoft.Win32;

namespace Security.Tests
{
    /// <summary>
    /// Each test starts in a working folder of its own, with the shipped state file in place, no
    /// database, and the stand-ins' settings pointing into that folder; the state file is put back after.
    /// </summary>
    public abstract class Workspace : IDisposable
    {
        public const string StateFile = "/PrinoVex/USB_Blocker/USB Blocker/LicenseKeys/SysUSBBlocker.json";
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "security-tests", Guid.NewGuid().ToString("N"));
        private readonly string m_OldFolder = Directory.GetCurrentDirectory();
        private readonly string m_SavedState = File.Exists(StateFile) ? File.ReadAllText(StateFile) : null;

        protected Workspace()
        {
            Directory.CreateDirectory(Folder);
            Directory.SetCurrentDirectory(Folder);
            Environment.SetEnvironmentVariable("SECURITY_WMI_FILE", Path.Combine(Folder, "wmi.xml"));
            Environment.SetEnvironmentVariable("SECURITY_ACCOUNTS_FILE", Path.Combine(Folder, "accounts"));
            Environment.SetEnvironmentVariable("SECURITY_MAIL_OUTBOX", Path.Combine(Folder, "outbox"));
            File.WriteAllText(Path.Combine(Folder, "wmi.xml"), "<Devices />");
            InstallStateFile();
            Registry.LocalMachine.DeleteSubKeyTree(@"SoftWare\ScanOutConfig", false);
            USBBlocker.PreActivatedbtn = false;
        }

        /// <summary>Puts the shipped state file in place, once a running service's read of it lets the copy through.</summary>
        protected static void InstallStateFile()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(StateFile));
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SysUSBBlocker.json"), StateFile, true);
                    return;
                }
                catch (IOException) when (attempt < 20)
                {
                    System.Threading.Thread.Sleep(50);
                }
            }
        }

        /// <summary>Gives the WMI stand-in its devices.</summary>
        protected void Devices(string xml)
        {
            File.WriteAllText(Path.Combine(Folder, "wmi.xml"), "<Devices>" + xml + "</Devices>");
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(m_OldFolder);
            if (m_SavedState != null)
            {
                File.WriteAllText(StateFile, m_SavedState);
            }
        }
    }
}
