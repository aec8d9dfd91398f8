// Stand-in for Windows' WMI (System.Management), which Mono does not implement, for running
// RFID_SetupTools under Mono on Linux. It holds only what the program calls, in the types that the
// compiled program refers to, and answers WQL queries of the form
//   Select * From <Class> [Where <Property> ='<value>']
// for the classes Win32_USBControllerDevice and Win32_PnPEntity, from the USB devices attached:
// the file that RFID_USB_DEVICES names, one device a line, DeviceID and Caption separated by tabs.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ConnectionOptions
    {
        public bool EnablePrivileges { get; set; }
    }

    public class ManagementScope
    {
        /// <summary>
        /// The path is ignored in this stub, unlike System.Management, which keeps it as the
        /// namespace to connect to; here queries are answered from the RFID_USB_DEVICES list
        /// regardless.
        /// </summary>
        public ManagementScope(string path) { }

        public ConnectionOptions Options { get; } = new ConnectionOptions();
    }

    public class ObjectQuery
    {
        public ObjectQuery(string queryString) { QueryString = queryString; }

        public string QueryString { get; }
    }

    public class ManagementBaseObject
    {
        internal readonly Dictionary<string, object> Properties = new Dictionary<string, object>();

        public object this[string propertyName] { get { return Properties[propertyName]; } }
    }

    public class ManagementObject : ManagementBaseObject
    {
    }

    public class ManagementObjectCollection
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects) { this.objects = objects; }

        public ManagementObjectEnumerator GetEnumerator() { return new ManagementObjectEnumerator(objects.GetEnumerator()); }

        public class ManagementObjectEnumerator : IDisposable
        {
            private List<ManagementObject>.Enumerator position;

            internal ManagementObjectEnumerator(List<ManagementObject>.Enumerator position) { this.position = position; }

            public ManagementBaseObject Current { get { return position.Current; } }

            public bool MoveNext() { return position.MoveNext(); }

            public void Dispose() { }
        }
    }

    public class ManagementObjectSearcher
    {
        private static readonly Regex Wql = new Regex(@"^\s*Select \* From (\w+)(?: Where (\w+) *= *'((?:[^'\\]|\\.)*)')?\s*$", RegexOptions.IgnoreCase);
        private readonly ObjectQuery query;

        /// <summary>
        /// The scope is dropped in this stub, while the real searcher runs the query against that
        /// scope's namespace.
        /// </summary>
        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query) { this.query = query; }

        public ManagementObjectSearcher(string queryString) : this(null, new ObjectQuery(queryString)) { }

        public ManagementObjectCollection Get()
        {
            Match match = Wql.Match(query.QueryString);
            // Only the single-class form with at most one equality filter is understood here;
            // other valid WQL that real WMI would run throws NotSupportedException in this stub.
            if (!match.Success) throw new NotSupportedException("Query not supported here: " + query.QueryString);

            IEnumerable<ManagementObject> found = AttachedDevices(match.Groups[1].Value);
            if (match.Groups[2].Success)
            {
                string property = match.Groups[2].Value, value = Regex.Replace(match.Groups[3].Value, @"\\(.)", "$1");
                found = found.Where(obj => obj.Properties.TryGetValue(property, out object v) && string.Equals(v as string, value, StringComparison.OrdinalIgnoreCase));
            }
            return new ManagementObjectCollection(found.ToList());
        }

        private static IEnumerable<ManagementObject> AttachedDevices(string wmiClass)
        {
            string list = Environment.GetEnvironmentVariable("RFID_USB_DEVICES");
            if (string.IsNullOrEmpty(list) || !File.Exists(list)) yield break;

            foreach (string line in File.ReadAllLines(list))
            {
                string[] fields = line.Split(new[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length < 2 || fields[0].StartsWith("#")) continue;

                var device = new ManagementObject();
                if (wmiClass.Equals("Win32_PnPEntity", StringComparison.OrdinalIgnoreCase))
                {
                    device.Properties["DeviceID"] = fields[0];
                    device.Properties["Caption"] = fields[1];
                }
                else if (wmiClass.Equals("Win32_USBControllerDevice", StringComparison.OrdinalIgnoreCase))
                {
                    device.Properties["Dependent"] = string.Format("\\\\{0}\\root\\cimv2:Win32_PnPEntity.DeviceID=\"{1}\"",
                                                                   Environment.MachineName, fields[0].Replace("\\", "\\\\"));
                }
                else
                {
                    throw new NotSupportedException("Class not supported here: " + wmiClass);
                }
                yield return device;
            }
        }
    }
}
