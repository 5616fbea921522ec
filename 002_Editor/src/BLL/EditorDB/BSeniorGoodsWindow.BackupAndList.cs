/*
 * Keeps in-memory undo copies of a senior goods window's editable fields and loads such windows
 * from the database for lists and report grids. UpdateBak and RestoreBak are a pair: the first
 * copies live fields into their Bak twins and the second copies them back. The list readers share
 * one pattern: build a command through iDal, read rows, fill each model with ReaderToModel, then
 * call SetViewValue. The Union variants also read linked name, pause and online-status columns,
 * and the Full variant adds date-range report figures. GridLoadData and GridSelectIndexCommand use
 * the filter's IsShowReport flag to choose between Union and Full.
 */
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Dynamic;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsWindow
    {
#pragma warning disable IDE1006 // 命名样式
        
        #region [Step 备份与还原SeniorGoodsWindow]
        /// <summary>
        /// Snapshots the 22 editable fields (tag, title, two URLs, title/text/URL/picture for each
        /// of the four goods, pause and repeat) into their Bak twins, so a later RestoreBak can
        /// undo edits made after this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateBak(MSeniorGoodsWindow aSource)
        {
            try
            {
                // A null model is ignored silently rather than logged, so callers may pass an
                // unselected item.
                if (aSource == null) return;
                aSource.TagBak = aSource.Tag;
                aSource.TitleBak = aSource.Title;
                aSource.ShowUrlBak = aSource.ShowUrl;
                aSource.TargetUrlBak = aSource.TargetUrl;
                aSource.Goods1TitleBak = aSource.Goods1Title;
                aSource.Goods1TextBak = aSource.Goods1Text;
                aSource.Goods1UrlBak = aSource.Goods1Url;
                aSource.Goods2TitleBak = aSource.Goods2Title;
                aSource.Goods2TextBak = aSource.Goods2Text;
                aSource.Goods2UrlBak = aSource.Goods2Url;
                aSource.Goods3TitleBak = aSource.Goods3Title;
                aSource.Goods3TextBak = aSource.Goods3Text;
                aSource.Goods3UrlBak = aSource.Goods3Url;
                aSource.Goods4TitleBak = aSource.Goods4Title;
                aSource.Goods4TextBak = aSource.Goods4Text;
                aSource.Goods4UrlBak = aSource.Goods4Url;
                    // Pictures are copied with the other fields, so restoring also brings back the
                    // four goods images.
                    aSource.Goods1PicBak = aSource.Goods1Pic;
                    aSource.Goods2PicBak = aSource.Goods2Pic;
                    aSource.Goods3PicBak = aSource.Goods3Pic;
                    aSource.Goods4PicBak = aSource.Goods4Pic;
                // Pause and Repeat are included, so a restore also reverts state flags, not only
                // text.
                aSource.PauseBak = aSource.Pause;
                aSource.RepeatBak = aSource.Repeat;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        /// <summary>
        /// Reverses UpdateBak field by field. If UpdateBak was never called on this instance, the
        /// live fields take whatever the Bak properties hold by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreBak(MSeniorGoodsWindow aSource)
        {
            try
            {
                // As in UpdateBak, null input returns without logging.
                if (aSource == null) return;
                aSource.Tag = aSource.TagBak;
                aSource.Title = aSource.TitleBak;
                aSource.ShowUrl = aSource.ShowUrlBak;
                aSource.TargetUrl = aSource.TargetUrlBak;
                aSource.Goods1Title = aSource.Goods1TitleBak;
                aSource.Goods1Text = aSource.Goods1TextBak;
                aSource.Goods1Url = aSource.Goods1UrlBak;
                aSource.Goods2Title = aSource.Goods2TitleBak;
                aSource.Goods2Text = aSource.Goods2TextBak;
                aSource.Goods2Url = aSource.Goods2UrlBak;
                aSource.Goods3Title = aSource.Goods3TitleBak;
                aSource.Goods3Text = aSource.Goods3TextBak;
                aSource.Goods3Url = aSource.Goods3UrlBak;
                aSource.Goods4Title = aSource.Goods4TitleBak;
                aSource.Goods4Text = aSource.Goods4TextBak;
                aSource.Goods4Url = aSource.Goods4UrlBak;
                    aSource.Goods1Pic = aSource.Goods1PicBak;
                    aSource.Goods2Pic = aSource.Goods2PicBak;
                    aSource.Goods3Pic = aSource.Goods3PicBak;
                    aSource.Goods4Pic = aSource.Goods4PicBak;
                aSource.Pause = aSource.PauseBak;
                aSource.Repeat = aSource.RepeatBak;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        #endregion
        
        #region [Step 02 Report Grid Interface]
        /// <summary>
        /// Loads one grid page for a known list of UUIDs and returns the models in the same order
        /// as aUUIDs. The database may return rows in any order, so positions are recorded first
        /// and the result is sorted back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<dynamic> GridLoadData(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, SqlColumn[] aColumns)
        {
            List<dynamic> dySource = new List<dynamic>();
            try
            {
                // Empty or null input returns an empty list without touching the database.
                if (aUUIDs == null || aUUIDs.Count == 0) return dySource;
                // Maps each UUID to its index in the request. For example, [30, 10, 20] gives
                // {30:0, 10:1, 20:2}. If a UUID appears twice, the later index overwrites the
                // earlier one.
                ConcurrentDictionary<long, int> dicpost = new ConcurrentDictionary<long, int>();
                for (int i = 0; i < aUUIDs.Count; i++)
                {
                    dicpost[aUUIDs[i]] = i;
                }

                List<MSeniorGoodsWindow> Models = new List<MSeniorGoodsWindow>();
                #region 有区间数据
                // Without report mode, only the Union columns are read. With report mode, the Full
                // query also fetches range figures between the filter's StartDate and EndDate.
                if (!aRecordReportFilter.IsShowReport)
                {
                    // This overload builds an equality or membership condition on the UUID column
                    // from the list.
                    Models = GetListUnion(aKey, aUUIDs, aColumns);
                }
                else
                {
                    // The Full path receives a membership condition on the UUID column, no sorts
                    // and no groups. Order comes from the sort below, not from SQL.
                    Models = GetListFull(aKey, new List<SqlWhere> { iDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, aUUIDs) }, aRecordReportFilter, null, null, aColumns);
                }
                #endregion
                if (Models != null && Models.Count > 0)
                {
                    // Rows fetched as 20, 30, 10 are reordered to 30, 10, 20 by comparing their
                    // recorded request indexes.
                    Models.Sort((a, b) => dicpost[a.UUID].CompareTo(dicpost[b.UUID]));
                    //单个model调用
                    foreach (var m in Models)
                    {
                        dySource.Add(m);
                    }
                }
                // The result is a list of dynamic values so the grid can bind to
                // MSeniorGoodsWindow properties, including the report ones, without a typed row
                // class.
                return dySource;
            }
            catch (Exception ex)
            {
                // Any failure, including a null filter, is logged and whatever dySource holds is
                // returned, so callers never receive null from this method.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return dySource;
            }
        }
        /// <summary>
        /// Builds, but does not run, the command that selects the index column for a grid under the
        /// given filters and sorts. The caller executes it and owns its disposal. It returns null
        /// on failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DbCommand GridSelectIndexCommand(DBKey aKey, GridReportFilter aRecordReportFilter, List<SqlWhere> aWheres, List<SqlSort> aSorts, SqlColumn aIndexColumn)
        {
            try
            {

                // A new DBHelper is created for each call, and its Conn is handed to the command.
                DBHelper SQLHelper = new DBHelper(aKey);
                DbCommand cmd = null;
                // This uses the same IsShowReport switch as GridLoadData, so the index query and
                // the data query read from the same source.
                if (!aRecordReportFilter.IsShowReport)
                {
                    cmd = iDal.GetSelectUnionCommand(SQLHelper.Conn, aWheres, aSorts, null, aIndexColumn);
                }
                else
                {
                    // Report mode limits the index query to the filter's date range, so the UUIDs
                    // it returns match what GetListFull can load.
                    cmd = iDal.GetSelectFullCommand(SQLHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, null, aIndexColumn);
                }

                return cmd;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Null signals failure, and the exception has already been logged here.
                return null;
            }
        }
        #endregion
        #region [Step 01 基本查询]
        /// <summary>
        /// Base reader over the plain select. Each row becomes a model filled only for aColumns,
        /// and no linked or report columns are read. On error it returns null, while no matching
        /// rows gives an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorGoodsWindow> GetList(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorGoodsWindow> Models = new List<MSeniorGoodsWindow>();

                DBHelper SQLHelper = new DBHelper(aKey);
                // The command and reader are disposed by using blocks, even if mapping a row
                // throws.
                using (DbCommand cmd = iDal.GetSelectCommand(SQLHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader mReader = iDal.ExecuteReader(cmd))
                    {
                        // A null reader from ExecuteReader is treated as no rows and yields an
                        // empty list.
                        if (mReader != null)
                        {
                            while (mReader.Read())
                            {
                                MSeniorGoodsWindow Model = new MSeniorGoodsWindow();
                                ReaderToModel(mReader, Model, aColumns);
                                // SetViewValue runs after ReaderToModel, so it sees the row's
                                // values.
                                Model.SetViewValue();
                                Models.Add(Model);
                            }
                        }
                    }
                }
                return Models;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// Selects by a UUID list. A single UUID uses an equality condition and several use a
        /// membership condition. Both then go through the base GetList with no sorts or groups.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorGoodsWindow> GetList(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                // Null or empty input returns an empty list, not null.
                if (aUUIDs == null || aUUIDs.Count == 0) return new List<MSeniorGoodsWindow>();
                List<SqlWhere> Wheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere Where = iDal.GetWhereEqual(ESqlConnectionSign.And, StringTable.StringTable.Get(42344), aUUIDs[0]);
                    Wheres.Add(Where);
                }
                else
                {
                    SqlWhere Where = iDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.Get(42344), aUUIDs);
                    Wheres.Add(Where);
                }

                // Row order is whatever the database returns, since no sort is passed.
                return GetList(aKey, Wheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// Fetches one window by id, or returns null when the id is 0, when nothing matches, or on
        /// error. If several rows match, only the first one read is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorGoodsWindow GetModelByID(DBKey aKey, long aID, params SqlColumn[] aColumns)
        {
            try
            {
                // Id 0 is rejected without a query.
                if (aID == 0) return null;
                List<SqlWhere> Wheres = new List<SqlWhere>();
                SqlWhere Where = iDal.GetWhereEqual(ESqlConnectionSign.And, StringTable.StringTable.Get(117902), aID);
                Wheres.Add(Where);
                List<MSeniorGoodsWindow> Models = GetList(aKey, Wheres, null, null, aColumns);
                if (Models != null && Models.Count > 0)
                {
                    return Models[0];
                }
                return null;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this one logs an extra message with the exception.
                App.Logging.LogContext.GetLogger().Print.Error(StringTable.StringTable.Get(190818), ex);
                return null;
            }
        }
        
        /// <summary>
        /// Same read loop as GetList, but over the Union command. After ReaderToModel it also
        /// copies six named columns from each row into the P and G properties.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorGoodsWindow> GetListUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorGoodsWindow> Models = new List<MSeniorGoodsWindow>();

                DBHelper SQLHelper = new DBHelper(aKey);
                using (DbCommand cmd = iDal.GetSelectUnionCommand(SQLHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader mReader = iDal.ExecuteReader(cmd))
                    {
                        if (mReader != null)
                        {
                            while (mReader.Read())
                            {
                                MSeniorGoodsWindow Model = new MSeniorGoodsWindow();
                                ReaderToModel(mReader, Model, aColumns);
                                #region [Step 0x Union新列]
                                #region 链接列
                                    // Each linked column is read by name, and a DBNull leaves the
                                    // model property at its default. If the column is absent from
                                    // the result, the indexer throws and the whole call returns
                                    // null.
                                    object valp = null;
                                valp = mReader[StringTable.StringTable.Get(116294)];
                                if (valp != DBNull.Value) Model.PName = valp.ToString().ToString();
                                valp = mReader[StringTable.StringTable.Get(190846)];
                                // Pause values are converted to short and then cast to EPause. A
                                // number with no named member is still stored as is.
                                if (valp != DBNull.Value) Model.PPause = (EPause)MyConvert.ToShort(valp);
                                    object valg = null;
                                valg = mReader[StringTable.StringTable.Get(116280)];
                                if (valg != DBNull.Value) Model.GName = valg.ToString().ToString();
                                valg = mReader[StringTable.StringTable.Get(190862)];
                                if (valg != DBNull.Value) Model.GPause = (EPause)MyConvert.ToShort(valg);
                                    object valplanpm = null;
                                valplanpm = mReader[StringTable.StringTable.Get(172966)];
                                if (valplanpm != DBNull.Value) Model.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(valplanpm);
                                valplanpm = mReader[StringTable.StringTable.Get(173050)];
                                if (valplanpm != DBNull.Value) Model.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(valplanpm);
                                #endregion
                                #endregion
                                // SetViewValue is called only after the linked columns are filled,
                                // so it runs on the complete model.
                                Model.SetViewValue();
                                Models.Add(Model);
                            }
                        }
                    }
                }
                return Models;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// Mirrors GetList(DBKey, List&lt;long&gt;, ...), but reads through the Union query, so the
        /// linked columns are present.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorGoodsWindow> GetListUnion(DBKey aKey, List<long> aUUIDs, params SqlColumn[] aColumns)
        {
            try
            {
                if (aUUIDs == null || aUUIDs.Count == 0) return new List<MSeniorGoodsWindow>();
                List<SqlWhere> Wheres = new List<SqlWhere>();
                if (aUUIDs.Count == 1)
                {
                    SqlWhere Where = iDal.GetWhereEqual(ESqlConnectionSign.And, StringTable.StringTable.Get(42344), aUUIDs[0]);
                    Wheres.Add(Where);
                }
                else
                {
                    SqlWhere Where = iDal.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.Get(42344), aUUIDs);
                    Wheres.Add(Where);
                }
                // No sorts or groups are passed, so callers that need a fixed order must sort the
                // result themselves.
                return GetListUnion(aKey, Wheres, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }
        
        /// <summary>
        /// Reads the Full command, limited to the filter's StartDate and EndDate. It fills the same
        /// linked columns as GetListUnion plus five report figures. aRecordReportFilter must not be
        /// null, or the call logs the error and returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<MSeniorGoodsWindow> GetListFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            try
            {
                List<MSeniorGoodsWindow> Models = new List<MSeniorGoodsWindow>();

                DBHelper SQLHelper = new DBHelper(aKey);
                // The date range comes only from the filter, while aWheres adds further conditions
                // inside it.
                using (DbCommand cmd = iDal.GetSelectFullCommand(SQLHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    using (DbDataReader mReader = iDal.ExecuteReader(cmd))
                    {
                        if (mReader != null)
                        {
                            while (mReader.Read())
                            {
                                MSeniorGoodsWindow Model = new MSeniorGoodsWindow();
                                // ReaderToModel fills the requested base columns before the Union
                                // and report columns are read by name.
                                ReaderToModel(mReader, Model, aColumns);
                                #region [Step 0x Union新列]
                                #region 链接列
                                    object valp = null;
                                valp = mReader[StringTable.StringTable.Get(116294)];
                                if (valp != DBNull.Value) Model.PName = valp.ToString().ToString();
                                valp = mReader[StringTable.StringTable.Get(190846)];
                                if (valp != DBNull.Value) Model.PPause = (EPause)MyConvert.ToShort(valp);
                                    object valg = null;
                                valg = mReader[StringTable.StringTable.Get(116280)];
                                if (valg != DBNull.Value) Model.GName = valg.ToString().ToString();
                                valg = mReader[StringTable.StringTable.Get(190862)];
                                if (valg != DBNull.Value) Model.GPause = (EPause)MyConvert.ToShort(valg);
                                    object valplanpm = null;
                                valplanpm = mReader[StringTable.StringTable.Get(172966)];
                                if (valplanpm != DBNull.Value) Model.PPlanOnlineStatus = (EOnlineStatus)MyConvert.ToShort(valplanpm);
                                valplanpm = mReader[StringTable.StringTable.Get(173050)];
                                if (valplanpm != DBNull.Value) Model.GGroupOnlineStatus = (EOnlineStatus)MyConvert.ToShort(valplanpm);
                                #endregion
                                #region 区间报表列
                                    object valreportpm = null;
                                valreportpm = mReader[StringTable.StringTable.Get(171622)];
                                if (valreportpm != DBNull.Value) Model.RCtr = MyConvert.ToDouble(valreportpm);
                                valreportpm = mReader[StringTable.StringTable.Get(171584)];
                                // Impression and Click are unboxed directly to Int64, so the
                                // column must hold a 64-bit integer. Any other type throws, and
                                // the whole call returns null.
                                if (valreportpm != DBNull.Value) Model.RImpression = (System.Int64)(valreportpm);
                                valreportpm = mReader[StringTable.StringTable.Get(171568)];
                                if (valreportpm != DBNull.Value) Model.RClick = (System.Int64)(valreportpm);
                                valreportpm = mReader[StringTable.StringTable.Get(171610)];
                                if (valreportpm != DBNull.Value) Model.RCpc = MyConvert.ToDouble(valreportpm);
                                valreportpm = mReader[StringTable.StringTable.Get(171554)];
                                if (valreportpm != DBNull.Value) Model.RCost = MyConvert.ToDouble(valreportpm);
                                #endregion
                                #endregion
                                // SetViewValue runs last, after the report figures are set.
                                Model.SetViewValue();
                                Models.Add(Model);
                            }
                        }
                    }
                }
                return Models;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // On failure, partly read rows are discarded and null is returned.
                return null;
            }
        }
        #endregion
#pragma warning restore IDE1006 // 命名样式
    }
}
