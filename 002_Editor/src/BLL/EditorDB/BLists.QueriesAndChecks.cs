/*
 * Runs the list table's queries through the shared listsDal and handles its validation and import
 * steps. Each query resolves a connection from a DBKey through a new DBHelper and builds a select
 * command from where, sort, group and column descriptions. It then either hands the rows to a
 * callback or maps one row into an MLists. Validation entry points return early when
 * EditorConfig.IgnoreValidate is 1, and SDK list items are folded into the six numbered slot
 * groups of one MLists. Most methods catch every exception, log it and return null, an empty list
 * or nothing, so callers cannot tell a failure from an empty result.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using Editor.DalInterface.EditorDB;
using Editor.Domain.SQL.Enum;
using Privonex.qh360api.Model.MFenwuInfo;
using Editor.BLL.Validate;
using log4net;

namespace Editor.BLL.EditorDB
{
    public partial class BLists
    {

        #region BaseMethod

        /// <summary>
        /// 根据查询条件获取DataReader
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
            // Any failure while building the command or reading rows is logged and not rethrown,
            // so the caller only sees whatever rows reached aCallback before the error.
            try
            {
                // A new helper is made per call, so no connection state is shared between calls to
                // these query methods.
                var helper = new DBHelper(aKey);
                // The command is disposed when the using block ends, after the command-based
                // overload has finished passing rows to the callback.
                using (var commmand = listsDal.GetSelectCommand(helper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(commmand, aCallback);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 根据查询条件获取DataReader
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
                var helper = new DBHelper(aKey);
                // Same flow as GetDataReader, but the command comes from the DAL's union select
                // builder with the same wheres, sorts, groups and columns.
                using (var commmand = listsDal.GetSelectUnionCommand(helper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(commmand, aCallback);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 根据查询条件获取DataReader
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aRecordReportFilter"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aCallback"></param>
        /// <param name="aColumns"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                var helper = new DBHelper(aKey);
                // The date range and device type are read from aRecordReportFilter before the
                // command is built, so a null filter throws here and is only logged, and the
                // callback never runs.
                using (var commmand = listsDal.GetSelectFullCommand(helper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aRecordReportFilter.DeviceType, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(commmand, aCallback);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 根据唯一索引获取值
        /// </summary>
        /// <param name="aKey"> </param>
        /// <param name="aUUID"></param>
        /// <param name="aColumns"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MLists GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                var helper = new DBHelper(aKey);
                // Delegates to the connection-based overload, which does the lookup on the
                // helper's connection.
                return GetByIndex(helper.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Null here can also mean the lookup failed, not only that no row matched.
                return null;
            }
        }

        /// <summary>
        /// 获取单表信息
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aPlanUuid"></param>
        /// <param name="aGroupUuid"></param>
        /// <param name="aRepeat"></param>
        /// <param name="aColumns"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MLists GetByRepeat(DBKey aKey, long aPlanUuid, long aGroupUuid, long aRepeat, params string[] aColumns)
        {
            try
            {
                var helper = new DBHelper(aKey);
                // The inner handler catches failures in building or running the query and returns
                // null. The outer one only sees failures from creating the helper.
                try
                {
                    // All three conditions are joined with And, so a row must match the repeat
                    // value, the plan UUID and the group UUID together. For example, plan 7, group
                    // 3 and repeat 2 select only rows carrying all three values.
                    var wheres = new List<SqlWhere>();
                    var where1 = listsDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLists.Repeat, aRepeat);
                    wheres.Add(where1);
                    var where2 = listsDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLists.PlanUUID, aPlanUuid);
                    wheres.Add(where2);
                    var where3 = listsDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CLists.GroupUUID, aGroupUuid);
                    wheres.Add(where3);

                    // Every requested column name is bound to the JW_Lists table, so the names
                    // must be columns of that table. The same array drives both the select list
                    // and ReaderToModel.
                    var userSqlColumns = new List<SqlColumn>();
                    foreach (string value in aColumns)
                    {
                        userSqlColumns.Add(new SqlColumn()
                        {
                            ColumnName = value,
                            TableName = JW_Lists.TableName
                        });
                    }

                    List<MLists> result = new List<MLists>();
                    using (var commmand = listsDal.GetSelectCommand(helper.Conn, wheres, null, null, userSqlColumns.ToArray()))
                    {
                        using (var reader = listsDal.ExecuteReader(commmand))
                        {
                            // A null reader is treated like no rows, and the method falls through
                            // to return null.
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    var newItem = new MLists();
                                    ReaderToModel(reader, newItem, userSqlColumns.ToArray());
                                    result.Add(newItem);
                                    // The loop stops after the first row, so when several rows
                                    // match the three conditions only the first one returned by
                                    // the database is mapped.
                                    break;
                                }
                            }
                        }
                    }

                    // Result holds at most one item here, so this returns that item or null when
                    // nothing matched.
                    if (result.Count != 0)
                    {
                        return result[0];
                    }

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
        /// 新建表添加默认值
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MLists aSource)
        {
            try
            {
                //验证必要条件
                if (aSource == null)
                {
                    return;
                }
                // The defaults are applied to aSource itself, so the caller's object carries them
                // afterwards.
                SetAddDefaultBase(aKey, aSource);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 判断是否需要重桉验证(更新只能表验证)
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns)
        {
            // Always false, whatever aColumns holds, so callers never start a repeat check for
            // this table.
            return false; //这表本身不需要重 單验证
        }

        /// <summary>
        /// 维护重复单元格
        /// </summary>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MLists aSource)
        {
            //无需解析
        }
        #endregion

        #region Validate

        /// <summary>
        /// 验证表单
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aItem"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MLists aItem)
        {
            // The list is created before the try so that the early returns and the exception path
            // all hand back a non-null list. An empty list therefore means skipped, passed or
            // failed.
            var results = new List<ValidResult>();
            try
            {
                //普通模式 忽略
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return results;
                }


                //没有数据不生成
                if (aItem == null || aItem.Tag == ETagType.Delete)
                {
                    return results;
                }


                //验证问题
                var item1 = ListsValidate.Validate(aKey, aItem);
                // Only a non-null result flagged IsError is kept. Warnings or passing results from
                // ListsValidate are dropped.
                if (item1 != null && item1.IsError)
                {
                    // The result is tied to the record's UUID and given an empty column name, so
                    // it refers to the record rather than to one named column.
                    item1.UUID = aItem.UUID;
                    item1.ColumnName = "";
                    lock (results)
                    {
                        results.Add(item1);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }

            return results;
        }

        /// <summary>
        /// 验证重桉问题
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aParentUuids"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
            //无需解析
        }

        /// <summary>
        /// 整体跨档验证
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aParentUuids"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
        {
            try
            {
                //普通模式 忽略
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return;
                }
                // A null or empty parent list returns at once, before any parallel work is
                // scheduled.
                if (aParentUuids == null || aParentUuids.Count == 0)
                {
                    return;
                }
                Parallel.ForEach(aParentUuids, item =>
                {
                    //不用验证跨档

                });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        #region Publish
        /// 发布 将数据由编辑器数据库 转发布数据库
        /// <summary>
        /// 从发布数据库更新数据标志到编辑器数据库
        /// </summary>
        /// <param name="aConn"></param>
        /// <param name="aIndexs"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateDefaultTag(DbConnection aConn, List<long> aIndexs)
        {
            try
            {
                // A null or empty index list returns at once, so nothing is split into batches.
                if (aIndexs == null || aIndexs.Count == 0)
                {
                    return;
                }
                // The indexes are split into batches using EditorConfig.TaskCount, and the batches
                // are processed in parallel.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aIndexs, EditorConfig.TaskCount), items =>
                {
                    foreach (var aUUID in items)
                    {
                        //无需处理
                    }
                });
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion

        /// <summary>
        /// sdk转数据库对象
        /// </summary>
        /// <param name="aValue"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MLists ConvertToDBModel(List<fengwuListsItem> aValue)
        {
            try
            {
                // The model is created up front, so a null or empty aValue still returns a blank
                // MLists rather than null.
                var item = new MLists();

                // Each list entry fills one numbered slot group in order: entry 0 fills slot 1,
                // entry 1 fills slot 2, and so on up to slot 6. With two entries, slots 1 and 2
                // are filled and slots 3 to 6 keep their defaults. Entries after the sixth are
                // ignored.
                if (aValue != null && aValue.Count > 0)
                {
                    if (aValue.Count > 0)
                    {
                        // The title, description, text, clicktitle and url fields are copied into
                        // the matching numbered properties. A null entry throws here and the whole
                        // conversion returns null.
                        var value1 = aValue[0];
                        item.Title1 = value1.title;
                        item.Description1 = value1.description;
                        item.Text1 = value1.text;
                        item.ClickTitle1 = value1.clicktitle;
                        item.Url1 = value1.url;
                    }
                    // Each further block needs a longer list. A list of exactly four entries stops
                    // after the slot 4 block.
                    if (aValue.Count > 1)
                    {
                        var value2 = aValue[1];
                        item.Title2 = value2.title;
                        item.Description2 = value2.description;
                        item.Text2 = value2.text;
                        item.ClickTitle2 = value2.clicktitle;
                        item.Url2 = value2.url;
                    }
                    if (aValue.Count > 2)
                    {
                        var value3 = aValue[2];
                        item.Title3 = value3.title;
                        item.Description3 = value3.description;
                        item.Text3 = value3.text;
                        item.ClickTitle3 = value3.clicktitle;
                        item.Url3 = value3.url;
                    }
                    if (aValue.Count > 3)
                    {
                        var value4 = aValue[3];
                        item.Title4 = value4.title;
                        item.Description4 = value4.description;
                        item.Text4 = value4.text;
                        item.ClickTitle4 = value4.clicktitle;
                        item.Url4 = value4.url;
                    }
                    if (aValue.Count > 4)
                    {
                        var value5 = aValue[4];
                        item.Title5 = value5.title;
                        item.Description5 = value5.description;
                        item.Text5 = value5.text;
                        item.ClickTitle5 = value5.clicktitle;
                        item.Url5 = value5.url;
                    }
                    if (aValue.Count > 5)
                    {
                        var value6 = aValue[5];
                        item.Title6 = value6.title;
                        item.Description6 = value6.description;
                        item.Text6 = value6.text;
                        item.ClickTitle6 = value6.clicktitle;
                        item.Url6 = value6.url;
                    }
                }
                return item;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("ConvertToDBModel", ex);
                // Null means the conversion failed, which differs from the blank model returned
                // for an empty input.
                return null;
            }
        }
    }
}
