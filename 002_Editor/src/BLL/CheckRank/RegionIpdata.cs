/*
 * Keeps a process-wide string-to-string map of region IP data, together with the version string it
 * came with. The static constructor starts a timer that fires right away; later runs are scheduled
 * one hour after each run. On the first run the version is empty, so the copy saved in a local
 * encrypted INI file is loaded first and its version is sent with the request. When the response
 * has data, the in-memory map and version are replaced, and the body is written back to the file
 * on a background thread. Reading the property while the map is empty triggers the same refresh on
 * the caller's thread.
 */
using App.Logging;
using Editor.Domain.Common;
using Jw.Common;
using Privonex.MainSDK.V2.MyEnums;
using Privonex.MainSDK.V2.MyModels.Soft;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;

namespace Editor.BLL.CheckRank
{
    public class RegionIpdata
    {
        public class RegionIpdataManager
        {
            /// <summary>
            /// When the map is null or empty, the getter runs timer_Elapsed synchronously with the
            /// current version. That call also re-arms the timer for an hour later.
            /// </summary>
            public static ConcurrentDictionary<string, string> DicRegionIpdata
            {
                get
                {
                    if (_dicRegionIpdata == null || _dicRegionIpdata.Count <= 0)
                    {
                        timer_Elapsed(_versionIpData);
                    }
                    return _dicRegionIpdata;
                }
                set
                {
                    if (value != _dicRegionIpdata)
                        _dicRegionIpdata = value;
                }
            }

            /// <summary>
            /// Starts as "0". It is replaced by the version from the local file or from a response,
            /// and then sent on the next request.
            /// </summary>
            private static string _versionIpData = "0";//存文件
            private static ConcurrentDictionary<string, string> _dicRegionIpdata = new ConcurrentDictionary<string, string>();
            static Timer timer1 = null;
            static RegionIpdataManager()
            {
                if (timer1 == null)
                {
                    // A due time of 0 and a period of -1 make a single immediate run; each later
                    // run is set up by timer_Elapsed itself.
                    timer1 = new Timer(timer_Elapsed, string.Empty, 0, -1);
                }
            }
            /// <summary>
            /// Runs one refresh. Whatever happens, the finally block re-arms the one-shot timer for
            /// 3600000 ms, which is one hour.
            /// </summary>
            private static void timer_Elapsed(object a)
            {
                var versionIpdata = a as string;
                try
                {
                    // An empty state only comes from the first timer run. In that case the local
                    // file is read first, so the request carries the saved version and not "0".
                    if (string.IsNullOrEmpty(versionIpdata))
                    {
                        GetLocalMkey();
                        versionIpdata = _versionIpData;
                    }
                    var req = new QHRegionIPDataReq();
                    req.vs = versionIpdata;
                    var sdk = new Factory.SDKManager();
                    var soft = sdk.GetRegionIpData(req);
                    if (soft.status != ResutStatus.ok)
                    {
                        if (soft.head != null)
                            LogContext.GetLogger().Print.Error($"请求美购秘钥异常:{soft.head.des}");
                    }
                    // The whole map is swapped for a new ConcurrentDictionary, so readers holding
                    // the old instance are not affected by the change.
                    if (soft.body.rd != null)
                    {
                        _dicRegionIpdata = new ConcurrentDictionary<string, string>(soft.body.rd);
                        _versionIpData = soft.body.vs;
                        // The file write runs on a background thread, so it does not hold up the
                        // timer callback or the caller. Being a background thread, it does not
                        // keep the process alive, and any exception it hits is logged there.
                        var thr = new System.Threading.Thread(new ParameterizedThreadStart((t) =>
                        {
                            var data = t as QHRegionIPData;
                            try
                            {
                                var filepath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DoNames.LocalConfig, DoNames.QHMKey);
                                if (!System.IO.File.Exists(filepath))
                                {
                                    // The file is created empty first so the INI helper has a file
                                    // to write into.
                                    File.Create(filepath).Dispose();
                                }
                                var jstr = Pro.Common.MyJson.SerializeObject(data);
                                // The body is serialized to JSON and then encrypted before it is
                                // stored under section MKey, key Key. GetLocalMkey reverses these
                                // steps.
                                jstr = Pro.Common.MyEncryptor.Local.MyEncryption(jstr);
                                Prilarix.Common.IniFileHelper ini = new Prilarix.Common.IniFileHelper(filepath);
                                ini.WriteString("MKey", "Key", jstr);
                            }
                            catch (Exception e)
                            {
                                LogContext.GetLogger().Print.Error($"存美购秘钥异常", e);
                            }
                        }));
                        thr.IsBackground = true;
                        thr.Start(soft.body);

                    }
                }
                catch (Exception ee)
                {
                    LogContext.GetLogger().Print.Error($"请求美购秘钥异常:", ee);
                }
                finally
                {
                    //每一小时一次
                    timer1.Change(3600000, -1);
                }
            }
            /// <summary>
            /// 读本地秘钥
            /// </summary>
            private static void GetLocalMkey()
            {
                // If the file is missing, the value is empty, decryption returns empty or
                // deserialization returns null, the version and map stay as they were. Exceptions
                // are logged and not rethrown.
                try
                {
                    var filepath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DoNames.LocalConfig, DoNames.QHMKey);
                    string jstr = null;
                    if (System.IO.File.Exists(filepath))
                    {
                        Prilarix.Common.IniFileHelper ini = new Prilarix.Common.IniFileHelper(filepath);
                        jstr = ini.ReadString("MKey", "Key", string.Empty);
                        if (!string.IsNullOrEmpty(jstr))
                        {
                            jstr = Pro.Common.MyEncryptor.Local.MyDecryption(jstr);
                            if (!string.IsNullOrEmpty(jstr))
                            {
                                var data = Pro.Common.MyJson.Deserialize<QHRegionIPData>(jstr);
                                if (data != null)
                                {
                                    // The version and map are set from the same saved object, so
                                    // they match each other.
                                    _versionIpData = data.vs;
                                    _dicRegionIpdata = new ConcurrentDictionary<string, string>(data.rd);
                                }
                            }
                        }

                    }

                }
                catch (Exception ee)
                {
                    LogContext.GetLogger().Print.Error($"读本地秘钥异常", ee);
                }
            }
        }
    }

}
