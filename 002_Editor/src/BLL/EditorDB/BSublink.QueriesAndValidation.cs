using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Pro.Common;
using System.Linq;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using System.Data.Common;
using Editor.BLL.Factory;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 监测链接表
    /// </summary>
    public partial class BSublink
    {

        #region Select
        /// <summary>
        /// 获取子链接表
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSublink> GetListFull(DBKey aKey, List<SqlWhere> aWheres, Domain.Common.Report.GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSublink> _Result = new List<MSublink>();
                DBHelper _DBHelper = new DBHelper(aKey);
                // The full command joins plan, group and report figures for the filter's date
                // range and device type. The extra columns below are read by name, so the command
                // must always return them.
                using (DbCommand _DbCommand = sublinkDal.GetSelectFullCommand(_DBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aRecordReportFilter.DeviceType, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader _Reader = sublinkDal.ExecuteReader(_DbCommand))
                    {
                        if (_Reader != null)
                        {
                            while (_Reader.Read())
                            {
                                MSublink _LModel = new MSublink();
                                ReaderToModel(_Reader, _LModel, aColumns);
                                //重写一部分子系统，主系统的字段，在子链接列表减少查询量
                                object val;

                                // A DBNull value leaves the model's default unchanged rather than
                                // clearing it.
                                val = _Reader["PName"];
                                if (val != DBNull.Value)
                                {
                                    _LModel.PName = val.ToString();
                                }
                                val = _Reader["PPause"];
                                if (val != DBNull.Value)
                                {
                                    _LModel.PPause = (Domain.CommEnum.EPause)MyConvert.ToShort(val);
                                }
                                val = _Reader["GName"];
                                if (val != DBNull.Value)
                                {
                                    _LModel.GName = val.ToString();
                                }
                                val = _Reader["GPause"];
                                if (val != DBNull.Value)
                                {
                                    _LModel.GPause = (Domain.CommEnum.EPause)MyConvert.ToShort(val);
                                }
                                val = _Reader["PPlanOnlineStatus"];
                                if (val != DBNull.Value)
                                {
                                    _LModel.PPlanOnlineStatus = (Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(val);
                                }
                                val = _Reader["GGroupOnlineStatus"];
                                if (val != DBNull.Value)
                                {
                                    _LModel.GGroupOnlineStatus = (Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(val);
                                }
                                val = _Reader["RCtr"];
                                if (val != DBNull.Value)
                                {
                                    _LModel.RCtr = MyConvert.ToDouble(val);
                                }
                                val = _Reader["RImpression"];
                                if (val != DBNull.Value)
                                {
                                    // The value is unboxed directly, so the column must come back
                                    // as a 64-bit integer. SQLite INTEGER values do.
                                    _LModel.RImpression = (Int64)val;
                                }
                                val = _Reader["RClick"];
                                if (val != DBNull.Value)
                                {
                                    _LModel.RClick = (Int64)val;
                                }
                                val = _Reader["RCpc"];
                                if (val != DBNull.Value)
                                {
                                    _LModel.RCpc = MyConvert.ToDouble(val);
                                }
                                val = _Reader["RCost"];
                                if (val != DBNull.Value)
                                {
                                    _LModel.RCost = MyConvert.ToDouble(val);
                                }
                                // This call must come after all fields are filled, because the
                                // view values are derived from them.
                                _LModel.SetViewValue();

                                _Result.Add(_LModel);
                            }
                        }
                    }
                }
                return _Result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Failure returns null, but a query with no rows returns an empty list. Callers
                // can tell the two apart.
                return null;
            }
        }

        /// <summary>
        /// 获取子链接表
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSublink> GetListFull(DBKey aKey, List<Int64> aUUIDs, Domain.Common.Report.GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                // An empty or null ID list returns an empty list without touching the database.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSublink>();
                }
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                // A single ID uses an equality filter. Several IDs use a contains (IN) filter.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere _w = sublinkDal.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                    _Wheres.Add(_w);
                }
                else
                {
                    SqlWhere _w = sublinkDal.GetWhereContain(Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", aUUIDs);
                    _Wheres.Add(_w);
                }
                return GetListFull(aKey, _Wheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取记录集
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aCallback"></param>
        /// <param name="aColumns"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                // A new helper is created per call, and the command is disposed after the callback
                // has consumed the reader.
                DBHelper _DBHelper = new DBHelper(aKey);
                using (DbCommand _DbCommand = sublinkDal.GetSelectCommand(_DBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(_DbCommand, aCallback);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 获取记录集
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aCallback"></param>
        /// <param name="aColumns"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);
                using (DbCommand _DbCommand = sublinkDal.GetSelectUnionCommand(_DBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(_DbCommand, aCallback);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 获取记录集
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aCallback"></param>
        /// <param name="aColumns"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, Domain.Common.Report.GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);
                using (DbCommand _DbCommand = sublinkDal.GetSelectFullCommand(_DBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aRecordReportFilter.DeviceType, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(_DbCommand, aCallback);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 获取一条记录
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUID"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSublink GetByIndex(DBKey aKey, Int64 aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);
                return GetByIndex(_DBHelper.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                // Errors are logged, and the caller receives null just as for a missing row.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// 根据重复标志
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aPlanUuid"></param>
        /// <param name="aGroupUuid"></param>
        /// <param name="aRepeat"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSublink GetByRepeat(DBKey aKey, long aPlanUuid, long aGroupUuid, long aRepeat, params string[] aColumns)
        {
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);
                try
                {
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    SqlWhere _where1 = sublinkDal.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, "Repeat", aRepeat);
                    _Wheres.Add(_where1);
                    SqlWhere _where2 = sublinkDal.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, "PlanUUID", aPlanUuid);
                    _Wheres.Add(_where2);
                    SqlWhere _where3 = sublinkDal.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, "GroupUUID", aGroupUuid);
                    _Wheres.Add(_where3);

                    List<SqlColumn> _SelectColumns = new List<SqlColumn>();
                    // Plain column names are qualified with the sublink table name, so they stay
                    // unambiguous in the select.
                    foreach (string item in aColumns)
                    {
                        _SelectColumns.Add(new SqlColumn() { ColumnName = item, TableName = Domain.EditorDB.JW_Sublink.TableName });
                    }
                    List<MSublink> _Result = new List<MSublink>();
                    using (DbCommand _DbCommand = sublinkDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns.ToArray()))
                    {
                        using (DbDataReader _Reader = sublinkDal.ExecuteReader(_DbCommand))
                        {
                            if (_Reader != null)
                            {
                                while (_Reader.Read())
                                {

                                    MSublink _LModel = new MSublink();
                                    ReaderToModel(_Reader, _LModel, _SelectColumns.ToArray());
                                    _Result.Add(_LModel);
                                    // Only the first matching row is read. Any further duplicates
                                    // are ignored.
                                    break;
                                }
                            }
                        }
                    }
                    if (_Result.Count != 0)
                    {
                        return _Result[0];
                    }
                    //找不到返回null
                    return null;
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(ex);
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// (首页用)根据系统ID查询子系统列表(帐户编号,系统ID)
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Pro.Common.Helper.CommonSublinkModel GetListByID(Int64 accountID, Int64 ID)
        {
            try
            {
                // ID 0 gives an empty model, while an ID with no matching row gives null.
                if (ID == 0)
                {
                    return new Pro.Common.Helper.CommonSublinkModel();
                }
                DBKey _Data = new DBKey();
                _Data.DBType = Domain.CommEnum.EDBType.EditorDB;
                // The account number is used as the database key for the account database.
                _Data.Key = accountID.ToString();

                List<Pro.Common.Helper.CommonSublinkModel> _Result = new List<Pro.Common.Helper.CommonSublinkModel>();
                List<SqlWhere> _Wheres = new List<SqlWhere>();
                SqlWhere _where1 = sublinkDal.GetWhereEqual(Domain.SQL.Enum.ESqlConnectionSign.And, "ID", ID);
                _Wheres.Add(_where1);
                List<MSublink> _Models = GetList(_Data, _Wheres, null, null, null);
                if (_Models != null && _Models.Count > 0)
                {
                    Pro.Common.Helper.CommonSublinkModel _Item = new Pro.Common.Helper.CommonSublinkModel();
                    _Item.SublinkID = _Models[0].ID;
                    _Item.Description = _Models[0].Desc;
                    _Result.Add(_Item);
                }
                else
                {
                    return null;
                }
                return _Result[0];
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }




        #endregion

        #region Set



        /// <summary>
        /// 设置默认数据
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MSublink aSource)
        {
            try
            {
                if (aSource == null)
                {
                    return;
                }

                SetAddDefaultBase(aKey, aSource);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 是否需要重置重复值
        /// </summary>
        /// <param name="aColumns">不传值表示全部</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns)
        {
            try
            {
                // Null or empty gives false. Only a change to Desc requires the repeat value to be
                // reset.
                if (aColumns == null || aColumns.Count == 0)
                {
                    return false;
                }
                if (aColumns.Contains("Desc"))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // On error the answer is true, so the repeat value is recomputed rather than left
                // stale.
                return true;
            }
        }


        /// <summary>
        /// 更新Repeat
        /// </summary>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MSublink aSource)
        {
            try
            {
                if(aSource == null)
                {
                    return;
                }
                // Repeat is derived from Desc and must be recomputed whenever Desc changes.
                aSource.Repeat = BKeyword.GetRepeatKey(aSource.Desc);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion

        #region Valid

        /// <summary>
        /// 验证
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aItem"></param>
        /// <param name="aColumns">指定验证列,为空代表验证所有列</param>
        /// <param name="aValidAll">全验证</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSublink aItem, List<string> aColumns, bool aValidAll)
        {
            List<ValidResult> ValidationResultList = new List<ValidResult>();
            try
            {
                // A setting of 1 turns off all validation and returns an empty list.
                if(Editor.Domain.Config.EditorConfig.IgnoreValidate == 1)
                {
                    return ValidationResultList;
                }
                // Records tagged for deletion are not validated.
                if (aItem == null || aItem.Tag == Domain.CommEnum.ETagType.Delete)
                {
                    return ValidationResultList;
                }
                // An empty column list means the default pair Desc and Repeat.
                if (aColumns == null || aColumns.Count() == 0)
                {
                    //默认验证全部
                    aColumns = new List<string>() { "Desc", "Repeat" };
                }
                bool needBreak = false;//验证不通过直接跳出
                //多线程验证 (one column at a time: both add to the one result list)
                Parallel.ForEach(aColumns, new ParallelOptions { MaxDegreeOfParallelism = 1 }, str =>
                {
                    if (needBreak)
                    {
                        return;
                    }
                    // Only public instance properties whose name equals the column are validated.
                    // Other names are silently ignored.
                    var _Columns = (from v in aItem.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance) where v.Name == str select v).ToList();
                    foreach (var item in _Columns)
                    {
                        string aField = item.Name;
                        switch (aField)
                        {
                            case "Desc":
                                ValidationResultList.AddRange(EditorValidation.JW_Sublink.JW_SublinkValid.Desc_Required(aKey, aItem));
                                ValidationResultList.AddRange(EditorValidation.JW_Sublink.JW_SublinkValid.Repeat_Unique(aKey, aItem));
                                break;
                            case "Repeat":
                                ValidationResultList.AddRange(EditorValidation.JW_Sublink.JW_SublinkValid.Repeat_Unique(aKey, aItem));
                                break;
                            default:
                                break;
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return ValidationResultList;
        }

#if BSUBLINK_VALIDSQL // another product's check framework (EditorValidation.SQL.SqlValidation.RepeatValid over column Repeat, JW_SublinkValid.ToValidConflict, DBChangeResult, LogContext Validate log) that no part holds; RepeatValid's callers are the guarded EditDesc and PlatformImport (out of the build), nothing calls ConflictValid; ISublink's GetRepeatValidCommand/GetConflictValidCommand give no command for sublinks
        /// <summary>
        /// 重复Sublink验证
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
            try
            {
                if (Editor.Domain.Config.EditorConfig.IgnoreValidate == 1)
                {
                    return;
                }
                if (aParentUuids == null || aParentUuids.Count == 0)
                {
                    return;
                }
                //分割任务数并行处理
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aParentUuids, Editor.Domain.Config.EditorConfig.TaskCount), new Action<List<long>>(item =>
                {
                    // Each chunk gets its own helper over the shared connection passed in by the
                    // caller.
                    DBHelper _DBHelper = new DBHelper(aConn);
                    DBChangeResult _DBChangeResult = EditorValidation.SQL.SqlValidation.RepeatValid(_DBHelper, sublinkDal.TableName(), "Repeat", item);
                    if (!_DBChangeResult.IsValid)
                    {
                        LogContext.GetLogger().Validate.Add(aParentUuids, _DBChangeResult._Result);
                    }
                }));

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 监测链接冲突验证
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
        {
            try
            {
                if (Editor.Domain.Config.EditorConfig.IgnoreValidate == 1)
                {
                    return;
                }
                if (aParentUuids == null || aParentUuids.Count == 0)
                {
                    return;
                }
                //针对每个单元留验证
                Parallel.ForEach(aParentUuids, new Action<long>(item =>
                {
                    DBHelper _DBHelper = new DBHelper(aConn);
                    // Conflicts are checked one parent ID at a time, and each failing ID is logged
                    // with its own result.
                    DBChangeResult _DBChangeResult = EditorValidation.JW_Sublink.JW_SublinkValid.ToValidConflict(_DBHelper, new List<long>() { item }, null, 0, 0, null);
                    if (!_DBChangeResult.IsValid)
                    {
                        LogContext.GetLogger().Validate.Add(item, _DBChangeResult._Result);
                    }
                }));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif

        #endregion

#if BSUBLINK_DEFAULTTAG // another DAL's SQL builders (ISublink.ExecuteSql/TableName()/ParameterPrefix/GetWhereInSQL, DBHelper.GetUpdateSql/DBHelperParameter; columns Tag by ID) that no part holds; nothing calls it
        /// <summary>
        /// 更新默认Tag
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateDefaultTag(DbConnection aConn, List<long> aIndexs)
        {
            try
            {
                if (aIndexs == null || aIndexs.Count == 0)
                {
                    return;
                }
                //分割任务数并行处理
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aIndexs, Editor.Domain.Config.EditorConfig.TaskCount), new Action<List<long>>(item =>
                {
                    DBHelper _DBHelper = new DBHelper(aConn);
                    // This resets Tag to 0 for every ID in the chunk. The value is bound through
                    // the parameter named with the prefix plus "val0".
                    sublinkDal.ExecuteSql(_DBHelper.GetUpdateSql(sublinkDal.TableName(),
                        new string[] { "Tag" },
                        sublinkDal.GetWhereInSQL(_DBHelper.DBHelperParameter, "ID", item), sublinkDal.ParameterPrefix, new Dictionary<string, object>() { { sublinkDal.ParameterPrefix + "val0", 0 } }));
                }));
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
#endif

#if BSUBLINK_EDITDESC // another product's sublink: ID as key, UUID a modify stamp, PUUID/GUUID/Version columns (JW_Sublink keys by UUID and has no Version); nothing calls it
        /// <summary>
        /// 单元留编辑(内部包含事物操作)(重复Sublink验证)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EditDesc(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, string aData)
        {
            //所有操作进行事物
            DBHelper _DBHelper = new DBHelper(aKey);
            // The transaction opens before the try block, so the finally below always runs,
            // whichever way the method leaves: early return, cancellation, commit or exception.
            _DBHelper.BeginTransaction();
            Editor.BLL.Factory.TreeEditStatusFactory _TreeStatus = new Editor.BLL.Factory.TreeEditStatusFactory(aKey);
            try
            {
                // The flag is checked before any read, so a job cancelled before it starts does no
                // work.
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumns = new SqlColumn[] {
                    new SqlColumn(){ColumnName="ID", TableName = Editor.Domain.EditorDB.JW_Sublink.TableName },
                    new SqlColumn(){ColumnName="PUUID", TableName = Editor.Domain.EditorDB.JW_Sublink.TableName },
                    new SqlColumn(){ColumnName="GUUID", TableName = Editor.Domain.EditorDB.JW_Sublink.TableName },
                    new SqlColumn(){ColumnName="UUID", TableName = Editor.Domain.EditorDB.JW_Sublink.TableName },
                    new SqlColumn(){ColumnName="Tag", TableName = Editor.Domain.EditorDB.JW_Sublink.TableName }
                };
                string[] _UpdateColumns = new string[] { "Desc", "GUUID", "Repeat", "UUID", "Version" };

                // Holds each touched group ID once. Many rows in the same group then lead to a
                // single duplicate check for that group.
                ConcurrentDictionary<Int64, Int64> _ParentDic = new ConcurrentDictionary<Int64, Int64>();
                // One timestamp is taken for the whole edit, so every row gets the same UUID
                // stamp. For example, 14:03:07.042 on the 5th of March 2024 formats as "240305
                // 140307 042".
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;//总分组
                int _TaskCurrentCount = 0;//当前任务数
                bool _TaskResult = true;//返回结果
                //分割任务数并行处理
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, Editor.Domain.Config.EditorConfig.TaskCount), new Action<List<long>>(item =>
                {
                    // A return here only ends this chunk's work. The other chunks check the flag
                    // for themselves.
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    SqlWhere _w1 = sublinkDal.GetWhereIn(Domain.SQL.Enum.ESqlConnectionSign.And, "ID", item);
                    _Wheres.Add(_w1);
                    List<MSublink> _rlist = GetList(aKey, _Wheres, null, null, _SelectColumns);
                    // The flag is checked again after the read, which may be slow, so no writes
                    // start once a cancel is seen.
                    if (aComm.IsCancel)
                    {
                        return;
                    }
                    string aTableName = sublinkDal.TableName();
                    // The values are built once per chunk and are the same for every row. Repeat
                    // is derived from the new description, so the two always match.
                    Dictionary<string, object> _SetDic = sublinkDal.ParameterDicAddPrefix(_DBHelper.DBHelperParameter, new Dictionary<string, object>() {
                        {"Desc",aData},
                        {"Repeat", MyTools.GetRepeatTag(aData) },
                        {"UUID", Domain.CommEnum.EDataUUID.Modify.ValueToModel() + _UpdateTime.ToString("yyMMdd HHmmss fff") + SystemManager.UUID }
                    });
                    foreach (MSublink item1 in _rlist)
                    {
                        // The flag is checked per row, so a cancel stops further updates within a
                        // large chunk.
                        if (aComm.IsCancel)
                        {
                            return;
                        }
                        sublinkDal.UpdateByIndex(_DBHelper, aTableName, _UpdateColumns, _SetDic, item1.ID, false);
                        _ParentDic.TryAdd(item1.GroupID, item1.GroupID);
                    }
                    // The check guards the progress division against a zero total.
                    if (_TaskTotalCount != 0)
                    {
                        _TaskCurrentCount += item.Count;
                        // Progress is reported against the first ID of the chunk just finished.
                        _TreeStatus.EditStatusUpdate(item[0], _TaskCurrentCount / _TaskTotalCount);
                    }
                }));
                // The duplicate check runs on the transaction's own connection before commit, so
                // it sees the descriptions just written. The IgnoreRepeatCheck setting can turn it
                // off, and it is skipped when no row was updated.
                if (Editor.Domain.Config.EditorConfig.IgnoreRepeatCheck == 0 && _ParentDic.Count > 0)
                {
                    RepeatValid(_DBHelper.Conn, _ParentDic.Keys.ToList());
                }
                // Cancellation is checked again after all chunks finish. A cancel during the
                // parallel loop only stops the current chunk, so this is where the whole edit is
                // undone.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                else
                {
                    // The tree edit status is committed only after the database commit succeeds,
                    // so status changes never outlive a rolled-back edit.
                    _DBHelper.Commit();
                    //更新组状态
                    _TreeStatus.Commit();
                    return true;
                }

            }
            catch (Exception ex)
            {
                // Any exception undoes every row updated so far in every chunk, since all chunks
                // share the same transaction.
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // The writer is released on every exit, including the early cancel return before
                // any work.
                _DBHelper.ReleaseWriter();
            }
        }
#endif
    }
}
