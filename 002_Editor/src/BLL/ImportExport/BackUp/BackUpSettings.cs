/*
 * Backs up the editor's settings to a cloud file service and restores them from it. BackUpSetting
 * first asks DownloadSettings for the cloud copy. When a download succeeds, UnZipSettings unpacks
 * the archive over the settings folder; otherwise the four local settings sources under
 * UserIndexPath are copied in parallel into EditorSettingsPath, zipped to Settings.zip and
 * uploaded by ZipAndUploadSettings. GetFileInFo queries the cloud entries of the software-settings
 * type for this product on the windows platform. It feeds DownloadSettings, which uses the first
 * entry, and DeleteSettings, which uses all entries and clears old cloud copies before each
 * upload. All cloud calls go through one static FileService, and every method logs its exceptions
 * instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Editor.Domain.Config;
using Pro.Common;
using System.IO;
using System.Threading;
using Privonex.MainSDK.V2.MyModels.File;
using Privonex.MainSDK.V2.Api;
using Editor.Domain.Common;
using App.Logging;

namespace Editor.BLL.ImportExport.BackUp
{
    /// <summary>
    /// 备份设置信息
    /// </summary>
    public class BackUpSettings
    {
        /// <summary>
        /// One shared service instance serves every static method here; it is created with the
        /// class and never replaced.
        /// </summary>
        private static FileService mFileService = new FileService();

        /// <summary>
        /// 备份客户端设置数据
        /// </summary>
        public static void BackUpSetting()
        {
            try
            {
                string aPath = EditorConfig.EditorSettingsPath;
                string aZipPath = Path.Combine(EditorConfig.UserIndexPath, "Settings.zip");
                // DownloadSettings returns false only when a cloud copy exists and was downloaded
                // to aZipPath; no cloud copy, a failed download or an error all return true and
                // lead to a fresh local backup instead.
                if (DownloadSettings(aZipPath))
                {
                    int _Count = 0;
                    // EditorSettingsPath is the staging folder the four copies write into, so it
                    // must exist before they start.
                    if (!Directory.Exists(aPath))
                    {
                        Directory.CreateDirectory(aPath);
                    }
                    // The four copies write separate targets under EditorSettingsPath, so they can
                    // run at once; each catches and logs its own errors, so one failing source
                    // does not stop the others or the upload.
                    Parallel.Invoke(
                            () => { BackUpHoutu(); MyTools.CountIncrement(ref _Count); },
                            () => { BackUpYuansu(); MyTools.CountIncrement(ref _Count); },
                            () => { BackUpTemplate(); MyTools.CountIncrement(ref _Count); },
                            () => { BackUpTuwen(); MyTools.CountIncrement(ref _Count); }
                            );
                    // Polls once a second until _Count equals 4, one increment per delegate above.
                    while (_Count != 4)
                    {
                        Thread.Sleep(1000);
                    }
                    // The zip is written to UserIndexPath, where aZipPath points.
                    ZipAndUploadSettings(aPath, aZipPath);
                }
                else
                {
                    // Reached only after a successful download, so the archive at aZipPath
                    // replaces the local settings folder and no upload happens in this run.
                    UnZipSettings(aZipPath);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("客户端设置数据备份失败:", ex);
            }

        }

        /// <summary>
        /// 备份挖图设置
        /// </summary>
        private static void BackUpHoutu()
        {
            try
            {
                string aPath = EditorConfig.UserIndexPath;
                // The source is UserIndexPath/backhoutu; if that folder is missing, nothing is
                // copied and any earlier copy in EditorSettingsPath is kept.
                aPath= Path.Combine(aPath, "backhoutu");
                if (Directory.Exists(aPath))
                {
                    string aPathTo = Path.Combine(EditorConfig.EditorSettingsPath, "backhoutu");
                    if (Directory.Exists(aPathTo))
                    {
                        // The old copy is deleted first so files removed from the source do not
                        // linger in the backup.
                        Directory.Delete(aPathTo, true);
                    }
                    Directory.CreateDirectory(aPathTo);
                    FileHelper.CopyDirectory(aPath, aPathTo);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("备份{users/backhoutu}目录数据失败.", ex);
            }
        }

        /// <summary>
        /// 备份元素设置
        /// </summary>
        private static void BackUpYuansu()
        {
            try
            {
                string aPath = EditorConfig.UserIndexPath;
                aPath = Path.Combine(aPath, "backyuansu");
                // These are the same delete-then-copy steps as in BackUpHoutu, applied to the
                // backyuansu folder.
                if (Directory.Exists(aPath))
                {
                    string aPathTo = Path.Combine(EditorConfig.EditorSettingsPath, "backyuansu");
                    if (Directory.Exists(aPathTo))
                    {
                        Directory.Delete(aPathTo, true);
                    }
                    Directory.CreateDirectory(aPathTo);
                    FileHelper.CopyDirectory(aPath, aPathTo);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("备份{users/backyuansu}目录数据失败.", ex);
            }
        }

        /// <summary>
        /// 备份模板设置
        /// </summary>
        private static void BackUpTemplate()
        {
            try
            {
                string aPath = EditorConfig.UserIndexPath;
                aPath = Path.Combine(aPath, "backtemplet");
                // These are the same delete-then-copy steps as in BackUpHoutu, applied to the
                // backtemplet folder.
                if (Directory.Exists(aPath))
                {
                    string aPathTo = Path.Combine(EditorConfig.EditorSettingsPath, "backtemplet");
                    if (Directory.Exists(aPathTo))
                    {
                        Directory.Delete(aPathTo, true);
                    }
                    Directory.CreateDirectory(aPathTo);
                    FileHelper.CopyDirectory(aPath, aPathTo);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("备份{users/backtemplet}目录数据失败.", ex);
            }
        }

        /// <summary>
        /// 备份图文设置
        /// </summary>
        private static void  BackUpTuwen() 
        {
            try
            {
                string aPath = EditorConfig.UserIndexPath;
                aPath = Path.Combine(aPath, "backTuwen");
                // Unlike the other three sources, backTuwen is a single file, so File calls are
                // used; the target is deleted first because File.Copy without overwrite throws
                // when the target exists.
                if (File.Exists(aPath))
                {
                    string aPathTo = Path.Combine(EditorConfig.EditorSettingsPath, "backTuwen");
                    if (File.Exists(aPathTo))
                    {
                        File.Delete(aPathTo);
                    }
                    File.Copy(aPath, aPathTo);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("备份{users/backTuwen}目录数据失败.", ex);
            }
        }

        /// <summary>
        /// 备份设置信息
        /// </summary>
        /// <param name="aPath">设置文件根目录</param>
        /// <param name="aZipPath">压缩文件目录</param>
        /// <returns>是否备份成功</returns>
        public static bool ZipAndUploadSettings(string aPath, string aZipPath)
        {
            try
            {
                bool lResult = true;
                // A missing or empty staging folder returns false before any cloud call, so
                // existing cloud copies are kept.
                if (!Directory.Exists(aPath))
                {
                    return false;
                }
                DirectoryInfo dInfo = new DirectoryInfo(aPath);
                var fileInfos = dInfo.GetFileSystemInfos();
                if (fileInfos == null || fileInfos.Length == 0)
                {
                    return false;
                }
                // Existing cloud copies are deleted before the new archive is built and uploaded.
                DeleteSettings();
                MyCompression.MakeZipDirectory(aPath, EditorConfig.UserIndexPath, "Settings.zip", "");
                // The request carries the same product, platform and file type that GetFileInFo
                // queries by, so a later download can find this file.
                FileSoftData_SetReq lParam = new FileSoftData_SetReq()
                {
                    dc = String.Empty,
                    ft = Privonex.MainSDK.V2.MyEnums.EFileYunType.软件设置,
                    pf = Jw.Common.EPlatform.windows,
                    proid = EditorConfig.ProductType
                };
                FileInfo fileInfo = new FileInfo(aZipPath);
                Privonex.MainSDK.V2.Result<Privonex.MainSDK.V2.MyModels.File.YunFileDownUrlRsp> lResultMsg = null;
                // Makes up to three upload attempts and stops at the first success; for example, a
                // failure followed by a success makes two calls and lResult stays true.
                for (int i = 0; i < 3; i++)
                {
                    lResultMsg = mFileService.putSoftData(lParam, fileInfo);
                    if (lResultMsg.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.success)
                    {
                        break;
                    }
                }
                // lResultMsg holds the last attempt, so this branch runs only when all three
                // attempts failed.
                if (lResultMsg.status != Privonex.MainSDK.V2.MyEnums.ResutStatus.success)
                {
                    lResult = false;
                    LogContext.GetLogger().Print.Info("调用服务器端接口添加备份用户设置压缩文件信息失败." + lResultMsg.head.s.ToString() + "," + lResultMsg.head.des);
                }
                // The local archive is removed whether or not the upload succeeded.
                File.Delete(aZipPath);
                return lResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("客户端设置数据备份上传压缩文件异常：", ex);
                return false;
            }
        }

        /// <summary>
        /// 下载服务器端设置文件
        /// </summary>
        /// <param name="aZipPath">设置文件路径</param>
        /// <returns>true 成功 false 失败</returns>
        public static bool DownloadSettings(string aZipPath)
        {
            try
            {
                bool lResult = true;
                List<Privonex.MainSDK.V2.MyModels.File.FileSoftData_ItemRsp> lFileInfos = GetFileInFo();
                // With no cloud entry, lResult stays true, which tells the caller to make a new
                // backup.
                if (lFileInfos != null && lFileInfos.Count > 0)
                {
                    lResult = false;
                    // Only the first listed entry is used; its ed value is passed as the download
                    // source.
                    string downFilePath = lFileInfos[0].ed;
                    var lDown = DownloadFileHelper.DownloadFile(null, downFilePath, aZipPath, true);
                    // A failed download sets the result back to true, the same signal as having no
                    // cloud copy.
                    if (lDown.status != Privonex.qh360api.Common.ResultStatus.Success)
                    {
                        lResult = true;
                    }
                }
                return lResult;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("下载备份用户设置压缩文件异常：", ex);
                // Errors also return true, so the caller falls back to backing up the local
                // settings.
                return true;
            }

        }

        /// <summary>
        /// 下载服务端压缩文件解压缩
        /// </summary>
        /// <param name="aZipPath"></param>
        /// <returns></returns>
        public static bool UnZipSettings(string aZipPath)
        {
            try
            {
                string aPath = EditorConfig.EditorSettingsPath;
                // A new GUID folder name under UserIndexPath sets the current settings aside
                // without clashing with an existing folder.
                string aPathBackUp = Path.Combine(EditorConfig.UserIndexPath, Guid.NewGuid().ToString());
                if (Directory.Exists(aPath))
                {
                    Directory.Move(aPath, aPathBackUp);
                }
                bool flagUnZip = MyCompression.UnMakeZipFile(aZipPath, aPath, "", false);
                // On a failed unpack, the partly written settings folder is deleted and the saved
                // copy is moved back, leaving the settings as they were before the call.
                if (!flagUnZip)
                {
                    LogContext.GetLogger().Print.Error("解压服务器端设置备份压缩文件失败.");
                    if (Directory.Exists(aPath))
                    {
                        Directory.Delete(aPath, true);
                    }
                    Directory.Move(aPathBackUp, aPath);
                }
                File.Delete(aZipPath);
                // After a successful unpack this removes the old settings set aside above; after a
                // failed one the folder was already moved back, so nothing is found here.
                if (Directory.Exists(aPathBackUp))
                {
                    Directory.Delete(aPathBackUp, true);
                }
                return flagUnZip;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("下载服务器端用户设置压缩文件解压缩失败：", ex);
                return false;
            }
        }

        /// <summary>
        /// 获取云端备份文件信息
        /// </summary>
        /// <returns></returns>
        private static List<FileSoftData_ItemRsp> GetFileInFo()
        {
            try
            {
                FileSoftData_QueryReq lParam = new FileSoftData_QueryReq() {
                    proid= EditorConfig.ProductType,
                    pf= Jw.Common.EPlatform.windows,
                    ft = Privonex.MainSDK.V2.MyEnums.EFileYunType.软件设置
                };
                Privonex.MainSDK.V2.Result<Privonex.MainSDK.V2.MyModels.Search.iSearchData<FileSoftData_ItemRsp>> lResultMsg = mFileService.getSoftData(lParam);
                var lBody = lResultMsg.body;
                // An empty or missing list returns null like a failed call, but only a failed
                // status is logged.
                if (lResultMsg.status != Privonex.MainSDK.V2.MyEnums.ResutStatus.success || lBody == null || lBody.list == null || lBody.list.Count == 0)
                {
                    if (lResultMsg.status != Privonex.MainSDK.V2.MyEnums.ResutStatus.success)
                    {
                        LogContext.GetLogger().Print.Error("调用服务器端接口下载备份用户设置压缩文件失败." + lResultMsg.head.des);
                    }
                    return null;
                }
                return lBody.list;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("获取服务器端备份数据文件异常：", ex);
                return null;
            }
        }

        /// <summary>
        /// 删除指定文件列表
        /// </summary>
        /// <param name="aFild">文件ID列表</param>
        public static void DeleteOnlineSettings(List<string> aFild)
        {
            try
            {
                // All given file ids are sent in one delete request.
                FileSoftData_DelReq lParam = new FileSoftData_DelReq() { fids=aFild };
                Privonex.MainSDK.V2.Result lResult = mFileService.delSoftDataFile(lParam);
                if (lResult.status != Privonex.MainSDK.V2.MyEnums.ResutStatus.success)
                {
                    LogContext.GetLogger().Print.Error("调用服务端删除文件接口失败." + lResult.GetFirstErroMsg());
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("调用服务端删除文件接口失败." ,ex);
            }
        }

        /// <summary>
        /// 删除云端设置文件
        /// </summary>
        public static void DeleteSettings()
        {
            try
            {
                List<FileSoftData_ItemRsp> lFileInfos = GetFileInFo();
                List<string> lList = new List<string>();
                // Nothing is deleted when there are no cloud entries or the query failed, since
                // GetFileInFo returns null in both cases.
                if (lFileInfos != null && lFileInfos.Count > 0)
                {
                    foreach (FileSoftData_ItemRsp aInfo in lFileInfos)
                    {
                        // Each entry's fid is collected so the whole set is removed by a single
                        // DeleteOnlineSettings call.
                        lList.Add(aInfo.fid);
                    }
                    DeleteOnlineSettings(lList);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("删除云端设置信息异常：", ex);
            }
        }
    }
}
