/*
 * Reads descriptions of the local machine from the registry, WMI, the Environment class and the
 * executing assembly. Each method is independent, shares no state and can be called in any order.
 * Every method catches its own exceptions. Failures come back as an empty string, or 0 from
 * SystemBit, so callers get a value without needing to handle errors.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;
using System.Management;
using System.Windows;

namespace Pro.EditorSogouEnterprise.Manager
{
    class SystemInfoHelper
    {
        internal static string cpu()
        {
            try
            {
                // Only processor 0's key is read. If the key or the ProcessorNameString value is
                // missing, the null dereference is caught and an empty string is returned.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0"))
                {
                    return ((string)key.GetValue("ProcessorNameString")).Trim();
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Lists installed .NET Framework versions, found under the NDP registry key, as one string
        /// joined with "|". Returns an empty string if none are found.
        /// </summary>
        internal static string FrameworkVersions()
        {
            string _result = string.Empty;
            try
            {
                string _regName = @"SOFTWARE\Microsoft\NET Framework Setup\NDP";
                RegistryKey _regKey = Registry.LocalMachine.OpenSubKey(_regName, false);
                RegistryKey _subKey = null;
                // A missing key or one with no subkeys skips the loop and returns an empty string.
                if (_regKey != null && _regKey.SubKeyCount > 0)
                {
                    foreach (string _subRegName in _regKey.GetSubKeyNames())
                    {
                        // Only subkey names starting with "v" are treated as versions. This skips
                        // other entries under NDP.
                        if (_subRegName.StartsWith("v"))
                        {
                            // Any name containing the character 4 keeps its version under a Full
                            // subkey, or else a Client subkey. Other versions store Version
                            // directly on their own key.
                            if (_subRegName.Contains("4"))
                            {
                                _subKey = Registry.LocalMachine.OpenSubKey(Path.Combine(Path.Combine(_regName, _subRegName), "Full"), false);
                                if (_subKey == null)
                                {
                                    _subKey = Registry.LocalMachine.OpenSubKey(Path.Combine(Path.Combine(_regName, _subRegName), "Client"), false);
                                }
                            }
                            else
                            {
                                _subKey = Registry.LocalMachine.OpenSubKey(Path.Combine(_regName, _subRegName), false);
                            }
                            if (_subKey != null)
                            {
                                string _version = getVersion(_subKey);
                                if (!string.IsNullOrEmpty(_version))
                                {
                                    // The first version is added as is, and later ones are
                                    // prefixed with "|". For example, "2.0.50727.4927" and then
                                    // "4.8.03761" give "2.0.50727.4927|4.8.03761".
                                    _result += string.IsNullOrEmpty(_result) ? _version : "|" + _version;
                                }
                            }
                        }
                    }
                }
            }
            catch { }
            return _result;
        }

        /// <summary>
        /// Returns the key's Version value, with "_sp" and the SP value appended when SP is
        /// present. For example, Version "3.5.30729.4926" with SP 1 gives "3.5.30729.4926_sp1". An
        /// empty or missing Version gives "" even when SP is set.
        /// </summary>
        private static string getVersion(RegistryKey key)
        {
            string _rs = "";
            try
            {
                string _SP = "";
                _SP = key.GetValue("SP", "").ToString();
                if (!string.IsNullOrEmpty(key.GetValue("Version", "").ToString()))
                {
                    _rs = key.GetValue("Version", "").ToString() + (_SP == "" ? "" : "_sp" + _SP);
                }
            }
            catch { }
            return _rs;
        }

        /// <summary>
        /// Sums TotalVisibleMemorySize over all Win32_OperatingSystem instances and returns the
        /// number as a string, in the kilobytes WMI reports. If no instance has the value, it
        /// returns "0". If an exception occurs, it returns an empty string.
        /// </summary>
        internal static string MachineMemory()
        {
            try
            {
                using (ManagementClass _cimobject1 = new ManagementClass("Win32_OperatingSystem"))
                {
                    using (ManagementObjectCollection _moc = _cimobject1.GetInstances())
                    {
                        double _memoryPhysicalSize = 0;
                        foreach (ManagementObject _mo in _moc)
                        {
                            if (_mo.Properties["TotalVisibleMemorySize"].Value != null)
                            {
                                _memoryPhysicalSize += Double.Parse(_mo.Properties["TotalVisibleMemorySize"].Value.ToString());
                            }
                        }
                        return _memoryPhysicalSize.ToString();
                    }
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the MacAddress of the first adapter, in WMI enumeration order, whose IP is
        /// enabled. It returns an empty string if no adapter qualifies or an exception occurs.
        /// </summary>
        internal static string InitMACAddress()
        {
            try
            {
                var _cimobject1 = new ManagementClass("Win32_NetworkAdapterConfiguration");
                using (ManagementObjectCollection _moc = _cimobject1.GetInstances())
                {
                    foreach (ManagementObject _mo in _moc)
                    {
                        if ((bool)_mo["IpEnabled"])
                        {
                            return _mo["MacAddress"].ToString();
                        }
                    }
                }

                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns 2 when the processor AddressWidth is "64" and 1 otherwise, including when no
        /// processor is returned. It returns 0 if the query throws.
        /// </summary>
        internal static int SystemBit()
        {
            try
            {
                ConnectionOptions coOption = new ConnectionOptions();
                ManagementScope ms = new ManagementScope("\\\\localhost", coOption);
                ObjectQuery oq = new ObjectQuery("select AddressWidth from Win32_Processor");
                ManagementObjectSearcher query2 = new ManagementObjectSearcher(ms, oq);
                ManagementObjectCollection moc2 = query2.Get();
                string _regedit = null;
                // Every processor overwrites _regedit, so only the last one enumerated decides the
                // result.
                foreach (ManagementObject processor in moc2)
                {
                    _regedit = processor["AddressWidth"].ToString();
                }
                return _regedit == "64" ? 2 : 1;
            }
            catch
            {
                return 0;
            }
        }

        internal static string Version()
        {
            try
            {
                // This reads the version of the assembly that contains this code, not of the
                // process's entry assembly.
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }
        internal static string SystemName()
        {
            try
            {
                return Environment.OSVersion.VersionString;
            }
            catch
            {
                return string.Empty;
            }
        }
        internal static string InitMachineName()
        {
            try
            {
                return Environment.MachineName;
            }
            catch
            {
                return string.Empty;
            }
        }

        internal static void ScreenResolution()
        {
            try
            {
                var _width = SystemParameters.PrimaryScreenWidth;
                var _height = SystemParameters.PrimaryScreenHeight;
            }
            catch
            {
            }
        }


    }
}
