namespace Editor.BLL.EditorDB
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data.SQLite;
    using Factory;
    using Domain;
    using Domain.CommEnum;
    using Domain.Common;
    using Domain.Common.Report;
    using Domain.Config;
    using Domain.EditorDB;
    using Domain.Error;
    using Domain.SQL;
    using Domain.SQL.Enum;
    using Domain.SQL.Model;
    using Pro.Common;
    using DalInterface.EditorDB;
    using System.Threading.Tasks;
    using System.Runtime.CompilerServices;

    public partial class BSeniorAtlas
    {

        private static ISeniorAtlas DalSeniorAtlas = Editor.BLL.Factory.DalFactory.EditorDB.SeniorAtlas;

        /// <summary>
        /// 获取-优加地域定向列表
        /// </summary>
        /// <param name="aKey">数据库路径标识</param>
        /// <param name="aUUIDs">优加地域定向uuid列表</param>
        /// <param name="aColumns">列</param>
        /// <returns>优加地域定向列表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorAtlas> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // A null or empty uuid list returns an empty list without touching the database.
                // Callers can tell this apart from a failure, which returns null.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorAtlas>();
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                // A single uuid becomes an equality condition and several uuids become a contains
                // (IN) condition on UUID, the record's uuid column, not ID.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere where = DalSeniorAtlas.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorAtlas.UUID), aUUIDs[0]);
                    wheres.Add(where);
                }
                else
                {
                    SqlWhere where = DalSeniorAtlas.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorAtlas.UUID), aUUIDs);
                    wheres.Add(where);
                }
                return GetList(aKey, wheres, null, null, aColumns);

            }
            catch (Exception ex)
            {

                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取详情
        /// </summary>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aID">ID</param>
        /// <param name="aColumns">查询列</param>
        /// <returns>对象</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorAtlas GetModelByID(DBKey aKey, long aID, params SqlColumn[] aColumns)
        {
            try
            {
                // An ID of 0 is treated as "no record" and returns null without a query.
                if (aID == 0)
                {
                    return null;
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere where1 = DalSeniorAtlas.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorAtlas.ID), aID);
                wheres.Add(where1);
                List<MSeniorAtlas> list = GetList(aKey, wheres, null, null, aColumns);
                if (list != null && list.Count > 0)
                {
                    // Only the first match is returned. ID is expected to be unique.
                    return list[0];
                }
                return null;
            }
            catch (Exception ex)
            {

                App.Logging.LogContext.GetLogger().Print.Error(("Editor_BSeniorAtlas.GetModelByID.Exception")/*_防混淆_*/, ex);
                return null;
            }
        }


        /// <summary>
        /// 获取-优加地域定向列表
        /// </summary>
        /// <param name="aKey">数据库路径标识</param>
        /// <param name="aWheres">条件</param>
        /// <param name="aSorts">排序</param>
        /// <param name="aGroups">分组</param>
        /// <param name="aColumns">列</param>
        /// <returns>优加地域定向列表</returns>
       [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorAtlas> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorAtlas> list = new List<MSeniorAtlas>();
                DBHelper oDBHelper = new DBHelper(aKey);
                using (DbCommand mCmd = DalSeniorAtlas.GetSelectUnionCommand(oDBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = DalSeniorAtlas.ExecuteReader(mCmd))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorAtlas model = new MSeniorAtlas();
                                ReaderToModel(reader, model, aColumns);
                                // Plan and group names, pause states and online states come from
                                // the joined plan and group tables. A null join column
                                // leaves the model's default value in place.
                                Object tmpValue = null;
                                tmpValue = reader["PName"];
                                if (tmpValue != DBNull.Value)
                                {
                                    model.PName = tmpValue.ToString();
                                }
                                tmpValue = reader["PPause"];
                                if (tmpValue != DBNull.Value)
                                {
                                    model.PPause = (EPause)MyConvert.ToShort(tmpValue);
                                }
                                tmpValue = reader["GName"];
                                if (tmpValue != DBNull.Value)
                                {
                                    model.GName = tmpValue.ToString();
                                }
                                tmpValue = reader["GPause"];
                                if (tmpValue != DBNull.Value)
                                {
                                    model.GPause = (EPause)MyConvert.ToShort(tmpValue);
                                }
                                tmpValue = reader["PPlanOnlineStatus"];
                                if (tmpValue != DBNull.Value)
                                {
                                    model.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(tmpValue);
                                }
                                tmpValue = reader["GGroupOnlineStatus"];
                                if (tmpValue != DBNull.Value)
                                {
                                    model.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(tmpValue);
                                }
                                // SetViewValue runs after every joined field is filled, so display
                                // values can depend on the plan and group data.
                                model.SetViewValue();
                                list.Add(model);
                            }
                        }
                    }
                }
                return list;
            }
            catch (Exception ex)
            {

                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取-优加地域定向列表
        /// </summary>
        /// <param name="aKey">数据库路径标识</param>
        /// <param name="aUUIDs">优加地域定向uuid列表</param>
        /// <param name="aColumns">列</param>
        /// <returns>优加地域定向列表</returns>
       [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorAtlas> GetListUnion(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorAtlas>();
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere where = DalSeniorAtlas.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorAtlas.UUID), aUUIDs[0]);
                    wheres.Add(where);
                }
                else
                {
                    SqlWhere where = DalSeniorAtlas.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorAtlas.UUID), aUUIDs);
                    wheres.Add(where);
                }
                return GetListUnion(aKey, wheres, null, null, aColumns);
            }
            catch (Exception ex)
            {

                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }


       [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorAtlas> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorAtlas> list = new List<MSeniorAtlas>();
                DBHelper oDBHelper = new DBHelper(aKey);
                // aRecordReportFilter must not be null, because its StartDate and EndDate bound
                // the report figures that are joined in.
                using (DbCommand mCmd = DalSeniorAtlas.GetSelectFullCommand(oDBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = DalSeniorAtlas.ExecuteReader(mCmd))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorAtlas model = new MSeniorAtlas();
                                ReaderToModel(reader, model, aColumns);
                                Object tmpValue = null;
                                tmpValue = reader["PName"];
                                if (tmpValue != DBNull.Value)
                                {
                                    model.PName = tmpValue.ToString();
                                }
                                tmpValue = reader["PPause"];
                                if (tmpValue != DBNull.Value)
                                {
                                    model.PPause = (EPause)MyConvert.ToShort(tmpValue);
                                }
                                tmpValue = reader["GName"];
                                if (tmpValue != DBNull.Value)
                                {
                                    model.GName = tmpValue.ToString();
                                }
                                tmpValue = reader["GPause"];
                                if (tmpValue != DBNull.Value)
                                {
                                    model.GPause = (EPause)MyConvert.ToShort(tmpValue);
                                }
                                tmpValue = reader["PPlanOnlineStatus"];
                                if (tmpValue != DBNull.Value)
                                {
                                    model.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(tmpValue);
                                }
                                tmpValue = reader["GGroupOnlineStatus"];
                                if (tmpValue != DBNull.Value)
                                {
                                    model.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(tmpValue);
                                }
                                tmpValue = reader["RCtr"];
                                if (tmpValue != DBNull.Value)
                                {
                                    model.RCtr = MyConvert.ToDouble(tmpValue);
                                }
                                tmpValue = reader["RImpression"];
                                if (tmpValue != DBNull.Value)
                                {
                                    // Impressions and clicks are cast straight to Int64, so the
                                    // reader must return them as 64-bit integers. Any other boxed
                                    // type throws InvalidCastException, and the whole call then
                                    // returns null.
                                    model.RImpression = (Int64)tmpValue;
                                }
                                tmpValue = reader["RClick"];
                                if (tmpValue != DBNull.Value)
                                {
                                    model.RClick = (Int64)tmpValue;
                                }
                                tmpValue = reader["RCpc"];
                                if (tmpValue != DBNull.Value)
                                {
                                    model.RCpc = MyConvert.ToDouble(tmpValue);
                                }
                                tmpValue = reader["RCost"];
                                if (tmpValue != DBNull.Value)
                                {
                                    model.RCost = MyConvert.ToDouble(tmpValue);
                                }
                                model.SetViewValue();
                                list.Add(model);
                            }
                        }
                    }
                }
                return list;
            }
            catch (Exception ex)
            {

                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取-优加地域定向列表
        /// </summary>
        /// <param name="aKey">数据库路径标识</param>
        /// <param name="aUUIDs">优加地域定向uuid列表</param>
        /// <param name="aRecordReportFilter">报表筛选</param>
        /// <param name="aColumns">列</param>
        /// <returns>优加地域定向列表</returns>
       [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorAtlas> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorAtlas>();
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere where = DalSeniorAtlas.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorAtlas.UUID), aUUIDs[0]);
                    wheres.Add(where);
                }
                else
                {
                    SqlWhere where = DalSeniorAtlas.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorAtlas.UUID), aUUIDs);
                    wheres.Add(where);
                }
                return GetListFull(aKey, wheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {

                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }


       [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper oDBHelper = new DBHelper(aKey);
                // The command is disposed as soon as the callback has finished. The callback must
                // not keep the reader after it returns.
                using (DbCommand mCmd = DalSeniorAtlas.GetSelectCommand(oDBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(mCmd, aCallback);
                }
            }
            catch (Exception ex)
            {

                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }


       [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper oDBHelper = new DBHelper(aKey);
                using (DbCommand mCmd = DalSeniorAtlas.GetSelectUnionCommand(oDBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(mCmd, aCallback);
                }
            }
            catch (Exception ex)
            {

                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }


       [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper oDBHelper = new DBHelper(aKey);
                using (DbCommand mCmd = DalSeniorAtlas.GetSelectFullCommand(oDBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(mCmd, aCallback);
                }
            }
            catch (Exception ex)
            {

                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 通过索引获取优加地域定向
        /// </summary>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aUUID">优加地域定向uuid</param>
        /// <param name="aColumns">列表</param>
        /// <returns>优加地域定向对象</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorAtlas GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper oDBHelper = new DBHelper(aKey);
                // The connection opened here is handed to the connection-based overload. Any
                // failure is logged and returns null.
                return GetByIndex(oDBHelper.Conn, aUUID, aColumns);

            }
            catch (Exception ex)
            {

                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }


       [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MSeniorAtlas aSource)
        {
            try
            {
                // A null source is ignored, so no defaults are applied.
                if (aSource != null)
                {
                    SetAddDefaultBase(aKey, aSource);
                }
            }
            catch (Exception ex)
            {

                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }



       [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns)
        {
            // This record type has no name-repeat rule, so repeat checking is always off.
            return false;
        }

       [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MSeniorAtlas aSource)
        {

        }

        #region 验证

       [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorAtlas aItem)
        {
            return ToValid(aKey, aItem, null, true);
        }

        // Written for another atlas version: this check reads S_Name, S_AddScenes, S_PackageList, S_PriceList,
        // S_FlowAmount, S_FlowAmountList and S_ExtendedValues (a region-targeting model no part holds)
        // through a validator class Valid that no part holds; the atlas's check is in BSeniorAtlas.Validate.cs.
#if BSENIORATLAS_REGION_TARGETING
       [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorAtlas aItem, List<string> aColumns, bool aValidAll)
        {
            List<ValidResult> ValidationResultList = new List<ValidResult>();
            try
            {
                //获取验证开关
                if (EditorConfig.IgnoreValidate == 1) { return ValidationResultList; }
                // A null item or an item tagged Deleted produces no validation errors, because
                // deleted records are never checked.
                if (aItem == null || aItem.Tag == ETagType.Delete) { return ValidationResultList; }
                //默认验证列，不是Tag和ParentID验证
                if (aColumns == null || aColumns.Count == 0)
                {
                    aColumns = new List<string>() {
        ("S_Name")/*_防混淆_*/,
        ("S_AddScenes")/*_防混淆_*/,
        ("S_PackageList")/*_防混淆_*/,
        ("S_PriceList")/*_防混淆_*/,
        ("S_FlowAmount")/*_防混淆_*/,
        ("S_FlowAmountList")/*_防混淆_*/,
        ("S_ExtendedValues")/*_防混淆_*/
    };
                }

                bool needBreak = false;
                // Columns are validated in parallel, so needBreak is a best-effort stop. Checks
                // already running keep going after one fails. When aValidAll is false, the number
                // of results and their order can vary from run to run. ValidationResultList is
                // shared by all threads, so Valid methods that add to it must cope with adding
                // from several threads at once.
                Parallel.ForEach(aColumns, (columnName) =>
                 {
                     Object value = null;
                     // With aValidAll false, checks that have not started yet are skipped once any
                     // earlier check has failed. With aValidAll true, every column is checked.
                     if (needBreak && !aValidAll) { return; }
                     value = aItem.GetPropertyValue(columnName);
                     switch (columnName)
                     {
        //DBMetaStart
        case ("S_Name")/*_防混淆_*/:
            // needBreak is overwritten, not OR-ed, so a later passing column can clear a failure
            // flag that an earlier column set.
            needBreak = Valid.StringMaxLength(aKey, aItem.UUID.ToString(), columnName, MyConvert.ToString(value), 32, ValidationResultList) == false;
            break;
        case ("S_AddScenes")/*_防混淆_*/:
            // Notes takes a range of 1 to 256. What an empty value does against the lower bound
            // depends on Valid.Notes.
            needBreak = Valid.Notes(aKey, aItem.UUID.ToString(), columnName, MyConvert.ToString(value), 1,256, ValidationResultList) == false;
            break;
        case ("S_PackageList")/*_防混淆_*/:
            needBreak = Valid.Notes(aKey, aItem.UUID.ToString(), columnName, MyConvert.ToString(value), 1,256, ValidationResultList) == false;
            break;
        case ("S_PriceList")/*_防混淆_*/:
            needBreak = Valid.Notes(aKey, aItem.UUID.ToString(), columnName, MyConvert.ToString(value), 1,256, ValidationResultList) == false;
            break;
        case ("S_FlowAmount")/*_防混淆_*/:
            needBreak = Valid.Notes(aKey, aItem.UUID.ToString(), columnName, MyConvert.ToString(value), 1,256, ValidationResultList) == false;
            break;
        case ("S_FlowAmountList")/*_防混淆_*/:
            needBreak = Valid.Notes(aKey, aItem.UUID.ToString(), columnName, MyConvert.ToString(value), 1,256, ValidationResultList) == false;
            break;
        case ("S_ExtendedValues")/*_防混淆_*/:
            // S_ExtendedValues has a 512-character upper bound, twice the 256 used by the other
            // note columns.
            needBreak = Valid.Notes(aKey, aItem.UUID.ToString(), columnName, MyConvert.ToString(value), 1,512, ValidationResultList) == false;
            break;
//DBMetaEnd
                     }
                 });
            }
            catch (Exception ex)
            {

                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            // If validation throws, the error is logged and the results gathered up to that point
            // are returned, so a partial list can look like a pass.
            return ValidationResultList;
        }
#endif

       [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
        }

       [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
        {
            try
            {
                if (EditorConfig.IgnoreValidate == 1) { return; }
                // Conflict checking is skipped both when validation is globally ignored and when
                // there are no parent uuids.
                if (aParentUuids == null || aParentUuids.Count == 0) { return; }
                Parallel.ForEach(aParentUuids, (parentUuid) =>
                {
                });
            }
            catch (Exception ex)
            {

                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion


        #region 父级UpdateTag

       [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateDefaultTag(DbConnection aConn, List<long> aIndexs)
        {
            try
            {
                if (aIndexs == null || aIndexs.Count == 0) { return; }
                // Indexes are processed in batches of EditorConfig.TaskCount, and an empty or null
                // list does nothing.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aIndexs, EditorConfig.TaskCount), (subIndexs) =>
                {
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion

        #region 编辑下载状态


        /// <summary>
        /// 编辑暂停状态
        /// </summary>
        /// <param name="aComm">任务状态</param>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aSelectedUuid">优加地域定向uuid列表</param>
        /// <param name="aData">暂停属性</param>
        /// <returns>执行结果</returns>
       [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EditPause(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, EPause aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                // A cancel requested before any work starts returns false through the finally
                // block. That block releases the writer, but this path skips the rollback that the
                // other failure paths perform.
                if (aComm.IsCancel)
                {
                    return false;
                }
                SqlColumn[] _SelectColumns = new SqlColumn[] 
                {
					new SqlColumn(){ColumnName = nameof(JW_SeniorAtlas.UUID),TableName=JW_SeniorAtlas.TableName},
					new SqlColumn(){ColumnName = nameof(JW_SeniorAtlas.GroupUUID),TableName=JW_SeniorAtlas.TableName},
					new SqlColumn(){ColumnName = nameof(JW_SeniorAtlas.PlanUUID),TableName=JW_SeniorAtlas.TableName},
                };
                 
                // Only these columns change when the pause state is edited. PlanUUID is written
                // together with the pause and update tag.
                string[] _UpdateColumns = new string[] { nameof(JW_SeniorAtlas.Pause), nameof(JW_SeniorAtlas.PlanUUID), nameof(JW_SeniorAtlas.Tag) };
                // One timestamp is taken for the whole operation so every record touched by this
                // edit gets the same update time.
                DateTime _UpdateTime = DateTime.Now;
                // _TaskTotalCount is read before the loop, so aSelectedUuid must not be null. A
                // null list throws here and takes the rollback path.
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                // Selected uuids are split into batches of EditorConfig.TaskCount and the batches
                // are processed in parallel. Anything written inside the loop body from several
                // threads at once, such as _TaskResult or _TaskCurrentCount, needs thread-safe
                // updates.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (subIndexs) =>
                {
                });
                // The cancel flag is checked again after all batches finish. A cancel raised
                // during the parallel pass discards everything written so far instead of
                // committing part of it.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }



        #endregion


    }
}
