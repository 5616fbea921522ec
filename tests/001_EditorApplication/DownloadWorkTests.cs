using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using DownloadSync;
using Editor.Application.Online.Download;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Privonex.MainSDK.V2.MyModels.User;
using Privonex.qh360api.Common;
using Pro.Common.Log;
using Xunit;

namespace Tests.EditorApplication
{
    /// <summary>
    /// The account download as its window runs it before the worker (DownloadWorkFile.Fetch): the
    /// account's file that the platform stand-in keeps is asked for, fetched into the account's
    /// folder (MD5 checked) and handed to DownloadWorker's file check; an account with no file gets
    /// the platform's failure. The worker's constructor starts its saving thread and its messages
    /// carry WPF brushes, so ReadCsvFile does not run here: the check runs on a worker built
    /// uninitialised.
    /// </summary>
    [Collection("EditorDB folder")]
    public class DownloadWorkTests : IDisposable
    {
        private const long Account = 30028;
        private readonly string mDir;

        public DownloadWorkTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "download-work-" + Guid.NewGuid().ToString("N"));
            MyLogParent.LogFolder = mDir;
            DBFileManager.DBFolder = Path.Combine(mDir, "db");
            ApiSettings.StoreFolder = Path.Combine(mDir, "platform");
            AccountManager.GetAccountList = () => new List<ResAccList>
            {
                new ResAccList { Aid = Account, AName = "acc", AToken = "token" },
                new ResAccList { Aid = Account + 1, AName = "empty", AToken = "token" },
            };
        }

        public void Dispose()
        {
            AccountManager.GetAccountList = null;
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private static TaskCommand Command(long aAccount)
        {
            return new TaskCommand(new DBKey { Key = aAccount.ToString(), DBType = EDBType.EditorDB }, "download", null);
        }

        [Fact]
        public void TheAccountsFileIsFetchedIntoItsFolderForTheWorker_AnAccountWithoutOneGetsTheFailure()
        {
            byte[] content = Encoding.UTF8.GetBytes("id,name\r\n11,Spring sale\r\n");
            string stored = Path.Combine(ApiSettings.StoreFolder, Account.ToString(), "account.csv");
            Directory.CreateDirectory(Path.GetDirectoryName(stored));
            File.WriteAllBytes(stored, content);
            long reported = 0;

            APIResult fetched = DownloadWorkFile.Fetch(Command(Account), (title, info) => reported = info.DownloadByteSize, out string path);

            Assert.Equal(ResultStatus.success, fetched.status);
            Assert.Equal(Path.Combine(DBFileManager.DBFolder, Account.ToString()), Path.GetDirectoryName(path));
            Assert.Equal(content, File.ReadAllBytes(path));
            Assert.Equal(content.Length, reported);
            // the file has no marker in its first line: the worker's check answers its own error
            var worker = (DownloadWorker)RuntimeHelpers.GetUninitializedObject(typeof(DownloadWorker));
            Assert.Equal(StringTable.StringTable.Get(57112), worker.ValidateCsvFile(path));

            APIResult missing = DownloadWorkFile.Fetch(Command(Account + 1), null, out string missingPath);

            Assert.Equal(ResultStatus.failure, missing.status);
            Assert.NotEmpty(missing.failures);
            Assert.False(Directory.Exists(Path.GetDirectoryName(missingPath)));
        }
    }
}
