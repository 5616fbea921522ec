/*
 * Business-layer read helpers and a save/restore pair for MSeniorTagText records. UpdateBak copies
 * twenty editable properties into their Bak twins, and RestoreBak copies the same twenty back, so
 * one call takes a snapshot and the other rolls back to it. The read methods share one path: build
 * a where list (UUID equality, UUID containment or ID equality), ask seniorTagTextDal for a plain,
 * union or full command, run it through a DbDataReader, and fill one model per row before calling
 * SetViewValue. GridLoadData chooses union or full from the report filter and reorders the rows to
 * match the caller's UUID order. GridSelectIndexCommand builds the matching single-column command
 * without running it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data.Common;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using Editor.Domain.EditorDB;

///<summary> Class BSeniorTagText. </summary>
namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 记录表-模块 业务
    /// </summary>
    public partial class BSeniorTagText
    {
        #region Public Methods
        /// <summary />
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateBak(MSeniorTagText aSource)
        {
            // Only property assignments happen inside; if a setter throws, the fields already
            // copied keep their new Bak values and the rest do not.
            try
            {
                // A null model is ignored without any log entry.
                if (aSource != null)
                {
                    // Each live value is written into its Bak twin. Call this before the user
                    // edits the model. RestoreBak reads exactly these twenty pairs back, so a
                    // property added here must also be added there or it will not roll back.
                    aSource.TagBak = aSource.Tag;
                    aSource.TitleBak = aSource.Title;
                    aSource.PicImgBak = aSource.PicImg;
                    aSource.DescTextBak = aSource.DescText;
                    aSource.ShowUrlBak = aSource.ShowUrl;
                    aSource.TargetUrlBak = aSource.TargetUrl;
                    aSource.Tag1H1Bak = aSource.Tag1H1;
                    aSource.Text1Bak = aSource.Text1;
                    aSource.ProUrl1Bak = aSource.ProUrl1;
                    aSource.Tag2H1Bak = aSource.Tag2H1;
                    aSource.Text2Bak = aSource.Text2;
                    aSource.ProUrl2Bak = aSource.ProUrl2;
                    aSource.Tag3H1Bak = aSource.Tag3H1;
                    aSource.Text3Bak = aSource.Text3;
                    aSource.ProUrl3Bak = aSource.ProUrl3;
                    aSource.PauseBak = aSource.Pause;
                    aSource.RepeatBak = aSource.Repeat;
                    // This is plain assignment. If the relation properties hold reference-type
                    // collections, the live and Bak properties now point to one instance, so
                    // in-place changes to that collection show through both.
                    aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
                    aSource.AppLibRelationsBak = aSource.AppLibRelations;
                    aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller cannot tell a partial copy
                // from a full one.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary />
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RestoreBak(MSeniorTagText aSource)
        {
            try
            {
                // Null input is a no-op here as well, matching UpdateBak.
                if (aSource != null)
                {
                    // This mirrors UpdateBak: every Bak value overwrites its live property. Called
                    // with no earlier UpdateBak, it writes whatever the Bak properties currently
                    // hold.
                    aSource.Tag = aSource.TagBak;
                    aSource.Title = aSource.TitleBak;
                    aSource.PicImg = aSource.PicImgBak;
                    aSource.DescText = aSource.DescTextBak;
                    aSource.ShowUrl = aSource.ShowUrlBak;
                    aSource.TargetUrl = aSource.TargetUrlBak;
                    aSource.Tag1H1 = aSource.Tag1H1Bak;
                    aSource.Text1 = aSource.Text1Bak;
                    aSource.ProUrl1 = aSource.ProUrl1Bak;
                    aSource.Tag2H1 = aSource.Tag2H1Bak;
                    aSource.Text2 = aSource.Text2Bak;
                    aSource.ProUrl2 = aSource.ProUrl2Bak;
                    aSource.Tag3H1 = aSource.Tag3H1Bak;
                    aSource.Text3 = aSource.Text3Bak;
                    aSource.ProUrl3 = aSource.ProUrl3Bak;
                    aSource.Pause = aSource.PauseBak;
                    aSource.Repeat = aSource.RepeatBak;
                    // Reassigning the relations restores the saved references, not a separate copy
                    // of their contents.
                    aSource.PhoneLibRelations = aSource.PhoneLibRelationsBak;
                    aSource.AppLibRelations = aSource.AppLibRelationsBak;
                    aSource.ImageLibRelations = aSource.ImageLibRelationsBak;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, and the model keeps whichever fields were
                // restored before the failure.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary />
        /// <param name="aKey">数据库连接对象</param>
        /// <param name="aUUIDs"></param>
        /// <param name="aRecordReportFilter"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            // This is created before the try, so every exit, including the catch, returns a list
            // and never null.
            List<object> results = new List<object>();
            try
            {
                // There is nothing to look up, so no query is issued.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return results;
                }
                // This maps each requested UUID to its position in aUUIDs, and the sort below uses
                // it as the key. With duplicates the later position wins: for [7, 3, 7] the map
                // ends as {7:2, 3:1}.
                ConcurrentDictionary<long, int> dicpost = new ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    dicpost[aUUIDs[i]] = i;
                }

                List<MSeniorTagText> datas= new List<MSeniorTagText>();
                // IsShowReport picks the source. False reads the union query without report
                // metrics; true reads the full query limited to the filter's StartDate and
                // EndDate. A null filter throws here, and the catch returns the empty list.
                if (!aRecordReportFilter.IsShowReport)
                {
                    //不显示,合并数据
                    datas = BSeniorTagText.GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    // Both loaders return null on their own errors; that case and an empty result
                    // both fall through to the empty list.
                    datas = BSeniorTagText.GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }

                if (datas != null && datas.Count > 0)
                {
                    // Rows come back in the database's order, and sorting by the stored position
                    // restores the caller's order. Example: aUUIDs [30, 10, 20] gives positions
                    // {30:0, 10:1, 20:2}, so rows read as 10, 20, 30 come out as 30, 10, 20.
                    datas.Sort((x, y) =>
                    {
                        return dicpost[x.UUID].CompareTo(dicpost[y.UUID]);
                    });
                    // The models are added as objects for the grid, keeping the sorted order.
                    foreach (MSeniorTagText item in datas)
                    {
                        results.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            // On success this is the sorted rows; after any exception it is whatever had been
            // added, which is empty, because adding happens only after the sort.
            return results;
        }

        /// <summary>
        /// 获取基础分页查询语句
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aRecordReportFilter"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aIndexColumn"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Data.Common.DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {
                // The command is built on the connection from the DBHelper for aKey.
                DBHelper helper = new DBHelper(aKey);
                DbCommand dbCmd = null;
                // This uses the same branch as GridLoadData, so the index query runs over the same
                // source (union, or full limited by date) as the later data load. Only
                // aIndexColumn is selected, and groups are passed as null.
                if (!aRecordReportFilter.IsShowReport)
                {
                    //不显示,合并数据
                    dbCmd = seniorTagTextDal.GetSelectUnionCommand(helper.Conn, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                }
                else
                {
                    dbCmd = seniorTagTextDal.GetSelectFullCommand(helper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, null, new SqlColumn[] { aIndexColumn });
                }
                // The command is returned unexecuted and is not disposed here, so the caller owns
                // it and has to dispose it.
                return dbCmd;
            }
            catch (Exception error)
            {
                App.Logging.LogContext.GetLogger().Print.Error(error);
                // Any failure, including a null filter, yields null instead of a command, so
                // callers must check before executing.
                return null;
            }
        }

        /// <summary>
        /// 根据条件查询数据集并填充到模型类中
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres">查询条件集合</param>
        /// <param name="aSorts">排序条件集合</param>
        /// <param name="aGroups">分组条件集合</param>
        /// <param name="aColumns">查询指定的列名</param>
        /// <returns>类对象，查询结果为空时返回null</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorTagText> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // When no rows match, the result is an empty list, not null. Null only signals an
                // exception caught below.
                List<MSeniorTagText> result = new List<MSeniorTagText>();
                DBHelper helper = new DBHelper(aKey);
                // This is the plain select command, without the joined or report columns read by
                // the other loaders. The command and reader are disposed when their blocks end,
                // including on exceptions.
                using (System.Data.Common.DbCommand dbCmd = seniorTagTextDal.GetSelectCommand(helper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (System.Data.Common.DbDataReader reader = seniorTagTextDal.ExecuteReader(dbCmd))
                    {
                        // A null reader is treated as no rows.
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorTagText model = new MSeniorTagText();
                                // ReaderToModel fills the model from the requested aColumns, and
                                // SetViewValue runs afterwards on the populated model.
                                ReaderToModel(reader, model, aColumns);
                                model.SetViewValue();
                                result.Add(model);
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception error)
            {
                App.Logging.LogContext.GetLogger().Print.Error(error);
                // Null tells the caller that the query failed, which differs from an empty list
                // meaning no matches.
                return null;
            }
        }
        

        /// <summary>
        /// 根据主键获取数据
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs">主键数组</param>
        /// <param name="aColumns">查询指定的列名</param>
        /// <returns>类对象，查询结果为空时返回null</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorTagText> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // Null or empty input returns an empty list without touching the database.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorTagText>();
                }

                List<SqlWhere> wheres = new List<SqlWhere>();
                // One UUID becomes an equality condition; two or more become a single containment
                // condition over the whole list. Either way the condition is joined with And.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere where = seniorTagTextDal.GetWhereEqual(aConnectionSign: ESqlConnectionSign.And, aMarkerName: nameof(MSeniorTagText.UUID), aMarkerValue: aUUIDs[0]);
                    wheres.Add(where);
                }
                else
                {
                    SqlWhere where = seniorTagTextDal.GetWhereContain(aConnectionSign: ESqlConnectionSign.And, aMarkerName: nameof(MSeniorTagText.UUID), aMarkerValue: aUUIDs);
                    wheres.Add(where);
                }

                // This delegates to the where-based GetList with no sorts or groups, so row order
                // is the database's.
                return BSeniorTagText.GetList(aKey, wheres, null, null, aColumns);
            }
            catch (Exception error)
            {
                App.Logging.LogContext.GetLogger().Print.Error(error);
                return null;
            }
        }

		/// <summary>
        /// 根据主键获取数据
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aID">数据ID</param>
        /// <param name="aColumns">查询指定的列名</param>
        /// <returns>类对象，查询结果为空时返回null</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MSeniorTagText GetModelByID(DBKey aKey, long aID, params SqlColumn[] aColumns)
        {
            try
            {
                // Zero is treated as no ID and returns null without a query.
                if (aID == 0)
                {
                    return null;
                }

                List<SqlWhere> wheres = new List<SqlWhere>();
                // This filters on ID rather than UUID, unlike the list overloads.
                SqlWhere where = seniorTagTextDal.GetWhereEqual(aConnectionSign: ESqlConnectionSign.And, aMarkerName: nameof(MSeniorTagText.ID), aMarkerValue: aID);
                wheres.Add(where);

                List<MSeniorTagText> listResult = BSeniorTagText.GetList(aKey, wheres, null, null, aColumns);
                // Only the first row is returned, and any further matches are dropped. No rows and
                // a failed query both give null.
                if (listResult != null && listResult.Count > 0)
                {
                    return listResult[0];
                }
                return null;
            }
            catch (Exception error)
            {
                App.Logging.LogContext.GetLogger().Print.Error("通过ID账户获取", error);
                return null;
            }
        }

        /// <summary>
        /// 使用配置合并数据
        /// </summary>
        /// <param name="aKey">数据库连接对象</param>
        /// <param name="aWheres">查询条件集合</param>
        /// <param name="aSorts">排序条件集合</param>
        /// <param name="aGroups">分组条件集合</param>
        /// <param name="aColumns">查询指定的列名</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorTagText> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // The reading loop is the same as GetList's but runs against the union command,
                // and six joined columns are read by name after the standard mapping.
                List<MSeniorTagText> result = new List<MSeniorTagText>();

                DBHelper helper = new DBHelper(aKey);
                // This uses the union command instead of the plain select, with the same where,
                // sort and group lists.
                using (System.Data.Common.DbCommand dbCmd = seniorTagTextDal.GetSelectUnionCommand(helper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (System.Data.Common.DbDataReader reader = seniorTagTextDal.ExecuteReader(dbCmd))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorTagText model = new MSeniorTagText();
                                ReaderToModel(reader, model, aColumns);
                                // tmpObjc is reused for each extra column. Each one is read by
                                // name, so the union command must return PName, PPause, GName,
                                // GPause, PPlanOnlineStatus and GGroupOnlineStatus. If one is
                                // missing, the reader throws and the method returns null.
                                object tmpObjc = null;


                                //账户名称
                                tmpObjc = reader["PName"];
                                // A DBNull leaves the model property at the value the constructor
                                // gave it.
                                if (tmpObjc != DBNull.Value)
                                {
                                    model.PName = tmpObjc.ToString();
                                }

                                //账户暂停
                                tmpObjc = reader["PPause"];
                                if (tmpObjc != DBNull.Value)
                                {
                                    // The stored value is converted to short by MyConvert and then
                                    // cast to EPause. A number with no matching enum member is
                                    // still stored as that raw number.
                                    model.PPause = (Domain.CommEnum.EPause)MyConvert.ToShort(tmpObjc);
                                }



                                //分组名称
                                tmpObjc = reader["GName"];
                                if (tmpObjc != DBNull.Value)
                                {
                                    model.GName = tmpObjc.ToString();
                                }

                                //分组暂停
                                tmpObjc = reader["GPause"];
                                if (tmpObjc != DBNull.Value)
                                {
                                    model.GPause = (Domain.CommEnum.EPause)MyConvert.ToShort(tmpObjc);
                                }


                                //账户计划上线状态
                                tmpObjc = reader["PPlanOnlineStatus"];
                                if (tmpObjc != DBNull.Value)
                                {
                                    // Both online-status columns use the same short-then-enum
                                    // conversion, here into EOnlineStatus.
                                    model.PPlanOnlineStatus = (Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(tmpObjc);
                                }

                                //分组投放状态
                                tmpObjc = reader["GGroupOnlineStatus"];
                                if (tmpObjc != DBNull.Value)
                                {
                                    model.GGroupOnlineStatus = (Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(tmpObjc);
                                }
                                

                                // SetViewValue runs only after all fields, including the joined
                                // ones, have been set.
                                model.SetViewValue();
                                result.Add(model);
                            }
                        }
                    }
                }

                return result;
            }
            catch (Exception error)
            {
                App.Logging.LogContext.GetLogger().Print.Error(error);
                // Null signals failure, so callers such as GridLoadData treat it like no data.
                return null;
            }
        }

        /// <summary>
        /// 根据主键获取数据
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs">主键数组</param>
        /// <param name="aColumns">查询指定的列名</param>
        /// <returns>类对象，查询结果为空时返回null</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorTagText> GetListUnion(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // Null or empty input returns an empty list without a query.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorTagText>();
                }

                List<SqlWhere> wheres = new List<SqlWhere>();
                // One UUID gives an equality condition and several give one containment condition,
                // the same rule as the plain GetList overload.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere where = seniorTagTextDal.GetWhereEqual(aConnectionSign: ESqlConnectionSign.And, aMarkerName: nameof(MSeniorTagText.UUID), aMarkerValue: aUUIDs[0]);
                    wheres.Add(where);
                }
                else
                {
                    SqlWhere where = seniorTagTextDal.GetWhereContain(aConnectionSign: ESqlConnectionSign.And, aMarkerName: nameof(MSeniorTagText.UUID), aMarkerValue: aUUIDs);
                    wheres.Add(where);
                }

                // This delegates with no sorts or groups, so rows come back in database order;
                // GridLoadData re-sorts them afterwards.
                return BSeniorTagText.GetListUnion(aKey, wheres, null, null, aColumns);
            }
            catch (Exception error)
            {
                App.Logging.LogContext.GetLogger().Print.Error(error);
                return null;
            }
        }

        /// <summary>
        /// 使用配置合并数据
        /// </summary>
        /// <param name="aKey">数据库连接对象</param>
        /// <param name="aWheres">查询条件集合</param>
        /// <param name="aRecordReportFilter"></param>
        /// <param name="aSorts">排序条件集合</param>
        /// <param name="aGroups">分组条件集合</param>
        /// <param name="aColumns">查询指定的列名</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorTagText> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter,List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                // The loop is the same as the union loader's, plus five report metrics per row.
                List<MSeniorTagText> result = new List<MSeniorTagText>();

                DBHelper helper = new DBHelper(aKey);
                // StartDate and EndDate are taken from the filter and passed to the full command.
                // A null filter throws before any query is run, and the method returns null.
                using (System.Data.Common.DbCommand dbCmd = seniorTagTextDal.GetSelectFullCommand(helper.Conn,aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    using (System.Data.Common.DbDataReader reader = seniorTagTextDal.ExecuteReader(dbCmd))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorTagText model = new MSeniorTagText();
                                ReaderToModel(reader, model, aColumns);
                                object tmpObjc = null;


                                //账户名称
                                tmpObjc = reader["PName"];
                                if (tmpObjc != DBNull.Value)
                                {
                                    model.PName = tmpObjc.ToString();
                                }

                                //账户暂停
                                tmpObjc = reader["PPause"];
                                if (tmpObjc != DBNull.Value)
                                {
                                    model.PPause = (Domain.CommEnum.EPause)MyConvert.ToShort(tmpObjc);
                                }



                                //分组名称
                                tmpObjc = reader["GName"];
                                if (tmpObjc != DBNull.Value)
                                {
                                    model.GName = tmpObjc.ToString();
                                }

                                //分组暂停
                                tmpObjc = reader["GPause"];
                                if (tmpObjc != DBNull.Value)
                                {
                                    model.GPause = (Domain.CommEnum.EPause)MyConvert.ToShort(tmpObjc);
                                }


                                //账户计划上线状态
                                tmpObjc = reader["PPlanOnlineStatus"];
                                if (tmpObjc != DBNull.Value)
                                {
                                    model.PPlanOnlineStatus = (Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(tmpObjc);
                                }

                                //分组投放状态
                                tmpObjc = reader["GGroupOnlineStatus"];
                                if (tmpObjc != DBNull.Value)
                                {
                                    model.GGroupOnlineStatus = (Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(tmpObjc);
                                }



                                tmpObjc = reader["RCtr"];
                                if (tmpObjc != DBNull.Value)
                                {
                                    model.RCtr = MyConvert.ToDouble(tmpObjc);
                                }


                                tmpObjc = reader["RImpression"];
                                if (tmpObjc != DBNull.Value)
                                {
                                    // Impressions and clicks are unboxed with a direct (long)
                                    // cast, so the reader has to return them as boxed Int64
                                    // values. Any other boxed type throws InvalidCastException,
                                    // and the whole call returns null.
                                    model.RImpression = (long)tmpObjc;
                                }

                                tmpObjc = reader["RClick"];
                                if (tmpObjc != DBNull.Value)
                                {
                                    model.RClick = (long)tmpObjc;
                                }

                                tmpObjc = reader["RCpc"];
                                if (tmpObjc != DBNull.Value)
                                {
                                    model.RCpc = MyConvert.ToDouble(tmpObjc);
                                }

                                tmpObjc = reader["RCost"];
                                if (tmpObjc != DBNull.Value)
                                {
                                    model.RCost = MyConvert.ToDouble(tmpObjc);
                                }


                                // SetViewValue runs after the joined columns and metrics have been
                                // set.
                                model.SetViewValue();
                                result.Add(model);
                            }
                        }
                    }
                }

                return result;
            }
            catch (Exception error)
            {
                App.Logging.LogContext.GetLogger().Print.Error(error);
                return null;
            }
        }

        /// <summary>
        /// 根据主键获取数据
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs">主键数组</param>
        /// <param name="aRecordReportFilter"></param>
        /// <param name="aColumns">查询指定的列名</param>
        /// <returns>类对象，查询结果为空时返回null</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorTagText> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {
                // Null or empty input returns an empty list without a query.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorTagText>();
                }

                List<SqlWhere> wheres = new List<SqlWhere>();
                // One UUID gives an equality condition and several give one containment condition,
                // both joined with And.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere where = seniorTagTextDal.GetWhereEqual(aConnectionSign: ESqlConnectionSign.And, aMarkerName: nameof(MSeniorTagText.UUID), aMarkerValue: aUUIDs[0]);
                    wheres.Add(where);
                }
                else
                {
                    SqlWhere where = seniorTagTextDal.GetWhereContain(aConnectionSign: ESqlConnectionSign.And, aMarkerName: nameof(MSeniorTagText.UUID), aMarkerValue: aUUIDs);
                    wheres.Add(where);
                }

                // The filter is passed through unchanged, so its date range applies to this lookup
                // too.
                return BSeniorTagText.GetListFull(aKey, wheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception error)
            {
                App.Logging.LogContext.GetLogger().Print.Error(error);
                return null;
            }
        }

        /// <summary>
        /// 通过数据库连接对象获取DataReader
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres">查询条件集合</param>
        /// <param name="aSorts">排序条件集合</param>
        /// <param name="aGroups">分组条件集合</param>
        /// <param name="aCallback">回调函数，可以通过DataReader直接获取参数</param>
        /// <param name="aColumns">列参数</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                // Only the command is created here; the callback is handed to the GetDataReader
                // overload that takes the command.
                DBHelper helper = new DBHelper(aKey);
                using (System.Data.Common.DbCommand dbCmd = seniorTagTextDal.GetSelectCommand(helper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    // The using block disposes the command as soon as this call returns, so all
                    // use of it has to happen inside the call.
                    GetDataReader(dbCmd, aCallback);
                }
            }
            catch (Exception error)
            {
                // Errors are logged and swallowed, and nothing is returned to tell the caller that
                // the read failed.
                App.Logging.LogContext.GetLogger().Print.Error(error);
            }
        }
        #endregion
    }
}
