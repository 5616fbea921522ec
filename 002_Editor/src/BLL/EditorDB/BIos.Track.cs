using System;
using System.Collections.Generic;
using System.Linq;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// iOS: the entry BatchTrackPara calls (TrackURL, around the tracking worker AdvUpdatePhoneState of
    /// BIos.cs.1777860178140), the worker's task state, and the row steps it calls that no buildable piece holds
    /// (BIos.4, which holds a ToValid, reads its column names through a hidden-string accessor and stays out).
    /// </summary>
    public partial class BIos
    {
        private sealed partial class AdvUpdatePhoneState
        {
            public TaskCommand aComm;
            public DBKey aKey;
            public MConditionTemplate aTemplate;
            public DBHelper _DBHelper;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            public string[] _UpdateColumns;
            public DateTime _UpdateTime;
            public int _TaskTotalCount;
            public int _TaskCurrentCount;
            public bool _TaskResult;
        }

        /// <summary>
        /// 跟踪地址编辑: the template's tracking address on the selected rows, in batches of TaskCount, in one transaction.
        /// </summary>
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            AdvUpdatePhoneState task = new AdvUpdatePhoneState();
            task.aComm = aComm;
            task.aKey = aKey;
            task.aTemplate = aTemplate;
            task._DBHelper = new DBHelper(aKey);
            task._DBHelper.BeginTransaction();
            task._TreeStatus = new TreeEditStatusFactory(aKey);
            task._EditResult = new AdvEditResult() { TotalCount = UUIDs.Count };
            try
            {
                task._UpdateColumns = new List<string>(aTemplate.URLModel.Coloums ?? new List<string>()) { nameof(MIos.LocalStatus), nameof(MIos.Tag), nameof(MIos.LastUpdateTime) }.ToArray();
                task._UpdateTime = DateTime.Now;
                task._TaskTotalCount = UUIDs.Count;
                task._TaskResult = true;
                foreach (List<long> batch in TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount))
                {
                    task.UpdatePhoneByTask(batch);
                }
                if (aComm.IsCancel || !task._TaskResult)
                {
                    task._DBHelper.Rollback();
                    return task._EditResult;
                }
                task._DBHelper.Commit();
                task._TreeStatus.Commit();
                task._EditResult.Result = true;
            }
            catch (Exception e)
            {
                task._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
            }
            finally
            {
                task._DBHelper.ReleaseWriter();
            }
            return task._EditResult;
        }

        /// <summary>
        /// 跟踪地址编辑: the template's address (URLEditHelper) on the download address when the template names it;
        /// an empty address is left as it is. True when it changed.
        /// </summary>
        public static bool URLTrackFun(MIos aModel, MConditionTemplate aTemplate)
        {
            if (!aTemplate.URLModel.Coloums.Contains(nameof(MIos.IosdownloadUrl)) || string.IsNullOrEmpty(aModel.IosdownloadUrl))
            {
                return false;
            }
            URLEditResult edit = URLEditHelper.URLEditHttp(aModel.IosdownloadUrl, aTemplate);
            if (!edit.Result || edit.NewValue == aModel.IosdownloadUrl)
            {
                return false;
            }
            aModel.IosdownloadUrl = edit.NewValue;
            return true;
        }

        /// <summary>
        /// 校验: the app name, picture and download address among aColumns (all when none given), by the
        /// Android template's rules (the download address as Android's); errors only.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MIos aItem, List<string> aColumns, bool aValidAll)
        {
            var results = new List<ValidResult>();
            if (aItem == null || aItem.Tag == Editor.Domain.CommEnum.ETagType.Delete)
            {
                return results;
            }
            var checks = new Dictionary<string, Func<object>>
            {
                { nameof(MIos.AppnameH1), () => aItem.AppnameH1 },
                { nameof(MIos.PicImg), () => aItem.PicImg },
                { nameof(MIos.IosdownloadUrl), () => aItem.IosdownloadUrl },
            };
            foreach (var check in checks)
            {
                if (aColumns != null && aColumns.Count > 0 && !aColumns.Contains(check.Key))
                {
                    continue;
                }
                string field = check.Key == nameof(MIos.IosdownloadUrl) ? nameof(MAndroid.AndroiddownloadUrl) : check.Key;
                ValidResult valid = Editor.Bll.Validate.Template.AndroidValidate.Validate(aKey, check.Value(), field);
                if (valid != null && valid.IsError)
                {
                    results.Add(new ValidResult { UUID = aItem.UUID, ColumnName = check.Key, IsError = true, ErrorCode = valid.ErrorCode, Message = valid.Message });
                    if (!aValidAll)
                    {
                        break;
                    }
                }
            }
            return results;
        }
    
        /// <summary>
        /// 重复检查 (BIOS.5): in each group, a live iOS row whose repeat key another live row of the group shares
        /// is marked RepeatStatus 1, the others 0 (as BPhone.RepeatValid).
        /// </summary>
        public static void RepeatValid(System.Data.Common.DbConnection aConn, List<long> aParentUuids)
        {
            try
            {
                if (EditorConfig.IgnoreValidate == (int)EIgnoreValidate.IsIgnore || aParentUuids == null || aParentUuids.Count == 0)
                {
                    return;
                }
                using (System.Data.Common.DbCommand comm = aConn.CreateCommand())
                {
                    comm.CommandText = "UPDATE " + JW_Ios.TableName + " SET RepeatStatus=(CASE WHEN Tag<>@DeleteTag AND (SELECT COUNT(1) FROM " + JW_Ios.TableName + " p WHERE p.GroupUUID=" + JW_Ios.TableName + ".GroupUUID AND p.Repeat=" + JW_Ios.TableName + ".Repeat AND p.Tag<>@DeleteTag)>1 THEN 1 ELSE 0 END) WHERE GroupUUID=@GroupUUID;";
                    System.Data.Common.DbParameter tag = comm.CreateParameter();
                    tag.ParameterName = "DeleteTag";
                    tag.Value = (short)Editor.Domain.CommEnum.ETagType.Delete;
                    comm.Parameters.Add(tag);
                    System.Data.Common.DbParameter group = comm.CreateParameter();
                    group.ParameterName = "GroupUUID";
                    comm.Parameters.Add(group);
                    foreach (long uuid in aParentUuids)
                    {
                        group.Value = uuid;
                        comm.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
