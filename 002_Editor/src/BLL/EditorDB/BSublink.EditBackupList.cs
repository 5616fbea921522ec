/*
 * Copies and snapshots field values on sublink models in memory, and loads sublink rows from the
 * database for lists and grids. Edit copies only the properties named in its column list from one
 * model to another. UpdateBak and RestoreBak move seven properties between their live and Bak
 * copies, so a caller can snapshot a model and later roll it back. The query methods build a
 * command through the shared sublinkDal, read each row into a new MSublink with ReaderToModel and
 * SetViewValue, and return the list. The UUID overloads turn a key list into one where clause and
 * defer to the clause-based overloads, while GridLoadData picks the union or report query and then
 * restores the caller's UUID order. Every public method catches its own exceptions and logs them
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data.Common;
using System.Runtime.CompilerServices;

using Pro.Common;
using App.Logging;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

using Editor.DalSQLite;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using Editor.BLL.Factory;


namespace Editor.BLL.EditorDB
{
    public partial class BSublink
    {
        #region 数据编辑

        /// <summary>
        /// 在内存中更新数据至页面
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aValue"></param>
        /// <param name="aValueColumns"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]//禁止内联，跳过内联优化，防止函数调用被优化
        public static void Edit(MSublink aSource, MSublink aValue, params string[] aValueColumns)
        {
            // The copy runs inside try, so a throwing setter is logged and the columns after it
            // are left uncopied rather than the error reaching the caller.
            try
            {
                // If either model is null, nothing is copied and nothing is logged.
                if (aSource != null && aValue != null)
                {
                    // Only the names passed in are copied, in the order given. An empty list
                    // copies nothing, and a repeated name copies the same value again. Example:
                    // Edit(row, edited, "Tag", "Desc") changes only Tag and Desc on row.
                    foreach (string s in aValueColumns)
                    {
                        // The switch on string compares names exactly and case-sensitively, so
                        // "tag" does not match "Tag".
                        switch (s)
                        {
                            // Identity and parent key columns can be copied like any other, so
                            // include them only when the source should take on the value's keys.
                            case "UUID":
                                aSource.UUID = aValue.UUID;
                                break;
                            case "ID":
                                aSource.ID = aValue.ID;
                                break;
                            case "PlanUUID":
                                aSource.PlanUUID = aValue.PlanUUID;
                                break;
                            case "PlanID":
                                aSource.PlanID = aValue.PlanID;
                                break;
                            case "GroupUUID":
                                aSource.GroupUUID = aValue.GroupUUID;
                                break;
                            case "GroupID":
                                aSource.GroupID = aValue.GroupID;
                                break;
                            // The four status columns have no Bak twins, so UpdateBak and
                            // RestoreBak never touch them.
                            case "ConflictsStatus":
                                aSource.ConflictsStatus = aValue.ConflictsStatus;
                                break;
                            case "RepeatStatus":
                                aSource.RepeatStatus = aValue.RepeatStatus;
                                break;
                            case "OnlineStatus":
                                aSource.OnlineStatus = aValue.OnlineStatus;
                                break;
                            case "LocalStatus":
                                aSource.LocalStatus = aValue.LocalStatus;
                                break;
                            case "Tag":
                                aSource.Tag = aValue.Tag;
                                break;
                            // Bak columns can be copied directly, which carries a snapshot from
                            // one model to another as well as the live value.
                            case "TagBak":
                                aSource.TagBak = aValue.TagBak;
                                break;
                            case "DescUrl":
                                aSource.DescUrl = aValue.DescUrl;
                                break;
                            case "DescUrlBak":
                                aSource.DescUrlBak = aValue.DescUrlBak;
                                break;
                            case "Desc":
                                aSource.Desc = aValue.Desc;
                                break;
                            case "DescBak":
                                aSource.DescBak = aValue.DescBak;
                                break;
                            case "Position":
                                aSource.Position = aValue.Position;
                                break;
                            case "PositionBak":
                                aSource.PositionBak = aValue.PositionBak;
                                break;
                            case "DeviceType":
                                aSource.DeviceType = aValue.DeviceType;
                                break;
                            case "DeviceTypeBak":
                                aSource.DeviceTypeBak = aValue.DeviceTypeBak;
                                break;
                            case "Pause":
                                aSource.Pause = aValue.Pause;
                                break;
                            case "PauseBak":
                                aSource.PauseBak = aValue.PauseBak;
                                break;
                            case "Repeat":
                                aSource.Repeat = aValue.Repeat;
                                break;
                            case "RepeatBak":
                                aSource.RepeatBak = aValue.RepeatBak;
                                break;
                            // The two time columns are likewise outside the backup set handled by
                            // UpdateBak and RestoreBak.
                            case "SublinkCreateTime":
                                aSource.SublinkCreateTime = aValue.SublinkCreateTime;
                                break;
                            case "LastUpdateTime":
                                aSource.LastUpdateTime = aValue.LastUpdateTime;
                                break;
                            // An unknown name, such as a misspelt column, falls through here and
                            // is ignored without any log entry.
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 更新备份
        /// </summary>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]//禁止内联，跳过内联优化，防止函数调用被优化
        public static void UpdateBak(MSublink aSource)
        {
            try
            {
                // A null model is ignored.
                if (aSource != null)
                {
                    // Copies each of the seven live fields into its Bak field, so a later
                    // RestoreBak returns the model to exactly this state. Statuses, IDs and times
                    // are not part of the snapshot.
                    aSource.TagBak = aSource.Tag;
                    aSource.DescUrlBak = aSource.DescUrl;
                    aSource.DescBak = aSource.Desc;
                    aSource.PositionBak = aSource.Position;
                    aSource.DeviceTypeBak = aSource.DeviceType;
                    aSource.PauseBak = aSource.Pause;
                    aSource.RepeatBak = aSource.Repeat;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 恢复备份
        /// </summary>
        /// <param name="aSource"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]//禁止内联，跳过内联优化，防止函数调用被优化
        public static void RestoreBak(MSublink aSource)
        {
            try
            {
                if (aSource != null)
                {
                    // Mirror of UpdateBak: each live field takes back its Bak value, discarding
                    // in-memory changes to these seven fields. If UpdateBak was never called, the
                    // live fields take whatever the Bak fields were last set to.
                    aSource.Tag = aSource.TagBak;
                    aSource.DescUrl = aSource.DescUrlBak;
                    aSource.Desc = aSource.DescBak;
                    aSource.Position = aSource.PositionBak;
                    aSource.DeviceType = aSource.DeviceTypeBak;
                    aSource.Pause = aSource.PauseBak;
                    aSource.Repeat = aSource.RepeatBak;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion

        #region 网格

        /// <summary>
        /// 网格加载数据
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <param name="aRecordReportFilter"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]//禁止内联，跳过内联优化，防止函数调用被优化
        public static List<object> GridLoadData(DBKey aKey, List<Int64> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            // The list is created before the try, so the caller always gets a non-null list. It is
            // empty on no input, no rows or any exception.
            List<object> result = new List<object>();
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return result;
                }

                // Maps each UUID to its position in aUUIDs, so rows that come back in database
                // order can be put back in the caller's order. With a repeated UUID the later
                // position wins: for [7, 3, 7] the map holds 7→2 and 3→1, so the row for 3 sorts
                // before the row for 7.
                ConcurrentDictionary<Int64, int> dicpost = new ConcurrentDictionary<Int64, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    dicpost[aUUIDs[i]] = i;
                }

                List<MSublink> tmpList = new List<MSublink>();

                // Without the report view, rows come from the union query. Otherwise GetListFull
                // is also given the report filter. Both receive the UUID list and the requested
                // columns.
                if (!aRecordReportFilter.IsShowReport)
                {
                    tmpList = GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    tmpList = GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }

                // A null list from a failed query is treated like an empty one, leaving result
                // empty.
                if (tmpList != null && tmpList.Count > 0)
                {
                    // Orders rows by their UUID's index in aUUIDs. Example: aUUIDs [30, 10, 20]
                    // gives 30→0, 10→1, 20→2, so rows read as 10, 20, 30 come out as 30, 10, 20. A
                    // row whose UUID is not in the map makes the lookup throw. The catch below
                    // then logs it, and result is returned still empty, because rows are only
                    // added after sorting.
                    tmpList.Sort((aSource, aValue) =>
                    {
                        int itmp = dicpost[aSource.UUID].CompareTo(dicpost[aValue.UUID]);
                        if (itmp == 0)
                        {
                            return dicpost[aSource.UUID].CompareTo(dicpost[aValue.UUID]);
                        }
                        return itmp;
                    });

                    // Rows are added to a List<object> for the grid, keeping the sorted order.
                    foreach (MSublink m in tmpList)
                    {
                        result.Add(m);
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }

            return result;
        }

        /// <summary>
        /// 选择表格索引命令
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aRecordReportFilter"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aIndexColumn"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]//禁止内联，跳过内联优化，防止函数调用被优化
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {
                // The helper supplies the connection for the database chosen by aKey. The command
                // is built on that connection but not run here.
                DBHelper mHelper = new DBHelper(aKey);

                DbCommand mCommand = null;
                // Uses the same IsShowReport test as GridLoadData, so for a given filter both
                // choose the union or the report query alike. The report branch passes the
                // filter's start date, end date and device type straight to the DAL.
                if (!aRecordReportFilter.IsShowReport)
                {
                    // Null is passed for grouping, and aIndexColumn takes the place that the
                    // column list has in the other calls.
                    mCommand = sublinkDal.GetSelectUnionCommand(mHelper.Conn, aWheres, aSorts, null, aIndexColumn);
                }
                else
                {
                    mCommand = sublinkDal.GetSelectFullCommand(mHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aRecordReportFilter.DeviceType, aWheres, aSorts, null, aIndexColumn);
                }

                // The command is returned without being disposed; the caller owns it and must
                // dispose it after running it.
                return mCommand;

            }
            catch (Exception ex)
            {
                // On failure null is returned, so callers must check for it before executing the
                // command.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        #endregion

        #region 查询

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]//禁止内联，跳过内联优化，防止函数调用被优化
        public static List<MSublink> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper mHelper = new DBHelper(aKey);

                List<MSublink> mResultList = new List<MSublink>();
                // The using blocks dispose both the command and the reader before the list is
                // returned, so every row is turned into a model first.
                using (DbCommand mCommand = sublinkDal.GetSelectCommand(mHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader mReader = sublinkDal.ExecuteReader(mCommand))
                    {
                        // A null reader from the DAL yields an empty list, not null.
                        if (mReader != null)
                        {
                            while (mReader.Read())
                            {
                                MSublink m = new MSublink();
                                // Each row becomes a new model: ReaderToModel copies values
                                // according to aColumns, and SetViewValue is called before the
                                // model is added.
                                ReaderToModel(mReader, m, aColumns);
                                m.SetViewValue();
                                mResultList.Add(m);
                            }
                        }
                    }
                }

                return mResultList;
            }
            catch (Exception ex)
            {
                // A failure returns null, unlike the empty-input and no-row cases, so callers have
                // to tell the two apart.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]//禁止内联，跳过内联优化，防止函数调用被优化
        public static List<MSublink> GetList(DBKey aKey, List<Int64> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // No keys means no query at all, and an empty list rather than null.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSublink>();
                }

                List<SqlWhere> mWheres = new List<SqlWhere>();
                // One key uses an equality clause and several keys use one contain clause on the
                // UUID column, so either way the filter is a single AND condition.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere mwhere = sublinkDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_Sublink.UUID), aUUIDs[0]);
                    mWheres.Add(mwhere);
                }
                else
                {
                    SqlWhere mwhere = sublinkDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Sublink.UUID), aUUIDs);
                    mWheres.Add(mwhere);
                }

                // No sort or grouping is requested, so row order is left to the database.
                return GetList(aKey, mWheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        #endregion

        #region 查询 最近Full与Difference的并集数据

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aWheres"></param>
        /// <param name="aSorts"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]//禁止内联，跳过内联优化，防止函数调用被优化
        public static List<MSublink> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper mHelper = new DBHelper(aKey);

                List<MSublink> mResultList = new List<MSublink>();
                // The union command is the one that supplies the extra joined columns read below.
                using (DbCommand mCommand = sublinkDal.GetSelectUnionCommand(mHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader mReader = sublinkDal.ExecuteReader(mCommand))
                    {
                        if (mReader != null)
                        {
                            while (mReader.Read())
                            {
                                MSublink m = new MSublink();

                                // ReaderToModel fills the model according to aColumns before the
                                // joined fields are added on top.
                                ReaderToModel(mReader, m, aColumns);
                                //因为联合了多个表，所以需要重新给下列属性赋值！
                                object oread = null;
                                // Each joined column is read by name whatever aColumns holds. A
                                // DBNull value leaves the model's default in place.
                                oread = mReader["PName"];
                                if (oread != System.DBNull.Value)
                                {
                                    m.PName = oread.ToString();
                                }
                                oread = mReader["PPause"];
                                if (oread != System.DBNull.Value)
                                {
                                    // The value goes through MyConvert.ToShort and is then cast to
                                    // the enum. A stored number outside the enum's defined values
                                    // is therefore kept as an undefined enum value rather than
                                    // rejected.
                                    m.PPause = (EPause)MyConvert.ToShort(oread);
                                }
                                oread = mReader["GName"];
                                if (oread != System.DBNull.Value)
                                {
                                    m.GName = oread.ToString();
                                }
                                oread = mReader["GPause"];
                                if (oread != System.DBNull.Value)
                                {
                                    m.GPause = (EPause)MyConvert.ToShort(oread);
                                }
                                oread = mReader["PPlanOnlineStatus"];
                                if (oread != System.DBNull.Value)
                                {
                                    m.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(oread);
                                }
                                oread = mReader["GGroupOnlineStatus"];
                                if (oread != System.DBNull.Value)
                                {
                                    m.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(oread);
                                }

                                // SetViewValue runs after the joined fields are set, so it sees
                                // them as well as the columns read by ReaderToModel.
                                m.SetViewValue();

                                mResultList.Add(m);
                            }
                        }
                    }
                }

                return mResultList;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // As with GetList, a failure returns null while empty input or no rows return an
                // empty list.
                return null;
            }
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]//禁止内联，跳过内联优化，防止函数调用被优化
        public static List<MSublink> GetListUnion(DBKey aKey, List<Int64> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // No keys means no query at all, and an empty list rather than null.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSublink>();
                }

                List<SqlWhere> mWheres = new List<SqlWhere>();
                // One key uses an equality clause and several keys use one contain clause,
                // matching the plain GetList overload.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere mwhere = sublinkDal.GetWhereEqual(ESqlConnectionSign.And, nameof(JW_Sublink.UUID), aUUIDs[0]);
                    mWheres.Add(mwhere);
                }
                else
                {
                    SqlWhere mwhere = sublinkDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_Sublink.UUID), aUUIDs);
                    mWheres.Add(mwhere);
                }

                // No sort is requested, so row order is left to the database. GridLoadData, which
                // calls this overload, reorders the rows by aUUIDs afterwards.
                return GetListUnion(aKey, mWheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Null here marks a failure. GridLoadData treats it like an empty result.
                return null;
            }
        }
        #endregion
    }
}
