/*
 * Reads short-link rows into MPCShortSublinks models and snapshots or rolls back a model's
 * editable fields. UpdateBak and RestoreBak are a pair: the first copies Tag, Pause, Repeat and
 * the ten Text/Url pairs into their Bak fields, and the second copies them back. The list loaders
 * come in three variants on the pcShortSublinksDal query builders: plain select, a union query
 * that adds plan and group name, pause and online-status columns, and a full query that also adds
 * report figures for a date range and device type. Each UUID overload turns the ID list into a
 * where clause and calls its where-based twin. GridLoadData picks the union or full variant by the
 * report filter and puts the rows back into the caller's ID order.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 表名：PCShortSublinks
    /// 表说明：计划短链
    /// </summary>
    public partial class BPCShortSublinks
    {
        #region 业务代码

        /// <summary>
        /// 数据更新备份
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(MPCShortSublinks aSource)
        {
            try
            {
                // Does nothing for a null model. It should be called before an edit so that
                // RestoreBak has a snapshot to return to. Only the fields assigned below get a
                // backup; UUID, the joined plan/group values and the report figures are not
                // touched.
                if (aSource != null)
                {
                    aSource.TagBak   = aSource.Tag;
                    aSource.PauseBak = aSource.Pause;
                    aSource.RepeatBak = aSource.Repeat;
                
                    // Every numbered text and URL slot from 1 to 10 is backed up. A new slot added
                    // to the model needs a matching line here and in RestoreBak, or a rollback
                    // will leave it at its edited value.
                    aSource.Text1Bak = aSource.Text1;
                    aSource.Url1Bak  = aSource.Url1;
                
                    aSource.Text2Bak = aSource.Text2;
                    aSource.Url2Bak  = aSource.Url2;
                
                    aSource.Text3Bak = aSource.Text3;
                    aSource.Url3Bak  = aSource.Url3;
                
                    aSource.Text4Bak = aSource.Text4;
                    aSource.Url4Bak  = aSource.Url4;
                
                    aSource.Text5Bak = aSource.Text5;
                    aSource.Url5Bak  = aSource.Url5;
                
                    aSource.Text6Bak = aSource.Text6;
                    aSource.Url6Bak  = aSource.Url6;
                
                    aSource.Text7Bak = aSource.Text7;
                    aSource.Url7Bak  = aSource.Url7;
                
                    aSource.Text8Bak = aSource.Text8;
                    aSource.Url8Bak  = aSource.Url8;
                
                    aSource.Text9Bak = aSource.Text9;
                    aSource.Url9Bak  = aSource.Url9;
                
                    aSource.Text10Bak = aSource.Text10;
                    aSource.Url10Bak  = aSource.Url10;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged. The caller gets no signal, and the snapshot may be
                // partly written.
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 数据更新回退
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreBak(MPCShortSublinks aSource)
        {
            try
            {
                // This mirrors UpdateBak field for field. If no snapshot was taken, the Bak fields
                // keep whatever they held before, so those values are written back over the
                // current ones.
                if (aSource != null)
                {
                    aSource.Tag    = aSource.TagBak;
                    aSource.Pause  = aSource.PauseBak;
                    aSource.Repeat = aSource.RepeatBak;

                    aSource.Text1 = aSource.Text1Bak;
                    aSource.Url1  = aSource.Url1Bak;

                    aSource.Text2 = aSource.Text2Bak;
                    aSource.Url2  = aSource.Url2Bak;

                    aSource.Text3 = aSource.Text3Bak;
                    aSource.Url3  = aSource.Url3Bak;

                    aSource.Text4 = aSource.Text4Bak;
                    aSource.Url4  = aSource.Url4Bak;

                    aSource.Text5 = aSource.Text5Bak;
                    aSource.Url5  = aSource.Url5Bak;

                    aSource.Text6 = aSource.Text6Bak;
                    aSource.Url6  = aSource.Url6Bak;

                    aSource.Text7 = aSource.Text7Bak;
                    aSource.Url7  = aSource.Url7Bak;

                    aSource.Text8 = aSource.Text8Bak;
                    aSource.Url8  = aSource.Url8Bak;

                    aSource.Text9 = aSource.Text9Bak;
                    aSource.Url9  = aSource.Url9Bak;

                    aSource.Text10 = aSource.Text10Bak;
                    aSource.Url10  = aSource.Url10Bak;
                }
            }
            catch (Exception ex)
            {
                // As in UpdateBak, a failure is logged and swallowed, and fields assigned before
                // the error stay restored.
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        #region GetList

        /// <summary>
        /// Grid 加载数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<object> GridLoadData(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            List<object> mList = new List<object>();

            try
            {
                // A null or empty ID list returns an empty list without touching the database.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return mList;
                }

                // Maps each UUID to its position in the caller's list so the database rows can be
                // reordered. For aUUIDs [30, 10, 20] this gives {30:0, 10:1, 20:2}. If an ID
                // appears twice, its later position overwrites the earlier one.
                var dicpost = new System.Collections.Concurrent.ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    dicpost[aUUIDs[i]] = i;
                }

                List<MPCShortSublinks> mAll = new List<MPCShortSublinks>();
                // When the report is hidden, the lighter union query is used. Otherwise the full
                // query runs with the filter's StartDate, EndDate and DeviceType. A null filter
                // throws here and ends up in the catch with an empty list.
                if (!aRecordReportFilter.IsShowReport)
                {
                    mAll = GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    mAll = GetListFull(aKey, aUUIDs, aRecordReportFilter, aColumns);
                }

                // The loaders return null on their own errors, so this check turns that case into
                // an empty result instead of a crash.
                if (mAll != null && mAll.Count > 0)
                {
                    // Sorts by caller position. Rows 10, 20, 30 with the map above get keys 1, 2,
                    // 0 and come out as 30, 10, 20. The subtraction cannot overflow because both
                    // keys lie between 0 and Count-1. A row whose UUID is missing from the map
                    // makes the lookup throw, and the list stays empty because rows are added only
                    // after sorting.
                    mAll.Sort(delegate (MPCShortSublinks a, MPCShortSublinks b) { return dicpost[a.UUID] - dicpost[b.UUID]; });

                    foreach (MPCShortSublinks mModel in mAll)
                    {
                        mList.Add(mModel);
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other loaders, this returns the list built so far (empty in every
                // shown failure path) and never null.
                LogContext.GetLogger().Print.Error(ex);
            }

            return mList;
        }

        /// <summary>
        /// GridSelectIndexCommand
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<Editor.Domain.SQL.Model.SqlWhere> aWheres, List<Editor.Domain.SQL.Model.SqlSort> aSorts, Editor.Domain.SQL.Model.SqlColumn aIndexColumn)
        {
            try
            {
                // Only builds the command and does not run it. The same union/full choice as
                // GridLoadData applies, with null groups and aIndexColumn as the single selected
                // column.
                DBHelper mTemp = new DBHelper(aKey);

                DbCommand mCommand = null;
                if (!aRecordReportFilter.IsShowReport)
                {
                    mCommand = pcShortSublinksDal.GetSelectUnionCommand(mTemp.Conn, aWheres, aSorts, null, aIndexColumn);
                }
                else
                {
                    mCommand = pcShortSublinksDal.GetSelectFullCommand(mTemp.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aRecordReportFilter.DeviceType, aWheres, aSorts, null, aIndexColumn);
                }

                // The returned command is not disposed here, so the caller owns it and must
                // dispose it. On any exception, including a null filter, null is returned instead.
                return mCommand;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获得MPCShortSublinks列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MPCShortSublinks> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MPCShortSublinks> mEntitys = new List<MPCShortSublinks>();

                // The command takes its connection from a DBHelper built from aKey.
                DBHelper mTemp = new DBHelper(aKey);
                // The using blocks dispose the reader first and then the command, so rows must be
                // fully read inside this loop.
                using (DbCommand mCommand = pcShortSublinksDal.GetSelectCommand(mTemp.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader mReader = pcShortSublinksDal.ExecuteReader(mCommand))
                    {
                        // A null reader yields an empty list, not null.
                        if (mReader != null)
                        {
                            while (mReader.Read())
                            {
                                MPCShortSublinks model = new MPCShortSublinks();

                                // Fills only the requested aColumns from the current row. Fields
                                // outside that set keep the defaults of a new model.
                                ReaderToModel(mReader, model, aColumns);

                                // Runs only after every field of the row has been assigned, so it
                                // sees the whole row.
                                model.SetViewValue();

                                mEntitys.Add(model);
                            }
                        }
                    }
                }

                return mEntitys;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                // Any exception discards the rows read so far and returns null. Callers must tell
                // null (error) apart from an empty list (no matches).
                return null;
            }
        }

        /// <summary>
        /// 获得MPCShortSublinks列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MPCShortSublinks> GetList(DBKey aKey, List<long> aUUIDs, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                // Empty or null input returns an empty list, not null, and no query is sent.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MPCShortSublinks>();
                }

                List<SqlWhere> mSqlWheres = new List<SqlWhere>();

                // A single ID becomes an equality condition and several IDs a contain condition,
                // both on the UUID column and joined with And.
                if (aUUIDs.Count == 1)
                {
                    SqlWhere mSqlWhere = pcShortSublinksDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, aUUIDs[0]);
                    mSqlWheres.Add(mSqlWhere);
                }
                else
                {
                    SqlWhere mSqlWhere = pcShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, aUUIDs);
                    mSqlWheres.Add(mSqlWhere);
                }

                // No sort or grouping is passed, so row order is whatever the database returns.
                return GetList(aKey, mSqlWheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获得MPCShortSublinks列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MPCShortSublinks> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MPCShortSublinks> mEntitys = new List<MPCShortSublinks>();

                DBHelper mTemp = new DBHelper(aKey);
                // Same read loop as GetList, but the union command must also return the plan and
                // group columns read by name below.
                using (DbCommand mCommand = pcShortSublinksDal.GetSelectUnionCommand(mTemp.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader mReader = pcShortSublinksDal.ExecuteReader(mCommand))
                    {
                        if (mReader != null)
                        {
                            while (mReader.Read())
                            {
                                MPCShortSublinks model = new MPCShortSublinks();

                                ReaderToModel(mReader, model, aColumns);

                                object mValue = null;

                                // Each extra column is looked up by the model property's name. A
                                // DBNull value is skipped, leaving the property at its default.
                                mValue = mReader[nameof(MPCShortSublinks.PName)];
                                if(mValue != DBNull.Value)
                                {
                                    model.PName = mValue.ToString();
                                }

                                mValue = mReader[nameof(MPCShortSublinks.PPause)];
                                if(mValue != DBNull.Value)
                                {
                                    // Pause and online-status values are turned into a short by
                                    // MyConvert and then cast to their enum. A number with no
                                    // matching enum member is still stored as that number.
                                    model.PPause = (Editor.Domain.CommEnum.EPause)MyConvert.ToShort(mValue);
                                }

                                mValue = mReader[nameof(MPCShortSublinks.GName)];
                                if(mValue != DBNull.Value)
                                {
                                    model.GName = mValue.ToString();
                                }

                                mValue = mReader[nameof(MPCShortSublinks.GPause)];
                                if(mValue != DBNull.Value)
                                {
                                    model.GPause = (Editor.Domain.CommEnum.EPause)MyConvert.ToShort(mValue);
                                }

                                mValue = mReader[nameof(MPCShortSublinks.PPlanOnlineStatus)];
                                if(mValue != DBNull.Value)
                                {
                                    model.PPlanOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(mValue);
                                }

                                mValue = mReader[nameof(MPCShortSublinks.GGroupOnlineStatus)];
                                if(mValue != DBNull.Value)
                                {
                                    model.GGroupOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(mValue);
                                }

                                // SetViewValue comes after both ReaderToModel and the joined
                                // columns, so it sees the complete row.
                                model.SetViewValue();

                                mEntitys.Add(model);
                            }
                        }
                    }
                }

                return mEntitys;
            }
            catch (Exception ex)
            {
                // As in GetList, one bad row or column voids the whole result and null is
                // returned.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获得MPCShortSublinks列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MPCShortSublinks> GetListUnion(DBKey aKey, List<long> aUUIDs, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    // Same ID-to-where conversion as the GetList overload, routed to the union
                    // query.
                    return new List<MPCShortSublinks>();
                }

                List<SqlWhere> mSqlWheres = new List<SqlWhere>();

                if (aUUIDs.Count == 1)
                {
                    SqlWhere mSqlWhere = pcShortSublinksDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, aUUIDs[0]);
                    mSqlWheres.Add(mSqlWhere);
                }
                else
                {
                    SqlWhere mSqlWhere = pcShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, aUUIDs);
                    mSqlWheres.Add(mSqlWhere);
                }

                // The where list built here is the only filter; no sort or grouping is passed.
                return GetListUnion(aKey, mSqlWheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获得MPCShortSublinks列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MPCShortSublinks> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MPCShortSublinks> mEntitys = new List<MPCShortSublinks>();

                DBHelper mTemp = new DBHelper(aKey);
                // The report filter must not be null: its StartDate, EndDate and DeviceType go
                // straight into the full select command.
                using (DbCommand mCommand = pcShortSublinksDal.GetSelectFullCommand(mTemp.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aRecordReportFilter.DeviceType, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader mReader = pcShortSublinksDal.ExecuteReader(mCommand))
                    {
                        if (mReader != null)
                        {
                            while (mReader.Read())
                            {
                                MPCShortSublinks model = new MPCShortSublinks();

                                ReaderToModel(mReader, model, aColumns);

                                object mValue = null;

                                // The plan and group columns are read exactly as in GetListUnion.
                                mValue = mReader[nameof(MPCShortSublinks.PName)];
                                if(mValue != DBNull.Value)
                                {
                                    model.PName = mValue.ToString();
                                }

                                mValue = mReader[nameof(MPCShortSublinks.PPause)];
                                if(mValue != DBNull.Value)
                                {
                                    model.PPause = (Editor.Domain.CommEnum.EPause)MyConvert.ToShort(mValue);
                                }

                                mValue = mReader[nameof(MPCShortSublinks.GName)];
                                if(mValue != DBNull.Value)
                                {
                                    model.GName = mValue.ToString();
                                }

                                mValue = mReader[nameof(MPCShortSublinks.GPause)];
                                if(mValue != DBNull.Value)
                                {
                                    model.GPause = (Editor.Domain.CommEnum.EPause)MyConvert.ToShort(mValue);
                                }

                                mValue = mReader[nameof(MPCShortSublinks.PPlanOnlineStatus)];
                                if(mValue != DBNull.Value)
                                {
                                    model.PPlanOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(mValue);
                                }

                                mValue = mReader[nameof(MPCShortSublinks.GGroupOnlineStatus)];
                                if(mValue != DBNull.Value)
                                {
                                    model.GGroupOnlineStatus = (Editor.Domain.CommEnum.EOnlineStatus)MyConvert.ToShort(mValue);
                                }

                                mValue = mReader["RCtr"];
                                if (mValue != DBNull.Value)
                                {
                                    model.RCtr = MyConvert.ToDouble(mValue);
                                }

                                mValue = mReader["RImpression"];
                                if (mValue != DBNull.Value)
                                {
                                    // These two use a direct unboxing cast, so the column must
                                    // arrive as a boxed 64-bit integer. Any other boxed type
                                    // throws, and the whole call returns null.
                                    model.RImpression = (long)mValue;
                                }

                                mValue = mReader["RClick"];
                                if (mValue != DBNull.Value)
                                {
                                    model.RClick = (long)mValue;
                                }

                                mValue = mReader["RCpc"];
                                if (mValue != DBNull.Value)
                                {
                                    model.RCpc = MyConvert.ToDouble(mValue);
                                }

                                mValue = mReader["RCost"];
                                if (mValue != DBNull.Value)
                                {
                                    model.RCost = MyConvert.ToDouble(mValue);
                                }

                                // Runs after the report figures are set, so it sees them too.
                                model.SetViewValue();

                                mEntitys.Add(model);
                            }
                        }
                    }
                }

                return mEntitys;
            }
            catch (Exception ex)
            {
                // Errors are logged and null is returned, as in the other loaders.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 获得MPCShortSublinks列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MPCShortSublinks> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                // Null or empty IDs return an empty list before the filter is touched.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MPCShortSublinks>();
                }

                List<SqlWhere> mSqlWheres = new List<SqlWhere>();

                if (aUUIDs.Count == 1)
                {
                    SqlWhere mSqlWhere = pcShortSublinksDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, aUUIDs[0]);
                    mSqlWheres.Add(mSqlWhere);
                }
                else
                {
                    SqlWhere mSqlWhere = pcShortSublinksDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CPCShortSublinks.UUID, aUUIDs);
                    mSqlWheres.Add(mSqlWhere);
                }

                // Passes the filter through unchanged. Sort and grouping stay null, as in the
                // other UUID overloads.
                return GetListFull(aKey, mSqlWheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 通过回调读取数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                // Uses the plain select, not the union or full one, so the joined and report
                // columns are not part of this query.
                DBHelper mTemp = new DBHelper(aKey);
                using (DbCommand mCommand = pcShortSublinksDal.GetSelectCommand(mTemp.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    // Hands the command to the overload that takes a command and drives aCallback.
                    // The command is disposed as soon as that call returns, so the callback must
                    // finish its work inside it.
                    GetDataReader(mCommand, aCallback);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged. The callback may already have received some rows when
                // this happens.
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        #endregion GetList
        #endregion 业务代码

    }
}
