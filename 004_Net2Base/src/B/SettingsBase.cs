using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using a;

namespace B
{
    /// <summary>
    /// A key/value store kept in one XML file, named after the server, in the first of the default root
    /// paths that exists (else the first). Every write is saved at once, so the configuration program and
    /// the service share the file.
    /// </summary>
    public abstract class SettingsBase
    {
        internal const string LicenceKey = "licence_type";
        internal const string LicenceServerKey = "licence_server_address";
        private const string BackendAddressKey = "web_socket_backend_address";
        private const string LogDetailsKey = "log_details";
        private const string DefaultBackendAddress = "ws://localhost:55580/service";

        private readonly Dictionary<string, string> values = new Dictionary<string, string>();
        private readonly string file;
        private readonly bool loaded;

        protected SettingsBase()
        {
            string[] roots = GetDefaultRootPaths().Select(Environment.ExpandEnvironmentVariables).ToArray();
            string root = roots.FirstOrDefault(Directory.Exists) ?? roots[0];
            file = Path.Combine(root, GetServerName() + ".config");
            if (File.Exists(file))
            {
                foreach (XElement entry in XDocument.Load(file).Root.Elements("entry"))
                {
                    values[(string)entry.Attribute("key")] = (string)entry.Attribute("value");
                }
                loaded = true;
            }
        }

        protected abstract string[] GetDefaultRootPaths();

        public abstract string GetServerName();

        public abstract string GetDisplayName();

        /// <summary>
        /// The stored value; throws KeyNotFoundException when the key is not stored.
        /// </summary>
        public string j(string key)
        {
            lock (values)
            {
                return values[key];
            }
        }

        public void A(string key, string value)
        {
            lock (values)
            {
                values[key] = value;
                Save();
            }
        }

        public void A(string key, int value)
        {
            A(key, value.ToString());
        }

        public void A(string key, bool value)
        {
            A(key, value.ToString());
        }

        /// <summary>
        /// Every stored pair whose key starts with the prefix.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> L(string prefix)
        {
            lock (values)
            {
                return values.Where(pair => pair.Key.StartsWith(prefix, StringComparison.Ordinal)).ToList();
            }
        }

        public void m(string key)
        {
            lock (values)
            {
                if (values.Remove(key))
                {
                    Save();
                }
            }
        }

        /// <summary>
        /// The address of the web socket backend.
        /// </summary>
        public string P()
        {
            return Read(BackendAddressKey, DefaultBackendAddress);
        }

        public void e(string address)
        {
            A(BackendAddressKey, address);
        }

        /// <summary>
        /// The log detail flags; bit 1 turns on debug output.
        /// </summary>
        public int C()
        {
            int flags;
            return int.TryParse(Read(LogDetailsKey, "0"), out flags) ? flags : 0;
        }

        public void A(int flags)
        {
            A(LogDetailsKey, flags);
        }

        /// <summary>
        /// The licence that the licence server last confirmed; Invalid before that. The Internal type is
        /// never handed out from the settings.
        /// </summary>
        public LicenceType f()
        {
            LicenceType licence;
            return Enum.TryParse(Read(LicenceKey, string.Empty), out licence) && licence != LicenceType.Internal ? licence : LicenceType.Invalid;
        }

        /// <summary>
        /// True when the settings file was there to load.
        /// </summary>
        public bool r()
        {
            return loaded;
        }

        internal string Read(string key, string defaultValue)
        {
            lock (values)
            {
                string value;
                return values.TryGetValue(key, out value) ? value : defaultValue;
            }
        }

        private void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            new XDocument(new XElement("settings", values.Select(pair => new XElement("entry", new XAttribute("key", pair.Key), new XAttribute("value", pair.Value ?? string.Empty))))).Save(file);
        }
    }
}
