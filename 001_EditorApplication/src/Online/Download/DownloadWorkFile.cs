using System;
using System.IO;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.Common;
using Privonex.qh360api.Api;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model.MAccountInfo;

namespace Editor.Application.Online.Download
{
    /// <summary>
    /// 下载文件: what DownloadWork does before the worker, apart from the window: the platform's
    /// answer for the account's file (AccountService.getFile) and the file fetched with it
    /// (DownloadFileHelper, MD5 checked) into the account's folder, beside its database.
    /// </summary>
    internal static class DownloadWorkFile
    {
        /// <summary>
        /// 获取账户文件: success with the fetched file's path in aFilePath; else the platform's
        /// failure (nothing written) or the fetch's.
        /// </summary>
        public static APIResult Fetch(TaskCommand aCommand, Action<string, DownloadCallbackInfo> aCallBack, out string aFilePath)
        {
            aFilePath = Path.Combine(DBFileManager.DBFolder, aCommand.Key.Key, "Download.csv");
            APIResult<accountGetFileRsp> answer = new AccountService(AuthHeaderFactory.GetAuthHeaderByID(aCommand.Key.Key)).getFile();
            if (answer.status != ResultStatus.success)
            {
                return answer;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(aFilePath));
            DownloadFileInfo fileInfo = new DownloadFileInfo { filePath = answer.body.filePath, fileMd5 = answer.body.fileMd5, fileSize = answer.body.fileSize };
            return DownloadFileHelper.DownloadFile(aCommand, aCommand.TaskName, fileInfo, aFilePath, true, aCallBack);
        }
    }
}
