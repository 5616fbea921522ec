using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using App.Logging;
using Editor.BLL.Factory;
using Editor.BLL.Validate;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The phone pieces' shared task state and steps that no piece declares: the delete, delete-re-add and
    /// word-replace contexts of BPhone.DeleteAndReplace with their batch workers (as BPhone.DeleteAndReplace's ParentSoftDelete and
    /// ParentDeleteReAdd do for one group), RegexUpdatePhoneTask's fields (as InsertPhoneTask's in BPhone.WordEditWorkers),
    /// and the row steps (defaults, backup, repeat key, checks, word insert/delete).
    /// </summary>
    public partial class BPhone
    {
        private sealed class DeleteContext
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public ConcurrentDictionary<long, long> _ParentDic;
            public int _TaskTotalCount;
            public int _TaskCurrentCount;
            public bool _TaskResult;

            /// <summary>
            /// One batch: a row never uploaded (Add) is removed, any other is tagged Delete.
            /// </summary>
            internal void ApplyDelete(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult || aComm.IsCancel) return;
                    var where = new List<SqlWhere>() { phoneAccess.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid) };
                    using (DbCommand select = phoneAccess.GetSelectCommand(_DBHelper.Conn, where, null, null, _SelectColumns))
                    using (DbCommand update = phoneAccess.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                    using (DbCommand delete = phoneAccess.GetDeleteCommand(_DBHelper.Conn, 0L))
                    using (DbDataReader reader = phoneAccess.ExecuteReader(select))
                    {
                        while (reader != null && reader.Read())
                        {
                            if (!_TaskResult || aComm.IsCancel) return;
                            MPhone model = new MPhone();
                            ReaderToModel(reader, model, _SelectColumns);
                            if (model.Tag == ETagType.Add)
                            {
                                _GridAgent.Delete(EDataType.Phone, model.UUID);
                                phoneAccess.SetParameter(delete, "UUID", model.UUID);
                                phoneAccess.ExecuteNonQuery(delete);
                            }
                            else
                            {
                                model.Tag = ETagType.Delete;
                                model.LastUpdateTime = DateTime.Now;
                                phoneAccess.SetParameter(update, "UUID", model.UUID);
                                phoneAccess.SetParameter(update, model, _UpdateColumns);
                                phoneAccess.ExecuteNonQuery(update);
                            }
                            _ParentDic[model.GroupUUID] = model.GroupUUID;
                            _TreeStatus.Add(EDataType.Phone, model.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        private sealed class DeleteReAddContext
        {
            public TaskCommand aComm;
            public DBKey aKey;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public SqlColumn[] _SelectColumns;
            public string[] _UpdateColumns;
            public ConcurrentDictionary<long, long> _ParentDic = new ConcurrentDictionary<long, long>();
            public int _TaskTotalCount;
            public int _TaskCurrentCount;
            public bool _TaskResult;

            /// <summary>
            /// One batch: each row is added again as a new row (tag Add) in its plan and group, then the
            /// old one is removed (never uploaded) or tagged Delete.
            /// </summary>
            internal void ApplyDeleteReAdd(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult || aComm.IsCancel) return;
                    var where = new List<SqlWhere>() { phoneAccess.GetWhereContain(ESqlConnectionSign.And, "UUID", taskUuid) };
                    using (DbCommand select = phoneAccess.GetSelectCommand(_DBHelper.Conn, where, null, null, _SelectColumns))
                    using (DbCommand update = phoneAccess.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                    using (DbCommand delete = phoneAccess.GetDeleteCommand(_DBHelper.Conn, 0L))
                    {
                        List<MPhone> models = new List<MPhone>();
                        using (DbDataReader reader = phoneAccess.ExecuteReader(select))
                        {
                            while (reader != null && reader.Read())
                            {
                                MPhone model = new MPhone();
                                ReaderToModel(reader, model, _SelectColumns);
                                models.Add(model);
                            }
                        }
                        foreach (MPhone model in models)
                        {
                            if (!_TaskResult || aComm.IsCancel) return;
                            long guid = GuidFactory.GetGuid(aKey);
                            using (DbCommand readd = phoneAccess.GetDeleteReAddCommand(_DBHelper.Conn, model.UUID, model.PlanUUID, 0L, model.GroupUUID, 0L, guid))
                            {
                                phoneAccess.ExecuteNonQuery(readd);
                            }
                            _GridAgent.Add(EDataType.Phone, model.GroupUUID, guid);
                            if (model.Tag == ETagType.Add)
                            {
                                _GridAgent.Delete(EDataType.Phone, model.UUID);
                                phoneAccess.SetParameter(delete, "UUID", model.UUID);
                                phoneAccess.ExecuteNonQuery(delete);
                            }
                            else
                            {
                                model.Tag = ETagType.Delete;
                                model.LastUpdateTime = DateTime.Now;
                                phoneAccess.SetParameter(update, "UUID", model.UUID);
                                phoneAccess.SetParameter(update, model, _UpdateColumns);
                                phoneAccess.ExecuteNonQuery(update);
                            }
                            _ParentDic[model.GroupUUID] = model.GroupUUID;
                            _TreeStatus.Add(EDataType.Phone, model.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

        private sealed class UpdateEditContext
        {
            public TaskCommand aComm;
            public WordReplaceEditModel aData;
            public DBKey aKey;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
        }

        private sealed partial class RegexUpdatePhoneTask
        {
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public bool _NeedRepeat;
            public DateTime _UpdateTime;
            public ConcurrentDictionary<long, long> _ParentDic;
            public Regex _Regex;
            public UpdateEditContext Context;
        }

        /// <summary>
        /// 是否需要重复检查: an edit of the number changes the repeat key.
        /// </summary>
        public static bool NeedRepeat(List<string> aColumns)
        {
            return aColumns != null && aColumns.Contains(nameof(MPhone.Num));
        }

        /// <summary>
        /// 校验: the number (not empty, CommonValidate's length) when aColumns names it or, with none given,
        /// when aValidAll; with aOnlyError only the failing checks come back.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MPhone aModel, List<string> aColumns = null, bool aOnlyError = false)
        {
            var results = new List<ValidResult>();
            bool check = aColumns == null || aColumns.Count == 0 || aColumns.Contains(nameof(MPhone.Num));
            if (aModel == null || !check || EditorConfig.IgnoreValidate == (int)EIgnoreValidate.IsIgnore)
            {
                return results;
            }
            bool isError = string.IsNullOrWhiteSpace(aModel.Num);
            if (isError || !aOnlyError)
            {
                ValidResult valid = isError ? ErrorManager.GetValidationResult(ErrorCode.SEMKeyEditWordNotEmpty) : ErrorManager.GetValidationResult();
                results.Add(new ValidResult { UUID = aModel.UUID, ColumnName = nameof(MPhone.Num), IsError = valid.IsError, ErrorCode = valid.ErrorCode, Message = valid.Message });
            }
            return results;
        }

        /// <summary>
        /// 重复检查: in each group, a phone whose number's repeat key another live phone of the group shares
        /// is marked RepeatStatus 1, the others 0.
        /// </summary>
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
            try
            {
                if (EditorConfig.IgnoreValidate == (int)EIgnoreValidate.IsIgnore || aParentUuids == null || aParentUuids.Count == 0)
                {
                    return;
                }
                using (DbCommand comm = aConn.CreateCommand())
                {
                    comm.CommandText = "UPDATE " + JW_Phone.TableName + " SET RepeatStatus=(CASE WHEN Tag<>@DeleteTag AND (SELECT COUNT(1) FROM " + JW_Phone.TableName + " p WHERE p.GroupUUID=" + JW_Phone.TableName + ".GroupUUID AND p.Repeat=" + JW_Phone.TableName + ".Repeat AND p.Tag<>@DeleteTag)>1 THEN 1 ELSE 0 END) WHERE GroupUUID=@GroupUUID;";
                    DbParameter tag = comm.CreateParameter();
                    tag.ParameterName = "DeleteTag";
                    tag.Value = (short)ETagType.Delete;
                    comm.Parameters.Add(tag);
                    DbParameter group = comm.CreateParameter();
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

        /// <summary>
        /// 插入: aData's text put before (or after, Post) the number; true when it changed.
        /// </summary>
        private static bool InsertWordsInRow(MPhone aData, WordInsertEditModel aEdit)
        {
            if (!aEdit.Coloums.Contains(nameof(MPhone.Num)) || (aEdit.IsSkipNull && string.IsNullOrEmpty(aData.Num)))
            {
                return false;
            }
            WordEditResult result = WordEditHelper.WordEditInsert(aData.Num, aEdit.InsertString, aEdit.Post);
            if (result.Result)
            {
                aData.Num = result.NewValue;
            }
            return result.Result;
        }

        /// <summary>
        /// 清空: the number emptied; true when it held a value.
        /// </summary>
        private static bool DeleteWordsInRow(MPhone aData, WordDeleteEditModel aEdit)
        {
            if (!aEdit.Coloums.Contains(nameof(MPhone.Num)) || string.IsNullOrEmpty(aData.Num))
            {
                return false;
            }
            WordEditResult result = WordEditHelper.WordEditCommon(aData.Num, string.Empty);
            if (result.Result)
            {
                aData.Num = result.NewValue;
            }
            return result.Result;
        }
    }
}
