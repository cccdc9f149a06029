// Stands in for the installer's interop library: OpenSession plays the installer's part.
using System.Collections.Generic;
using System.Linq;

namespace InstallShield.Interop
{
    public class Msi
    {
        private static readonly List<Install> Sessions = new List<Install>();

        public static int OpenSession(params string[] properties)
        {
            Sessions.Add(new Install { Properties = properties.ToDictionary(
                p => p.Split('=')[0], p => p.Substring(p.IndexOf('=') + 1)) });
            return Sessions.Count;
        }

        public static Install CustomActionHandle(int handle)
        {
            return Sessions[handle - 1];
        }

        public class Install
        {
            internal Dictionary<string, string> Properties;

            public string GetProperty(string name)
            {
                string value;
                return this.Properties.TryGetValue(name, out value) ? value : string.Empty;
            }
        }
    }
}
