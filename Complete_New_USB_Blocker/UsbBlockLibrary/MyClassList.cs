using System.Collections.Generic;

namespace UsbBlockLibrary
{
    /// <summary>
    /// The connected USB drives, as GetConnectedUSBS serializes them.
    /// </summary>
    public class MyClassList
    {
        public List<XmlData> MyClass { get; set; } = new List<XmlData>();
    }
}
