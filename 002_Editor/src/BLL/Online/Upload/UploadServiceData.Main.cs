using App.Logging;
using Editor.Domain.Common;
using Editor.Domain.Common.Upload;
using Editor.Domain.CommEnum;
using Editor.BLL.Factory;
using Privonex.qh360api.Common;
using Privonex.qh360api.Common.APICommon;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Editor.BLL.Online.Upload
{
    /// <summary>
    /// 平台数据通用上传业务处理器：一个账户一次上传的共用字段与结果记录
    /// </summary>
    public partial class UploadServiceData
    {
        /// <summary>
        /// 当前账户
        /// </summary>
        private DBKey CurrentDbKey;

        /// <summary>
        /// 账户的API认证头
        /// </summary>
        private APIAuthHeader authHeader;

        /// <summary>
        /// 上传日志（CSV）
        /// </summary>
        private UploadCsvLogHelper csvLogHelper;

        /// <summary>
        /// 上传成功的记录（写回账户数据库用）
        /// </summary>
        private UploadSuccessToIBoxDBHelper successDbHelper;

        /// <summary>
        /// 否定词缓存（以本地否定词ID的JSON为key）
        /// </summary>
        private ConcurrentDictionary<string, List<string>> negativeWordCache = new ConcurrentDictionary<string, List<string>>();

        /// <summary>
        /// 时段缓存（以本地时段JSON为key）
        /// </summary>
        private ConcurrentDictionary<string, List<scheduleItem>> scheduleCache = new ConcurrentDictionary<string, List<scheduleItem>>();

        private readonly object syncLock = new object();

        /// <summary>
        /// 图片的Base64（以本地路径为key）
        /// </summary>
        private Dictionary<string, string> imageBase64Cache = new Dictionary<string, string>();

        /// <summary>
        /// 失败记录的文字（同一文字共用一个实例）
        /// </summary>
        private Editor.Domain.Common.StringCache.StringReference stringReference = new Editor.Domain.Common.StringCache.StringReference();

        internal UploadServiceData(DBKey aKey, UploadSuccessToIBoxDBHelper aSuccessDbHelper)
        {
            this.CurrentDbKey = aKey;
            this.authHeader = AuthHeaderFactory.GetAuthHeaderByID(aKey.Key);
            this.successDbHelper = aSuccessDbHelper;
            this.csvLogHelper = new UploadCsvLogHelper(aKey);
        }

        /// <summary>
        /// 平台的启用/暂停状态（与 EPause 的名称一致：enable、pause）
        /// </summary>
        private string GetPause(EPause aPause)
        {
            return aPause.ToString();
        }

        private string GetPauseDes(EPause aPause)
        {
            return aPause.GetAttachBinderData();
        }

        /// <summary>
        /// 平台的匹配方式（exact、phrase、broad）
        /// </summary>
        private string GetMatchType(EMatchType aMatchType)
        {
            return aMatchType.ToString().ToLower();
        }

        private string GetMatchTypeDes(EMatchType aMatchType)
        {
            return aMatchType.GetAttachBinderData();
        }

        /// <summary>
        /// 平台的搜索意图与精确否定（与枚举的名称一致）及其说明
        /// </summary>
        private string GetSearchIntention(ESearchIntention aSearchIntention)
        {
            return aSearchIntention.ToString();
        }

        private string GetSearchIntentionDes(ESearchIntention aSearchIntention)
        {
            return aSearchIntention.GetAttachBinderData();
        }

        private string GetPreciseDes(EPrecise aPrecise)
        {
            return aPrecise.GetAttachBinderData();
        }

        /// <summary>
        /// 上传日志中的地域与时段：本地保存的文本
        /// </summary>
        private string GetRegionsDes(string aRegions)
        {
            return aRegions;
        }

        private string GetScheduleDes(string aSchedule)
        {
            return aSchedule;
        }

        /// <summary>
        /// 否定词索引列表（JSON）对应的否定词，以“||”分隔
        /// </summary>
        private string GetNegativeWords(DBKey aKey, string aNegative)
        {
            if (string.IsNullOrEmpty(aNegative))
            {
                return string.Empty;
            }
            List<long> ids = JsonHelper.Deserialize<List<long>>(aNegative) ?? new List<long>();
            return string.Join("||", ids.Select(id => NegativeWordFactory.GetNegativeWord(aKey, id)).Where(w => !string.IsNullOrEmpty(w)));
        }

        private string GetJsonNegativeWords(string aNegative)
        {
            return GetNegativeWords(CurrentDbKey, aNegative);
        }

        private string GetNegativeWordRst(string aNegative)
        {
            return GetNegativeWords(CurrentDbKey, aNegative);
        }

        /// <summary>
        /// 高级样式（风物）的种类名称（上传失败记录的名称）
        /// </summary>
        private string GetFWType(EUploadDataType aType)
        {
            return aType.GetAttachBinderData();
        }

        /// <summary>
        /// 记录一条上传成功
        /// </summary>
        private void AddSuccessResult(ref UploadDataResult aResult, long aUuid, long aID, long aPlanUuid, long aPlanID, long aGroupUuid = -1, long aGroupID = -1)
        {
            lock (this.syncLock)
            {
                aResult.SuccessItems.Add(new UploadWorkSuccessItem { UUID = aUuid, ID = aID, PlanUUID = aPlanUuid, PlanID = aPlanID, GroupUUID = aGroupUuid, GroupID = aGroupID });
            }
        }

        /// <summary>
        /// 记录一条上传失败（平台返回的错误，没有时记为0）
        /// </summary>
        private void AddFailureResult(ref UploadDataResult aResult, long aUuid, string aName, FailureItem fi)
        {
            lock (this.syncLock)
            {
                aResult.ErrorItems.Add(new UploadWorkErrorItem
                {
                    Uuid = aUuid,
                    Name = aName,
                    Code = fi == null ? 0 : fi.code,
                    Desc = fi == null ? string.Empty : (string.IsNullOrEmpty(fi.message) ? fi.desc : fi.message),
                    DataType = aResult.UploadDataType.GetAttachBinderData()
                });
            }
        }

        /// <summary>
        /// 创意描述分为平台的两行：不超过一行的长度（40字）时只有一行，否则在40字处分开
        /// </summary>
        private string[] SmartSplit(string aText)
        {
            const int lineLength = 40;
            aText = aText ?? string.Empty;
            if (aText.Length <= lineLength)
            {
                return new[] { aText };
            }
            return new[] { aText.Substring(0, lineLength), aText.Substring(lineLength) };
        }

        /// <summary>
        /// 记录提交给平台的请求
        /// </summary>
        private void LogUploadRequest(string aTitle, object aRequest)
        {
            try
            {
                LogContext.GetLogger().Print.Info(aTitle + MyJson.SerializeObject(aRequest));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
