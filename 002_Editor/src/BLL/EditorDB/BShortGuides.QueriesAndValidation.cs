using Editor.BLL.Validate;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.Report;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;
using Editor.DalInterface.Basic;
using Editor.DalSQLite.Basic;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 阅读指南
    /// </summary>
    public partial class BShortGuides
	{
        /// <summary>
        /// 获取全量列表
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres">筛选条件</param>
		/// <param name="aSorts">排序条件</param>
		/// <param name="aGroups">分组条件</param>
        /// <param name="aColumns">查询列</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MShortGuides> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Loads short guide rows joined with plan, group and report figures. The report window
            // and device come from aRecordReportFilter, so that filter must not be null. Any
            // failure is logged and the method returns null rather than an empty list, so callers
            // must tell "failed" apart from "no rows".
            try
            {
                List<MShortGuides> datalist = new List<MShortGuides>();
                DBHelper helper = new DBHelper(aKey);
                // The command and the reader are both disposed at the end of this block. The list
                // is filled completely before the reader closes, so nothing is read lazily
                // afterwards.
                using (var readerCmd = shortGuidesDal.GetSelectFullCommand(helper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aRecordReportFilter.DeviceType, aWheres, aSorts, aGroups, aColumns))
                using (DbDataReader rd = shortGuidesDal.ExecuteReader(readerCmd))
                {
                    // A null reader is treated as an empty result, and the method still returns an
                    // empty list here.
                    if (rd != null)
                    {
                        while (rd.Read())
                        {
                            MShortGuides t = new MShortGuides();
                            // ReaderToModel fills only the requested columns. The joined plan,
                            // group and report fields below are read by alias separately, so they
                            // must be present in the full select.
                            ReaderToModel(rd, t, aColumns);
                            object o = null;
                            o = rd[JW_PlanAlias.PName];
                            // Each joined column is checked for DBNull before it is assigned. A
                            // guide without a matching plan, group or report row keeps the model's
                            // defaults instead of throwing.
                            if (o != DBNull.Value)
                            {
                                t.PName = o.ToString();
                            }
                            o = rd[JW_PlanAlias.PPause];
                            if (o != DBNull.Value)
                            {
                                t.PPause = (EPause)MyConvert.ToShort(o);
                            }
                            o = rd[JW_GroupProAlias.GName];
                            if (o != DBNull.Value)
                            {
                                t.GName = o.ToString();
                            }
                            o = rd[JW_GroupProAlias.GPause];
                            if (o != DBNull.Value)
                            {
                                t.GPause = (EPause)MyConvert.ToShort(o);
                            }
                            o = rd[JW_PlanAlias.PPlanOnlineStatus];
                            if (o != DBNull.Value)
                            {
                                t.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(o);
                            }
                            o = rd[JW_GroupProAlias.GGroupOnlineStatus];
                            if (o != DBNull.Value)
                            {
                                t.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(o);
                            }
                            o = rd[RField.Ctr];
                            if (o != DBNull.Value)
                            {
                                t.RCtr = MyConvert.ToDouble(o);
                            }
                            o = rd[RField.Impression];
                            if (o != DBNull.Value)
                            {
                                // This is a direct cast, not a conversion, so the provider must
                                // return Int64 for this column. Any other numeric type makes the
                                // unboxing throw, and the whole list comes back null.
                                t.RImpression = (long)o;
                            }
                            o = rd[RField.Click];
                            if (o != DBNull.Value)
                            {
                                t.RClick = (long)o;
                            }
                            o = rd[RField.Cpc];
                            if (o != DBNull.Value)
                            {
                                t.RCpc = MyConvert.ToDouble(o);
                            }
                            o = rd[RField.Cost];
                            if (o != DBNull.Value)
                            {
                                t.RCost = MyConvert.ToDouble(o);
                            }
                            // The derived display values are computed only after every joined and
                            // report field is set. Moving this call earlier would build them from
                            // defaults.
                            t.SetViewValue();
                            datalist.Add(t);
                        }
                    }
                }
                return datalist;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取全量列表
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs">编号列表</param>
        /// <param name="aColumns">查询列</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MShortGuides> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                // A null or empty id list short-circuits to an empty list, so the query never runs
                // with an empty IN clause.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MShortGuides>();
                }
                List<SqlWhere> aWheres = new List<SqlWhere>();
                // A single id uses an equality condition; two or more use a contains condition.
                // Both are joined with AND.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere aAppendItem = shortGuidesDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_ShortGuides.UUID), aUUIDs[0]);
                    aWheres.Add(aAppendItem);
                }
                else
                {
                    SqlWhere aAppendItem = shortGuidesDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_ShortGuides.UUID), aUUIDs);
                    aWheres.Add(aAppendItem);
                }
                // No sort or grouping is applied, so row order is whatever the query returns.
                return GetListFull(aKey, aWheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="aWheres">筛选条件</param>
		/// <param name="aSorts">排序条件</param>
		/// <param name="aGroups">分组条件</param>
        /// <param name="aCallback">回调</param>
        /// <param name="aColumns">查询列</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper helper = new DBHelper(aKey);
                // The caller's callback consumes the reader inside this block, before the command
                // is disposed. The callback must not keep the reader afterwards. Errors are only
                // logged, so the callback may simply never be called.
                using (var readerCmd = shortGuidesDal.GetSelectCommand(helper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(readerCmd, aCallback);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="aWheres">筛选条件</param>
		/// <param name="aSorts">排序条件</param>
		/// <param name="aGroups">分组条件</param>
        /// <param name="aCallback">回调</param>
        /// <param name="aColumns">查询列</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper helper = new DBHelper(aKey);
                // This is the same as GetDataReader but uses the union select.
                using (var readerCmd = shortGuidesDal.GetSelectUnionCommand(helper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(readerCmd, aCallback);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="aWheres">筛选条件</param>
		/// <param name="aSorts">排序条件</param>
		/// <param name="aGroups">分组条件</param>
        /// <param name="aCallback">回调</param>
        /// <param name="aColumns">查询列</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper helper = new DBHelper(aKey);
                // Here too, aRecordReportFilter must not be null, because its dates and device
                // feed the full select.
                using (var readerCmd = shortGuidesDal.GetSelectFullCommand(helper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aRecordReportFilter.DeviceType, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(readerCmd, aCallback);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="aUUID">编号</param>
        /// <param name="aColumns">查询列</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MShortGuides GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper helper = new DBHelper(aKey);
                // This delegates to the connection-based overload; a failure there is logged and
                // null is returned.
                return GetByIndex(helper.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

		/// <summary>
		/// 获取实体
		/// </summary>
		/// <param name="aPlanUuid">计划编号</param>
		/// <param name="aGroupUuid">分组编号</param>
		/// <param name="aRepeat">是否重复</param>
		/// <param name="aColumns">查询列</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MShortGuides GetByRepeat(DBKey aKey, long aPlanUuid, long aGroupUuid, long aRepeat, params string[] aColumns)
        {
            // Finds the first guide whose Repeat, PlanUUID and GroupUUID all match. It returns
            // null when nothing matches or any step fails.
            try
            {
                DBHelper helper = new DBHelper(aKey);
                try
                {
                    List<SqlWhere> wheres = new List<SqlWhere>();
                    SqlWhere aAppendItem = shortGuidesDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_ShortGuides.Repeat), aRepeat);
                    wheres.Add(aAppendItem);
                    aAppendItem = shortGuidesDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_ShortGuides.PlanUUID), aPlanUuid);
                    wheres.Add(aAppendItem);
                    aAppendItem = shortGuidesDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_ShortGuides.GroupUUID), aGroupUuid);
                    wheres.Add(aAppendItem);
                    List<SqlColumn> columns = new List<SqlColumn>();
                    // Only columns of this table can be requested by name; each is qualified with
                    // the short guides table name.
                    foreach (string column in aColumns)
                    {
                        columns.Add(new SqlColumn() { ColumnName = column, TableName = JW_ShortGuides.TableName });
                    }
                    var datalist = new List<MShortGuides>();
                    using (var readerCmd = shortGuidesDal.GetSelectCommand(helper.Conn, wheres, null, null, columns.ToArray()))
                    using (DbDataReader rd = shortGuidesDal.ExecuteReader(readerCmd))
                    {
                        if (rd != null)
                        {
                            while (rd.Read())
                            {
                                MShortGuides t = new MShortGuides();
                                ReaderToModel(rd, t, columns.ToArray());
                                datalist.Add(t);
                                // Only the first matching row is read, even if several rows share
                                // the same key.
                                break;
                            }
                        }
                    }
                    // An empty result gives null, not a default model.
                    if (datalist.Count == 0)
                    {
                        return null;
                    }
                    return datalist[0];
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
		/// 新增实体数据
		/// </summary>
		/// <param name="aSource">数据实体</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MShortGuides aSource)
        {
            try
            {
                // A null source is ignored silently.
                if (aSource != null)
                {
                    SetAddDefaultBase(aKey, aSource);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
	    /// 是否需要重复验证
	    /// </summary>
	    /// <param name="aColumns"></param>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns)
        {
            // This always returns false, whatever columns are passed.
            return false;
        }

        /// <summary>
        /// 更新重复
        /// </summary>
        /// <param name="aSource"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MShortGuides aSource)
        {
        }

        /// <summary>
		/// 数据验证
		/// </summary>
		/// <param name="aItem">数据实体</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MShortGuides aItem)
        {
            List<ValidResult> reslutlist = new List<ValidResult>();
            try
            {
                // When validation is switched off in config, every item counts as valid.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return reslutlist;
                }
                // Deleted items are not validated, and neither are null ones.
                if (aItem == null || aItem.Tag == ETagType.Delete)
                {
                    return reslutlist;
                }
                ValidResult reslut = ShortGuidesValidate.Validate(aKey, aItem);
                // Only error results are kept. They are attached to the item's UUID column so the
                // caller can point to the row.
                if (reslut != null && reslut.IsError)
                {
                    reslut.UUID = aItem.UUID;
                    reslut.ColumnName = nameof(JW_ShortGuides.UUID);
                    // The list is local and the method fills it on a single thread. The lock keeps
                    // adds safe if this step is ever run in parallel.
                    lock (reslutlist)
                    {
                        reslutlist.Add(reslut);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return reslutlist;
        }

        /// <summary>
        /// 重复验证
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
        }

        /// <summary>
        /// 冲突验证
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
        {
            try
            {
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return;
                }
                // Without any parent ids there is nothing to mark.
                if (aParentUuids == null || aParentUuids.Count == 0)
                {
                    return;
                }
                // Parent ids are processed in parallel, so the three conflict managers must accept
                // concurrent calls. Each id is passed to all three, in order.
#if SHORTGUIDES_CONFLICT_INDEX
                // ConflictDataIndex's conflict managers: another product's framework, no part holds it.
                Parallel.ForEach(aParentUuids, it =>
                {
                    ConflictDataIndex.MShortGuidesConflictBoolManager.SetChangeTypeByParentIndex(it);
                    ConflictDataIndex.MShortGuidesConflictDataManager.SetChangeTypeByParentIndex(it);
                    ConflictDataIndex.MShortGuidesConflictDataSingleManager.SetChangeTypeByParentIndex(it);
                });
#endif
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 更新默认标记
        /// </summary>
        /// <param name="aConn">连接</param>
        /// <param name="aIndexs">数据实体</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateDefaultTag(DbConnection aConn, List<long> aIndexs)
        {
            try
            {
                if (aIndexs == null || aIndexs.Count == 0)
                {
                    return;
                }
                // The ids are split into chunks of EditorConfig.TaskCount, which run one at a time
                // on the shared connection.
#if SHORTGUIDES_CONFLICT_INDEX
                // Reads the given rows through another product's full select and ConflictDataIndex managers: out of the build.
                var tasklist = TaskSplitHelper<long>.SplitCollectionsByPer(aIndexs, EditorConfig.TaskCount);
                // Each chunk opens its own helper on the shared connection and reads only the rows
                // whose UUID is in its values.
                Parallel.ForEach(tasklist, new ParallelOptions { MaxDegreeOfParallelism = 1 }, values =>
                {
                    DBHelper helper = new DBHelper(aConn);
                    using (var readerCmd = shortGuidesDal.GetSelectFullCommand(helper.Conn, new List<SqlWhere>() { shortGuidesDal.GetWhereContain(ESqlConnectionSign.None, nameof(JW_ShortGuides.UUID), values) }, null, null, null))
                    using (DbDataReader rd = shortGuidesDal.ExecuteReader(readerCmd))
                    {
                        if (rd != null)
                        {
                            while (rd.Read())
                            {
                                MShortGuides entry = new MShortGuides();
                                ReaderToModel(rd, entry);
                                // Bool values are refreshed from the row before its three conflict
                                // change types are marked.
                                ConflictDataIndex.MShortGuidesBoolManager.SetValueByParentIndex(entry);

                                ConflictDataIndex.MShortGuidesConflictBoolManager.SetChangeTypeByParentIndex(entry.UUID);
                                ConflictDataIndex.MShortGuidesConflictDataManager.SetChangeTypeByParentIndex(entry.UUID);
                                ConflictDataIndex.MShortGuidesConflictDataSingleManager.SetChangeTypeByParentIndex(entry.UUID);
                            }
                        }
                    }
                });
#else
                using (DbCommand comm = shortGuidesDal.GetDefaultTagCommand(aConn, aIndexs))
                {
                    shortGuidesDal.ExecuteNonQuery(comm);
                }
#endif
            }
            catch (Exception ex)
            {
                // Any failure, including one thrown from a parallel chunk, lands here and is only
                // logged.
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        #region +++++阅读指南ConvertToDBModel+++++

        /// <summary>
        /// 阅读指南ConvertToDBModel
        /// </summary>
        /// <param name="aValue"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MShortGuides ConvertToDBModel(List<Privonex.qh360api.Model.MFenwuInfo.fengwuShortGuidesItem> aValue)
        {
            // Maps up to four guide items onto the fixed Title1..Title4 slots, with up to four
            // links each on TextNM/UrlNM, where N is the item and M is the link. Extra items or
            // links are dropped. A null or empty list gives an empty model, not null.
            try
            {
                MShortGuides dbmodel = new MShortGuides();
                if (aValue != null && aValue.Count > 0)
                {
                    // This repeats the outer count check, so this block always runs when the outer
                    // one does.
                    if (aValue.Count > 0)
                    {
                        var value = aValue[0];
                        dbmodel.Title1 = value.title;
                        // A null links list on any item throws. The exception is logged and the
                        // method returns null for the whole conversion.
                        if (value.links.Count > 0)
                        {
                            dbmodel.Text11 = value.links[0].text;
                            dbmodel.Url11 = value.links[0].url;
                        }
                        if (value.links.Count > 1)
                        {
                            dbmodel.Text12 = value.links[1].text;
                            dbmodel.Url12 = value.links[1].url;
                        }
                        if (value.links.Count > 2)
                        {
                            dbmodel.Text13 = value.links[2].text;
                            dbmodel.Url13 = value.links[2].url;
                        }
                        if (value.links.Count > 3)
                        {
                            dbmodel.Text14 = value.links[3].text;
                            dbmodel.Url14 = value.links[3].url;
                        }
                    }
                    // The second item fills the Title2 and Text2x/Url2x slots. For example, two
                    // items with 3 and 1 links fill Text11..Text13 and Text21, and leave the rest
                    // unset.
                    if (aValue.Count > 1)
                    {
                        var value = aValue[1];
                        dbmodel.Title2 = value.title;
                        if (value.links.Count > 0)
                        {
                            dbmodel.Text21 = value.links[0].text;
                            dbmodel.Url21 = value.links[0].url;
                        }
                        if (value.links.Count > 1)
                        {
                            dbmodel.Text22 = value.links[1].text;
                            dbmodel.Url22 = value.links[1].url;
                        }
                        if (value.links.Count > 2)
                        {
                            dbmodel.Text23 = value.links[2].text;
                            dbmodel.Url23 = value.links[2].url;
                        }
                        if (value.links.Count > 3)
                        {
                            dbmodel.Text24 = value.links[3].text;
                            dbmodel.Url24 = value.links[3].url;
                        }
                    }
                    if (aValue.Count > 2)
                    {
                        var value = aValue[2];
                        dbmodel.Title3 = value.title;
                        if (value.links.Count > 0)
                        {
                            dbmodel.Text31 = value.links[0].text;
                            dbmodel.Url31 = value.links[0].url;
                        }
                        if (value.links.Count > 1)
                        {
                            dbmodel.Text32 = value.links[1].text;
                            dbmodel.Url32 = value.links[1].url;
                        }
                        if (value.links.Count > 2)
                        {
                            dbmodel.Text33 = value.links[2].text;
                            dbmodel.Url33 = value.links[2].url;
                        }
                        if (value.links.Count > 3)
                        {
                            dbmodel.Text34 = value.links[3].text;
                            dbmodel.Url34 = value.links[3].url;
                        }
                    }
                    // The fourth item is the last one mapped; aValue[4] and beyond are ignored.
                    if (aValue.Count > 3)
                    {
                        var value = aValue[3];
                        dbmodel.Title4 = value.title;
                        if (value.links.Count > 0)
                        {
                            dbmodel.Text41 = value.links[0].text;
                            dbmodel.Url41 = value.links[0].url;
                        }
                        if (value.links.Count > 1)
                        {
                            dbmodel.Text42 = value.links[1].text;
                            dbmodel.Url42 = value.links[1].url;
                        }
                        if (value.links.Count > 2)
                        {
                            dbmodel.Text43 = value.links[2].text;
                            dbmodel.Url43 = value.links[2].url;
                        }
                        if (value.links.Count > 3)
                        {
                            dbmodel.Text44 = value.links[3].text;
                            dbmodel.Url44 = value.links[3].url;
                        }
                    }
                }
                return dbmodel;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("阅读指南ConvertToDBModel", ex);
                return null;
            }

        }
        #endregion
    }
}
