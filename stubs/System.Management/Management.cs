// Stand-in for WMI (System.Management), which Mono does not implement: only the members that
// VelvaVoLib calls. It answers "Select * from CLASS", "... where PROP = 'value'" and
// "... where PROP LIKE '%value%'" over the instances that the device stand-in (stubs/device.py)
// lists in wmi-standin.txt in the working folder while it is plugged in: one instance a line,
// the class name and then PROP=value cells, separated by tabs. Win32_OperatingSystem comes from
// the running system.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private const string InstanceFile = "wmi-standin.txt";

        private static readonly Regex WqlPattern = new Regex(
            @"^\s*select\s+\*\s+from\s+(\w+)(?:\s+where\s+(\w+)\s*(=|like)\s*'((?:[^'\\]|\\.)*)')?\s*$",
            RegexOptions.IgnoreCase);

        private string sQuery;

        public ManagementObjectSearcher(string queryString)
        {
            sQuery = queryString;
        }

        public ManagementObjectCollection Get()
        {
            Match tmpMatch = WqlPattern.Match(sQuery);
            if (!tmpMatch.Success) throw new ArgumentException("Unsupported WQL: " + sQuery);
            string sClass = tmpMatch.Groups[1].Value;
            Regex tmpFilter = null;
            if (tmpMatch.Groups[2].Success)
            {
                // The query text escapes \ and ' with a backslash; WQL LIKE has % and _ as wildcards.
                string sValue = Regex.Replace(tmpMatch.Groups[4].Value, @"\\(.)", "$1");
                string sPattern = Regex.Escape(sValue);
                if (tmpMatch.Groups[3].Value.ToLower() == "like")
                {
                    sPattern = sPattern.Replace("%", ".*").Replace("_", ".");
                }
                tmpFilter = new Regex("^" + sPattern + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            }

            List<ManagementObject> tmpResult = new List<ManagementObject>();
            foreach (ManagementObject tmpObject in ReadInstances())
            {
                if (!tmpObject.ClassName.Equals(sClass, StringComparison.OrdinalIgnoreCase)) continue;
                if (tmpFilter != null)
                {
                    object oValue = tmpObject[tmpMatch.Groups[2].Value];
                    if ((oValue == null) || !tmpFilter.IsMatch(oValue.ToString())) continue;
                }
                tmpResult.Add(tmpObject);
            }
            return new ManagementObjectCollection(tmpResult);
        }

        private static List<ManagementObject> ReadInstances()
        {
            List<ManagementObject> tmpList = new List<ManagementObject>();
            ManagementObject tmpOs = new ManagementObject("Win32_OperatingSystem");
            tmpOs.Properties["Caption"] = Environment.OSVersion.VersionString;
            tmpList.Add(tmpOs);
            if (!File.Exists(InstanceFile)) return tmpList;
            foreach (string sLine in File.ReadAllLines(InstanceFile))
            {
                string[] sCells = sLine.Split('\t');
                if (sCells[0].Trim().Length == 0) continue;
                ManagementObject tmpObject = new ManagementObject(sCells[0].Trim());
                for (int i = 1; i < sCells.Length; i++)
                {
                    int nPos = sCells[i].IndexOf('=');
                    if (nPos > 0) tmpObject.Properties[sCells[i].Substring(0, nPos)] = sCells[i].Substring(nPos + 1);
                }
                tmpList.Add(tmpObject);
            }
            return tmpList;
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private List<ManagementObject> Items;

        internal ManagementObjectCollection(List<ManagementObject> tmpItems)
        {
            Items = tmpItems;
        }

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }

    public class ManagementObject
    {
        internal string ClassName;
        internal Dictionary<string, object> Properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal ManagementObject(string sClassName)
        {
            ClassName = sClassName;
        }

        /// <summary>
        /// null for a property that the instance does not have.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                object oValue;
                Properties.TryGetValue(propertyName, out oValue);
                return oValue;
            }
        }
    }
}
