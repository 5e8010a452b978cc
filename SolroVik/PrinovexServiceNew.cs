/*
 * Runs as a Windows service that keeps USB storage devices enabled or disabled according to a
 * state file. OnStart reports start-pending, wires up a BackgroundWorker, resolves the file path
 * and starts the worker. The worker's DoWork loops without end: it reads the BlockUSB flag, lists
 * Plug and Play entities through WMI, and matches each USBSTOR device's DeviceID against the
 * decrypted PendriveId list to pick the enable or disable helper. DoWork and LoadXmlDocument share
 * the path and document fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Xml;
using PrinoVex;

namespace SolroVik
{
	public partial class PrinovexServiceNew : ServiceBase
	{
		/// <summary>
		/// Created by InitializeBackgroundWorker, which has to run before RunWorkerAsync is called
		/// on it.
		/// </summary>
		private BackgroundWorker m_BackGroundIndexProgress = null;
		/// <summary>
		/// Starts empty, and OnStart overwrites it with GetXMLFilePath's result; that result is
		/// null when the file is absent.
		/// </summary>
		private string xmlFilePath = string.Empty;
		/// <summary>
		/// Reloaded in place by LoadXmlDocument; DoWork reads the BlockUSB flag and PendriveId
		/// nodes from it.
		/// </summary>
		private XmlDocument xmlDoc = null;

		public PrinovexServiceNew(string[] args)
		{
			InitializeComponent();
			string eventSourceName = "PrinovexNewServiceSource";
			string logName = "FendevoNewServiceLog";
			RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Prinovex", true);


			// The first two service arguments, when present, replace the default event source and
			// log names.
			if (args.Length > 0)
			{
				eventSourceName = args[0];
			}
			if (args.Length > 1)
			{
				logName = args[1];
			}
			// This replaces the instance created in InitializeComponent, so the instance built
			// here is the one that writes entries.
			eventLog1 = new EventLog();
			// A source is registered once per machine; later starts find it and only bind to the
			// log.
			if (!System.Diagnostics.EventLog.SourceExists(eventSourceName))
			{
				System.Diagnostics.EventLog.CreateEventSource(eventSourceName, logName);
			}

			eventLog1.Source = eventSourceName;
			eventLog1.Log = logName;
		}

		/// <summary>
		/// get xml path
		/// </summary>
		public string GetXMLFilePath()
		{
			// The path is built when either name is non-empty, e.g.
			// CommonApplicationData\AppDirname\m_StrProductName\LicenseKeys\SysUSBBlocker.json,
			// and is returned only if that file exists.
			if (!string.IsNullOrEmpty(Complete_New_USB_Blocker.Helper.UserInput.AppDirname) || !string.IsNullOrEmpty(Complete_New_USB_Blocker.Helper.UserInput.m_StrProductName))
			{
				string commonAppDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
				string xmlFilePath = Path.Combine(commonAppDataPath, Complete_New_USB_Blocker.Helper.UserInput.AppDirname, Complete_New_USB_Blocker.Helper.UserInput.m_StrProductName, "LicenseKeys", "SysUSBBlocker.json");

				try
				{
					if (File.Exists(xmlFilePath))
					{
						return xmlFilePath;
					}
					else
					{
						return null;
					}
				}
				catch (Exception)
				{
					// Handle any exceptions while checking the file existence
					return null;
				}
			}
			return null;
		}
		/// <summary>
		/// DoWork never returns normally, so this runs only after an exception escapes it; the
		/// restart builds a fresh document and reloads the file.
		/// </summary>
		private void m_BackGroundIndexProgress_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// A failed pass is logged, and the worker starts again after a pause rather than at once.
			if (e.Error != null)
			{
				eventLog1.WriteEntry("USB check failed: " + e.Error.Message, EventLogEntryType.Error);
				System.Threading.Thread.Sleep(1000);
			}
			m_BackGroundIndexProgress.RunWorkerAsync();
		}
		/// <summary>
		/// checking ports and restrict 
		/// </summary>
		private void m_BackGroundIndexProgress_DoWork(object sender, DoWorkEventArgs e)
		{
			xmlDoc = new XmlDocument();
			// A null resolver keeps external DTDs and entities from being fetched during Load.
			xmlDoc.XmlResolver = null;
			// If no file was found or loaded, rootNode is null, and isBlockedPorts reads that as
			// unblocked.
			LoadXmlDocument(xmlDoc);
			XmlNode rootNode = xmlDoc.SelectSingleNode("USBBlocker/BlockUSB");
			while (true)
			{
				// In blocked mode, listed drives are enabled and other USBSTOR devices are
				// disabled; the inner loop rescans until the flag turns off.
				if (isBlockedPorts(rootNode))
				{
					while (true)
					{
						// Continuously check for USB device changes while service is running
						using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity"))
						{
							foreach (ManagementObject obj in searcher.Get())
							{
								object deviceIDObj = obj["DeviceID"];
								object serviceObj = obj["Service"];

								if (deviceIDObj != null)
								{
									string deviceID = deviceIDObj.ToString();
									string service = serviceObj?.ToString();

									if (service != null && service.Equals("USBSTOR"))
									{
										LoadXmlDocument(xmlDoc);
										// Each PendriveId holds Base64 text of machine-scope DPAPI
										// data that decodes to a DeviceID. A malformed entry
										// throws, which ends the pass and triggers the restart.
										List<string> result = xmlDoc.SelectNodes("//PendriveId").Cast<XmlNode>().Select(node => { byte[] encryptedData = Convert.FromBase64String(node.InnerText); byte[] decryptedData = UnprotectData(encryptedData); return Encoding.UTF8.GetString(decryptedData); }).ToList();
										if (result.Contains(deviceID))
										{
											CheckUSBStatusEnable(obj);
										}
										else
										{
											CheckUSBStatus(obj);
										}
										StartServiceIfStop();
									}
								}
								StartServiceIfStop();
							}
						}
						// Reloading after each full scan lets a flag change in the file take
						// effect on the next pass.
						LoadXmlDocument(xmlDoc);
						rootNode = xmlDoc.SelectSingleNode("USBBlocker/BlockUSB");
						if (!isBlockedPorts(rootNode))
						{
							break;
						}
						else
						{
							StartServiceIfStop();
						}
					}
				}
				else
				{
					// When the flag is off, listed DeviceIDs go to CheckUSBStatus and all other
					// USBSTOR devices go to CheckUSBStatusEnable.
					using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity"))
					{
						foreach (ManagementObject obj in searcher.Get())
						{
							object deviceIDObj = obj["DeviceID"];
							object serviceObj = obj["Service"];

							if (deviceIDObj != null)
							{
								string deviceID = deviceIDObj.ToString();
								string service = serviceObj?.ToString();

								if (service != null && service.Equals("USBSTOR"))
								{
									LoadXmlDocument(xmlDoc);
									List<string> result = xmlDoc.SelectNodes("//PendriveId").Cast<XmlNode>().Select(node => { byte[] encryptedData = Convert.FromBase64String(node.InnerText); byte[] decryptedData = UnprotectData(encryptedData); return Encoding.UTF8.GetString(decryptedData); }).ToList();
									if (result.Contains(deviceID))
									{
										CheckUSBStatus(obj); 
										StartServiceIfStop();
									}
									else
									{
										CheckUSBStatusEnable(obj); 
										StartServiceIfStop();
									}
									StartServiceIfStop();
								}
							}
							StartServiceIfStop();
						}
					}
				}
				StartServiceIfStop();
				// Reloading here lets the next outer pass pick its branch from the current file.
				LoadXmlDocument(xmlDoc);
				rootNode = xmlDoc.SelectSingleNode("USBBlocker/BlockUSB");
			}
		}
		/// <summary>
		/// Background worker on timer thread
		/// </summary>
		public void InitializeBackgroundWorker()
		{
			m_BackGroundIndexProgress = new BackgroundWorker();
			m_BackGroundIndexProgress.DoWork += m_BackGroundIndexProgress_DoWork;
			m_BackGroundIndexProgress.WorkerReportsProgress = true;
			m_BackGroundIndexProgress.RunWorkerCompleted += m_BackGroundIndexProgress_RunWorkerCompleted;
		}
		/// <summary>
		/// on/off conditions
		/// </summary>
		public bool isBlockedPorts(XmlNode blockNode)
		{
			// Without a block flag the ports count as unblocked.
			return blockNode != null && Convert.ToBoolean(DecryptString(blockNode.InnerText, FixedData.keyString));
		}
		/// <summary>
		/// decrypt string
		/// </summary>
		private static string DecryptString(string input, string key)
		{
			// XOR with the same key undoes itself, so applying EncryptString a second time
			// restores the input.
			return EncryptString(input, key);
		}
		/// <summary>
		/// encrypt string
		/// </summary>
		private static string EncryptString(string input, string key)
		{
			// Each character is XORed with the key character at index i mod key length; with a
			// three-character key, input index 4 uses key[1]. Empty input gives an empty string,
			// and an empty key throws DivideByZeroException.
			StringBuilder result = new StringBuilder();

			for (int i = 0; i < input.Length; i++)
			{
				result.Append((char)(input[i] ^ key[i % key.Length]));
			}

			return result.ToString();
		}
		private void LoadXmlDocument(XmlDocument xmlDoc)
		{
			// The state file may be put in place after the service starts: until it is there, its
			// path is looked for again at each load and the document stays as it was.
			xmlFilePath = xmlFilePath ?? GetXMLFilePath();
			if (xmlFilePath == null)
			{
				return;
			}
			// IOException, such as a file held open by another process, is retried up to three
			// times before giving up silently. Other exceptions, such as malformed XML, reach the
			// caller.
			int retryCount = 0;
			while (retryCount < 3)
			{
				try
				{
					xmlDoc.Load(xmlFilePath);
					break;
				}
				catch (IOException)
				{
					retryCount++;
					if (retryCount < 3)
					{
						continue;
					}
					else
					{
						return;
					}
				}
			}
		}
		/// <summary>
		/// Machine scope lets data protected by any account on this machine be decrypted here; no
		/// extra entropy is used.
		/// </summary>
		public static byte[] UnprotectData(byte[] data)
		{
			return ProtectedData.Unprotect(data, null, System.Security.Cryptography.DataProtectionScope.LocalMachine);
		}
		/// <summary>
		/// Values match the Win32 SERVICE_STATUS current-state codes.
		/// </summary>
		public enum ServiceState
		{
			SERVICE_STOPPED = 0x00000001,
			SERVICE_START_PENDING = 0x00000002,
			SERVICE_STOP_PENDING = 0x00000003,
			SERVICE_RUNNING = 0x00000004,
			SERVICE_CONTINUE_PENDING = 0x00000005,
			SERVICE_PAUSE_PENDING = 0x00000006,
			SERVICE_PAUSED = 0x00000007,
		}
		/// <summary>
		/// Field order and sizes mirror the native SERVICE_STATUS structure, so it can be passed by
		/// reference to SetServiceStatus.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct ServiceStatus
		{
			public int dwServiceType;
			public ServiceState dwCurrentState;
			public int dwControlsAccepted;
			public int dwWin32ExitCode;
			public int dwServiceSpecificExitCode;
			public int dwCheckPoint;
			public int dwWaitHint;
		};
		[DllImport("advapi32.dll", SetLastError = true)]
		private static extern bool SetServiceStatus(System.IntPtr handle, ref ServiceStatus serviceStatus);
		/// <summary>
		/// on service start.
		/// </summary>
		protected override void OnStart(string[] args)
		{
			ServiceStatus serviceStatus = new ServiceStatus();
			serviceStatus.dwCurrentState = ServiceState.SERVICE_START_PENDING;
			// Tells the service manager that starting may take up to 100 seconds.
			serviceStatus.dwWaitHint = 100000;
			SetServiceStatus(this.ServiceHandle, ref serviceStatus);
			InitializeBackgroundWorker();
			// Resolving the path first means the worker's first load finds either a path or null
			// rather than an empty string.
			xmlFilePath = GetXMLFilePath();
			// RunWorkerAsync returns at once, so the running state is reported while the loop
			// continues on the worker thread.
			m_BackGroundIndexProgress.RunWorkerAsync();
			serviceStatus.dwCurrentState = ServiceState.SERVICE_RUNNING;
			SetServiceStatus(this.ServiceHandle, ref serviceStatus);
		}
		public void StartServiceIfStop()
		{
			string serviceName = "FendevoNewServiceLog"; // Name of the service you want to check/start

			// Called after almost every device, it builds a new controller each time and waits up
			// to ten seconds for a start. It swallows all failures, including a missing service or
			// a timeout.
			ServiceController serviceController = new ServiceController(serviceName);

			try
			{
				if (serviceController.Status != ServiceControllerStatus.Running)
				{
					serviceController.Start();
					serviceController.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(10));
				}
			}
			catch (Exception)
			{
			}
		}
		#region USB Check and Enable
		/// <summary>
		/// Check and disable
		/// </summary>
		private void CheckUSBStatus(ManagementObject device)
		{
			// Disables a device only when its Status reads ok; WMI exceptions are swallowed so one
			// device cannot stop the scan.
			try
			{
				object deviceID = device["DeviceID"];
				if (deviceID != null)
				{
					bool isEnabled = IsDeviceEnabled(device);

					if (isEnabled)
					{
						DisableDevice(device);
						
					}
				}
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Check and enable
		/// </summary>
		private void CheckUSBStatusEnable(ManagementObject device)
		{
			// Enables a device only when its Status does not read ok; exceptions are swallowed as
			// in CheckUSBStatus.
			try
			{
				object deviceID = device["DeviceID"];
				if (deviceID != null)
				{
					bool isEnabled = IsDeviceEnabled(device);
					if (!isEnabled)
					{
						EnableDevices(device);
						
					}
				}
			}
			catch (Exception)
			{

			}
		}
		private bool IsDeviceEnabled(ManagementObject device)
		{
			object statusObj = device["Status"];
			if (statusObj != null)
			{
				// Lowercasing makes the match case-insensitive: "OK" gives true, while "Error" or
				// a missing Status gives false.
				string status = statusObj.ToString().ToLower();
				return status.Equals("ok");
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Method to disable a USB device using ManagementObject's Disable method
		/// </summary>
		private static void DisableDevice(ManagementObject device)
		{
			try
			{
				device.InvokeMethod("Disable", null, null);
			}
			catch (Exception ex)
			{
				// Failures go only to the console and never reach the event log.
				Console.WriteLine(" Failed to disable the device: " + ex.ToString());
			}
		}
		/// <summary>
		/// Method to enable a USB device using ManagementObject's Enable method
		/// </summary>
		private static void EnableDevices(ManagementObject device)
		{
			try
			{
				// Failures from the Enable call go only to the console.
				device.InvokeMethod("Enable", null, null);
				
			}
			catch (Exception ex)
			{
				Console.WriteLine(" Failed to disable the device: " + ex.ToString());
			}

		}
		#endregion
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
