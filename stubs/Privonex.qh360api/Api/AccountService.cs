// Stand-in for Privonex.qh360api.Api.AccountService (360 search-ads API client): an account's
// info, answered from the 360 platform store (the same store as the Pro.QH360API stand-in) when
// the header's token is the account's; else the platform's expired-token code 80101. Each
// result goes to APIConfig's hooks. An update writes the set settings over the account's row (kind
// "account", id = the account id) in the local store (StoreRows), kept there on its first update.
// getFile answers the account's file (all its objects) kept as <StoreFolder>/<accountID>/account.csv
// (an upload or a test puts it there; nothing builds it from rows): its address, served by a listener
// on this machine (127.0.0.1, a free port), its MD5 and size; an account with no file, a failure.
using System.Collections.Generic;
using System.IO;
using Pro.QH360API.Common;
using Privonex.qh360api.Common;
using Privonex.qh360api.Model;
using Privonex.qh360api.Model.MAccountInfo;
using ResultStatus = Privonex.qh360api.Common.ResultStatus;
using FailureItem = Privonex.qh360api.Common.FailureItem;
using APIAuthHeader = Privonex.qh360api.Common.APIAuthHeader;

namespace Privonex.qh360api.Api
{
    public class AccountService
    {
        private readonly APIAuthHeader header;

        public AccountService(APIAuthHeader aHeader)
        {
            header = aHeader;
        }

        public APIResult<accountGetInfoRsp> getInfo(bool aShowQuota, bool aSync)
        {
            PlatformStore.Account acc = header == null ? null : PlatformStore.GetAccount(header.accountID);
            if (acc == null || string.IsNullOrEmpty(acc.accessToken) || acc.accessToken != header.accessToken)
            {
                return APIConfig.Raise(new APIResult<accountGetInfoRsp> { status = ResultStatus.failure, resultCode = 80101, authheader = header, failures = new List<FailureItem> { new FailureItem { code = 80101, message = "access token expired" } } });
            }
            var info = new accountGetInfoRsp { uid = acc.uid, userName = acc.userName };
            APIConfig.AccountGetInfoCallback?.Invoke(info);
            return APIConfig.Raise(new APIResult<accountGetInfoRsp> { status = ResultStatus.success, authheader = header, failures = new List<FailureItem>(), body = info });
        }

        public APIResult<accountGetInfoRsp> getInfoForTestToken()
        {
            return getInfo(false, false);
        }

        public APIResult<accountUpdateRsp> update(accountUpdateReq aReq)
        {
            APIResult<accountUpdateRsp> r = StoreRows.NoAccount<accountUpdateRsp>(header);
            if (r != null)
            {
                return r;
            }
            if (!StoreRows.Update(header.accountID, "account", header.accountID, aReq))
            {
                // the account itself is on the platform: its settings row is kept on its first update
                LocalStore.Put(header.accountID, "account", new[] { new System.Text.Json.Nodes.JsonObject { ["id"] = header.accountID } });
                StoreRows.Update(header.accountID, "account", header.accountID, aReq);
            }
            return StoreRows.Ok(new accountUpdateRsp { id = header.accountID });
        }

        private const string FileName = "account.csv";

        private static readonly object sync = new object();

        private static string fileHost;

        public APIResult<accountGetFileRsp> getFile()
        {
            APIResult<accountGetFileRsp> r = StoreRows.NoAccount<accountGetFileRsp>(header);
            if (r != null)
            {
                return r;
            }
            string file = Path.Combine(ApiSettings.StoreFolder, header.accountID.ToString(), FileName);
            if (!File.Exists(file))
            {
                return new APIResult<accountGetFileRsp> { status = ResultStatus.failure, authheader = header, failures = new List<FailureItem> { new FailureItem { code = 2, message = "the account has no file" } } };
            }
            byte[] data = File.ReadAllBytes(file);
            return StoreRows.Ok(new accountGetFileRsp
            {
                filePath = FileHost() + header.accountID + "/" + FileName,
                fileMd5 = System.Convert.ToHexString(System.Security.Cryptography.MD5.HashData(data)).ToLowerInvariant(),
                fileSize = data.Length.ToString()
            });
        }

        /// <summary>Starts the listener that serves the accounts' files (once per process).</summary>
        private static string FileHost()
        {
            lock (sync)
            {
                return fileHost ??= Stubs.LoopbackFileHost.Start(parts => parts.Length == 2 && parts[1] == FileName
                    ? Path.Combine(ApiSettings.StoreFolder, Path.GetFileName(parts[0]), FileName)
                    : null);
            }
        }
    }
}
