// Stand-in for WMI (System.Management), whose searcher Mono lacks: Win32_Processor's AddressWidth
// is 64 where the operating system is 64-bit, else 32.
using System.Collections.Generic;

namespace System.Management
{
    public class ConnectionOptions
    {
    }

    public class ManagementScope
    {
        public ManagementScope(string path, ConnectionOptions options)
        {
        }
    }

    public class ObjectQuery
    {
        public string QueryString;

        public ObjectQuery(string query)
        {
            QueryString = query;
        }
    }

    public class ManagementObjectSearcher
    {
        ObjectQuery query;

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            this.query = query;
        }

        public List<ManagementObject> Get()
        {
            List<ManagementObject> found = new List<ManagementObject>();
            // Any other query gives an empty list and the scope is never used, unlike WMI, which
            // runs queries against it.
            if (query.QueryString.EndsWith(" from Win32_Processor", StringComparison.OrdinalIgnoreCase))
            {
                found.Add(new ManagementObject { { "AddressWidth", (ushort)(Environment.Is64BitOperatingSystem ? 64 : 32) } });
            }
            return found;
        }
    }

    public class ManagementObject : Dictionary<string, object>
    {
    }
}
