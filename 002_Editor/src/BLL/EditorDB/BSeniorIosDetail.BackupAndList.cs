/*
 * Loads MSeniorIosDetail records from the database in three query shapes and keeps a snapshot copy
 * of each record's editable fields. The plain query fills the requested columns. The union query
 * also reads plan and group name, pause and online-status columns. The full query adds those plus
 * report metrics over a date range. Each UUID-list overload turns the list into one where clause
 * and hands off to its where-list overload. That overload builds a command through
 * s_ISeniorIosDetail, maps each row with ReaderToModel and calls SetViewValue. GridLoadData and
 * GridSelectIndexCommand pick union or full from the report filter; every method logs exceptions
 * instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Pro.Common;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{ 
    /// <summary>
	///Domain.SeniorIosDetail 的业务逻辑 已完成
	///</summary>
	public partial class BSeniorIosDetail
	{
        #region 业务方法 基本保持

        /// <summary>
        /// 更新修改备份 已完成
        /// </summary>
        /// <param name="aSource"></param>
        public static void UpdateBak(MSeniorIosDetail aSource)
        {

            // Copies 24 live fields into their Bak counterparts; RestoreBak copies the same 24
            // pairs back, so a field added to one method must be added to the other or it will not
            // round-trip.
            try
            {
                // A null record is skipped silently and nothing is logged.
                if (aSource != null)
                {


                    // Each assignment reads only its own live field, so the order of these pairs
                    // does not matter.
                    aSource.TagBak = aSource.Tag;

                    aSource.TitleBak = aSource.Title;

                    aSource.ShowUrlBak = aSource.ShowUrl;

                    aSource.TargetUrlBak = aSource.TargetUrl;

                    aSource.AppnameH1Bak = aSource.AppnameH1;

                    aSource.AppdescTextBak = aSource.AppdescText;

                    aSource.AppTag1Bak = aSource.AppTag1;

                    aSource.AppTag2Bak = aSource.AppTag2;

                    aSource.AppLongDescTextBak = aSource.AppLongDescText;

                    aSource.PicImgBak = aSource.PicImg;

                    aSource.Pic1ImgBak = aSource.Pic1Img;

                    aSource.Pic2ImgBak = aSource.Pic2Img;

                    aSource.Pic3ImgBak = aSource.Pic3Img;

                    aSource.Pic4ImgBak = aSource.Pic4Img;

                    aSource.Pic5ImgBak = aSource.Pic5Img;

                    aSource.Pic6ImgBak = aSource.Pic6Img;

                    aSource.IosdownloadUrlBak = aSource.IosdownloadUrl;

                    aSource.PackageNameH1Bak = aSource.PackageNameH1;

                    aSource.PackageVersionH1Bak = aSource.PackageVersionH1;

                    aSource.PauseBak = aSource.Pause;

                    aSource.RepeatBak = aSource.Repeat;

                    aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;

                    aSource.AppLibRelationsBak = aSource.AppLibRelations;

                    aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }

        }

        /// <summary>
        /// 恢复备份 已完成
        /// </summary>
        /// <param name="aSource"></param>
        public static void RestoreBak(MSeniorIosDetail aSource)
        {

            // Mirror of UpdateBak: after UpdateBak, edits and then RestoreBak, the live fields
            // hold the snapshot values again; without an earlier UpdateBak they take whatever the
            // Bak fields already hold.
            try
            {
                // As in UpdateBak, a null record is ignored without logging.
                if (aSource != null)
                {


                    aSource.Tag = aSource.TagBak;

                    aSource.Title = aSource.TitleBak;

                    aSource.ShowUrl = aSource.ShowUrlBak;

                    aSource.TargetUrl = aSource.TargetUrlBak;

                    aSource.AppnameH1 = aSource.AppnameH1Bak;

                    aSource.AppdescText = aSource.AppdescTextBak;

                    aSource.AppTag1 = aSource.AppTag1Bak;

                    aSource.AppTag2 = aSource.AppTag2Bak;

                    aSource.AppLongDescText = aSource.AppLongDescTextBak;

                    aSource.PicImg = aSource.PicImgBak;

                    aSource.Pic1Img = aSource.Pic1ImgBak;

                    aSource.Pic2Img = aSource.Pic2ImgBak;

                    aSource.Pic3Img = aSource.Pic3ImgBak;

                    aSource.Pic4Img = aSource.Pic4ImgBak;

                    aSource.Pic5Img = aSource.Pic5ImgBak;

                    aSource.Pic6Img = aSource.Pic6ImgBak;

                    aSource.IosdownloadUrl = aSource.IosdownloadUrlBak;

                    aSource.PackageNameH1 = aSource.PackageNameH1Bak;

                    aSource.PackageVersionH1 = aSource.PackageVersionH1Bak;

                    // Pause and Repeat are restored along with the text and image fields, so a
                    // restore reverts them too.
                    aSource.Pause = aSource.PauseBak;

                    aSource.Repeat = aSource.RepeatBak;

                    aSource.PhoneLibRelations = aSource.PhoneLibRelationsBak;

                    aSource.AppLibRelations = aSource.AppLibRelationsBak;

                    aSource.ImageLibRelations = aSource.ImageLibRelationsBak;
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }

        }

        /// <summary>
        /// 网格加载数据 已完成
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public static List<object> GridLoadData(Domain.Common.DBKey aKey, List<long> aUUIDs, Domain.Common.Report.GridReportFilter aRecordReportFilter, Domain.SQL.Model.SqlColumn[] aColumns)
        {
            // The result is typed as List<object>, and it stays empty on null input, on no rows
            // and on a failed query.
            List<object> retModels = new List<object>();
            try
            {
                // A null or empty UUID list returns an empty list without opening a database
                // command.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return retModels;
                }
                // Maps each requested UUID to its position in aUUIDs. A duplicate UUID keeps its
                // last position because the indexer overwrites: [30, 10, 30] gives 30→2 and 10→1.
                var dicpost = new System.Collections.Concurrent.ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    dicpost[aUUIDs[i]] = i;
                }
                List<MSeniorIosDetail> rets = new List<MSeniorIosDetail>();
                // The filter is dereferenced here, so a null filter throws; the throw is logged
                // and an empty list is returned.
                if (!aRecordReportFilter.IsShowReport)
                {
                    // The union query has no date range and returns no report metrics.
                    rets = GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    // The full query applies the filter's StartDate and EndDate and adds the
                    // report metric columns.
                    rets = GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }
                // GetListUnion and GetListFull return null on failure; this check turns that into
                // an empty result.
                if (rets != null && rets.Count > 0)
                {
                    // Reorders the rows to match the order of the requested UUIDs. For a request
                    // [7, 3, 9] with rows returned as 3, 9, 7, the keys are 1, 2, 0, so the result
                    // is 7, 3, 9. A UUID missing from the map gets key 0 and sorts beside the
                    // first requested UUID.
                    rets.Sort((x, y) =>
                    {
                        int xx;
                        if (!dicpost.TryGetValue(x.UUID, out xx))
                        {
                            xx = 0;
                        }
                        int yy;
                        if (!dicpost.TryGetValue(y.UUID, out yy))
                        {
                            yy = 0;
                        }
                        // Both keys are list positions between 0 and Count−1, so this subtraction
                        // cannot overflow.
                        return xx - yy;
                    });
                    foreach (var item in rets)
                    {
                        retModels.Add(item);
                    }
                }

            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return retModels;
        }

        /// <summary>
        /// 获取计划列表的查询语句
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aRecordReportFilter"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public static DbCommand GridSelectIndexCommand(Domain.Common.DBKey aKey, Domain.Common.Report.GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            // Builds a select command without running it, using the same union-or-full choice as
            // GridLoadData. Groups are passed as null, and the caller receives the command and
            // must dispose of it.
            try
            {
                Factory.DBHelper dbHelper = new Factory.DBHelper(aKey);
                DbCommand retCommand = null;
                if (!aRecordReportFilter.IsShowReport)
                {
                    // aIndexColumn fills the params column slot, so the command selects that one
                    // column.
                    retCommand = s_ISeniorIosDetail.GetSelectUnionCommand(dbHelper.Conn, aWheres, aSorts, null, aIndexColumn);
                }
                else
                {
                    // Uses the same date range from the filter as GetListFull.
                    retCommand = s_ISeniorIosDetail.GetSelectFullCommand(dbHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, null, aIndexColumn);
                }

                return retCommand;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Null here means the command could not be built; the cause has already been
                // logged.
                return null;
            }
        }


        /// <summary>
        /// 搜索信息 有条件多字段 已完成
        /// </summary>
        /// <param name="aWheres"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public static List<MSeniorIosDetail> GetList(Domain.Common.DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Core reader loop for the plain query. The aColumns given to the command are also
            // given to ReaderToModel, so the two always see the same column set.
            try
            {
                List<MSeniorIosDetail> retModels = new List<MSeniorIosDetail>();
                Factory.DBHelper dbHelper = new Factory.DBHelper(aKey);
                using (DbCommand command = s_ISeniorIosDetail.GetSelectCommand(dbHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader dr = s_ISeniorIosDetail.ExecuteReader(command))
                    {
                        // If ExecuteReader yields null, no rows are read and an empty list is
                        // returned.
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                MSeniorIosDetail model = new MSeniorIosDetail();
                                ReaderToModel(dr, model, aColumns);
                                // SetViewValue runs only after ReaderToModel has filled the
                                // fields, so it sees the loaded values.
                                model.SetViewValue();
                                retModels.Add(model);
                            }
                        }
                    }
                }
                // An empty list means the query ran but matched nothing.
                return retModels;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            // Null means the query failed and was logged; callers must tell it apart from an empty
            // list.
            return null;

        }

        /// <summary>
        /// 搜索信息 有条件多字段 已完成
        /// </summary>
        /// <param name="aWheres"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public static List<MSeniorIosDetail> GetList(Domain.Common.DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // Unlike the failure path, null or empty input returns an empty list, not null.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorIosDetail>();
                }
                List<SqlWhere> whereUUIDs = new List<SqlWhere>();
                // One UUID becomes an equality clause and several become a contain clause: [42]
                // gives UUID = 42, while [1, 2] gives a contain clause over both values.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere whereUUID = s_ISeniorIosDetail.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorIosDetail.UUID), aUUIDs[0]);
                    whereUUIDs.Add(whereUUID);
                }
                else
                {
                    SqlWhere whereUUID = s_ISeniorIosDetail.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorIosDetail.UUID), aUUIDs);
                    whereUUIDs.Add(whereUUID);
                }
                // Sorts and groups are passed as null, so rows come back in whatever order the
                // database returns them.
                return GetList(aKey, whereUUIDs, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// 获取一个ID的实体 已完成
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aID"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public static MSeniorIosDetail GetModelByID(Domain.Common.DBKey aKey, long aID, params SqlColumn[] aColumns)
        {
            try
            {
                // ID 0 is treated as no record and returns null without a query. This method
                // filters on the ID column, not on UUID.
                if (aID == 0)
                {
                    return null;
                }
                List<SqlWhere> whereUUIDs = new List<SqlWhere>();
                SqlWhere whereUUID = s_ISeniorIosDetail.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorIosDetail.ID), aID);
                whereUUIDs.Add(whereUUID);
                var retIndices = GetList(aKey, whereUUIDs, null, null, aColumns);
                // If several rows share the ID, only the first one returned is used.
                if (retIndices != null && retIndices.Count > 0)
                {
                    return retIndices[0];
                }
            }
            catch (Exception ex)
            {
                // The log label is a fixed string and does not match this class's name.
                App.Logging.LogContext.GetLogger().Print.Error("BIndices.GetModelByID", ex);
            }
            return null;
        }

        /// <summary>
        /// 查询联盟库
        /// </summary>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <returns></returns>
        public static List<MSeniorIosDetail> GetListUnion(Domain.Common.DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Same flow as the plain GetList, but it uses the union command and then reads six
            // extra columns.
            try
            {
                List<MSeniorIosDetail> retModels = new List<MSeniorIosDetail>();
                Factory.DBHelper dbHelper = new Factory.DBHelper(aKey);
                using (DbCommand command = s_ISeniorIosDetail.GetSelectUnionCommand(dbHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader dr = s_ISeniorIosDetail.ExecuteReader(command))
                    {
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                MSeniorIosDetail model = new MSeniorIosDetail();
                                ReaderToModel(dr, model, aColumns);
                                #region 条件加强
                                // These columns are read by name whatever aColumns holds. If the
                                // command does not output one of them, the reader's name indexer
                                // throws, and the whole call logs the error and returns null.
                                object t_value = null;
                                t_value = dr[nameof(MSeniorIosDetail.PName)];
                                // A DBNull value leaves the model's default in place instead of
                                // overwriting it.
                                if (t_value != DBNull.Value)
                                {
                                    model.PName = t_value.ToString();
                                }
                                t_value = dr[nameof(MSeniorIosDetail.PPause)];
                                if (t_value != DBNull.Value)
                                {
                                    // The stored number goes through MyConvert.ToShort and is then
                                    // cast to the enum; a C# enum cast does not check the value,
                                    // so a number with no named member is still assigned.
                                    model.PPause = (Domain.CommEnum.EPause)MyConvert.ToShort(t_value);
                                }
                                t_value = dr[nameof(MSeniorIosDetail.GName)];
                                if (t_value != DBNull.Value)
                                {
                                    model.GName = t_value.ToString();
                                }
                                t_value = dr[nameof(MSeniorIosDetail.GPause)];
                                if (t_value != DBNull.Value)
                                {
                                    model.GPause = (Domain.CommEnum.EPause)MyConvert.ToShort(t_value);
                                }
                                t_value = dr[nameof(MSeniorIosDetail.PPlanOnlineStatus)];
                                if (t_value != DBNull.Value)
                                {
                                    // Online status is converted the same way as pause, through
                                    // short and then the enum type.
                                    model.PPlanOnlineStatus = (Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(t_value);
                                }
                                t_value = dr[nameof(MSeniorIosDetail.GGroupOnlineStatus)];
                                if (t_value != DBNull.Value)
                                {
                                    model.GGroupOnlineStatus = (Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(t_value);
                                }
                                #endregion
                                model.SetViewValue();
                                retModels.Add(model);
                            }
                        }
                    }
                }
                // Every returned model has had its extra fields set, or left at defaults for
                // nulls, before SetViewValue ran.
                return retModels;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return null;

        }

        /// <summary>
        /// 搜索信息 有条件多字段 已完成
        /// </summary>
        /// <param name="aWheres"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public static List<MSeniorIosDetail> GetListUnion(Domain.Common.DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            // Same UUID-to-where logic as GetList(aKey, aUUIDs), but it runs the union query.
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorIosDetail>();
                }
                List<SqlWhere> whereUUIDs = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere whereUUID = s_ISeniorIosDetail.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorIosDetail.UUID), aUUIDs[0]);
                    whereUUIDs.Add(whereUUID);
                }
                else
                {
                    SqlWhere whereUUID = s_ISeniorIosDetail.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorIosDetail.UUID), aUUIDs);
                    whereUUIDs.Add(whereUUID);
                }
                // No sort is applied; GridLoadData reorders the rows itself afterwards.
                return GetListUnion(aKey, whereUUIDs, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// 查询含统计库
        /// </summary>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <returns></returns>
		public static List<MSeniorIosDetail> GetListFull(Domain.Common.DBKey aKey, List<SqlWhere> aWheres, Domain.Common.Report.GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // Requires a non-null filter, whose StartDate and EndDate go into the command. It
            // reads the same six extra columns as GetListUnion plus five report metrics.
            try
            {
                List<MSeniorIosDetail> retModels = new List<MSeniorIosDetail>();
                Factory.DBHelper dbHelper = new Factory.DBHelper(aKey);
                // Passes the filter's start and end dates to GetSelectFullCommand.
                using (DbCommand command = s_ISeniorIosDetail.GetSelectFullCommand(dbHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader dr = s_ISeniorIosDetail.ExecuteReader(command))
                    {
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                MSeniorIosDetail model = new MSeniorIosDetail();
                                ReaderToModel(dr, model, aColumns);
                                #region 条件加强
                                object t_value = null;
                                t_value = dr[nameof(MSeniorIosDetail.PName)];
                                if (t_value != DBNull.Value)
                                {
                                    model.PName = t_value.ToString();
                                }
                                t_value = dr[nameof(MSeniorIosDetail.PPause)];
                                if (t_value != DBNull.Value)
                                {
                                    model.PPause = (Domain.CommEnum.EPause)MyConvert.ToShort(t_value);
                                }
                                t_value = dr[nameof(MSeniorIosDetail.GName)];
                                if (t_value != DBNull.Value)
                                {
                                    model.GName = t_value.ToString();
                                }
                                t_value = dr[nameof(MSeniorIosDetail.GPause)];
                                if (t_value != DBNull.Value)
                                {
                                    model.GPause = (Domain.CommEnum.EPause)MyConvert.ToShort(t_value);
                                }
                                t_value = dr[nameof(MSeniorIosDetail.PPlanOnlineStatus)];
                                if (t_value != DBNull.Value)
                                {
                                    model.PPlanOnlineStatus = (Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(t_value);
                                }
                                t_value = dr[nameof(MSeniorIosDetail.GGroupOnlineStatus)];
                                if (t_value != DBNull.Value)
                                {
                                    model.GGroupOnlineStatus = (Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(t_value);
                                }
                                t_value = dr[nameof(MSeniorIosDetail.RCtr)];
                                if (t_value != DBNull.Value)
                                {
                                    model.RCtr = MyConvert.ToDouble(t_value);
                                }
                                t_value = dr[nameof(MSeniorIosDetail.RImpression)];
                                if (t_value != DBNull.Value)
                                {
                                    // Impressions and clicks use a direct unboxing cast. It
                                    // succeeds only when the provider returns a boxed Int64; an
                                    // Int32 or decimal throws InvalidCastException and the whole
                                    // call returns null.
                                    model.RImpression = (long)t_value;
                                }
                                t_value = dr[nameof(MSeniorIosDetail.RClick)];
                                if (t_value != DBNull.Value)
                                {
                                    // The click count has the same Int64 requirement as
                                    // impressions.
                                    model.RClick = (long)t_value;
                                }
                                t_value = dr[nameof(MSeniorIosDetail.RCpc)];
                                if (t_value != DBNull.Value)
                                {
                                    model.RCpc = MyConvert.ToDouble(t_value);
                                }
                                t_value = dr[nameof(MSeniorIosDetail.RCost)];
                                if (t_value != DBNull.Value)
                                {
                                    model.RCost = MyConvert.ToDouble(t_value);
                                }
                                #endregion
                                // SetViewValue runs after the report fields are set, so any view
                                // values it derives can use them.
                                model.SetViewValue();
                                retModels.Add(model);
                            }
                        }
                    }
                }
                return retModels;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            // Null on failure, matching the other list methods; GridLoadData treats it as no rows.
            return null;

        }

        /// <summary>
        /// 搜索信息 有条件多字段 已完成
        /// </summary>
        /// <param name="aWheres"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public static List<MSeniorIosDetail> GetListFull(Domain.Common.DBKey aKey, List<long> aUUIDs, Domain.Common.Report.GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            // Same UUID-to-where logic as the other overloads; the filter is passed through
            // unchanged and must not be null.
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorIosDetail>();
                }
                List<SqlWhere> whereUUIDs = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere whereUUID = s_ISeniorIosDetail.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_SeniorIosDetail.UUID), aUUIDs[0]);
                    whereUUIDs.Add(whereUUID);
                }
                else
                {
                    SqlWhere whereUUID = s_ISeniorIosDetail.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorIosDetail.UUID), aUUIDs);
                    whereUUIDs.Add(whereUUID);
                }
                // Sorts and groups are null here too, so GridLoadData's position sort is what
                // orders these rows for the grid.
                return GetListFull(aKey, whereUUIDs, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return null;
        }

        #endregion
    }

}
