/*
 * Gathers machine and environment details from the registry, WMI, the executing assembly and the
 * environment, each through its own static method. Every method wraps its work in a catch-all, so
 * a missing registry key, an absent WMI property or a parse failure yields an empty string (or 0
 * for the network zone) rather than an exception. GetScsiDiskIdentities builds each disk's text
 * through ReadHardDiskIdentity. The other methods share no state and can be called in any order.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.IO;
using System.Windows;

namespace Editor360Report
{
    /// <summary>
    /// Holds only static methods and no fields, so nothing is cached between calls and each call
    /// queries the system afresh.
    /// </summary>
    internal class MachineInfo
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetDiskIdentifier()
        {
            try
            {
                // If the key does not exist, OpenSubKey returns null, and a null key or a missing
                // value makes this expression throw, which the catch turns into an empty string;
                // otherwise the Identifier text is returned with surrounding whitespace trimmed.
                return ((string)Microsoft.Win32.Registry.LocalMachine.OpenSubKey(("HARDWARE\\DEVICEMAP\\SCSI\\Scsi Port 0\\Scsi Bus 0\\Target Id 0\\Logical Unit Id 0")).GetValue(("Identifier"))).Trim();
            }
            catch
            {
                return string.Empty;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetScsiDiskIdentities()
        {
            // Accumulates identities as the loop runs; if an exception occurs partway through, the
            // identities gathered so far are still returned.
            string result = string.Empty;
            try
            {
                string path = ("HARDWARE\\DEVICEMAP\\Scsi");
                Microsoft.Win32.RegistryKey parent = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(path, false);
                Microsoft.Win32.RegistryKey subKey = null;
                if (parent != null)
                {
                    if (parent.SubKeyCount > 0)
                    {
                        foreach (string keyName in parent.GetSubKeyNames())
                        {
                            // Only subkeys with the "Scsi Port" prefix are considered; other
                            // entries under the Scsi key are skipped.
                            if (keyName.StartsWith(("Scsi Port")))
                            {
                                // Names containing the digit 3 (for example "Scsi Port 3", but
                                // also "Scsi Port 13") are read at the logical unit level, trying
                                // bus 0 first and then bus 2; any other port is read at the port
                                // key itself.
                                if (keyName.Contains(("3")))
                                {
                                    subKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Path.Combine(Path.Combine(path, keyName), ("Scsi Bus 0\\Target Id 0\\Logical Unit Id 0")), false);

                                    if (subKey == null)
                                        subKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Path.Combine(Path.Combine(path, keyName), ("Scsi Bus 2\\Target Id 0\\Logical Unit Id 0")), false);
                                }
                                else
                                {
                                    subKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Path.Combine(path, keyName), false);
                                }
                                // A port whose key could not be opened contributes nothing to the
                                // result.
                                if (subKey != null)
                                {
                                    string driveAddress = ReadHardDiskIdentity(subKey);
                                    if (!string.IsNullOrEmpty(driveAddress))
                                    {
                                        // The separator goes only between entries: "DiskA-1"
                                        // followed by "DiskB" gives "DiskA-1 | DiskB".
                                        result += string.IsNullOrEmpty(result) ? driveAddress : " | " + driveAddress;
                                    }
                                }

                            }

                        }
                    }
                }
            }
            catch { }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ReadHardDiskIdentity(Microsoft.Win32.RegistryKey subKey)
        {
            string identifer = "";
            try
            {

                string m_Controller = "";
                m_Controller = (subKey.GetValue(("Identifier"), ("")).ToString());
                if (!string.IsNullOrEmpty(subKey.GetValue(("Model"), ("")).ToString()))
                {
                    // Model is required, and the controller Identifier is appended with a hyphen
                    // only when present. Model "M" with Identifier "I" gives "M-I", Model "M"
                    // alone gives "M", and an empty Model gives an empty string whatever
                    // Identifier holds.
                    identifer = subKey.GetValue(("Model"), ("")).ToString() + (m_Controller == "" ? "" : "-" + m_Controller);
                }

            }
            catch { }
            return identifer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetAdapterIndexSum()
        {
            try
            {
                using (System.Management.ManagementClass oMClass = new System.Management.ManagementClass(("Win32_NetworkAdapterConfiguration")))
                {
                    using (System.Management.ManagementObjectCollection colMObj = oMClass.GetInstances())
                    {
                        // Sums the Index value of every adapter configuration, skipping nulls, so
                        // indexes 1, 3 and 12 give "16". With no adapters the result is "0", and
                        // an Index that cannot be parsed sends control to the catch, which returns
                        // an empty string.
                        double memSize = 0;
                        foreach (System.Management.ManagementObject objMO in colMObj)
                        {
                            if (objMO.Properties[("Index")].Value != null)
                                memSize += double.Parse(objMO.Properties[("Index")].Value.ToString());
                        }
                        return memSize.ToString();
                    }
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetDefaultGateway()
        {
            try
            {
                System.Management.ManagementClass managementClass = new System.Management.ManagementClass(("Win32_NetworkAdapterConfiguration"));
                using (System.Management.ManagementObjectCollection moc = managementClass.GetInstances())
                {
                    foreach (System.Management.ManagementBaseObject management in moc)
                    {
                        // Returns the first gateway of the first IP-enabled adapter in enumeration
                        // order. If that adapter has no gateway array, the cast and index throw
                        // and the catch returns an empty string instead of moving on to the next
                        // adapter.
                        if ((bool)management["IPEnabled"])
                        {
                            return ((string[])management[("DefaultIPGateway")])[0];
                        }
                    }
                }
                // Reached when no adapter reports IPEnabled as true.
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// 判断当前程序是运行在外网还是内网
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetNetworkZone()
        {
            try
            {
                System.Management.ConnectionOptions conn = new System.Management.ConnectionOptions();
                System.Management.ManagementScope scopes = new System.Management.ManagementScope(("\\\\.\\root\\CIMV2"), conn);
                System.Management.ObjectQuery sql = new System.Management.ObjectQuery(("SELECT * FROM Win32_NetworkAdapterConfiguration"));
                System.Management.ManagementObjectSearcher search = new System.Management.ManagementObjectSearcher(scopes, sql);
                System.Management.ManagementObjectCollection moc = search.Get();
                string ipGateway = null;
                // Unlike GetDefaultGateway, this loop ignores IPEnabled and keeps overwriting, so
                // the first gateway of the last adapter that has one wins.
                foreach (System.Management.ManagementBaseObject mo2 in moc)
                {
                    string[] gateways = ((System.Management.ManagementObject)mo2)[("DefaultIPGateway")] as string[];
                    if (gateways != null && gateways.Length > 0)
                        ipGateway = gateways[0];
                }
                // The result is 2 when that gateway equals the fixed address, and 1 when it
                // differs or when no adapter had a gateway and ipGateway stayed null. It is 0 when
                // the WMI query fails.
                return ipGateway == ("10.4.255.251") ? 2 : 1;
            }
            catch
            {
                return 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string Version()
        {
            try
            {
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetOsVersion()
        {
            try
            {
                // VersionString combines the platform name, the version number and any service
                // pack text into one string.
                return Environment.OSVersion.VersionString;
            }
            catch
            {
                return string.Empty;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetMachineName()
        {
            try
            {
                // Returns the NetBIOS name of the local computer.
                return Environment.MachineName;
            }
            catch
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// 查对屏幕分辨率
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CheckScreenResolution()
        {
            try
            {
                // SystemParameters reports the primary screen size in WPF device-independent units
                // rather than raw pixels.
                double width = SystemParameters.PrimaryScreenWidth;
                double height = SystemParameters.PrimaryScreenHeight;
            }
            catch { }
        }
    }
}
