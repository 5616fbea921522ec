/*
 * Copies a card's editable fields into their Bak counterparts and back, which gives callers a
 * snapshot they can return to. It also loads card records from the database into
 * MSeniorGoodsCardSubChain models, either with a plain select or with a union select that also
 * fills the P/G name, pause and online-status fields. For the grid, GridLoadData goes through
 * GetListUnion or GetListFull and reorders the rows to match the caller's UUID list, while
 * GridSelectIndexCommand only builds the matching index query. Every method catches and logs its
 * exceptions instead of throwing, and signals failure by returning null or an empty list.
 */
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.Domain.SQL.Model;
using Editor.Domain.Common.Report;
using Editor.Domain.SQL.Enum;
using System.Collections.Concurrent;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSubChain
    {
        /// <summary>
        ///  把原对象的值写入备份属性中
        /// </summary>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(MSeniorGoodsCardSubChain aSource)
        {
            // Exceptions are logged and swallowed, so if a property setter throws partway through,
            // the fields before it already hold their new Bak values and the rest keep their old
            // ones.
            try
            {
                // A null model is ignored silently, so no snapshot is taken.
                if (aSource == null)
                {
                    return;
                }
                // Each field copied here has a matching line in RestoreBak; a field added to one
                // method without the other will not survive a backup-and-restore round trip.
                aSource.TagBak = aSource.Tag;
                aSource.TitleBak = aSource.Title;
                aSource.ShowUrlBak = aSource.ShowUrl;
                aSource.TargetUrlBak = aSource.TargetUrl;
                aSource.ProTitle1Bak = aSource.ProTitle1;
                aSource.ProH11Bak = aSource.ProH11;
                aSource.ProText11Bak = aSource.ProText11;
                aSource.ProH12Bak = aSource.ProH12;
                aSource.ProText12Bak = aSource.ProText12;
                aSource.ProPrice1Bak = aSource.ProPrice1;
                aSource.ProUrl1Bak = aSource.ProUrl1;
                aSource.ProPicImg1Bak = aSource.ProPicImg1;
                aSource.ProTitle2Bak = aSource.ProTitle2;
                aSource.ProH21Bak = aSource.ProH21;
                aSource.ProText21Bak = aSource.ProText21;
                aSource.ProH22Bak = aSource.ProH22;
                aSource.ProText22Bak = aSource.ProText22;
                aSource.ProPrice2Bak = aSource.ProPrice2;
                aSource.ProUrl2Bak = aSource.ProUrl2;
                aSource.ProPicImg2Bak = aSource.ProPicImg2;
                aSource.PauseBak = aSource.Pause;
                aSource.RepeatBak = aSource.Repeat;
                aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
                aSource.AppLibRelationsBak = aSource.AppLibRelations;
                aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        ///  从备份属性中把原来的值写功能原对象中
        /// </summary>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreBak(MSeniorGoodsCardSubChain aSource)
        {
            try
            {
                // RestoreBak only brings back what the last UpdateBak call stored; on a model that
                // was never backed up, it writes whatever the Bak properties currently hold.
                if (aSource == null)
                {
                    return;
                }
                // Fields are copied in the same order as UpdateBak, the reverse direction of that
                // assignment list.
                aSource.Tag = aSource.TagBak;
                aSource.Title = aSource.TitleBak;
                aSource.ShowUrl = aSource.ShowUrlBak;
                aSource.TargetUrl = aSource.TargetUrlBak;
                aSource.ProTitle1 = aSource.ProTitle1Bak;
                aSource.ProH11 = aSource.ProH11Bak;
                aSource.ProText11 = aSource.ProText11Bak;
                aSource.ProH12 = aSource.ProH12Bak;
                aSource.ProText12 = aSource.ProText12Bak;
                aSource.ProPrice1 = aSource.ProPrice1Bak;
                aSource.ProUrl1 = aSource.ProUrl1Bak;
                aSource.ProPicImg1 = aSource.ProPicImg1Bak;
                aSource.ProTitle2 = aSource.ProTitle2Bak;
                aSource.ProH21 = aSource.ProH21Bak;
                aSource.ProText21 = aSource.ProText21Bak;
                aSource.ProH22 = aSource.ProH22Bak;
                aSource.ProText22 = aSource.ProText22Bak;
                aSource.ProPrice2 = aSource.ProPrice2Bak;
                aSource.ProUrl2 = aSource.ProUrl2Bak;
                aSource.ProPicImg2 = aSource.ProPicImg2Bak;
                aSource.Pause = aSource.PauseBak;
                aSource.Repeat = aSource.RepeatBak;
                aSource.PhoneLibRelations = aSource.PhoneLibRelationsBak;
                aSource.AppLibRelations = aSource.AppLibRelationsBak;
                aSource.ImageLibRelations = aSource.ImageLibRelationsBak;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// grid表格数据源,绑定数据用
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            // The list is created outside the try so the grid always gets a non-null list; it is
            // empty when the UUID list is empty or loading fails.
            List<object> result = new List<object>();
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return result;
                }
                //record引用字典
                ConcurrentDictionary<long, int> dicpost = new ConcurrentDictionary<long, int>();
                // Maps each UUID to its position in the caller's list; with a duplicate, the later
                // index wins, so [7,3,7] gives 7→2 and 3→1.
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    dicpost[aUUIDs[i]] = i;
                }
                List<MSeniorGoodsCardSubChain> list = new List<MSeniorGoodsCardSubChain>();
                // A null filter throws here and is caught, and an empty list is returned; the UUID
                // check above runs first, so empty input never reaches this point.
                if (aRecordReportFilter.IsShowReport == false)
                {
                    // Resolves to the GetListUnion overload that takes a UUID list, so the rows
                    // also carry the P/G fields read in the union loop.
                    list = GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    list = GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }
                //改变返回数据结果集的默认排序
                if (list != null && list.Count > 0)
                {
                    // Reorders the database rows into the caller's order: for UUIDs [30,10,20],
                    // rows returned as 10,20,30 become 30,10,20. If a row's UUID is not a key in
                    // dicpost, the comparison throws; the exception is caught and the result stays
                    // empty.
                    list.Sort((x, y) =>
                    {
                        return dicpost[x.UUID].CompareTo(dicpost[y.UUID]);
                    });
                    // Models are added as object because the grid binds to a List<object>.
                    foreach (var item in list)
                    {
                        result.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return result;
        }

        /// <summary>
        /// 撤退的时候，先按照主窗口的查询条件，查询调整后的索引，数据集是在操作前的
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter,
            List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {
                // The helper's connection is passed to the command builder; the command is
                // returned without being executed, so running and disposing it is the caller's
                // job.
                Editor.BLL.Factory.DBHelper dbh = new Editor.BLL.Factory.DBHelper(aKey);
                //查询索引需要先合并联合索引表，实现联想撤销
                DbCommand result = null;
                // Uses the same report/non-report split as GridLoadData, so the index query reads
                // the same source as the rows the grid shows.
                if (aRecordReportFilter.IsShowReport == false)
                {
                    // Groups are passed as null and only the index column is selected; the report
                    // branch also adds the filter's start and end dates.
                    result = iDal.GetSelectUnionCommand(dbh.Conn, aWheres, aSorts, null, aIndexColumn);
                }
                else
                {
                    result = iDal.GetSelectFullCommand(dbh.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, null, aIndexColumn);
                }
                return result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            // Null is returned on any exception, including a null filter.
            return null;
        }

        /// <summary>
        /// 获取所有数据集，用于动态排序的数据源
        /// </summary>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorGoodsCardSubChain> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorGoodsCardSubChain> result = new List<MSeniorGoodsCardSubChain>();
                Editor.BLL.Factory.DBHelper dbh = new Editor.BLL.Factory.DBHelper(aKey);
                // The using blocks dispose the reader and the command even when reading a row
                // throws.
                using (DbCommand command = iDal.GetSelectCommand(dbh.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = iDal.ExecuteReader(command))
                    {
                        // A null reader gives an empty list instead of null.
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorGoodsCardSubChain item = new MSeniorGoodsCardSubChain();
                                // Only the requested columns are copied into the model;
                                // SetViewValue then runs on the filled model, so it sees the
                                // loaded values.
                                ReaderToModel(reader, item, aColumns);
                                item.SetViewValue();
                                result.Add(item);
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            // Null here means failure, which callers can tell apart from an empty result.
            return null;
        }

        /// <summary>
        /// 获取指定数据集,用于ApiOutput列表筛选使用导出,接口功能
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorGoodsCardSubChain> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // A null or empty UUID list returns an empty list without querying the database.
                if (aUUIDs == null)
                {
                    return new List<MSeniorGoodsCardSubChain>();
                }
                if (aUUIDs.Count == 0)
                {
                    return new List<MSeniorGoodsCardSubChain>();
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                // One UUID uses an equality condition and several use a contain condition; both go
                // on the column named by LanguageHelper.GetChnEngValue(42344).
                if (aUUIDs.Count == 1)
                {
                    SqlWhere UUIDWhere = iDal.GetWhereEqual(ESqlConnectionSign.And, LanguageHelper.GetChnEngValue(42344), aUUIDs[0]);
                    wheres.Add(UUIDWhere);
                }
                else
                {
                    SqlWhere UUIDWhere = iDal.GetWhereContain(ESqlConnectionSign.And, LanguageHelper.GetChnEngValue(42344), aUUIDs);
                    wheres.Add(UUIDWhere);
                }
                // Sorts and groups are null, so the rows come back in the order the database
                // returns them, which is why GridLoadData reorders them.
                return BSeniorGoodsCardSubChain.GetList(aKey, wheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// 获取主键对象
        /// </summary>
        /// <param name="aId"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorGoodsCardSubChain GetModelByID(DBKey aKey, long aID, params SqlColumn[] aColumns)
        {
            try
            {
                // Zero is treated as "no record" and returns null without a query; any other
                // value, including a negative one, is queried.
                if (aID == 0)
                {
                    return null;
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                // The column key here (117902) differs from the one the UUID-list overloads use
                // (42344).
                SqlWhere UUIDWhere = iDal.GetWhereEqual(ESqlConnectionSign.And, LanguageHelper.GetChnEngValue(117902), aID);
                wheres.Add(UUIDWhere);
                List<MSeniorGoodsCardSubChain> list = BSeniorGoodsCardSubChain.GetList(aKey, wheres, null, null, aColumns);
                if (list != null && list.Count > 0)
                {
                    // When several rows match, only the first row the reader returned is used.
                    return list[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this one logs a localized message together with the
                // exception.
                App.Logging.LogContext.GetLogger().Print.Error(LanguageHelper.GetChnEngValue(190818), ex);
            }
            return null;
        }

        /// <summary>
        /// 获取所有数据集
        /// </summary>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aGroups"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorGoodsCardSubChain> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorGoodsCardSubChain> result = new List<MSeniorGoodsCardSubChain>();
                Editor.BLL.Factory.DBHelper dbh = new Editor.BLL.Factory.DBHelper(aKey);
                // The union command yields extra columns beyond aColumns; the loop below reads
                // them by name.
                using (DbCommand command = iDal.GetSelectUnionCommand(dbh.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader reader = iDal.ExecuteReader(command))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                MSeniorGoodsCardSubChain item = new MSeniorGoodsCardSubChain();
                                ReaderToModel(reader, item, aColumns);
                                object val = null;
                                // Reading a column the command did not return throws, and then the
                                // whole call returns null; a DBNull value leaves the model's
                                // default in place.
                                val = reader[LanguageHelper.GetChnEngValue(116294)];
                                if (val != DBNull.Value)
                                {
                                    item.PName = val.ToString();
                                }
                                val = reader[LanguageHelper.GetChnEngValue(190846)];
                                if (val != DBNull.Value)
                                {
                                    // MyConvert.ToShort converts the value and the cast turns it
                                    // into the enum; C# does not check that the number is a
                                    // defined member.
                                    item.PPause = (Domain.CommEnum.EPause)MyConvert.ToShort(val);
                                }
                                val = reader[LanguageHelper.GetChnEngValue(116280)];
                                if (val != DBNull.Value)
                                {
                                    item.GName = val.ToString();
                                }
                                val = reader[LanguageHelper.GetChnEngValue(190862)];
                                if (val != DBNull.Value)
                                {
                                    item.GPause = (Domain.CommEnum.EPause)MyConvert.ToShort(val);
                                }
                                val = reader[LanguageHelper.GetChnEngValue(172966)];
                                if (val != DBNull.Value)
                                {
                                    // The plan and group online statuses are read the same way as
                                    // the pause flags: converted to short, then cast to
                                    // EOnlineStatus.
                                    item.PPlanOnlineStatus = (Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(val);
                                }
                                val = reader[LanguageHelper.GetChnEngValue(173050)];
                                if (val != DBNull.Value)
                                {
                                    item.GGroupOnlineStatus = (Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(val);
                                }
                                // SetViewValue runs after the extra P/G fields are set, so it can
                                // use them.
                                item.SetViewValue();
                                result.Add(item);
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            // Null signals failure, just as in GetList.
            return null;
        }

        /// <summary>
        /// 获取指定数据集,用于ApiOutput列表筛选使用导出,接口功能
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorGoodsCardSubChain> GetListUnion(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // Empty input is handled as in the matching GetList overload, returning an empty
                // list without a query.
                if (aUUIDs == null)
                {
                    return new List<MSeniorGoodsCardSubChain>();
                }
                if (aUUIDs.Count == 0)
                {
                    return new List<MSeniorGoodsCardSubChain>();
                }
                List<SqlWhere> wheres = new List<SqlWhere>();
                // The same equality-or-contain choice as in GetList is made here, on the column
                // named by LanguageHelper.GetChnEngValue(42344).
                if (aUUIDs.Count == 1)
                {
                    SqlWhere UUIDWhere = iDal.GetWhereEqual(ESqlConnectionSign.And, LanguageHelper.GetChnEngValue(42344), aUUIDs[0]);
                    wheres.Add(UUIDWhere);
                }
                else
                {
                    SqlWhere UUIDWhere = iDal.GetWhereContain(ESqlConnectionSign.And, LanguageHelper.GetChnEngValue(42344), aUUIDs);
                    wheres.Add(UUIDWhere);
                }
                // The same UUID condition goes through the union query, so the rows carry the P/G
                // name, pause and status values that GetList does not fill.
                return BSeniorGoodsCardSubChain.GetListUnion(aKey, wheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return null;
        }


    }
}
