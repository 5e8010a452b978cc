/*
 * Reads USB information from WMI and the registry. GetAllUSBDevices queries Win32_USBHub and keeps
 * the hubs whose Status is "OK". It labels each one with a name that GetUSBNameFromRegistry finds
 * by matching the last path segment of the device id under the USBSTOR enum key. GetConnectedUSBS
 * instead walks from each USB disk drive to its partitions, and from each partition to its logical
 * disks. It hands back the collected entries as XML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Microsoft.Win32;
using UsbBlockLibrary;

namespace Complete_New_USB_Blocker.USBManager
{
    class USBManagerService : IUSBManagerService
    {
        public List<String> GetAllUSBDevices()
        {
            var usbs = new List<String>();

            // Code to list USB devices
            //https://stackoverflow.com/questions/8344797/enumerate-usb-devices
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(@"Select * from Win32_USBHub"))
            {
                foreach (ManagementObject hub in searcher.Get())
                {
                    object deviceId = hub["DeviceID"];
                    object status = hub["Status"];
                    // Hubs that report no Status are skipped entirely and never appear in the
                    // list.
                    if (status != null)
                    {
                        string deviceIdText = deviceId.ToString();

                        if (status.ToString().Equals("OK"))
                        {
                            string[] idParts = deviceIdText.Split('\\');
                            // The instance id is the segment after the last backslash, so a
                            // DeviceID of "USB\VID_1234&PID_5678\ABC123" gives "ABC123".
                            string instanceId = idParts[idParts.Length - 1];
                            string usbName = GetUSBNameFromRegistry(instanceId);

                            // Entries read "name@deviceId"; when no registry name is found the
                            // null concatenates as empty, giving "@deviceId".
                            usbName = usbName + "@" + deviceIdText;
                            usbs.Add(usbName);
                        }
                    }
                }
            }
            return usbs;
        }

        /// <summary>
        /// Returns the name of the first USBSTOR subkey that has a child whose name contains USBId.
        /// It returns null when nothing matches, when the key is missing, or when reading the
        /// registry throws.
        /// </summary>
        public string GetUSBNameFromRegistry(string USBId)
        {
            //https://www.codeproject.com/Questions/702619/How-to-get-USB-Name-Via-C-sharp-Code

            // Code to get the name of USB
            try
            {
                string keyPath = @"SYSTEM\CurrentControlSet\Enum\USBSTOR";
                using(RegistryKey mainkey = Registry.LocalMachine.OpenSubKey(keyPath) )
                {
                    if (mainkey != null)
                    {
                        foreach(var subKeyName in mainkey.GetSubKeyNames())
                        {
                            using (RegistryKey subkey = mainkey.OpenSubKey(subKeyName))
                            {
                                if (subkey != null)
                                {
                                    foreach(var subSubKeyName in subkey.GetSubKeyNames())
                                    {
                                        // This is a substring match, so an id that is part of a
                                        // longer instance name also matches, and the first match
                                        // in enumeration order wins.
                                        if (subSubKeyName.Contains(USBId))
                                        {
                                            return subKeyName;
                                        }
                                    }
                                }
                            }

                        }
                    }
                }

            }
            catch ( Exception exc)
            {
                // Errors are only written to the console, and the caller then receives null just
                // as if nothing had matched.
                Console.WriteLine("Error : " + exc.Message);
            }

            return null;
        }

        /// <summary>
        /// Returns the XML of a MyClassList with one XmlData for each USB disk drive: its model, its
        /// PNP device id and the drive letter of each of its logical disks, such as "E:".
        /// </summary>
        public Task<string> GetConnectedUSBS()
        {
            MyClassList usbs = new MyClassList();
            using (ManagementObjectSearcher drives = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive WHERE InterfaceType='USB'"))
            {
                foreach (ManagementObject drive in drives.Get())
                {
                    // Each drive's DeviceID is placed inside a WQL ASSOCIATORS query to reach its
                    // partitions through Win32_DiskDriveToDiskPartition.
                    using (ManagementObjectSearcher partitions = new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskDrive.DeviceID='" + drive["DeviceID"] + "'} WHERE AssocClass = Win32_DiskDriveToDiskPartition"))
                    {
                        foreach (ManagementObject partition in partitions.Get())
                        {
                            // Each partition reaches its logical disks through
                            // Win32_LogicalDiskToPartition, and a logical disk's DeviceID is its
                            // drive letter.
                            using (ManagementObjectSearcher disks = new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskPartition.DeviceID='" + partition["DeviceID"] + "'} WHERE AssocClass = Win32_LogicalDiskToPartition"))
                            {
                                foreach (ManagementObject disk in disks.Get())
                                {
                                    // A drive with two lettered partitions yields two entries that
                                    // share the same model and PNP id, while a drive with no
                                    // logical disks adds nothing.
                                    usbs.MyClass.Add(new XmlData { DriveLetter = disk["DeviceID"].ToString(), DeviceID = drive["PNPDeviceID"]?.ToString(), ModelNumber = drive["Model"]?.ToString() });
                                }
                            }
                        }
                    }
                }
            }
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(typeof(MyClassList)).Serialize(writer, usbs);
                // All WMI queries and serialization run synchronously before this returns, so the
                // caller receives a task that has already completed.
                return Task.FromResult(writer.ToString());
            }
        }
    }
}
