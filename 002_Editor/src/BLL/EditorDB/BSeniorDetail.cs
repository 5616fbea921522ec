using App.Logging;
namespace Editor.BLL.EditorDB
{
    public partial class BSeniorDetail
    {
        #region 初始化

        /// <summary>
        /// 初始化
        /// </summary>
        #region 初始化BSeniorDetail()
        private static Editor.DalInterface.EditorDB.ISeniorDetail iSeniorDetail = Editor.BLL.Factory.DalFactory.EditorDB.SeniorDetail;
        #endregion


        #endregion

        #region 所有GridLoadData数据（统一方法）

        /// <summary>
        /// 所有GridLoadData数据（统一方法）
        /// </summary>
        /// <param name="aKey">路径类</param>
        /// <param name="aUUIDs">父对象（营销计划）ID</param>
        /// <param name="aRecordReportFilter">RecordReportFilter日期报表过滤类</param>
        /// <param name="aColumns">SqlColumn列，如果aColumns为NULL，返回所有列</param>
        /// <returns>ModelList</returns>
        #region GridLoadData(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Collections.Generic.List<object> GridLoadData(Editor.Domain.Common.DBKey aKey, System.Collections.Generic.List<long> aUUIDs, Editor.Domain.Common.Report.GridReportFilter aRecordReportFilter, Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            // This list is returned on every path, so callers get an empty list rather than null,
            // both for empty input and after a logged exception.
            System.Collections.Generic.List<object> list = new System.Collections.Generic.List<object>();
            try
            {
                // With no IDs there is nothing to match or order by, so the query is
                // skipped entirely.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return list;
                }

                // This maps each requested ID to its position in aUUIDs, and the sort below uses
                // that position. For example, [30, 10, 20] gives {30:0, 10:1, 20:2}. If an ID
                // appears twice, the later index overwrites the earlier one, so [10, 20, 10]
                // places row 10 after row 20.
                System.Collections.Concurrent.ConcurrentDictionary<long, int> dicpost = new System.Collections.Concurrent.ConcurrentDictionary<long, int>();
                for (int j = 0; j < aUUIDs.Count; j++)
                {
                    dicpost[aUUIDs[j]] = j;
                }


                System.Collections.Generic.List<Editor.Domain.EditorDB.MSeniorDetail> dataInfoList = new System.Collections.Generic.List<Editor.Domain.EditorDB.MSeniorDetail>();
                // The report flag picks the query shape. Without reports the plain joined query is
                // used. With reports the date-bounded query adds the impression, click and cost
                // figures.
                if (aRecordReportFilter.IsShowReport == false)
                {
                    dataInfoList = BSeniorDetail.GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    dataInfoList = BSeniorDetail.GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }

                if (dataInfoList != null && dataInfoList.Count > 0)
                {
                    // Rows are ordered by where their UUID sits in aUUIDs, not by the database
                    // order, so the grid follows the caller's ordering. For example, with
                    // [30, 10, 20], row 30 comes first.
                    dataInfoList.Sort((first, second) =>
                    {
                        // Subtracting two positions cannot overflow, because both are indexes into
                        // one list and so lie between 0 and Count - 1.
                        return dicpost[first.UUID] - dicpost[second.UUID];
                    });

                    // Each typed record is copied into a List<object> because the grid loader
                    // takes untyped rows.
                    foreach (Editor.Domain.EditorDB.MSeniorDetail Data in dataInfoList)
                    {
                        list.Add(Data);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged and swallowed. Whatever was added to the list before the
                // failure is still returned.
                LogContext.GetLogger().Print.Error(ex);
            }
            return list;
        }
        #endregion


        #endregion

        #region 根据SqlSelectAttri获得GridSelectIndexCommand

        /// <summary>
        /// 根据SqlSelectAttri获得GridSelectIndexCommand查询的DbCommand对象
        /// </summary>
        /// <param name="aKey">路径类</param>
        /// <param name="aRecordReportFilter">RecordReportFilter日期报表过滤类</param>
        /// <param name="aWheres">SqlWhere条件列表</param>
        /// <param name="aSorts">SqlSort列，如果aSorts为NULL，不排序</param>
        /// <param name="aIndexColumn">获得的索引列，一般是IDbDataReaderCallBack中必须通过aSqlSelectHelpor获得回掉函数中的SqlColumn</param>
        /// <returns>DbCommand对象</returns>
        #region DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Data.Common.DbCommand GridSelectIndexCommand(Editor.Domain.Common.DBKey aKey, Editor.Domain.Common.Report.GridReportFilter aRecordReportFilter,
            System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> aWheres, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlSort> aSorts, Editor.Domain.SQL.Model.SqlColumn aIndexColumn)
        {
            // This only builds the command and does not execute or dispose it. The caller owns the
            // returned DbCommand and must dispose it. On failure the method returns null.
            try
            {
                Editor.BLL.Factory.DBHelper dbh = new Editor.BLL.Factory.DBHelper(aKey);
                System.Data.Common.DbCommand command = null;

                // This uses the same report switch as GridLoadData, so the index query runs
                // against the same joined or date-bounded source as the grid rows.
                if (aRecordReportFilter.IsShowReport == false)
                {
                    // Only the single index column is selected and there is no grouping. The
                    // command exists to produce the index values the reader callback asks for, not
                    // full records.
                    command = iSeniorDetail.GetSelectUnionCommand(dbh.Conn, aWheres,
                                aSorts, null, new Editor.Domain.SQL.Model.SqlColumn[] { aIndexColumn });
                }
                else
                {
                    // StartDate and EndDate bound the report figures. The filter must not be null
                    // here, or the property access throws and the method returns null.
                    command = iSeniorDetail.GetSelectFullCommand(dbh.Conn, aRecordReportFilter.StartDate,
                            aRecordReportFilter.EndDate, aWheres, aSorts, null, new Editor.Domain.SQL.Model.SqlColumn[] { aIndexColumn });
                }
                return command;
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion


        #endregion

        #region 根据SqlSelectAttri获得Model的List

        /// <summary>
        /// 根据SqlSelectAttri获得Model的List
        /// </summary>
        /// <param name="aKey">路径类</param>
        /// <param name="aWheres">SqlWhere条件列表</param>
        /// <param name="aSorts">SqlSort列，如果aSorts为NULL，不排序</param>
        /// <param name="aGroups">SqlGroup列，如果aGroups为NULL，不分组</param>
        /// <param name="aColumns">SqlColumn列，如果aColumns为NULL，返回所有列</param>
        /// <returns>ModelList</returns>
        #region List<MSeniorDetail> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Collections.Generic.List<Editor.Domain.EditorDB.MSeniorDetail> GetList(Editor.Domain.Common.DBKey aKey, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> aWheres,
            System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlSort> aSorts, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            // This is the single-table read. Unlike the Union and Full variants, it does not fill
            // the plan and group names, the pause and online states, or the report figures.
            try
            {
                // An empty list means no rows matched. Null, from the catch below, means the query
                // failed. Callers can tell the two apart only by this difference.
                System.Collections.Generic.List<Editor.Domain.EditorDB.MSeniorDetail> jsonDataInfoList = new System.Collections.Generic.List<Editor.Domain.EditorDB.MSeniorDetail>();
                Editor.BLL.Factory.DBHelper dbh = new Editor.BLL.Factory.DBHelper(aKey);
                using (System.Data.Common.DbCommand command = iSeniorDetail.GetSelectCommand(dbh.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    // Both the command and the reader are disposed by the using blocks, even if
                    // mapping a row throws.
                    using (System.Data.Common.DbDataReader dr = iSeniorDetail.ExecuteReader(command))
                    {
                        // A null reader is treated as zero rows, so the method returns an empty
                        // list and not null.
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                Editor.Domain.EditorDB.MSeniorDetail jsonDataInfo = new Editor.Domain.EditorDB.MSeniorDetail();
                                // ReaderToModel receives the same aColumns the query selected, so
                                // only the requested columns are read back from the row.
                                ReaderToModel(dr, jsonDataInfo, aColumns);
                                // SetViewValue runs after all fields are mapped, so any display
                                // values derived from them see the final data.
                                jsonDataInfo.SetViewValue();
                                jsonDataInfoList.Add(jsonDataInfo);
                            }
                        }
                    }
                }
                return jsonDataInfoList;
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion


        #endregion

        #region 根据List_活动详细ID_List_返回Model的List_慢速返回属性的相关数据

        /// <summary>
        /// 根据List活动详细ID List，返回Model的List，慢速返回属性的相关数据
        /// </summary>
        /// <param name="aKey">路径类</param>
        /// <param name="aUUIDs">List活动详细ID List列表</param>
        /// <param name="aColumns">SqlColumn列，如果aColumns为NULL，返回所有列</param>
        /// <returns>ModelList</returns>
        #region List<MSeniorDetail> GetList(DBKey aKey, List<Int64> aUUIDs, params SqlColumn[] aColumns)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Collections.Generic.List<Editor.Domain.EditorDB.MSeniorDetail> GetList(Editor.Domain.Common.DBKey aKey, System.Collections.Generic.List<long> aUUIDs, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                // An empty or missing ID list returns an empty list without touching the database.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new System.Collections.Generic.List<Editor.Domain.EditorDB.MSeniorDetail>();
                }
                System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> wheres = new System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere>();
                // A single ID is turned into an equality condition. Two or more IDs are turned
                // into a contain condition on the same column.
                if (aUUIDs.Count == 1)
                {
                    Editor.Domain.SQL.Model.SqlWhere where = iSeniorDetail.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                    wheres.Add(where);
                }
                else
                {
                    Editor.Domain.SQL.Model.SqlWhere where = iSeniorDetail.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", aUUIDs);
                    wheres.Add(where);
                }
                // No sort and no grouping are applied, so rows come back in whatever order the
                // database returns them.
                return GetList(aKey, wheres, null, null, aColumns);
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion


        #endregion

        #region 根据活动详细ID，慢速返回属性的相关数据，获取实体Model

        /// <summary>
        /// 根据活动详细ID，慢速返回属性的相关数据，获取实体Model
        /// </summary>
        /// <param name="aKey">路径类</param>
        /// <param name="aID">活动详细ID</param>
        /// <param name="aColumns">SqlColumn列，如果aColumns为NULL，返回所有列</param>
        /// <returns>Model</returns>
        #region Model GetModelByID(DBKey aKey, long aID, params SqlColumn[] aColumns)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Editor.Domain.EditorDB.MSeniorDetail GetModelByID(Editor.Domain.Common.DBKey aKey, long aID, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                // An ID of 0 is treated as "no record" and returns null without a query.
                if (aID == 0)
                {
                    return null;
                }
                System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> wheres = new System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere>();
                // The lookup is by the record's own Uuid. If more than one row matches, only the
                // first is returned.
                Editor.Domain.SQL.Model.SqlWhere where = iSeniorDetail.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "Uuid", aID);
                wheres.Add(where);
                System.Collections.Generic.List<Editor.Domain.EditorDB.MSeniorDetail> list = GetList(aKey, wheres, null, null, aColumns);

                if (list != null && list.Count > 0)
                {
                    return list[0];
                }

                // Null here means not found. The catch below also returns null, so a failed query
                // and a missing row look the same to callers.
                return null;
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error("BSeniorDetail.GetModelByID", ex);
                return null;
            }
        }
        #endregion


        #endregion


        #region 联合表查询
        /// <summary>
        /// 根据SqlSelectAttri获得Model的List（联合表的查询）
        /// </summary>
        /// <param name="aKey">路径类</param>
        /// <param name="aWheres">SqlWhere条件列表</param>
        /// <param name="aSorts">SqlSort列，如果aSorts为NULL，不排序</param>
        /// <param name="aGroups">SqlGroup列，如果aGroups为NULL，不分组</param>
        /// <param name="aColumns">SqlColumn列，如果aColumns为NULL，返回所有列</param>
        /// <returns>ModelList</returns>
        #region List<MSeniorDetail> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Collections.Generic.List<Editor.Domain.EditorDB.MSeniorDetail> GetListUnion(Editor.Domain.Common.DBKey aKey, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> aWheres,
            System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlSort> aSorts, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            // This is the joined read. On top of ReaderToModel, it copies the plan name, group
            // name, pause state and online state from the joined plan and group tables.
            try
            {
                System.Collections.Generic.List<Editor.Domain.EditorDB.MSeniorDetail> jsonDataInfoList = new System.Collections.Generic.List<Editor.Domain.EditorDB.MSeniorDetail>();
                Editor.BLL.Factory.DBHelper dbh = new Editor.BLL.Factory.DBHelper(aKey);
                using (System.Data.Common.DbCommand command = iSeniorDetail.GetSelectUnionCommand(dbh.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (System.Data.Common.DbDataReader dr = iSeniorDetail.ExecuteReader(command))
                    {
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                Editor.Domain.EditorDB.MSeniorDetail jsonDataInfo = new Editor.Domain.EditorDB.MSeniorDetail();
                                ReaderToModel(dr, jsonDataInfo, aColumns);
                                object tvObj = null;
                                // The joined columns are looked up by the union select's alias names
                                // (PName, PPause, GName, ...) for the plan or group table, so the
                                // select must include them under exactly those names. Looking up a
                                // name the reader lacks throws, and the whole call then returns
                                // null.
                                tvObj = dr["PName"];
                                // A DBNull, such as a plan or group row with no value, leaves the
                                // model's default in place instead of failing the conversion.
                                if (tvObj != System.DBNull.Value)
                                {
                                    jsonDataInfo.PName = tvObj.ToString();
                                }
                                tvObj = dr["PPause"];
                                if (tvObj != System.DBNull.Value)
                                {
                                    // Pause values are read as short and then cast to the enum. A
                                    // stored number with no matching EPause member still casts
                                    // without error.
                                    jsonDataInfo.PPause = (Editor.Domain.CommEnum.EPause)(Pro.Common.MyConvert.ToShort(tvObj));
                                }
                                tvObj = dr["GName"];
                                if (tvObj != System.DBNull.Value)
                                {
                                    jsonDataInfo.GName = tvObj.ToString();
                                }
                                tvObj = dr["GPause"];
                                if (tvObj != System.DBNull.Value)
                                {
                                    jsonDataInfo.GPause = (Editor.Domain.CommEnum.EPause)(Pro.Common.MyConvert.ToShort(tvObj));
                                }
                                tvObj = dr["PPlanOnlineStatus"];
                                if (tvObj != System.DBNull.Value)
                                {
                                    // Online status follows the same rule: convert to short, then
                                    // cast to EOnlineStatus.
                                    jsonDataInfo.PPlanOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)(Pro.Common.MyConvert.ToShort(tvObj));
                                }
                                tvObj = dr["GGroupOnlineStatus"];
                                if (tvObj != System.DBNull.Value)
                                {
                                    jsonDataInfo.GGroupOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)(Pro.Common.MyConvert.ToShort(tvObj));
                                }
                                // SetViewValue must come after the joined fields are set, so the
                                // display values reflect the plan and group data.
                                jsonDataInfo.SetViewValue();
                                jsonDataInfoList.Add(jsonDataInfo);
                            }
                        }
                    }
                }
                // Null from the catch means failure. An empty list means no rows.
                return jsonDataInfoList;
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion

        /// <summary>
        /// 根据List活动详细ID List，返回Model的List，慢速返回属性的相关数据（联合表的查询）
        /// </summary>
        /// <param name="aKey">路径类</param>
        /// <param name="aUUIDs">List活动详细ID List列表</param>
        /// <param name="aColumns">SqlColumn列，如果aColumns为NULL，返回所有列</param>
        /// <returns>ModelList</returns>
        #region List<MSeniorDetail> GetListUnion(DBKey aKey, List<Int64> aUUIDs, params SqlColumn[] aColumns)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Collections.Generic.List<Editor.Domain.EditorDB.MSeniorDetail> GetListUnion(Editor.Domain.Common.DBKey aKey, System.Collections.Generic.List<long> aUUIDs, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                // An empty or missing ID list returns an empty list with no query.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new System.Collections.Generic.List<Editor.Domain.EditorDB.MSeniorDetail>();
                }
                System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> wheres = new System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere>();
                // One ID gives an equality condition and several give a contain condition, the
                // same as the single-table GetList.
                if (aUUIDs.Count == 1)
                {
                    Editor.Domain.SQL.Model.SqlWhere where = iSeniorDetail.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                    wheres.Add(where);
                }
                else
                {
                    Editor.Domain.SQL.Model.SqlWhere where = iSeniorDetail.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", aUUIDs);
                    wheres.Add(where);
                }
                return GetListUnion(aKey, wheres, null, null, aColumns);
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion

        #endregion



        #region 报表
        /// <summary>
        /// 根据SqlSelectAttri获得Model的List（根据实时计算的方式进行运算）（调用带日期范围参数的CommandText方法）
        /// </summary>
        /// <param name="aKey">路径类</param>
        /// <param name="aWheres">SqlWhere条件列表</param>
        /// <param name="aRecordReportFilter">RecordReportFilter日期报表过滤类</param>
        /// <param name="aSorts">SqlSort列，如果aSorts为NULL，不排序</param>
        /// <param name="aGroups">SqlGroup列，如果aGroups为NULL，不分组</param>
        /// <param name="aColumns">SqlColumn列，如果aColumns为NULL，返回所有列</param>
        /// <returns>ModelList</returns>
        #region List<MSeniorDetail> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Collections.Generic.List<Editor.Domain.EditorDB.MSeniorDetail> GetListFull(Editor.Domain.Common.DBKey aKey, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> aWheres, Editor.Domain.Common.Report.GridReportFilter aRecordReportFilter,
                   System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlSort> aSorts, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlGroup> aGroups, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            // This is the report read. It maps everything the joined read does, plus CTR,
            // impressions, clicks, CPC and cost for the date range in aRecordReportFilter.
            try
            {
                System.Collections.Generic.List<Editor.Domain.EditorDB.MSeniorDetail> jsonDataInfoList = new System.Collections.Generic.List<Editor.Domain.EditorDB.MSeniorDetail>();
                Editor.BLL.Factory.DBHelper dbh = new Editor.BLL.Factory.DBHelper(aKey);
                // The filter must not be null, because its dates are read before the query is
                // built.
                using (System.Data.Common.DbCommand command = iSeniorDetail.GetSelectFullCommand(dbh.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    using (System.Data.Common.DbDataReader dr = iSeniorDetail.ExecuteReader(command))
                    {
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                Editor.Domain.EditorDB.MSeniorDetail jsonDataInfo = new Editor.Domain.EditorDB.MSeniorDetail();
                                ReaderToModel(dr, jsonDataInfo, aColumns);
                                object tvObj = null;
                                tvObj = dr["PName"];
                                if (tvObj != System.DBNull.Value)
                                {
                                    jsonDataInfo.PName = tvObj.ToString();
                                }
                                tvObj = dr["PPause"];
                                if (tvObj != System.DBNull.Value)
                                {
                                    jsonDataInfo.PPause = (Editor.Domain.CommEnum.EPause)(Pro.Common.MyConvert.ToShort(tvObj));
                                }
                                tvObj = dr["GName"];
                                if (tvObj != System.DBNull.Value)
                                {
                                    jsonDataInfo.GName = tvObj.ToString();
                                }
                                tvObj = dr["GPause"];
                                if (tvObj != System.DBNull.Value)
                                {
                                    jsonDataInfo.GPause = (Editor.Domain.CommEnum.EPause)(Pro.Common.MyConvert.ToShort(tvObj));
                                }
                                tvObj = dr["PPlanOnlineStatus"];
                                if (tvObj != System.DBNull.Value)
                                {
                                    jsonDataInfo.PPlanOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)(Pro.Common.MyConvert.ToShort(tvObj));
                                }
                                tvObj = dr["GGroupOnlineStatus"];
                                if (tvObj != System.DBNull.Value)
                                {
                                    jsonDataInfo.GGroupOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)(Pro.Common.MyConvert.ToShort(tvObj));
                                }
                                // The report columns are looked up by their alias names (RCtr, ...). A
                                // DBNull, such as an ad with no report rows in the range, leaves
                                // the figure at its default.
                                tvObj = dr["RCtr"];
                                if (tvObj != System.DBNull.Value)
                                {
                                    jsonDataInfo.RCtr = Pro.Common.MyConvert.ToDouble(tvObj);
                                }
                                tvObj = dr["RImpression"];
                                if (tvObj != System.DBNull.Value)
                                {
                                    // Impressions and clicks are unboxed straight to long. This
                                    // only works if the reader hands back a boxed Int64. Any other
                                    // numeric type throws InvalidCastException, which makes the
                                    // whole call return null.
                                    jsonDataInfo.RImpression = (long)tvObj;
                                }
                                tvObj = dr["RClick"];
                                if (tvObj != System.DBNull.Value)
                                {
                                    jsonDataInfo.RClick = (long)tvObj;
                                }
                                tvObj = dr["RCpc"];
                                if (tvObj != System.DBNull.Value)
                                {
                                    jsonDataInfo.RCpc = Pro.Common.MyConvert.ToDouble(tvObj);
                                }
                                tvObj = dr["RCost"];
                                if (tvObj != System.DBNull.Value)
                                {
                                    jsonDataInfo.RCost = Pro.Common.MyConvert.ToDouble(tvObj);
                                }
                                // SetViewValue runs after the report figures are set, so derived
                                // display values include them.
                                jsonDataInfo.SetViewValue();
                                jsonDataInfoList.Add(jsonDataInfo);
                            }
                        }
                    }
                }
                return jsonDataInfoList;
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion

        /// <summary>
        /// 根据List活动详细ID List，返回Model的List，慢速返回属性的相关数据（根据实时计算的方式进行运算）（调用带日期范围参数的CommandText方法）
        /// </summary>
        /// <param name="aKey">路径类</param>
        /// <param name="aUUIDs">List活动详细ID List列表</param>
        /// <param name="aRecordReportFilter">RecordReportFilter日期报表过滤类</param>
        /// <param name="aColumns">SqlColumn列，如果aColumns为NULL，返回所有列</param>
        /// <returns>ModelList</returns>
        #region List<MSeniorDetail> GetListFull(DBKey aKey, List<Int64> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Collections.Generic.List<Editor.Domain.EditorDB.MSeniorDetail> GetListFull(Editor.Domain.Common.DBKey aKey, System.Collections.Generic.List<long> aUUIDs, Editor.Domain.Common.Report.GridReportFilter aRecordReportFilter, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                // An empty or missing ID list returns an empty list with no query.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new System.Collections.Generic.List<Editor.Domain.EditorDB.MSeniorDetail>();
                }
                System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> wheres = new System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    Editor.Domain.SQL.Model.SqlWhere where = iSeniorDetail.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", aUUIDs[0]);
                    wheres.Add(where);
                }
                else
                {
                    Editor.Domain.SQL.Model.SqlWhere where = iSeniorDetail.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", aUUIDs);
                    wheres.Add(where);
                }
                // The filter is passed through unchanged, and no sort or grouping is applied.
                return GetListFull(aKey, wheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion

        #endregion

        #region SearchData数据（统一方法）
        /// <summary>
        /// 分页读取数据
        /// </summary>
        /// <param name="aKey">路径类</param>
        /// <param name="aWheres">SqlWhere条件列表</param>
        /// <param name="aSorts">SqlSort列，如果aSorts为NULL，不排序</param>
        /// <param name="aGroups">SqlGroup列，如果aGroups为NULL，不分组</param>
        /// <param name="aCallback">数据库回调函数</param>
        /// <param name="aColumns">SqlColumn列，如果aColumns为NULL，返回所有列</param>
        #region void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(Editor.Domain.Common.DBKey aKey, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> aWheres, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlSort> aSorts, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlGroup> aGroups, Editor.Domain.SQL.Model.IDbDataReaderCallBack aCallback, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            // This streams rows to aCallback instead of building models. The command is disposed
            // after the shared GetDataReader overload returns. Errors are only logged, so the
            // caller sees no exception and just gets no further callbacks.
            try
            {
                Editor.BLL.Factory.DBHelper dbh = new Editor.BLL.Factory.DBHelper(aKey);
                using (System.Data.Common.DbCommand command = iSeniorDetail.GetSelectCommand(dbh.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(command, aCallback);
                }
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        /// <summary>
        /// 分页读取数据（联合表的查询）
        /// </summary>
        /// <param name="aKey">路径类</param>
        /// <param name="aWheres">SqlWhere条件列表</param>
        /// <param name="aSorts">SqlSort列，如果aSorts为NULL，不排序</param>
        /// <param name="aGroups">SqlGroup列，如果aGroups为NULL，不分组</param>
        /// <param name="aCallback">数据库回调函数</param>
        /// <param name="aColumns">SqlColumn列，如果aColumns为NULL，返回所有列</param>
        #region void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(Editor.Domain.Common.DBKey aKey, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> aWheres, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlSort> aSorts, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlGroup> aGroups, Editor.Domain.SQL.Model.IDbDataReaderCallBack aCallback, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            // This is the same streaming pattern over the joined plan/group query.
            try
            {
                Editor.BLL.Factory.DBHelper dbh = new Editor.BLL.Factory.DBHelper(aKey);
                using (System.Data.Common.DbCommand command = iSeniorDetail.GetSelectUnionCommand(dbh.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(command, aCallback);
                }
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        /// <summary>
        /// 分页读取数据（调用带日期范围参数的CommandText方法）
        /// </summary>
        /// <param name="aKey">路径类</param>
        /// <param name="aWheres">SqlWhere条件列表</param>
        /// <param name="aRecordReportFilter">RecordReportFilter日期报表过滤类</param>
        /// <param name="aSorts">SqlSort列，如果aSorts为NULL，不排序</param>
        /// <param name="aGroups">SqlGroup列，如果aGroups为NULL，不分组</param>
        /// <param name="aCallback">数据库回调函数</param>
        /// <param name="aColumns">SqlColumn列，如果aColumns为NULL，返回所有列</param>
        #region void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(Editor.Domain.Common.DBKey aKey, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlWhere> aWheres, Editor.Domain.Common.Report.GridReportFilter aRecordReportFilter, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlSort> aSorts, System.Collections.Generic.List<Editor.Domain.SQL.Model.SqlGroup> aGroups, Editor.Domain.SQL.Model.IDbDataReaderCallBack aCallback, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            // This is the same streaming pattern over the date-bounded report query. The filter
            // must not be null.
            try
            {
                Editor.BLL.Factory.DBHelper dbh = new Editor.BLL.Factory.DBHelper(aKey);
                using (System.Data.Common.DbCommand command = iSeniorDetail.GetSelectFullCommand(dbh.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(command, aCallback);
                }
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        #region 根据索引，慢速返回属性的相关数据，获取实体Model

        /// <summary>
        /// 根据Index，慢速返回属性的相关数据，获取实体Model
        /// </summary>
        /// <param name="aKey">路径类</param>
        /// <param name="aUUID">UUID</param>
        /// <param name="aColumns">SqlColumn列，如果aColumns为NULL，返回所有列</param>
        /// <returns>Model</returns>
        #region MSeniorDetail GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Editor.Domain.EditorDB.MSeniorDetail GetByIndex(Editor.Domain.Common.DBKey aKey, long aUUID, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            // A DBHelper connection is opened from the key, and the lookup is delegated to the
            // connection-based overload. Null is returned on failure.
            try
            {
                Editor.BLL.Factory.DBHelper dbh = new Editor.BLL.Factory.DBHelper(aKey);
                return GetByIndex(dbh.Conn, aUUID, aColumns);
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        #endregion


        #endregion


        #region 保存前

        /// <summary>
        /// 保存前
        /// </summary>
        #region void SetAddDefault(DBKey aKey, MSeniorDetail aSource)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetAddDefault(Editor.Domain.Common.DBKey aKey, Editor.Domain.EditorDB.MSeniorDetail aSource)
        {
            // A null record is ignored. Defaults are only applied to an actual record.
            try
            {
                if (aSource != null)
                {
                    SetAddDefaultBase(aKey, aSource);
                }
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion

        #region bool NeedRepeat(List<string> aColumns)
        /// <summary>
        /// This always returns false. No column combination on this record needs a uniqueness
        /// re-check, which matches the empty UpdateRepeat below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(System.Collections.Generic.List<string> aColumns)
        {
            return false;
        }
        #endregion

        #region void UpdateRepeat(MSeniorDetail aSource)
        /// <summary>
        /// This is kept as a no-op so callers can treat every record type the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(Editor.Domain.EditorDB.MSeniorDetail aSource)
        {
            //没有联合唯一索引需要更新属性
        }
        #endregion

        #endregion

        #endregion

        #region Valid数据有效性验证

        #region List<ValidResult> ToValid(DBKey aKey, MSeniorDetail aItem)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Collections.Generic.List<Editor.Domain.Error.ValidResult> ToValid(Editor.Domain.Common.DBKey aKey, Editor.Domain.EditorDB.MSeniorDetail aItem)
        {
            // A null column list with aValidAll true means every default field is validated.
            return BSeniorDetail.ToValid(aKey, aItem, null, true);
        }
        #endregion

#if BSENIORDETAIL_MEDIA_VALIDATE
        // (Its four-argument ToValid: columns of another product's detail model, see ConflictValid below.)

        #region List<ValidResult> ToValid(DBKey aKey, MSeniorDetail aItem, List<string> aColumns, bool aValidAll)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Collections.Generic.List<Editor.Domain.Error.ValidResult> ToValid(Editor.Domain.Common.DBKey aKey, Editor.Domain.EditorDB.MSeniorDetail aItem, System.Collections.Generic.List<string> aColumns, bool aValidAll)
        {
            // The context carries the key, the item and the shared result list to ValidColumn,
            // which runs once per column in parallel.
            BSeniorDetail.ValidContext validContext = new ValidContext();
            validContext.aKey = aKey;
            validContext.aItem = aItem;
            validContext.aValidAll = aValidAll;
            validContext.ValidationResultList = new System.Collections.Generic.List<Editor.Domain.Error.ValidResult>();
            try
            {
                // A config value of 1 turns validation off globally, and an empty result list is
                // returned.
                if (Editor.Domain.Config.EditorConfig.IgnoreValidate == 1)
                {
                    return validContext.ValidationResultList;
                }

                // Null items and items tagged for deletion are not validated, because a deleted
                // record is not uploaded as content.
                if (validContext.aItem == null || validContext.aItem.Tag == Editor.Domain.CommEnum.ETagType.Delete)
                {
                    return validContext.ValidationResultList;
                }
                // When no columns are named, this fixed list of plan, group, name, creative,
                // landing page, website and product checks is used.
                if (aColumns == null || aColumns.Count == 0)
                {
                    aColumns = new System.Collections.Generic.List<string> { Editor.Domain.CommConst.DataFieldKindConst.CKindMediaPlanUuid, Editor.Domain.CommConst.DataFieldKindConst.CKindGroupUuid, Editor.Domain.CommConst.DataFieldKindConst.CKindDetailName, Editor.Domain.CommConst.DataFieldKindConst.CKindCreativeId, Editor.Domain.CommConst.DataFieldKindConst.CKindLandingPage, Editor.Domain.CommConst.DataFieldKindConst.CKindMediaPlanName, Editor.Domain.CommConst.DataFieldKindConst.CKindMediaPlanUploadValidInUse, Editor.Domain.CommConst.DataFieldKindConst.CKindGroupName, Editor.Domain.CommConst.DataFieldKindConst.CKindGroupUploadValidInUse, Editor.Domain.CommConst.DataFieldKindConst.CKindWebsiteName, Editor.Domain.CommConst.DataFieldKindConst.CKindWebsiteUploadValidInUse, Editor.Domain.CommConst.DataFieldKindConst.CKindProductUploadValidInUse };
                }
                // needBreak is reset before the run, so a stop flag left in the context from
                // earlier work cannot cut this run short.
                validContext.needBreak = false;
                // ValidColumn runs concurrently for each column, so the order of results in
                // ValidationResultList is not fixed. The body must keep the shared list and flag
                // consistent across threads.
                System.Threading.Tasks.Parallel.ForEach(aColumns, validContext.ValidColumn);
            }
            catch (System.Exception ex)
            {
                // An exception, including an AggregateException from Parallel.ForEach, is logged,
                // and whatever results were collected so far are still returned.
                LogContext.GetLogger().Print.Error(ex);
            }

            return validContext.ValidationResultList;
        }
        #endregion
#endif

        #region 验证属性是否有值重复
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RepeatValid(System.Data.Common.DbConnection aConn, System.Collections.Generic.List<long> aParentUuids)
        {
        }
        #endregion

#if BSENIORDETAIL_MEDIA_VALIDATE
        #region 验证子表（如具有时间的段在父表的范围）属性关联冲突
        // Written for another product's detail model: its checks run through ValidContext/ConflictContext over media plan,
        // website and product columns no table holds (CommConst.DataFieldKindConst.*); nothing calls them, the detail
        // checks stand in BSeniorDetail.Validate (over SeniorDetailValidate).
        /// <summary>
        /// Conflict checks run per parent ID in parallel over the one connection stored in the
        /// context.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ConflictValid(System.Data.Common.DbConnection aConn, System.Collections.Generic.List<long> aParentUuids)
        {
            BSeniorDetail.ConflictContext conflictContext = new BSeniorDetail.ConflictContext();
            conflictContext.aConn = aConn;
            try
            {
                // A config value of 1 skips conflict checks, the same switch ToValid uses.
                if (Editor.Domain.Config.EditorConfig.IgnoreValidate == 1)
                {
                    return;
                }
                // With no parent IDs there is nothing to check.
                if (aParentUuids == null || aParentUuids.Count == 0)
                {
                    return;
                }
                // ValidParent may run on several threads at once, so anything it shares through
                // the context must tolerate concurrent calls.
                System.Threading.Tasks.Parallel.ForEach(aParentUuids, conflictContext.ValidParent);
            }
            catch (System.Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
#endif

        #endregion

    }
}
