using System;
using System.Linq;
using System.Windows;
using System.Management;
using System.IO;

namespace SystemInfo {
    internal class SystemInfoCollector {

        #region 获取硬件特征码

        #region  读取本机注册表值
        /// <summary>
        /// 读取本机注册表值
        /// </summary>
        /// <returns></returns>
        internal static string ReadLocalMachineValue() {
            try {
                string strDeviceControlKeyName = Resources2.StringTable.ijQQ1kxJcM(6382);
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey rkds;
                // OpenSubKey returns null when the key is absent; the next line then throws and
                // the catch turns that into an empty result.
                rkds = rk.OpenSubKey(strDeviceControlKeyName);
                string strGetValue = (string)rkds.GetValue(Resources2.StringTable.ijQQ1kxJcM(6478));
                // The cast requires a string value; any other registry type throws and yields
                // empty.
                return strGetValue.Trim();
            }
            catch (Exception ex) {
                return string.Empty;
            }
        }
        #endregion

        #region 汇总注册表子项的值
        /// <summary>
        /// 汇总注册表子项的值
        /// </summary>
        /// <returns></returns>
        internal static string CollectRegistryValues() {
            string strResult = string.Empty;
            try {
                string strParentKeyName = Resources2.StringTable.ijQQ1kxJcM(6520);
                // Opened read-only, so this needs no write access to the local machine hive.
                Microsoft.Win32.RegistryKey rkParent = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strParentKeyName, false);
                Microsoft.Win32.RegistryKey rkEntry = null;
                if (rkParent != null && rkParent.SubKeyCount > 0) {
                    foreach (string strSubKeyName in rkParent.GetSubKeyNames()) {
                        // Only subkeys with this prefix contribute; all others are skipped without
                        // being opened.
                        if (strSubKeyName.StartsWith(Resources2.StringTable.ijQQ1kxJcM(6608))) {
                            if (strSubKeyName.Contains(Resources2.StringTable.ijQQ1kxJcM(6614))) {
                                // For matching subkeys the first child path is tried, then the
                                // second as a fallback; if both are absent nothing is appended for
                                // that subkey.
                                rkEntry = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Path.Combine(Path.Combine(strParentKeyName, strSubKeyName), Resources2.StringTable.ijQQ1kxJcM(6620)), false);
                                if (rkEntry == null) {
                                    rkEntry = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Path.Combine(Path.Combine(strParentKeyName, strSubKeyName), Resources2.StringTable.ijQQ1kxJcM(6632)), false);
                                }
                            }
                            else {
                                // rkEntry is reassigned on every qualifying subkey, so a null here
                                // cannot reuse the previous subkey's handle.
                                rkEntry = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Path.Combine(strParentKeyName, strSubKeyName), false);
                            }
                            if (rkEntry != null) {
                                string strValue = ReadEntryValue(rkEntry);
                                if (!string.IsNullOrEmpty(strValue)) {
                                    // The separator goes only between entries: with values "a" and
                                    // "b" the result is "a" + separator + "b", with no leading
                                    // separator.
                                    strResult += string.IsNullOrEmpty(strResult) ? strValue : Resources2.StringTable.ijQQ1kxJcM(6648) + strValue;
                                }
                            }
                        }
                    }
                }
            }
            catch {
            }
            return strResult;
        }

        /// <summary>
        /// 读取注册表项的值
        /// </summary>
        /// <param name="rkEntry"></param>
        /// <returns></returns>
        private static string ReadEntryValue(Microsoft.Win32.RegistryKey rkEntry) {
            string strResult = "";
            try {
                // The default "" means a missing value gives "" instead of null, so ToString
                // cannot throw here.
                string strSuffix = rkEntry.GetValue(Resources2.StringTable.ijQQ1kxJcM(6654), "").ToString();
                string strValue = rkEntry.GetValue(Resources2.StringTable.ijQQ1kxJcM(5914), "").ToString();
                // An entry with an empty main value contributes nothing even when it has a suffix.
                if (!string.IsNullOrEmpty(strValue)) {
                    strResult = strValue + (strSuffix == "" ? "" : Resources2.StringTable.ijQQ1kxJcM(6662) + strSuffix);
                }
            }
            catch {
            }
            return strResult;
        }
        #endregion

        #region 累计管理对象属性值
        /// <summary>
        /// 累计管理对象属性值
        /// </summary>
        /// <returns></returns>
        internal static string SumManagementValues() {
            try {
                using (ManagementClass mc = new ManagementClass(Resources2.StringTable.ijQQ1kxJcM(6672)))
                using (ManagementObjectCollection moc = mc.GetInstances()) {
                    // Property values are summed as doubles. No instances, or none with the
                    // property, gives "0", while a failure gives an empty string.
                    double Count = 0;
                    foreach (ManagementObject mo in moc) {
                        if (mo.Properties[Resources2.StringTable.ijQQ1kxJcM(6718)].Value != null) {
                            // Parsing the ToString text uses the current culture, so a value it
                            // cannot parse throws and the whole sum becomes empty.
                            Count = Count + Convert.ToDouble(mo.Properties[Resources2.StringTable.ijQQ1kxJcM(6718)].Value.ToString());

                        }
                    }
                    return Count.ToString();
                }
            }catch(Exception ex) {
                return string.Empty;
            }
          
        }
        #endregion

        #region 获取已启用适配器的属性值
        /// <summary>
        /// 获取已启用适配器的属性值
        /// </summary>
        /// <returns></returns>
        internal static string GetEnabledAdapterValue() {
            try {
                ManagementClass mc = new ManagementClass(Resources2.StringTable.ijQQ1kxJcM(6766));
                using (ManagementObjectCollection moc = mc.GetInstances()) {
                    foreach (ManagementObject mo in moc) {
                        // The unboxing cast throws if the property is null, and that ends the
                        // search with an empty result instead of skipping the instance.
                        if ((bool)mo[Resources2.StringTable.ijQQ1kxJcM(6836)] == true) {
                            // Only the first enabled instance in enumeration order is returned.
                            return mo[Resources2.StringTable.ijQQ1kxJcM(6858)].ToString();
                        }
                    }
                }
                return string.Empty;
            }
            catch (Exception ex) {
                return string.Empty;
            }
        }
        #endregion

        #region 验证WMI
        /// <summary>
        /// 验证WMI
        /// </summary>
        /// <returns></returns>
        internal static int EvaluateWmiStatus() {
            try {
                ConnectionOptions conn = new ConnectionOptions();
                ManagementScope scope = new ManagementScope(Resources2.StringTable.ijQQ1kxJcM(6882), conn);

                ObjectQuery Query = new ObjectQuery(Resources2.StringTable.ijQQ1kxJcM(6908));

                using (ManagementObjectSearcher MOS = new ManagementObjectSearcher(scope, Query))
                using (ManagementObjectCollection MOC = MOS.Get()) {
                    string wmiservstate = null;
                    foreach (ManagementObject mo in MOC) {
                        // Each row overwrites the previous one, so only the last instance decides
                        // the result.
                        wmiservstate = mo[Resources2.StringTable.ijQQ1kxJcM(6992)].ToString();
                    }
                    return wmiservstate == Resources2.StringTable.ijQQ1kxJcM(7020) ? 2 : 1;
                }
            }
            catch  {
                return 0;
            }
        }

        #endregion
        #endregion

        #region 获取系统版本
        /// <summary>
        /// 获取系统版本
        /// </summary>
        /// <returns></returns>
        internal static string Version() {
            try {
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
            catch (Exception ex) {
                return string.Empty;
            }
           
        }
        #endregion

        #region 获取操作系统版本
        /// <summary>
        /// 获取操作系统版本
        /// </summary>
        /// <returns></returns>
        internal static string GetOsVersionString() {
            try {
                return Environment.OSVersion.VersionString;
            }
            catch (Exception ex) {
                return string.Empty;
            }
           
        }
        #endregion

        #region 机器名
        /// <summary>
        /// 机器名
        /// </summary>
        /// <returns></returns>
        internal static string  GetMachineName() {
            try {
                return Environment.MachineName;
            }
            catch (Exception ex) {
                return string.Empty;
            }
        }
        #endregion


        #region 获取机屏幕分辨率
        /// <summary>
        /// 获取机屏幕分辨率
        /// </summary>
        internal static void EnsureScreenMetrics() {
            // The values are read and discarded, so the only effect is touching SystemParameters;
            // any exception is swallowed.
            try {
                var pw = SystemParameters.PrimaryScreenWidth;
                var ph = SystemParameters.PrimaryScreenHeight;
            }
            catch (Exception ex) {

            }
        }
        #endregion
    }
}
