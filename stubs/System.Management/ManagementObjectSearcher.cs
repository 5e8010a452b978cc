// Stand-in for WMI (System.Management), which Mono does not implement: only the members that Security calls.
// The devices are the elements of the XML file that SECURITY_WMI_FILE names, read at each query: the element's
// name is the WMI class, its attributes the properties. "SELECT * FROM Class [WHERE Prop = value]" picks a class;
// "ASSOCIATORS OF {Class.Key='value'} WHERE AssocClass = Link" follows the Link elements, whose attributes name the
// DeviceIDs of the objects they join. InvokeMethod("Disable"/"Enable") sets Status to "Error"/"OK" and saves the file
// whole to a temporary file beside it, then puts that in its place in one step, so a reader never sees a part of it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private static readonly Regex s_Select = new Regex(@"^\s*select\s+\*\s+from\s+(\w+)(?:\s+where\s+(\w+)\s*=\s*'?([^']*?)'?)?\s*$", RegexOptions.IgnoreCase);
        private static readonly Regex s_Associators = new Regex(@"^\s*associators\s+of\s+\{(\w+)\.(\w+)\s*=\s*['""](.*)['""]\}\s+where\s+assocclass\s*=\s*(\w+)\s*$", RegexOptions.IgnoreCase);
        private readonly string m_Query;

        public ManagementObjectSearcher(string queryString)
        {
            m_Query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            string path = Environment.GetEnvironmentVariable("SECURITY_WMI_FILE");
            if (string.IsNullOrEmpty(path))
            {
                throw new InvalidOperationException("SECURITY_WMI_FILE names no device file.");
            }
            XDocument document = XDocument.Load(path);
            List<XElement> objects = document.Root.Elements().ToList();

            Match select = s_Select.Match(m_Query);
            Match associators = s_Associators.Match(m_Query);
            IEnumerable<XElement> found;
            if (select.Success)
            {
                found = objects.Where(o => o.Name.LocalName.Equals(select.Groups[1].Value, StringComparison.OrdinalIgnoreCase));
                if (select.Groups[2].Success)
                {
                    found = found.Where(o => string.Equals((string)o.Attribute(select.Groups[2].Value), select.Groups[3].Value, StringComparison.OrdinalIgnoreCase));
                }
            }
            else if (associators.Success)
            {
                string key = associators.Groups[3].Value;
                List<string> joined = objects
                    .Where(o => o.Name.LocalName.Equals(associators.Groups[4].Value, StringComparison.OrdinalIgnoreCase) && o.Attributes().Any(a => a.Value == key))
                    .SelectMany(o => o.Attributes().Where(a => a.Value != key).Select(a => a.Value))
                    .ToList();
                found = objects.Where(o => joined.Contains((string)o.Attribute("DeviceID")) && !o.Name.LocalName.Equals(associators.Groups[4].Value, StringComparison.OrdinalIgnoreCase));
            }
            else
            {
                throw new InvalidOperationException("Invalid query: " + m_Query);
            }
            return new ManagementObjectCollection(found.Select(o => new ManagementObject(document, o, path)).ToList());
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> m_Objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            m_Objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return m_Objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject
    {
        private readonly XDocument m_Document;
        private readonly XElement m_Element;
        private readonly string m_Path;

        internal ManagementObject(XDocument document, XElement element, string path)
        {
            m_Document = document;
            m_Element = element;
            m_Path = path;
        }

        public object this[string propertyName] => (string)m_Element.Attribute(propertyName);

        public object InvokeMethod(string methodName, object inParameters, object options)
        {
            if (methodName == "Disable" || methodName == "Enable")
            {
                m_Element.SetAttributeValue("Status", methodName == "Disable" ? "Error" : "OK");
                string temporary = m_Path + ".tmp";
                m_Document.Save(temporary);
                File.Replace(temporary, m_Path, null);
                return null;
            }
            throw new InvalidOperationException("Method not found: " + methodName);
        }
    }

    public enum ImpersonationLevel
    {
        Impersonate
    }

    public enum AuthenticationLevel
    {
        Default
    }

    public class ConnectionOptions
    {
        public ImpersonationLevel Impersonation { get; set; }
        public AuthenticationLevel Authentication { get; set; }
        public bool EnablePrivileges { get; set; }
    }
}
