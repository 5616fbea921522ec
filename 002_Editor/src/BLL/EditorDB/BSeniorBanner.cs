using Editor.BLL.Factory;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 静态类-高级横幅的表Junweb_Senior_Banner的相关方法
    /// </summary>
    public partial class BSeniorBanner
    {
        /// <summary>
        /// Shared data-access object that every method in this class builds its commands and
        /// readers through.
        /// </summary>
        static Editor.DalInterface.EditorDB.ISeniorBanner ddataaccess = Editor.BLL.Factory.DalFactory.EditorDB.SeniorBanner;

        #region 公有方法:用于业务操作

        /// <summary>
        /// 根据UUID列表查询表Junweb_Senior_Banner并返回List，根据表格参数返回指定列，如：
        ///  GetList(key.DBKey, "A.UUID, A.PGroupSource, A.PGroupName");
        /// 此方法专用于GridLoadDataTask，不要用于其他地方
        /// </summary>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aUUIDs">需要查询的UUID列表</param>
        /// <param name="aColumns">选择的列名称，不能为空，至少需要为一列，如果选择全表，将之置为"A.*"，自定义列时对复合名称加双引号</param>
        /// <returns>返回查询结果</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            // This list is always returned, even on failure, so callers never see null from this
            // method.
            List<object> ListObject = new List<object>();
            try
            {
                // An empty or null request gives an empty list, never null, so grid code can
                // iterate the result directly.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return ListObject;
                }

                // Maps each requested UUID to its position in the request. If a UUID is repeated,
                // the later position replaces the earlier one, so it sorts by its last occurrence.
                ConcurrentDictionary<long, int> dicpost = new ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    // The indexer overwrites the entry for a repeated UUID rather than throwing.
                    dicpost[aUUIDs[i]] = i;
                }

                List<MSeniorBanner> list = new List<MSeniorBanner>();
                // When the grid shows the report, the full query is used, which adds performance
                // figures for the filter's date range. Otherwise the union query returns the
                // banner with its plan and group fields only.
                if (!aRecordReportFilter.IsShowReport)
                {
                    list = BSeniorBanner.GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    list = BSeniorBanner.GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }

                // A null list means the query failed and was already logged. Both a null and an
                // empty list leave the result empty.
                if (list != null && list.Count > 0)
                {
                    // Puts the rows back in the caller's UUID order, since the query does not keep
                    // it. For example, with a request of [30, 10, 20], the rows are sorted by
                    // their mapped positions 0, 1 and 2, so they come back as 30, 10, 20. Each row
                    // needs a UUID value that appears in the map, or the comparison throws.
                    list.Sort((A, B) => dicpost[A.UUID].CompareTo(dicpost[B.UUID]));
                    foreach (MSeniorBanner item in list)
                    {
                        ListObject.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and never rethrown. The caller gets whatever was collected,
                // possibly an empty list.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return ListObject;
        }

        /// <summary>
        /// 根据条件查询表Junweb_Senior_Banner并返回索引命令
        /// </summary>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aWheres">条件列表 每项不需要包含用于连接项目的AND和OR，用Wheres的第一项连接项目</param>
        /// <param name="aSorts">排序列表</param>
        /// <param name="aIndexColumn">索引列</param>
        /// <returns>返回查询结果</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {
                Editor.BLL.Factory.DBHelper helper = new Editor.BLL.Factory.DBHelper(aKey);
                DbCommand select = null;
                if (!aRecordReportFilter.IsShowReport)
                {
                    // Selects only the index column, so the command returns row keys for the grid
                    // to page through, not full records.
                    select = ddataaccess.GetSelectUnionCommand(helper.Conn, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                }
                else
                {
                    // The date range comes from the filter, so report figures cover StartDate to
                    // EndDate.
                    select = ddataaccess.GetSelectFullCommand(helper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                }
                return select;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // A null command means building it failed. Callers must check before executing.
                return null;
            }
        }

        /// <summary>
        /// 根据条件查询表Junweb_Senior_Banner并返回List，可根据表格参数返回指定列
        /// </summary>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aWheres">条件列表 每项不需要包含用于连接项目的AND和OR，用Wheres的第一项连接项目</param>
        /// <param name="aSorts">排序列表</param>
        /// <param name="aGroups">分组方式，根据这里填写的分组，@column1, @column2, @columnIndex。。。确定分组的简化函数gpN和列号N</param>
        /// <param name="aColumns">选择的列名称，不能为空，至少需要为一列，如果选择全表，将之置为"A.*"，自定义列时对复合名称加双引号</param>
        /// <returns>返回查询结果</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorBanner> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorBanner> ListObject = new List<MSeniorBanner>();
                Editor.BLL.Factory.DBHelper helper = new Editor.BLL.Factory.DBHelper(aKey);
                // The command is disposed when this block ends, so all rows are read into models
                // inside it.
                using (DbCommand select = ddataaccess.GetSelectCommand(helper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader dr = ddataaccess.ExecuteReader(select))
                    {
                        // A null reader is treated as no rows, and the method returns an empty
                        // list rather than null.
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                MSeniorBanner ItemObject = new MSeniorBanner();
                                // Fields are filled first, because SetViewValue derives display
                                // values from them and must run after ReaderToModel.
                                ReaderToModel(dr, ItemObject, aColumns);
                                ItemObject.SetViewValue();
                                ListObject.Add(ItemObject);
                            }
                        }
                    }
                }
                return ListObject;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Null here signals failure, unlike an empty list, which means no matching rows.
                return null;
            }
        }

        /// <summary>
        /// 根据UUID列表查询表Junweb_Senior_Banner并返回List，可根据表格参数返回指定列
        /// </summary>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aUUIDs">需要查询的UUID列表</param>
        /// <param name="aColumns">选择的列名称，不能为空，至少需要为一列，如果选择全表，将之置为"A.*"，自定义列时对复合名称加双引号</param>
        /// <returns>返回查询结果</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorBanner> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // An empty or null request returns an empty list without querying.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorBanner>();
                }

                List<SqlWhere> Wheres = new List<SqlWhere>();
                // A single UUID uses an equality condition. Several UUIDs use a contain condition
                // over the whole list.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere WhereEqual = ddataaccess.GetWhereEqual(ESqlConnectionSign.And, "A.UUID", aUUIDs[0]);
                    Wheres.Add(WhereEqual);
                }
                else
                {
                    SqlWhere WhereContain = ddataaccess.GetWhereContain(ESqlConnectionSign.And, "A.UUID", aUUIDs);
                    Wheres.Add(WhereContain);
                }

                // No sort is given, so rows come back in the database's order, not the request's.
                return GetList(aKey, Wheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 根据主键UUID查询表Junweb_Senior_Banner并返回指定Model的实体内容
        /// </summary>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aID">指定Model的ID</param>
        /// <param name="aColumns">选择的列名称，不能为空，至少需要为一列，如果选择全表，将之置为"A.*"，自定义列时对复合名称加双引号</param>
        /// <returns>返回指定Model的实体内容，如果不存在则返回null</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MSeniorBanner GetModelByID(DBKey aKey, long aID, params SqlColumn[] aColumns)
        {
            try
            {
                // Zero is treated as no record and returns null without a query.
                if (aID == 0)
                {
                    return null;
                }
                List<SqlWhere> Wheres = new List<SqlWhere>();
                SqlWhere WhereEqual = ddataaccess.GetWhereEqual(ESqlConnectionSign.And, "A.UUID", aID);
                Wheres.Add(WhereEqual);
                List<MSeniorBanner> ListObject = GetList(aKey, Wheres, null, null, aColumns);
                if (ListObject != null && ListObject.Count > 0)
                {
                    // Only the first matching row is returned. UUID is the key, so at most one is
                    // expected.
                    return ListObject[0];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with the model and table name, and null is returned, the
                // same as not found.
                App.Logging.LogContext.GetLogger().Print.Error("Model为MSeniorBanner的表Junweb_Senior_Banner返回单个实体出错", ex);
                return null;
            }
        }

        /// <summary>
        /// 根据条件查询表Junweb_Senior_Banner并返回List，可根据表格参数返回指定列
        /// </summary>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aWheres">条件列表 每项不需要包含用于连接项目的AND和OR，用Wheres的第一项连接项目</param>
        /// <param name="aSorts">排序列表</param>
        /// <param name="aGroups">分组方式，根据这里填写的分组，@column1, @column2, @columnIndex。。。确定分组的简化函数gpN和列号N</param>
        /// <param name="aColumns">选择的列名称，不能为空，至少需要为一列，如果选择全表，将之置为"A.*"</param>
        /// <returns>返回查询结果</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorBanner> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts,
            List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorBanner> ListObject = new List<MSeniorBanner>();
                Editor.BLL.Factory.DBHelper helper = new Editor.BLL.Factory.DBHelper(aKey);
                // The union command joins plan and group data, so the reader carries the extra
                // columns read below besides those in aColumns.
                using (DbCommand select = ddataaccess.GetSelectUnionCommand(helper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader dr = ddataaccess.ExecuteReader(select))
                    {
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                MSeniorBanner itemObject = new MSeniorBanner();
                                ReaderToModel(dr, itemObject, aColumns);
                                // These columns come from the joined plan and group. A DBNull
                                // value leaves the model's default in place.
                                object FieldPName = null;
                                FieldPName = dr["PName"];
                                if (FieldPName != DBNull.Value)
                                {
                                    itemObject.PName = FieldPName.ToString();
                                }
                                FieldPName = dr["PPause"];
                                if (FieldPName != DBNull.Value)
                                {
                                    // The pause flag is read as a short, then cast through int to
                                    // the enum.
                                    itemObject.PPause = (EPause)(int)MyConvert.ToShort(FieldPName);
                                }
                                object FieldGName = null;
                                FieldGName = dr["GName"];
                                if (FieldGName != DBNull.Value)
                                {
                                    itemObject.GName = FieldGName.ToString();
                                }
                                FieldGName = dr["GPause"];
                                if (FieldGName != DBNull.Value)
                                {
                                    itemObject.GPause = (EPause)(int)MyConvert.ToShort(FieldGName);
                                }
                                object FieldPlanOnlineStatus = null;
                                FieldPlanOnlineStatus = dr["PPlanOnlineStatus"];
                                if (FieldPlanOnlineStatus != DBNull.Value)
                                {
                                    // Online status uses the same short-to-enum conversion as the
                                    // pause flags.
                                    itemObject.PPlanOnlineStatus = (EOnlineStatus)(int)MyConvert.ToShort(FieldPlanOnlineStatus);
                                }
                                object FieldGroupOnlineStatus = null;
                                FieldGroupOnlineStatus = dr["GGroupOnlineStatus"];
                                if (FieldGroupOnlineStatus != DBNull.Value)
                                {
                                    itemObject.GGroupOnlineStatus = (EOnlineStatus)(int)MyConvert.ToShort(FieldGroupOnlineStatus);
                                }
                                // Runs after the joined fields are set, so display values can use
                                // plan and group names and status.
                                itemObject.SetViewValue();
                                ListObject.Add(itemObject);
                            }
                        }
                    }
                }
                // Rows keep the order of the command's sorts, or the database's order when none
                // are given.
                return ListObject;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Null means the query failed. An empty list means no rows.
                return null;
            }
        }

        /// <summary>
        /// 根据UUID列表查询表Junweb_Senior_Banner并返回List，用于客户端请求返回，可根据表格参数返回指定列
        /// </summary>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aUUIDs">需要查询的UUID列表</param>
        /// <param name="aColumns">选择的列名称，不能为空，至少需要为一列，如果选择全表，将之置为"A.*"，自定义列时对复合名称加双引号</param>
        /// <returns>返回查询结果</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorBanner> GetListUnion(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    // An empty or null request returns an empty list without querying.
                    return new List<MSeniorBanner>();
                }

                List<SqlWhere> Wheres = new List<SqlWhere>();
                // A single UUID uses an equality condition. Several UUIDs use a contain condition.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere WhereEqual = ddataaccess.GetWhereEqual(ESqlConnectionSign.And, "A.UUID", aUUIDs[0]);
                    Wheres.Add(WhereEqual);
                }
                else
                {
                    SqlWhere WhereContain = ddataaccess.GetWhereContain(ESqlConnectionSign.And, "A.UUID", aUUIDs);
                    Wheres.Add(WhereContain);
                }

                return GetListUnion(aKey, Wheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 根据条件查询表Junweb_Senior_Banner并返回List，可根据表格参数返回指定列
        /// </summary>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aWheres">条件列表 每项不需要包含用于连接项目的AND和OR，用Wheres的第一项连接项目</param>
        /// <param name="aSorts">排序列表</param>
        /// <param name="aGroups">分组方式，根据这里填写的分组，@column1, @column2, @columnIndex。。。确定分组的简化函数gpN和列号N</param>
        /// <param name="aColumns">选择的列名称，不能为空，至少需要为一列，如果选择全表，将之置为"A.*"</param>
        /// <returns>返回查询结果</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorBanner> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter,
            List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorBanner> ListObject = new List<MSeniorBanner>();
                Editor.BLL.Factory.DBHelper helper = new Editor.BLL.Factory.DBHelper(aKey);
                // The full command takes the report date range from the filter, so
                // aRecordReportFilter must not be null.
                using (DbCommand select = ddataaccess.GetSelectFullCommand(helper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader dr = ddataaccess.ExecuteReader(select))
                    {
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                MSeniorBanner itemObject = new MSeniorBanner();
                                ReaderToModel(dr, itemObject, aColumns);
                                // Plan and group fields are read the same way as in the union
                                // query. DBNull leaves defaults.
                                object FieldPName = null;
                                FieldPName = dr["PName"];
                                if (FieldPName != DBNull.Value)
                                {
                                    itemObject.PName = FieldPName.ToString();
                                }
                                FieldPName = dr["PPause"];
                                if (FieldPName != DBNull.Value)
                                {
                                    itemObject.PPause = (EPause)(int)MyConvert.ToShort(FieldPName);
                                }
                                object FieldGName = null;
                                FieldGName = dr["GName"];
                                if (FieldGName != DBNull.Value)
                                {
                                    itemObject.GName = FieldGName.ToString();
                                }
                                FieldGName = dr["GPause"];
                                if (FieldGName != DBNull.Value)
                                {
                                    itemObject.GPause = (EPause)(int)MyConvert.ToShort(FieldGName);
                                }
                                object FieldPlanOnlineStatus = null;
                                FieldPlanOnlineStatus = dr["PPlanOnlineStatus"];
                                if (FieldPlanOnlineStatus != DBNull.Value)
                                {
                                    itemObject.PPlanOnlineStatus = (EOnlineStatus)(int)MyConvert.ToShort(FieldPlanOnlineStatus);
                                }
                                object FieldGroupOnlineStatus = null;
                                FieldGroupOnlineStatus = dr["GGroupOnlineStatus"];
                                if (FieldGroupOnlineStatus != DBNull.Value)
                                {
                                    itemObject.GGroupOnlineStatus = (EOnlineStatus)(int)MyConvert.ToShort(FieldGroupOnlineStatus);
                                }
                                // Report figures are null-checked one by one, so a banner with no
                                // data in the range keeps its default figures.
                                object FieldRCtr = null;
                                FieldRCtr = dr["RCtr"];
                                if (FieldRCtr != DBNull.Value)
                                {
                                    itemObject.RCtr = MyConvert.ToDouble(FieldRCtr);
                                }
                                object FieldRImpression = null;
                                FieldRImpression = dr["RImpression"];
                                if (FieldRImpression != DBNull.Value)
                                {
                                    // The direct cast requires the value to arrive boxed as a
                                    // long. Any other boxed numeric type throws and ends the whole
                                    // load.
                                    itemObject.RImpression = (long)FieldRImpression;
                                }
                                object FieldRClick = null;
                                FieldRClick = dr["RClick"];
                                if (FieldRClick != DBNull.Value)
                                {
                                    // Same direct long cast as for impressions.
                                    itemObject.RClick = (long)FieldRClick;
                                }
                                object FieldRCpc = null;
                                FieldRCpc = dr["RCpc"];
                                if (FieldRCpc != DBNull.Value)
                                {
                                    itemObject.RCpc = MyConvert.ToDouble(FieldRCpc);
                                }
                                object FieldRCost = null;
                                FieldRCost = dr["RCost"];
                                if (FieldRCost != DBNull.Value)
                                {
                                    itemObject.RCost = MyConvert.ToDouble(FieldRCost);
                                }
                                // Runs last, so display values can use the report figures set
                                // above.
                                itemObject.SetViewValue();
                                ListObject.Add(itemObject);
                            }
                        }
                    }
                }
                return ListObject;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 根据UUID列表查询表Junweb_Senior_Banner并返回List，可根据表格参数返回指定列
        /// </summary>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aUUIDs">需要查询的UUID列表</param>
        /// <param name="aColumns">选择的列名称，不能为空，至少需要为一列，如果选择全表，将之置为"A.*"，自定义列时对复合名称加双引号</param>
        /// <returns>返回查询结果</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorBanner> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                // An empty or null request returns an empty list without querying.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorBanner>();
                }

                List<SqlWhere> Wheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere WhereEqual = ddataaccess.GetWhereEqual(ESqlConnectionSign.And, "A.UUID", aUUIDs[0]);
                    Wheres.Add(WhereEqual);
                }
                else
                {
                    SqlWhere WhereContain = ddataaccess.GetWhereContain(ESqlConnectionSign.And, "A.UUID", aUUIDs);
                    Wheres.Add(WhereContain);
                }

                // No sort is given. Callers that need the request order, such as GridLoadData,
                // sort afterwards.
                return GetListFull(aKey, Wheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 根据条件查询表Junweb_Senior_Banner并返回DataReader
        /// </summary>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aWheres">条件列表 每项不需要包含用于连接项目的AND和OR，用Wheres的第一项连接项目</param>
        /// <param name="aSorts">排序列表</param>
        /// <param name="aGroups">分组方式，根据这里填写的分组，@column1, @column2, @columnIndex。。。确定分组的简化函数gpN和列号N</param>
        /// <param name="aColumns">选择的列名称，不能为空，至少需要为一列，如果选择全表，将之置为"A.*"</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts,
            List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                Editor.BLL.Factory.DBHelper helper = new Editor.BLL.Factory.DBHelper(aKey);
                // The command is disposed once the callback-driven read returns, so the callback
                // must consume rows during the call and must not keep the reader.
                using (DbCommand select = ddataaccess.GetSelectCommand(helper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(select, aCallback);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged only, and the callback may have received some rows before the
                // failure.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 根据条件查询表Junweb_Senior_Banner并返回DataReader
        /// </summary>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aWheres">条件列表 每项不需要包含用于连接项目的AND和OR，用Wheres的第一项连接项目</param>
        /// <param name="aSorts">排序列表</param>
        /// <param name="aGroups">分组方式，根据这里填写的分组，@column1, @column2, @columnIndex。。。确定分组的简化函数gpN和列号N</param>
        /// <param name="aColumns">选择的列名称，不能为空，至少需要为一列，如果选择全表，将之置为"A.*"</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts,
            List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                Editor.BLL.Factory.DBHelper helper = new Editor.BLL.Factory.DBHelper(aKey);
                // Streams the union query, including the joined plan and group columns, to the
                // callback.
                using (DbCommand select = ddataaccess.GetSelectUnionCommand(helper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(select, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 根据条件查询表Junweb_Senior_Banner并返回DataReader
        /// </summary>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aWheres">条件列表 每项不需要包含用于连接项目的AND和OR，用Wheres的第一项连接项目</param>
        /// <param name="aSorts">排序列表</param>
        /// <param name="aGroups">分组方式，根据这里填写的分组，@column1, @column2, @columnIndex。。。确定分组的简化函数gpN和列号N</param>
        /// <param name="aColumns">选择的列名称，不能为空，至少需要为一列，如果选择全表，将之置为"A.*"</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter,
            List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                Editor.BLL.Factory.DBHelper helper = new Editor.BLL.Factory.DBHelper(aKey);
                // Streams the full query for the filter's date range to the callback.
                using (DbCommand select = ddataaccess.GetSelectFullCommand(helper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(select, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 根据主键UUID查询表Junweb_Senior_Banner并返回指定Model的实体内容
        /// </summary>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aUUID">指定Model的uuid</param>
        /// <param name="aColumns">选择的列名称，不能为空，至少需要为一列，如果选择全表，将之置为"A.*"</param>
        /// <returns>返回指定Model的实体内容，如果不存在则返回null</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MSeniorBanner GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                Editor.BLL.Factory.DBHelper helper = new Editor.BLL.Factory.DBHelper(aKey);
                // Opens the helper's connection for this key and delegates to the connection-based
                // lookup.
                return GetByIndex(helper.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 设置新建时的默认字段内容，以及光联网层级字段的存储格式
        /// </summary>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aSource">用于设置内容的源实体</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MSeniorBanner aSource)
        {
            try
            {
                // A null source is ignored, and no defaults are set.
                if (aSource != null)
                {
                    SetAddDefaultBase(aKey, aSource);
                }
            }
            catch (Exception ex)
            {
                // Errors while setting defaults are logged only, so the source may be left partly
                // filled.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 用于重复性校验
        /// </summary>
        /// <param name="aColumns">选择的某些列名称 不含Table_名称 结果存入此列表中</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns)
        {
            // Always false: no column of this table takes part in the repeat check.
            return false;
        }

        /// <summary>
        /// 重复性校验时对字段进行的更改
        /// </summary>
        /// <param name="aSource">需要操作的内容</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MSeniorBanner aSource)
        {

        }

        /// <summary>
        /// 校验输入内容是否符合要求
        /// </summary>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aItem">实体内容</param>
        /// <returns>错误信息列表</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorBanner aItem)
        {
            return ToValid(aKey, aItem, null, true);
        }

        // Written for another banner version: this check reads PCode, PStatus, PCreatedDate, GPriority,
        // GPlanGroupAmount, GExpirationDate, CarryItem and HValidResult, which no banner table holds; the
        // banner's check is in BSeniorBanner.Validate.cs.
#if BSENIORBANNER_OTHER_CHECK
        /// <summary>
        /// 校验输入内容是否符合要求
        /// </summary>
        /// <param name="aKey">数据库标识</param>
        /// <param name="aItem">实体内容</param>
        /// <param name="aColumns">需要重复性校验的字段</param>
        /// <param name="aValidAll">校验全部项目</param>
        /// <returns>错误信息列表</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorBanner aItem, List<string> aColumns, bool aValidAll)
        {
            List<ValidResult> ValidationResultList = new List<ValidResult>();
            try
            {
                // With IgnoreValidate set to 1, every item passes validation, and no results are
                // recorded.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return ValidationResultList;
                }

                // Deleted items are never validated.
                if (aItem == null || aItem.Tag == ETagType.DataDelete)
                {
                    return ValidationResultList;
                }
                //设置需要重复性校验的默认项
                if (aColumns == null || aColumns.Count == 0)
                {
                    aColumns = new List<string>()
                    {
                      "PName"
                     , "PCode"
                     , "POnlineStatus"
                     , "PStatus"
                     , "PCreatedDate"
                     , "GExVsnStart"
                     , "GExVsnEnd"
                     , "GPriority"
                     , "GActivationDate"
                     , "GExpirationDate"
                     , "GPlanGroupAmount"
                     };
                }

                bool needBreak = false;
                // Columns are checked in parallel. Each case writes only its own control's entry
                // in HValidResult.
                Parallel.ForEach<string>(aColumns, i =>
                {
                    // Once the code-pattern check fails, columns not yet started are skipped.
                    // Checks already running still finish.
                    if (needBreak == true)
                    {
                        return;
                    }
                    switch (i)
                    {
                        case "PName":
                            {
                                string aControlTCN = "Editor.Domain.EditorForm.FRMeSeniorBanner,Name";
                                // A field is checked when validating everything, when the item is
                                // not a carry item, or when this control is marked as carried.
                                if ((aValidAll == true
                                    || aItem.CarryItem == false
                                    || BValid.IsItemCarry(aControlTCN) == true))
                                {
                                    // Results are recorded for every item that reaches this
                                    // point.
                                    if (aItem != null)
                                    {
                                        aItem.HValidResult.ContainsKey(aControlTCN);
                                        // Replaces any earlier result for this control, so each
                                        // run starts the field from an empty state.
                                        aItem.HValidResult[aControlTCN] = new ValidResult();
                                        ValidationResult ValidRes = null;
                                        string aPropertyName7 = "EXX_High_Senior_BannerPName";
                                        string aPropertyTitle7 = null;
                                        if (string.IsNullOrEmpty(aPropertyTitle7))
                                        {
                                            aPropertyTitle7 = BValid.GetStringR(aPropertyName7);
                                        }
                                        // The title is looked up from the resource name and passed
                                        // with the value to the shared validation rules.
                                        ValidRes = BValid.ValidReturn(aKey, aItem, aPropertyTitle7, aPropertyName7, aItem.PName);
                                        if (ValidRes != null)
                                        {
                                            // Only a non-null result is stored, so an empty entry
                                            // means the field passed.
                                            aItem.HValidResult[aControlTCN].Add(ValidRes);
                                        }
                                    }
                                }
                            }
                            break;
                        case "PCode":
                            {
                                string aControlTCN = "Editor.Domain.EditorForm.FRMeSeniorBanner,CodeContent";
                                if ((aValidAll == true
                                    || aItem.CarryItem == false
                                    || BValid.IsItemCarry(aControlTCN) == true))
                                {
                                    if (aItem != null)
                                    {
                                        aItem.HValidResult.ContainsKey(aControlTCN);
                                        aItem.HValidResult[aControlTCN] = new ValidResult();
                                        ValidationResult ValidRes = null;
                                        string aPropertyName7 = "EXX_High_Senior_BannerPCode";
                                        string aPropertyTitle7 = null;
                                        if (string.IsNullOrEmpty(aPropertyTitle7))
                                        {
                                            aPropertyTitle7 = BValid.GetStringR(aPropertyName7);
                                        }
                                        ValidRes = BValid.ValidReturn(aKey, aItem, aPropertyTitle7, aPropertyName7, aItem.PCode);
                                        if (ValidRes != null)
                                        {
                                            aItem.HValidResult[aControlTCN].Add(ValidRes);
                                        }
                                        // The pattern check only runs when a code is present.
                                        if (aItem.PCode != null)
                                        {
                                            // A match with the configured pattern counts as a
                                            // failure, not a pass. Matching ignores case.
                                            bool IsMatchFailureRegexPattern = Regex.IsMatch(aItem.PCode.ToString(), EditorConfig.PCodeRegex, RegexOptions.IgnoreCase);
                                            if (IsMatchFailureRegexPattern)
                                            {
                                                string aPropertyName = "EXX_High_Senior_BannerPCode";
                                                string aPropertyTitle = null;
                                                if (string.IsNullOrEmpty(aPropertyTitle))
                                                {
                                                    aPropertyTitle = BValid.GetStringR(aPropertyName);
                                                }
                                                // Records the failure as a MaxValid result under the
                                                // code control, next to any result from the shared
                                                // rules.
                                                ValidResult ValidRes2 = BValid.GetValidResult(aPropertyTitle, aPropertyName, EditorValidSource.MaxValid);
                                                aItem.HValidResult[aControlTCN].Add(ValidRes2);
                                                // Stops further columns that have not started, and
                                                // ends this column's check.
                                                needBreak = true;
                                                return;
                                            }
                                        }

                                    }
                                }
                            }
                            break;

                        case "PStatus":
                            {
                                string aControlTCN = "Editor.Domain.EditorForm.FRMeSeniorBanner,bdlPStatus";
                                if ((aValidAll == true
                                    || aItem.CarryItem == false
                                    || BValid.IsItemCarry(aControlTCN) == true))
                                {
                                    if (aItem != null)
                                    {
                                        aItem.HValidResult.ContainsKey(aControlTCN);
                                        aItem.HValidResult[aControlTCN] = new ValidResult();
                                        ValidationResult ValidRes = null;
                                        string aPropertyName7 = "EXX_High_Senior_BannerPStatus";
                                        string aPropertyTitle7 = null;
                                        if (string.IsNullOrEmpty(aPropertyTitle7))
                                        {
                                            aPropertyTitle7 = BValid.GetStringR(aPropertyName7);
                                        }
                                        // Status is checked by the shared rules only. There is no
                                        // extra pattern check.
                                        ValidRes = BValid.ValidReturn(aKey, aItem, aPropertyTitle7, aPropertyName7, aItem.PStatus);
                                        if (ValidRes != null)
                                        {
                                            aItem.HValidResult[aControlTCN].Add(ValidRes);
                                        }
                                    }
                                }
                            }
                            break;

                        case "PPlanOnlineStatus":
                            {
                                string aControlTCN = "Editor.Domain.EditorForm.FRMeSeniorBanner,bdlPlanOnlineStatus";
                                if ((aValidAll == true
                                    || aItem.CarryItem == false
                                    || BValid.IsItemCarry(aControlTCN) == true))
                                {
                                    if (aItem != null)
                                    {
                                        aItem.HValidResult.ContainsKey(aControlTCN);
                                        aItem.HValidResult[aControlTCN] = new ValidResult();
                                        ValidationResult ValidRes = null;
                                        string aPropertyName7 = "EXX_High_Senior_BannerPPlanOnlineStatus";
                                        string aPropertyTitle7 = null;
                                        if (string.IsNullOrEmpty(aPropertyTitle7))
                                        {
                                            aPropertyTitle7 = BValid.GetStringR(aPropertyName7);
                                        }
                                        // Plan online status is checked only when named
                                        // explicitly, since it is not in the default column set.
                                        ValidRes = BValid.ValidReturn(aKey, aItem, aPropertyTitle7, aPropertyName7, aItem.PPlanOnlineStatus);
                                        if (ValidRes != null)
                                        {
                                            aItem.HValidResult[aControlTCN].Add(ValidRes);
                                        }
                                    }
                                }
                            }
                            break;

                        case "PCreatedDate":
                            {
                                string aControlTCN = "Editor.Domain.EditorForm.FRMeSeniorBanner,dateTimePickerCreatedDate";
                                if ((aValidAll == true
                                    || aItem.CarryItem == false
                                    || BValid.IsItemCarry(aControlTCN) == true))
                                {
                                    if (aItem != null)
                                    {
                                        aItem.HValidResult.ContainsKey(aControlTCN);
                                        aItem.HValidResult[aControlTCN] = new ValidResult();
                                        ValidationResult ValidRes = null;
                                        string aPropertyName7 = "EXX_High_Senior_BannerPCreatedDate";
                                        string aPropertyTitle7 = null;
                                        if (string.IsNullOrEmpty(aPropertyTitle7))
                                        {
                                            aPropertyTitle7 = BValid.GetStringR(aPropertyName7);
                                        }
                                        ValidRes = BValid.ValidReturn(aKey, aItem, aPropertyTitle7, aPropertyName7, aItem.PCreatedDate);
                                        if (ValidRes != null)
                                        {
                                            aItem.HValidResult[aControlTCN].Add(ValidRes);
                                        }
                                    }
                                }
                            }
                            break;

                        case "GExVsnStart":
                            {
                                string aControlTCN = "Editor.Domain.EditorForm.FRMeSeniorBanner,txtGExVsnStart";
                                if ((aValidAll == true
                                    || aItem.CarryItem == false
                                    || BValid.IsItemCarry(aControlTCN) == true))
                                {
                                    if (aItem != null)
                                    {
                                        aItem.HValidResult.ContainsKey(aControlTCN);
                                        aItem.HValidResult[aControlTCN] = new ValidResult();
                                        ValidationResult ValidRes = null;
                                        string aPropertyName7 = "EXX_High_Senior_BannerGExVsnStart";
                                        string aPropertyTitle7 = null;
                                        if (string.IsNullOrEmpty(aPropertyTitle7))
                                        {
                                            aPropertyTitle7 = BValid.GetStringR(aPropertyName7);
                                        }
                                        ValidRes = BValid.ValidReturn(aKey, aItem, aPropertyTitle7, aPropertyName7, aItem.GExVsnStart);
                                        if (ValidRes != null)
                                        {
                                            aItem.HValidResult[aControlTCN].Add(ValidRes);
                                        }
                                    }
                                }
                            }
                            break;

                        case "GExVsnEnd":
                            {
                                string aControlTCN = "Editor.Domain.EditorForm.FRMeSeniorBanner,txtGExVsnEnd";
                                if ((aValidAll == true
                                    || aItem.CarryItem == false
                                    || BValid.IsItemCarry(aControlTCN) == true))
                                {
                                    if (aItem != null)
                                    {
                                        aItem.HValidResult.ContainsKey(aControlTCN);
                                        aItem.HValidResult[aControlTCN] = new ValidResult();
                                        ValidationResult ValidRes = null;
                                        string aPropertyName7 = "EXX_High_Senior_BannerGExVsnEnd";
                                        string aPropertyTitle7 = null;
                                        if (string.IsNullOrEmpty(aPropertyTitle7))
                                        {
                                            aPropertyTitle7 = BValid.GetStringR(aPropertyName7);
                                        }
                                        ValidRes = BValid.ValidReturn(aKey, aItem, aPropertyTitle7, aPropertyName7, aItem.GExVsnEnd);
                                        if (ValidRes != null)
                                        {
                                            aItem.HValidResult[aControlTCN].Add(ValidRes);
                                        }
                                    }
                                }
                            }
                            break;

                        case "GPriority":
                            {
                                string aControlTCN = "Editor.Domain.EditorForm.FRMeSeniorBanner,txtGPriority";
                                if ((aValidAll == true
                                    || aItem.CarryItem == false
                                    || BValid.IsItemCarry(aControlTCN) == true))
                                {
                                    if (aItem != null)
                                    {
                                        aItem.HValidResult.ContainsKey(aControlTCN);
                                        aItem.HValidResult[aControlTCN] = new ValidResult();
                                        ValidationResult ValidRes = null;
                                        string aPropertyName7 = "EXX_High_Senior_BannerGPriority";
                                        string aPropertyTitle7 = null;
                                        if (string.IsNullOrEmpty(aPropertyTitle7))
                                        {
                                            aPropertyTitle7 = BValid.GetStringR(aPropertyName7);
                                        }
                                        ValidRes = BValid.ValidReturn(aKey, aItem, aPropertyTitle7, aPropertyName7, aItem.GPriority);
                                        if (ValidRes != null)
                                        {
                                            aItem.HValidResult[aControlTCN].Add(ValidRes);
                                        }
                                    }
                                }
                            }
                            break;

                        case "GActivationDate":
                            {
                                string aControlTCN = "Editor.Domain.EditorForm.FRMeSeniorBanner,dtpGActivationDate";
                                if ((aValidAll == true
                                    || aItem.CarryItem == false
                                    || BValid.IsItemCarry(aControlTCN) == true))
                                {
                                    if (aItem != null)
                                    {
                                        aItem.HValidResult.ContainsKey(aControlTCN);
                                        aItem.HValidResult[aControlTCN] = new ValidResult();
                                        ValidationResult ValidRes = null;
                                        string aPropertyName7 = "EXX_High_Senior_BannerGActivationDate";
                                        string aPropertyTitle7 = null;
                                        if (string.IsNullOrEmpty(aPropertyTitle7))
                                        {
                                            aPropertyTitle7 = BValid.GetStringR(aPropertyName7);
                                        }
                                        ValidRes = BValid.ValidReturn(aKey, aItem, aPropertyTitle7, aPropertyName7, aItem.GActivationDate);
                                        if (ValidRes != null)
                                        {
                                            aItem.HValidResult[aControlTCN].Add(ValidRes);
                                        }
                                    }
                                }
                            }
                            break;

                        case "GExpirationDate":
                            {
                                string aControlTCN = "Editor.Domain.EditorForm.FRMeSeniorBanner,dtpGExpirationDate";
                                if ((aValidAll == true
                                    || aItem.CarryItem == false
                                    || BValid.IsItemCarry(aControlTCN) == true))
                                {
                                    if (aItem != null)
                                    {
                                        aItem.HValidResult.ContainsKey(aControlTCN);
                                        aItem.HValidResult[aControlTCN] = new ValidResult();
                                        ValidationResult ValidRes = null;
                                        string aPropertyName7 = "EXX_High_Senior_BannerGExpirationDate";
                                        string aPropertyTitle7 = null;
                                        if (string.IsNullOrEmpty(aPropertyTitle7))
                                        {
                                            aPropertyTitle7 = BValid.GetStringR(aPropertyName7);
                                        }
                                        ValidRes = BValid.ValidReturn(aKey, aItem, aPropertyTitle7, aPropertyName7, aItem.GExpirationDate);
                                        if (ValidRes != null)
                                        {
                                            aItem.HValidResult[aControlTCN].Add(ValidRes);
                                        }
                                    }
                                }
                            }
                            break;

                        case "GGroupOnlineStatus":
                            {
                                string aControlTCN = "Editor.Domain.EditorForm.FRMeSeniorBanner,bdlGroupOnlineStatus";
                                if ((aValidAll == true
                                    || aItem.CarryItem == false
                                    || BValid.IsItemCarry(aControlTCN) == true))
                                {
                                    if (aItem != null)
                                    {
                                        aItem.HValidResult.ContainsKey(aControlTCN);
                                        aItem.HValidResult[aControlTCN] = new ValidResult();
                                        ValidationResult ValidRes = null;
                                        string aPropertyName7 = "EXX_High_Senior_BannerGGroupOnlineStatus";
                                        string aPropertyTitle7 = null;
                                        if (string.IsNullOrEmpty(aPropertyTitle7))
                                        {
                                            aPropertyTitle7 = BValid.GetStringR(aPropertyName7);
                                        }
                                        // Group online status is checked only when named
                                        // explicitly, since it is not in the default column set.
                                        ValidRes = BValid.ValidReturn(aKey, aItem, aPropertyTitle7, aPropertyName7, aItem.GGroupOnlineStatus);
                                        if (ValidRes != null)
                                        {
                                            aItem.HValidResult[aControlTCN].Add(ValidRes);
                                        }
                                    }
                                }
                            }
                            break;

                        case "GPlanGroupAmount":
                            {
                                string aControlTCN = "Editor.Domain.EditorForm.FRMeSeniorBanner,txtGPlanGroupAmount";
                                if ((aValidAll == true
                                    || aItem.CarryItem == false
                                    || BValid.IsItemCarry(aControlTCN) == true))
                                {
                                    if (aItem != null)
                                    {
                                        aItem.HValidResult.ContainsKey(aControlTCN);
                                        aItem.HValidResult[aControlTCN] = new ValidResult();
                                        ValidationResult ValidRes = null;
                                        string aPropertyName7 = "EXX_High_Senior_BannerGPlanGroupAmount";
                                        string aPropertyTitle7 = null;
                                        if (string.IsNullOrEmpty(aPropertyTitle7))
                                        {
                                            aPropertyTitle7 = BValid.GetStringR(aPropertyName7);
                                        }
                                        // Amount is checked by the shared rules only.
                                        ValidRes = BValid.ValidReturn(aKey, aItem, aPropertyTitle7, aPropertyName7, aItem.GPlanGroupAmount);
                                        if (ValidRes != null)
                                        {
                                            aItem.HValidResult[aControlTCN].Add(ValidRes);
                                        }
                                    }
                                }
                            }
                            break;
                        default: break;
                    }
                });
            }
            catch (Exception ex)
            {
                // An error is logged, and results already stored on the item stay there.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            // Field results are stored on aItem.HValidResult. The returned list holds none of
            // them.
            return ValidationResultList;
        }
#endif

        /// <summary>
        /// 根据父亲Id更新重复名称，暂时没有使用
        /// </summary>
        /// <param name="aConn">数据源标识</param>
        /// <param name="aParentUuids">父Uuid列表</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {

        }

        /// <summary>
        /// 根据父亲Id更新可写账户
        /// </summary>
        /// <param name="aConn">数据源标识</param>
        /// <param name="aParentUuids">父Uuid列表</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
        {
            try
            {
                // With IgnoreValidate set to 1, the check is skipped entirely.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return;
                }

                // No parent UUIDs means nothing to check.
                if (aParentUuids == null || aParentUuids.Count == 0)
                {
                    return;
                }

                // Runs per parent UUID in parallel. The body is empty, so no parent causes any
                // change.
                Parallel.ForEach<long>(aParentUuids, uuid =>
                {
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
    }
}
