namespace UsbBlockLibrary
{
    /// <summary>
    /// One connected USB drive.
    /// </summary>
    public class XmlData
    {
        public string DriveLetter { get; set; }
        public string DeviceID { get; set; }
        public string ModelNumber { get; set; }
    }
}
