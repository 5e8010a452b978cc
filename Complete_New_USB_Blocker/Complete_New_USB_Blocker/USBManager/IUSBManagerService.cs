using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Complete_New_USB_Blocker.USBManager
{
    /// <summary>
    /// Lists the USB devices of the machine.
    /// </summary>
    interface IUSBManagerService
    {
        List<String> GetAllUSBDevices();
        string GetUSBNameFromRegistry(string USBId);
        Task<string> GetConnectedUSBS();
    }
}
