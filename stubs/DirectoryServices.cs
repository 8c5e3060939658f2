// Stand-in for IIS's ADSI provider (System.DirectoryServices on IIS://localhost), which Mono lacks:
// the metabase tree is kept in memory for the process, holding W3SVC and what is added under it.
using System.Collections.Generic;

namespace System.DirectoryServices
{
    public class DirectoryEntry
    {
        static readonly DirectoryEntry W3SVC = new DirectoryEntry("W3SVC", "IIsWebService");

        public string Name;
        public string SchemaClassName;
        public DirectoryEntries Children = new DirectoryEntries();
        public PropertyCollection Properties = new PropertyCollection();

        internal DirectoryEntry(string name, string schemaClassName)
        {
            Name = name;
            SchemaClassName = schemaClassName;
        }

        public DirectoryEntry(string path)
        {
            DirectoryEntry entry = W3SVC;
            foreach (string name in path.Substring("IIS://localhost/W3SVC".Length).Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // A missing path segment throws NullReferenceException here, unlike ADSI, which
                // binds only when the entry is first used.
                entry = entry.Children.Find(e => string.Equals(e.Name, name, StringComparison.OrdinalIgnoreCase));
            }
            Name = entry.Name;
            SchemaClassName = entry.SchemaClassName;
            Children = entry.Children;
            Properties = entry.Properties;
        }

        // The tree is written at once.
        public void CommitChanges()
        {
        }

        // A site's methods; the values are IISServerState's.
        public object Invoke(string methodName, params object[] args)
        {
            // Only these four names work and args are ignored, unlike ADSI, which calls the site's
            // own method.
            Properties["ServerState"].Value = new Dictionary<string, int> { { "Start", 2 }, { "Stop", 4 }, { "Pause", 6 }, { "Continue", 2 } }[methodName];
            return null;
        }
    }

    public class DirectoryEntries : List<DirectoryEntry>
    {
        public DirectoryEntry Add(string name, string schemaClassName)
        {
            DirectoryEntry entry = new DirectoryEntry(name, schemaClassName);
            Add(entry);
            return entry;
        }
    }

    public class PropertyCollection : Dictionary<string, PropertyValueCollection>
    {
        public PropertyCollection() : base(StringComparer.OrdinalIgnoreCase)
        {
        }

        public new PropertyValueCollection this[string propertyName]
        {
            get
            {
                if (!ContainsKey(propertyName))
                {
                    base[propertyName] = new PropertyValueCollection();
                }
                return base[propertyName];
            }
        }
    }

    public class PropertyValueCollection
    {
        public object Value;
    }
}
